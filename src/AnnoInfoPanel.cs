/*
 * Shows queued announcement messages one at a time as a line of text that scrolls across a lazily
 * created singleton panel. ShowAnnoInfo appends to m_listData and starts Run when nothing is
 * scrolling. Run builds the rich-text line for the head entry, sizes the position tween from the
 * label width, plays it, fires a panel-active event and subscribes OnTimeMgrCallBack for the
 * tween's duration. The callback hides the panel, drops the head entry and calls Run again. Once
 * the list is empty, Run destroys the panel and clears g_Instance, so the next GetSingel builds a
 * new one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AnyPlay;

public class AnnoInfoPanel : MonoBehaviour
{
    // 静态变量.
    static AnnoInfoPanel g_Instance = null;

    /// <summary>
    /// FIFO queue of pending messages; index 0 is the one currently on screen and stays there until
    /// the timer callback removes it.
    /// </summary>
    List<tagAnnoInfo> m_listData;

    /// <summary>
    /// True from the moment Run shows a message until OnTimeMgrCallBack fires, so ShowAnnoInfo only
    /// queues while a scroll is in progress.
    /// </summary>
    bool m_bRun = false;

    ///行显示时间
    const float m_fDelay = 0.1f * 100.0f;

    UIPlayTween m_uiPanelTween = null;

    TweenPosition m_uiTweenPos = null;
    UILabel m_uiText = null;

    /// <summary>
    /// Color-markup wrappers for the label, indexed by quality or star level; the last entry is
    /// also used for positions and titles.
    /// </summary>
    string[] m_arrayColor = new string[] 
    {
        "[ffffff]{0}[-]",
        "[85e787]{0}[-]",
        "[85cfe7]{0}[-]",
        "[e485e7]{0}[-]",
        "[f1a521]{0}[-]",
        "[f34801]{0}[-]"
    };

    public void Init()
    {
        // Replaces the list, so Init must run once, before anything is queued; GetSingel calls it
        // right after creating the panel.
        m_listData = new List<tagAnnoInfo>();

        if (m_uiPanelTween == null)
        {
            m_uiPanelTween = gameObject.GetComponent<UIPlayTween>();
        }

        if (m_uiText == null)
            m_uiText = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelText");
        if (m_uiTweenPos == null)
            m_uiTweenPos = GuiManager.GetComponentOnParent<TweenPosition>(gameObject, "LabelText");

        transform.localPosition = new Vector3(0f, 0f, -700f);
    }

    /// <summary>
    /// Clears the static reference so a later GetSingel creates a fresh panel instead of returning
    /// a destroyed one.
    /// </summary>
    void OnDestroy()
    {
        if (g_Instance != null)
        {
            g_Instance = null;
        }
    }

    public static AnnoInfoPanel GetSingel()
    {
        if (g_Instance == null)
        {
            GameObject objMainPanel = GuiManager.GetSingel().
                CreatePanelObj("AnnoInfoPanel", "StrechWidth");

            if (objMainPanel != null)
            {
                g_Instance =objMainPanel.GetComponent<AnnoInfoPanel>();
                AnnoInfoPanel.g_Instance.Init();

                UIPanel uiPanel =objMainPanel.GetComponent<UIPanel>();
                if (uiPanel != null)
                {
                    uiPanel.depth = -71;
                }

                // The panel starts hidden; Run activates it only when a message is about to
                // scroll.
                objMainPanel.SetActive(false);
            }
        }

        return g_Instance;
    }

    //面板是否初始化
    public static bool IsInit()
    {
        return (g_Instance != null);
    }

    //销毁面板
    public static void Destory()
    {
        // Goes through GuiManager when it still exists so it can release the panel; otherwise
        // destroys the object directly. g_Instance is cleared in both cases.
        if (g_Instance != null && g_Instance.gameObject != null)
        {
            if (GuiManager.IsExits())
            {
                GuiManager.GetSingel().DestoryPanelObj(g_Instance.gameObject, true);
            }
            else
            {
                UnityEngine.Object.Destroy(g_Instance.gameObject);
            }
        }

        g_Instance = null;
    }

    public void ShowAnnoInfo(tagAnnoInfo info)
    {
        m_listData.Add(info);

        if (!m_bRun)
        {
            Run();
        }
    }

    void Run()
    {
        // Run is also reached from the timer callback, so any pending subscription is removed
        // first to avoid a second callback for the same message.
        if (TimerMgr.GetSingel().IsExit(OnTimeMgrCallBack))
        {
            TimerMgr.GetSingel().UnSubscribeTimer(OnTimeMgrCallBack);
        }

        // With nothing left to show, the whole panel is torn down rather than just hidden.
        if (m_listData.Count <= 0)
        {
            Destory();
            return;
        }

        m_bRun = true;


        g_Instance.gameObject.SetActive(true);

        tagAnnoInfo targetInfo = m_listData[0];

        if (targetInfo != null && m_uiText != null)
        {
            string showString = "[b3f4f2]" + "[ " + targetInfo.strPlayerName + " ]" + "[-]";

            string strLanguage = DataManager.GetSingel().GetLanguageString(targetInfo.nLanguageId);

            DataManager.GetSingel().AdaptationLabelLanguage(ref strLanguage);

            // Report messages show their own text instead of the language string, so no
            // placeholder filling happens for them.
            if(targetInfo.eType == GameDef.eTalkMessageType.ETMT_REPORT)
            {
                strLanguage = targetInfo.strReportText;
            }
            else if (strLanguage.Contains("{0}"))
            {
                string strTemp = string.Empty;
                // Only strings containing a {0} placeholder are filled; each case looks up its
                // target by nTargetId.
                switch (targetInfo.eType)
                {
                    case GameDef.eTalkMessageType.ETMT_EQUIP:                           //装备
                        {
                            Property<eEquipDataPropert> propEquip = DataManager.GetSingel().itfEquipDataPropert.GetProperty(targetInfo.nTargetId);

                            if (propEquip != null)
                            {
                                int nColor = propEquip.ToInt(eEquipDataPropert.Quality);
                                string text = DataManager.GetSingel().GetLanguageString(propEquip.ToInt(eEquipDataPropert.Name));

                                // A quality outside 0 to 5 leaves strTemp empty, and the Format
                                // below still runs and inserts an empty name.
                                if (nColor < m_arrayColor.Length && nColor >= 0)
                                {
                                    strTemp = "[" + string.Format(m_arrayColor[nColor], text) + "]";
                                }
                            }

                            // The second argument fills {1} when the language string has one;
                            // extra arguments are ignored by string.Format.
                            strLanguage = string.Format(strLanguage, strTemp, targetInfo.parameter);
                        }
                        break;
                    case GameDef.eTalkMessageType.ETMT_GEM:                             //宝石
                        {
                            Property<eGemDataPropert> propEquip = DataManager.GetSingel().itfGemDataPropert.GetProperty(targetInfo.nTargetId);

                            if (propEquip != null)
                            {
                                int nColor = propEquip.ToInt(eGemDataPropert.Quality);
                                string text = DataManager.GetSingel().GetLanguageString(propEquip.ToInt(eGemDataPropert.Name));

                                if (nColor < m_arrayColor.Length && nColor >= 0)
                                {
                                    // The gem name and its level are joined with " & " inside the
                                    // color markup, followed by a language token.
                                    strTemp = "[" + string.Format(m_arrayColor[nColor], text + " & " + propEquip.ToInt(eGemDataPropert.Level)) + "*<28001>* ]";
                                }
                            }

                            strLanguage = string.Format(strLanguage, strTemp);
                        }
                        break;
                    // These guild cases and the world-boss cases below leave strLanguage as-is,
                    // including any literal {0}.
                    case GameDef.eTalkMessageType.ETMT_GUILD:
                        break;
                    case GameDef.eTalkMessageType.ETMT_GUILDPVP1ST:
                        break;
                    case GameDef.eTalkMessageType.ETMT_GUILDACTIVITYKILLBOSS:
                        break;
                    case GameDef.eTalkMessageType.ETMT_GUILDSKILLFULL:
                        {
                            Property<eSkillDataPropert> propSkill = DataManager.GetSingel().itfSkillDataPropert.GetProperty(targetInfo.nTargetId);

                            if (propSkill != null)
                            {
                                // If the skill is not found, strLanguage keeps its unfilled
                                // placeholder.
                                strLanguage = string.Format(strLanguage, "*<" + propSkill.ToString(eSkillDataPropert.Name) + ">*");
                            }
                        }
                        break;
                    case GameDef.eTalkMessageType.ETMT_MERCENARY:   //雇佣兵
                        {
                            Property<eNpcDataPropert> propNpc = DataManager.GetSingel().itfNPCDataPropert.GetProperty(targetInfo.nTargetId);

                            if (propNpc != null)
                            {
                                int nColor = propNpc.ToInt(eNpcDataPropert.StarLv);
                                string text = DataManager.GetSingel().GetLanguageString(propNpc.ToInt(eNpcDataPropert.Name));
                                DataManager.GetSingel().AdaptationLabelLanguage(ref text);

                                // Replaces the two-character sequence backslash-n with a dash so
                                // the mercenary name stays on the single scrolling line.
                                if (text.Contains("\\n"))
                                {
                                    text = text.Replace("\\n", "-");
                                }

                                if (nColor < m_arrayColor.Length && nColor >= 0)
                                {
                                    strTemp = "[" + string.Format(m_arrayColor[nColor], text) + "]";
                                }
                            }

                            strLanguage = string.Format(strLanguage, strTemp);
                        }
                        break;
                    case GameDef.eTalkMessageType.ETMT_POSITION:    //帮派职位
                        {
                            string[] arrayCareerId = new string[]
                            {
                            "*<28043>*",
                            "*<28044>*",
                            "*<28045>*",
                            "*<28046>*",
                            "*<28047>*",
                            "*<28048>*",
                            "*<28049>*",
                            "*<28050>*",
                            };

                            // nTargetId indexes the eight position tokens; an out-of-range id
                            // skips formatting entirely and leaves the placeholder.
                            if (targetInfo.nTargetId < arrayCareerId.Length && targetInfo.nTargetId >= 0)
                            {
                                strTemp = "[" + string.Format(m_arrayColor[m_arrayColor.Length - 1], arrayCareerId[targetInfo.nTargetId]) + "]";
                                strLanguage = string.Format(strLanguage, strTemp, targetInfo.parameter);
                            }
                        }
                        break;
                    case GameDef.eTalkMessageType.ETMT_TITLE:       //挑战称号                
                        {
                            Property<eTitleDataPropert> prop = DataManager.GetSingel().itfTitleDataPropert.GetProperty(targetInfo.nTargetId);

                            if (prop != null)
                            {
                                string strName = DataManager.GetSingel().GetLanguageString(
                                    prop.ToInt(eTitleDataPropert.Title_NameId));

                                // Titles use the last color entry with no quality lookup; a
                                // missing title still formats with an empty strTemp.
                                strTemp = "[" + string.Format(m_arrayColor[m_arrayColor.Length - 1], strName) + "]";
                            }

                            strLanguage = string.Format(strLanguage, strTemp);
                        }
                        break;
                    case GameDef.eTalkMessageType.ETMT_WORLDBOSSDEAD:                   // 世界Boss被击杀
                    case GameDef.eTalkMessageType.ETMT_KILLWORLDBOSS30:                 // 击杀Boss达到30名
                    case GameDef.eTalkMessageType.ETMT_KILLWORLDBOSS50:                 // 击杀Boss达到50名
                        break;
                }
            }

            // The player name is wrapped in its own color ahead of the colored body text.
            m_uiText.text = showString + "[d865f5]" + strLanguage + "[-]";

            float speed = 100f;

            // Duration scales with label width at about 100 units per second; for width 300, fTime
            // = 1300 / 100 = 13 seconds.
            float fTime = (m_uiText.width+1000)/ speed;

            m_uiTweenPos.from = new Vector3(345f, 0f, 0f);
            // The text travels from x = 345 to x = -356 - width, a distance of 701 + width (1001
            // for width 300), so the label fully leaves the left edge.
            m_uiTweenPos.to = new Vector3(-356f - m_uiText.width, 0f, 0f);
            m_uiTweenPos.duration = fTime;
        }

        // Starts the panel's configured tweens, including the position tween set up above.
        m_uiPanelTween.PlayForward();

        tagGuiActivePanel tagActivepanel = new tagGuiActivePanel();
        tagActivepanel.strPanelName = gameObject.name;
        tagActivepanel.eActiveType = tagGuiActivePanel.ePanelActiveType.E_Active;

        // Announces the panel as active under its object name to listeners of the GUI active-panel
        // event.
        EventServerMgr.GetSingel().FireEvent((System.Enum)eEventDef.E_EVENT_GUI_ACTIVE_PANEL, tagActivepanel);


        if (!TimerMgr.GetSingel().IsExit(OnTimeMgrCallBack))
        {
            // The timer matches the tween duration, so the next message starts once the current
            // one finishes scrolling.
            TimerMgr.GetSingel().SubscribeTimer(m_uiTweenPos.duration, OnTimeMgrCallBack);
        }
    }

    void OnTimeMgrCallBack()
    {
        // Hides the panel between messages; Run reactivates it if another entry remains.
        g_Instance.gameObject.SetActive(false);


        if (m_listData != null && m_listData.Count > 0)
        {
            // Dequeues the message that just finished; the count check guards the case where the
            // list was already empty.
            m_listData.RemoveAt(0);
        }

        m_bRun = false;

        // Either shows the next queued message or, if none remain, destroys the panel.
        Run();
    }

    //按钮单击..
    public void OnBtnOKClick()
    {

    }
}
