/*
 * Shows titles the player gains in the main city, one at a time. Each queued title's name and up
 * to four stat bonuses stay on screen for 5.8 seconds before the next one. GetSingel lazily
 * creates the panel through GuiManager, runs Init and hides it. ShowTitleInfo appends to the queue
 * and starts Run when idle. Run displays the head of the queue and arms a timer; the timer's
 * callback hides the panel, drops that entry and calls Run again. When the queue is empty, the
 * timer is removed and the panel destroyed, so the next GetSingel builds a fresh one.
 */
using UnityEngine;
using System.Collections.Generic;
using GameMsg;
using GameDef;
using AnyPlay;

/// <summary>
/// 主城显示获得title的信息，用来同一时间段只显示最新获得的一个title
/// </summary>
public class TitleInfoPanel : MonoBehaviour
{
    #region 成员变量

    //显示时间
    private const float m_fDelay = 5.8f;

    //数据列表
    private List<tagTitleInfor> m_listData;
    //是否正在执行
    private bool m_bRun;

    //tween
    private UIPlayTween m_uiPanelTween;
    //标题名称
    private UILabel m_uiTitleName;
    //title改变属性
    private UILabel[] m_uiProperties;
    //背景
    private UIPanel m_uiAlpha;

    #endregion

    #region 构造函数

    /// <summary>
    /// The single live instance; GetSingel sets it, and Destory or OnDestroy clears it.
    /// </summary>
    private static TitleInfoPanel g_Instance = null;

    #endregion

    #region 初始化

    public void Init()
    {
        // Init recreates the queue, so it must run before ShowTitleInfo; GetSingel calls it once
        // when it creates the panel.
        m_listData = new List<tagTitleInfor>();

        if (m_uiPanelTween == null)
        {
            m_uiPanelTween = gameObject.GetComponent<UIPlayTween>();
        }

        if (m_uiTitleName == null)
        {
            m_uiTitleName = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelName");
        }

        if (m_uiProperties == null)
        {
            // Exactly four property labels are looked up, and Run relies on there being at least
            // four.
            m_uiProperties = new UILabel[4];

            m_uiProperties[0] = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelProperty1");
            m_uiProperties[1] = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelProperty2");
            m_uiProperties[2] = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelProperty3");
            m_uiProperties[3] = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelProperty4");
        }

        if (m_uiAlpha == null)
        {
            m_uiAlpha = GuiManager.GetComponentOnParent<UIPanel>(gameObject, "SpriteBg");
        }

        transform.localPosition = new Vector3(0f, 0f, -700f);
    }

    private void OnDestroy()
    {
        if (g_Instance != null)
        {
            g_Instance = null;
        }
    }

    #endregion

    #region 动态创建和销毁panel

    public static TitleInfoPanel GetSingel()
    {
        if (g_Instance == null)
        {
            //创建panel
            GameObject obj = GuiManager.GetSingel().CreatePanelObj("TitleInfoPanel", "StrechWidth");
            if (obj != null)
            {
                g_Instance = obj.GetComponent<TitleInfoPanel>();

                g_Instance.Init();

                UIPanel uiPanel = obj.GetComponent<UIPanel>();
                if (uiPanel != null)
                {
                    // The depth and the inactive state are set here, so the panel stays hidden
                    // until Run activates it.
                    uiPanel.depth = -69;
                }

                obj.SetActive(false);
            }
        }

        return g_Instance as TitleInfoPanel;
    }

    public static bool IsInit()
    {
        return g_Instance != null;
    }

    public static void Destory()
    {
        if (g_Instance != null && g_Instance.gameObject != null)
        {
            if (GuiManager.IsExits())
            {
                GuiManager.GetSingel().DestoryPanelObj(g_Instance.gameObject);
            }
            else
            {
                GameObject.Destroy(g_Instance.gameObject);
            }
        }
        // g_Instance is cleared even when no object existed, so IsInit reports false afterwards.
        g_Instance = null;
    }

    #endregion

    #region 外部调用

