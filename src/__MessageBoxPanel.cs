/*
 * Queues message-box requests and shows them one at a time on a single lazily created panel.
 * GetSingel builds the panel through GuiManager on first use, caches its buttons and info label in
 * Init, and leaves it inactive. Pop appends a request and starts display only when nothing has run
 * yet. Run shows the head request and fires a panel-active event. The OK and Cancel handlers call
 * the head's callback, while Next calls none; all three then drop the head and run again, and an
 * empty queue destroys the panel and clears the singleton so the next GetSingel builds a new one.
 */
using UnityEngine;
using System.Collections.Generic;
using AnyPlay;

/// <summary>
/// One queued request: button style, the two captions, a callback per button, the info text, and
/// the event data handed to whichever callback runs.
/// </summary>
public class tagMessageBoxData
{
    public eMessageBoxStly eStly;

    public string strOkText = string.Empty;
    public string strCleanText = string.Empty;

    public OnMessageBoxCallBack OnOk;
    public OnMessageBoxCallBack OnClean;

    public string strInfo = string.Empty;
    public tagBaseEvent baseEventData;
}

public class MessageBoxPanel : MonoBehaviour
{
    /// <summary>
    /// Set only by GetSingel; cleared by OnDestroy and Destory.
    /// </summary>
    private static MessageBoxPanel g_Instance = null;

    private GameObject  m_objBtnOk;
    private GameObject m_objBtnClean;
    private UILabel m_uiLabelInfo;

    private List<tagMessageBoxData> m_listData;

