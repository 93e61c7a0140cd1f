/*
 * Reconnect overlay kept as a singleton. Every GetSingel call, new or reused, restarts
 * `m_fBeginTime`. Update reveals the info object once 1 second has passed and releases the whole
 * panel after 20 seconds of unscaled real time since the last GetSingel.
 */
using UnityEngine;

/// <summary>
/// 重连界面
/// </summary>
public class ReMsgPanel : BasePanel
{
	private const float m_fShowObjTime = 1.0f;
	private const float m_fTimeOut = 20.0f;
	private GameObject m_objInfo = null;
	public float m_fBeginTime;
	public ReMsgPanel()
	{
}

	static ReMsgPanel g_Instance = null;
	
	public override void OnInit()
	{
		base.OnInit();
		itfNeedInitEff = false;
	}

	void Awake()
	{
	}

	void Start()
	{
	}
	
	void Update()
	{
		// Uses realtimeSinceStartup, so both timers keep running when Time.timeScale is zero.
		if (Time.realtimeSinceStartup - m_fBeginTime >= m_fShowObjTime && m_objInfo != null )
		{
			if(!m_objInfo.activeSelf)
			{
				m_objInfo.SetActive(true);
			}
		}
		if (Time.realtimeSinceStartup-m_fBeginTime >= m_fTimeOut)
		{
			Release();
		}
	}
	
	public void Init()
	{
		if (m_objInfo == null)
		{
			m_objInfo = GuiManager.GetPanelObj(gameObject , "Obj");
			// The info child starts hidden and is revealed only by Update after `m_fShowObjTime`.
			m_objInfo.SetActive(false);
		}
	}

    public static ReMsgPanel GetSingel()
    {
        if (g_Instance == null)
        {
            GameObject objPanel = GuiManager.GetSingel().CreatePanelObj("ReMsgPanel", "StrechWidth");
            if (objPanel != null)
            {
                g_Instance = objPanel.GetComponent<ReMsgPanel>();
				g_Instance.Init();
                objPanel.SetActive(true);
            }
        }
		// Restarts the timeout on every call, so repeated requests keep the overlay alive.
		g_Instance.m_fBeginTime = Time.realtimeSinceStartup;
        return g_Instance;
    }

	/// <summary>
	/// Clears the static reference when the panel is destroyed by other means, so the next
	/// GetSingel rebuilds it.
	/// </summary>
	private void OnDestroy()
	{
		if (g_Instance != null )
		{
			g_Instance = null;
		}
	}
	
   public static void Release()
    {
        if (g_Instance != null && g_Instance.gameObject != null)
        {
			GuiManager.GetSingel().DestoryPanelObj(g_Instance.gameObject, true);
        }
         g_Instance = null;
    }
}