    public void ShowTitleInfo(tagTitleInfor info)
    {
        // Titles queue in arrival order; a title added while another is showing waits for the
        // timer.
        m_listData.Add(info);

        if (m_bRun == false)
        {
            Run();
        }
    }

    private void Run()
    {
        // An empty queue ends the cycle: the timer is unsubscribed if still registered, and the
        // panel is destroyed.
        if (m_listData.Count <= 0)
        {
            if (TimerMgr.GetSingel().IsExit(OnTimeMgrCallBack))
            {
                TimerMgr.GetSingel().UnSubscribeTimer(OnTimeMgrCallBack);
            }
            Destory();
            return;
        }

        m_bRun = true;
        g_Instance.gameObject.SetActive(true);

        AudioManager.GetSingel().PlaySound(eAudioID.ui_GetTitle, false);

        tagTitleInfor title = m_listData[0];

        if (m_uiTitleName != null && title != null)
        {
            m_uiTitleName.text = DataManager.GetSingel().GetLanguageString(title.m_nNameId);
        }

        if (m_uiProperties != null && title != null)
        {
            if (m_uiProperties.Length >= 4 && title.m_listAdd != null)
            {
                for (int k = 0; k < m_uiProperties.Length; k++)
                {
                    // Labels beyond the title's bonus count are hidden; a title with two bonuses
                    // shows only the first two labels.
                    if (k >= title.m_listAdd.Count)
                    {
                        m_uiProperties[k].gameObject.SetActive(false);
                        continue;
                    }
                    tagItemAddPropert info = title.m_listAdd[k];
                    if (m_uiProperties[k] != null && info != null)
                    {
                        m_uiProperties[k].gameObject.SetActive(true);
                        int nLanguageId = ItemManager.GetPropertLanguageId(info.strPptName);
                        int ary = ItemManager.GetPropertViewStly(info.strPptName, info.eStly);
                        // A view style of 1 shows the value as a percentage, so 0.5 reads +50%;
                        // other styles print the raw value.
                        m_uiProperties[k].text = DataManager.GetSingel().GetLanguageString(nLanguageId) + " +" + (ary == 1 ? info.fVal * 100 + "%" : info.fVal + "");
                    }
                }

                //标题宽度和个数对底图进行自适应
                if (title.m_listAdd.Count == 1)
                {
                    // A single bonus is centred; with more bonuses, the first label is
                    // left-pivoted at x = -164.
                    m_uiProperties[0].pivot = UIWidget.Pivot.Center;
                    m_uiProperties[0].transform.localPosition = Vector3.zero;
                }
                else
                {
                    m_uiProperties[0].pivot = UIWidget.Pivot.Left;
                    m_uiProperties[0].transform.localPosition = new Vector3(-164, 0, 0);
                }
            }
        }

        m_uiPanelTween.PlayForward();
        {
            //自动打开新手引导
            tagGuiActivePanel activePanel = new tagGuiActivePanel();
            // Announces this panel as active through the event server, identified by its object
            // name.
            activePanel.strPanelName = gameObject.name;
            activePanel.eActiveType = tagGuiActivePanel.ePanelActiveType.E_Active;
            EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_GUI_ACTIVE_PANEL, activePanel);
        }

        // The timer is subscribed only if it is not already registered, so this callback never
        // gets a second timer.
        if (TimerMgr.GetSingel().IsExit(OnTimeMgrCallBack) == false)
        {
            TimerMgr.GetSingel().SubscribeTimer(m_fDelay, OnTimeMgrCallBack);
        }
    }

    /// <summary>
    /// 时间到达
    /// </summary>
    void OnTimeMgrCallBack()
    {
        // Hides the current title, drops it from the head of the queue and runs the next one.
        g_Instance.gameObject.SetActive(false);

        if (m_listData != null && m_listData.Count > 0)
        {
            m_listData.RemoveAt(0);
        }

        m_bRun = false;
        Run();
    }

    #endregion

    #region 消息处理

    public void OnBtnOKClick()
    {
    }

    #endregion
}
