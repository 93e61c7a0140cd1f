/*
 * Plays the login camera animations in random order and never repeats the previous one back to
 * back. Open enables the component, and Update keeps calling Run, which starts a clip only when
 * none is running. The AnimationListener callback clears m_bRun so the next frame picks another
 * clip. Close stops playback and removes the listener.
 */
using UnityEngine;

public class LoginCameraCtrl : MonoBehaviour
{
    public string[] CameraRootAin = new string[3];

    private bool m_bRun;
    private int m_nLastRunIndex = -1;

    private static LoginCameraCtrl g_Mgr = null;

    public static LoginCameraCtrl GetSingel()
    {
        return g_Mgr;
    }

    void Awake()
    {
        g_Mgr = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    private void OnDestroy()
    {
        g_Mgr = null;
    }

    public void Open()
    {
        this.enabled = true;
        Run();
    }

    public void Close()
    {
        this.enabled = false;
        m_bRun = false;
        gameObject.animation.Stop();
        
        AnimationListener listener = gameObject.GetComponent<AnimationListener>();
        if (listener != null)
        {
            listener.enabled = false;
            Destroy(listener);
        }
    }

    // Update is called once per frame
    void Update()
    {
        Run();
    }

    /*
     * 正式摄像机动画运行
     */
    private void Run()
    {
        if (m_bRun)
            return;

        // Random.Range with integers excludes the maximum, so indices run from 0 to 2 and
        // CameraRootAin needs three entries.
        int nIndex = Random.Range(0, 3);
        while (nIndex == m_nLastRunIndex)
        {
            nIndex = Random.Range(0, 3);
        }
        m_nLastRunIndex = nIndex;

        // If Play fails, m_bRun stays false and Update retries with a new index on the next frame.
        if (gameObject.animation.Play(CameraRootAin[nIndex]))
        {
            AnimationListener.AnimationEnd call = () =>
            {
                m_bRun = false;
            };
            AnimationListener.Begin(gameObject, CameraRootAin[nIndex], call);
            m_bRun = true;
        }
    }
}