    /// <summary>
    /// Run sets this to true and nothing here resets it. Once the queue empties the instance is
    /// destroyed, so each new instance starts with it false.
    /// </summary>
    private bool m_bRun;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        if (g_Instance != null)
        {
            g_Instance = null;
        }
    }

    public static MessageBoxPanel GetSingel()
    {
        if (g_Instance == null)
        {
            // If CreatePanelObj yields null, GetSingel returns null. Otherwise the panel's UIPanel
            // depth becomes 70 and the object stays hidden until Run shows it.
            GameObject msgObj = GuiManager.GetSingel().CreatePanelObj("MessageBoxPanel", "StrechWidth");
            if (msgObj != null)
            {
                g_Instance = msgObj.GetComponent<MessageBoxPanel>();
                g_Instance.Init();

                UIPanel panel = msgObj.GetComponent<UIPanel>();
                if (panel != null)
                {
                    panel.depth = 70;
                }

                msgObj.SetActive(false);
            }
        }

        return g_Instance;
    }

    public void Init()
    {
        // A fresh empty queue, so calling Init again drops pending requests. Buttons and label are
        // looked up only when not already set.
        m_listData = new List<tagMessageBoxData>();

        if(m_objBtnOk == null)
        {
            m_objBtnOk = GuiManager.GetPanelObj(gameObject, "ButtonOK");
        }

        if (m_objBtnClean == null)
        {
            m_objBtnClean = GuiManager.GetPanelObj(gameObject, "ButtonClean");
        }

        if (m_uiLabelInfo == null)
        {
            m_uiLabelInfo = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelInfo");
        }
    }

    public static bool IsInit()
    {
        return g_Instance != null;
    }

    public static void Destory()
    {
        // Uses GuiManager's destroy while GuiManager exists, otherwise Unity's Destroy. The
        // singleton is cleared in either case.
        if(g_Instance != null && g_Instance.gameObject != null)
        {
            if (GuiManager.IsExits())
            {
                GuiManager.GetSingel().DestoryPanelObj(g_Instance.gameObject, true);
            }
            else
            {
                Destroy(g_Instance.gameObject);
            }
        }

        g_Instance = null;
    }

    /// <summary>
    /// A request made while another is showing waits in the queue, because only a Pop on an
    /// instance that has not yet run calls Run. The default captions go to the button labels as
    /// given.
    /// </summary>
    public void Pop(string strInfo, eMessageBoxStly eStly, OnMessageBoxCallBack OnOk = null, OnMessageBoxCallBack OnClean = null, tagBaseEvent eventData = null, string strOkBtnTxt = "*<28129>*", string strCleanBtnTxt = "*<28039>*")
    {
        tagMessageBoxData msgData = new tagMessageBoxData();
        msgData.eStly = eStly;
        msgData.strInfo = strInfo;
        msgData.OnOk = OnOk;
        msgData.baseEventData = eventData;
        msgData.OnClean = OnClean;
        msgData.strOkText = strOkBtnTxt;
        msgData.strCleanText = strCleanBtnTxt;

        m_listData.Add(msgData);

        if(!m_bRun)
        {
            Run();
        }
    }

    private void Run()
    {
        if (g_Instance != null && m_listData != null && m_listData.Count > 0)
        {
            m_bRun = true;

            g_Instance.gameObject.SetActive(true);

            tagMessageBoxData msgData = m_listData[0];
            // YES_OR_NO puts OK at x -130 beside Cancel. YES centres OK at x 0 and hides Cancel.
            // Modl hides both buttons, so that box leaves only through Next. Other styles keep
            // whatever buttons the previous request set.
            if(msgData.eStly == eMessageBoxStly.YES_OR_NO)
            {
                if(m_objBtnOk != null)
                {
                    m_objBtnOk.SetActive(true);
                    m_objBtnOk.transform.localPosition = new Vector3(-130, -80, 0);
                }

                if(m_objBtnClean != null)
                {
                    m_objBtnClean.SetActive(true);
                }
            }
            else if(msgData.eStly == eMessageBoxStly.YES)
            {
                if(m_objBtnOk != null)
                {
                    m_objBtnOk.SetActive(true);
                    m_objBtnOk.transform.localPosition = new Vector3(0, -80, 0);
                }

                if(m_objBtnClean != null)
                {
                    m_objBtnClean.SetActive(false);
                }
            }
            else if(msgData.eStly == eMessageBoxStly.Modl)
            {
                if(m_objBtnClean != null)
                {
                    m_objBtnClean.SetActive(false);
                }

                if(m_objBtnOk != null)
                {
                    m_objBtnOk.SetActive(false);
                }
            }

            // Captions are written even for hidden buttons.
            UILabel lab = GuiManager.GetComponentOnParent<UILabel>(m_objBtnOk, "Label");
            if(lab != null)
            {
                lab.text = msgData.strOkText;
            }

            lab = GuiManager.GetComponentOnParent<UILabel>(m_objBtnClean, "Label");
            if(lab != null)
            {
                lab.text = msgData.strCleanText;
            }

            if (m_uiLabelInfo != null)
            {
                // The bracketed hex prefix is an NGUI colour tag applied to the whole info text.
                m_uiLabelInfo.text = "[450808]" + msgData.strInfo;
            }

            // Fired each time Run shows a request, naming this panel's GameObject.
            tagGuiActivePanel eventData = new tagGuiActivePanel();
            eventData.strPanelName = gameObject.name;
            eventData.eActiveType = tagGuiActivePanel.ePanelActiveType.E_Active;
            EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_GUI_ACTIVE_PANEL,eventData);
        }
        else
        {
            // An empty queue tears the panel down through Destory.
            Destory();
        }
    }

    public void Next()
    {
        if(m_listData != null && m_listData.Count > 0)
        {
            tagMessageBoxData msgData = m_listData[0];
            m_listData.Remove(msgData);

            Run();
        }
    }

    public void OnBtnOKClick()
    {
        if(m_listData != null && m_listData.Count > 0)
        {
            // The callback runs before the request is removed, so a Pop inside it queues behind
            // the current request, and the Run below then shows the next head.
            tagMessageBoxData msgData = m_listData[0];
            if (msgData.OnOk != null)
            {
                msgData.OnOk(msgData.baseEventData);
            }

            m_listData.Remove(msgData);

            Run();
        }
    }

    public void OnBtnCleanClick()
    {
        if (m_listData != null && m_listData.Count > 0)
        {
            tagMessageBoxData msgData = m_listData[0];

            // Same order as OK: the Cancel callback runs first, then the request is dropped and
            // the next one is shown.
            if (msgData.OnClean != null)
            {
                msgData.OnClean(msgData.baseEventData);
            }

            m_listData.Remove(msgData);

            Run();
        }
    }
}
