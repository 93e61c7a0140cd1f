/*
 * Top-level PVP panel that switches between sub-pages held in m_aryPage, indexed by PageIdx. Start
 * gives every page this panel as root, hides them all, opens the select page, and may jump
 * straight to Sports or Plunder depending on how the map was left. The Enter methods gate those
 * two pages by player level, and the remaining Enter methods switch pages directly. Server results
 * arriving through PVPSys are routed to the matching page. A top bar shows gold, diamond, love and
 * mobility, and it is redrawn on player property events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AnyPlay;
using GameMsg;
using UnityEngine;

public class PVPPanel : BasePanel
{
    /// <summary>
    /// Each value is used as an index into m_aryPage, so the pages in that array must follow this
    /// order.
    /// </summary>
    public enum PageIdx
    {
        PVPSelect,
        Sports,
        Rank,
        Daily,
        Week,
        Join,
        Plunder,
        TobePredatory,
        TeamSetting,
    }

    public PVPSys m_PVPSys;

    public GameObject m_PropertyInfor;
    UILabel uiGold;
    UILabel uiDiamond;
    UILabel uiAiXin;
    UILabel uiActivity;

    public int m_iCurPage;
    /// <summary>
    /// Switching pages does nothing when the value equals the current page or falls outside
    /// m_aryPage.
    /// </summary>
    public int CurPage
    {
        set
        {
            if (m_iCurPage == value)
            {
                return;
            }
            if (value < 0 || value >= m_aryPage.Length)
            {
                return;
            }
            // The old page is closed unless the new page names it as its parent, so a child page
            // opens on top of its parent. With m_iCurPage at -1 there is nothing to close.
            if (m_iCurPage >= 0 && m_iCurPage < m_aryPage.Length)
            {
                if (!m_aryPage[value].IsParentPage(m_aryPage[m_iCurPage]))
                {
                    m_aryPage[m_iCurPage].ClosePage();
                }
            }
            m_iCurPage = value;
            // The property bar is hidden on the select page and shown on Sports and Plunder; every
            // other page leaves it as it was.
            switch ((PageIdx)m_iCurPage)
            {
                case PageIdx.PVPSelect:
                    {
                        if (m_PropertyInfor != null)
                        {
                            m_PropertyInfor.SetActive(false);
                        }
                    }
                    break;
                case PageIdx.Sports:
                case PageIdx.Plunder:
                    {
                        if (m_PropertyInfor != null)
                        {
                            m_PropertyInfor.SetActive(true);
                        }
                    }
                    break;
            }
            m_aryPage[m_iCurPage].OpenPage();
        }
        get { return m_iCurPage; }
    }

    public BasePage[] m_aryPage;
    /// <summary>
    /// Uses the labels cached by SettingText in Awake, so it must run after that call. Love and
    /// mobility get fixed "/999" and "/20" suffixes.
    /// </summary>
    public void RefreshRolePropertyInfor()
    {
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold");
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/999";
        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility") + "/20";
    }

    public void SettingText(GameObject go, int[] idx)
    {
        UILabel[] lbls = go.GetComponentsInChildren<UILabel>();
        foreach (UILabel lbl in lbls)
        {
            SelectLable(lbl, idx);
        }
    }

    /// <summary>
    /// Labels are matched by exact GameObject name; a later label with the same name replaces the
    /// earlier one in the cache.
    /// </summary>
    public void SelectLable(UILabel lbl, int[] idx)
    {
        switch (lbl.name)
        {
            case "LabelGold":
                uiGold = lbl;
                break;
            case "LabelDiamond":
                uiDiamond = lbl;
                break;
            case "LabelAiXin":
                uiAiXin = lbl;
                break;
            case "LabelActivity":
                uiActivity = lbl;
                break;
        }
    }

    /// <summary>
    /// Takes the plunder limit first, but hands SetLevelLimit the player's level, then the sports
    /// limit, then the plunder limit.
    /// </summary>
    public void CheckLevelLimit(uint lvlimit_plunder,uint lvlimit_sports)
    {
        var page = GetPage<PVPSelectPage>(PageIdx.PVPSelect);
        if (page != null && Global.GetSingel().itfMianPlayer != null)
        {
            uint lvl = (uint)Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt((ePlayerDynPropert.Level));
            page.SetLevelLimit(lvl, lvlimit_sports, lvlimit_plunder);
        }
    }

    void Awake()
    {
        if (m_aryPage == null || m_aryPage.Length == 0)
        {
            gameObject.SetActive(false);
            Debug.Log("发生错误了----》Awake-----" + name);
        }
        // Starting at -1 means the first CurPage assignment in Start opens the select page without
        // closing any other page. An empty page array deactivates the object, but this method
        // still carries on.
        m_iCurPage = -1;
        SettingText(m_PropertyInfor, null);
        RefreshRolePropertyInfor();
    }

    void Start()
    {
        // Without m_PVPSys the component is disabled and Start stops here, since m_PVPSys is
        // dereferenced further down.
        if (m_PVPSys == null)
        {
            enabled = false;
            Debug.LogWarning("PVPSys null---->");
            return;
        }
        // Each page is hidden here, so only the page chosen next is open.
        if (m_aryPage != null)
        {
            for (int i = 0; i < m_aryPage.Length; ++i)
            {
                m_aryPage[i].SetRootPanel(this);
                m_aryPage[i].SetParent(gameObject);
                m_aryPage[i].gameObject.SetActive(false);
            }
        }
        CurPage = (int)PageIdx.PVPSelect;

        if (m_PVPSys.m_MainPanelData.m_bInit)
        {
            CheckLevelLimit(m_PVPSys.m_MainPanelData.m_uPlunderLimitLvl, m_PVPSys.m_MainPanelData.m_uSportsLimitLvl);
        }
        else
        {
            Debug.LogWarning("m_PVPSys.m_MainPanelData.m_bInit--->false");
        }

        // The subscription happens only when a main player exists, but OnDestroy always
        // unsubscribes.
        if (Global.GetSingel().itfMianPlayer != null)
        {
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent);
        }

        // Coming back from a single-PVP or plunder map reopens that page, still subject to the
        // level check.
        MapSys map = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
        if (map != null)
        {
            switch (map.itfExitType)
            {
                case eExitType.E_PVPSingle:
                    {
                        EnterPVPSingle();
                    }
                    break;
                case eExitType.E_PVPPlunder:
                    {
                        EnterPVPPlunder();
                    }
                    break;
            }
            // Resetting the exit type makes the jump happen only once.
            map.itfExitType = eExitType.E_NONE;
        }
    }

    /// <summary>
    /// An unknown reward type gives null, and GetRewardRet then does nothing.
    /// </summary>
    PVPRewardPage GetRewardPage(uint type)
    {
        PVPRewardPage page = null;
        switch ((GameDef.ePVPReward)type)
        {
            case GameDef.ePVPReward.ePVPReward_Day:
                page = GetPage<PVPDailyPage>(PageIdx.Daily);
                break;
            case GameDef.ePVPReward.ePVPReward_Join:
                page = GetPage<PVPJoinPage>(PageIdx.Join);
                break;
            case GameDef.ePVPReward.ePVPReward_Week:
                page = GetPage<PVPWeekPage>(PageIdx.Week);
                break;
        }
        return page;
    }
    public void OnDestroy()
    {
        // Clears the system's reference back to this panel before dropping its own reference to
        // the system.
        if (m_PVPSys != null)
        {
            m_PVPSys.m_UI = null;
            m_PVPSys = null;
        }
        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent);
    }

    public void OnDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange evtData = baseEvent as tagEntityDynPropertChange;
        // Only changes to the main player's gold, diamond, love or mobility redraw the bar.
        if (evtData.entityTarget == Global.GetSingel().itfMianPlayer)
        {
            if (evtData.eType.Equals(ePlayerDynPropert.Gold)
                || evtData.eType.Equals(ePlayerDynPropert.Diamond)
                || evtData.eType.Equals(ePlayerDynPropert.Love)
                || evtData.eType.Equals(ePlayerDynPropert.Mobility)
                )
            {
                RefreshRolePropertyInfor();
            }
        }
    }

    public void GetRewardRet(uint type, bool ret)
    {
        PVPRewardPage page = GetRewardPage(type);
        if (page != null)
        {
            page.SportRewardGet(ret);
        }
    }

    public void GetRewardAll(List<MsgS2C_PVP_SportRewardGet> result)
    {
        foreach (MsgS2C_PVP_SportRewardGet ret in result)
        {
            GetRewardRet(ret.type, ret.result);
        }
    }

    public void SetRank(ArrayList roles)
    {
        RankPage page = GetPage<RankPage>(PageIdx.Rank);
        // Rows are shown only when the rank page is active both in the hierarchy and in itself;
        // otherwise the rows are dropped.
        if (page != null && page.gameObject.activeInHierarchy && page.gameObject.activeSelf)
        {
            page.ShowItem(roles);
        }
    }

    /// <summary>
    /// idx must lie within m_aryPage. A slot holding a page of another type gives null.
    /// </summary>
    public T GetPage<T>(PageIdx idx) where T : BasePage
    {
        if (m_aryPage[(int)idx] != null)
        {
            return m_aryPage[(int)idx] as T;
        }
        return null;
    }

    public void SetPlayerRobData(MsgS2C_Rob_PlayerRobData data)
    {
        PlunderPage page = GetPage<PlunderPage>(PageIdx.Plunder);
        if (page != null)
        {
            page.SetPlunderPage(data, true);
        }
    }

    public void EnterPVPPlunder()
    {
        if (m_PVPSys.m_MainPanelData != null)
        {
            Player plr = Global.GetSingel().itfMianPlayer;
            if (EntityManager.IsSafeEntity(plr))
            {
                uint playerlvl = (uint)plr.itfDynPropert.ToInt(ePlayerDynPropert.Level);
                // Example: at level 10 with a limit of 10 the plunder page opens; at level 9 a
                // message box appears instead. Without a safe player nothing happens.
                if (playerlvl >= m_PVPSys.m_MainPanelData.m_uPlunderLimitLvl)
                {
                    CurPage = (int)PageIdx.Plunder;
                    return;
                }
                else
                {
                    MessageBoxPanel.GetSingel().Pop("*<28547>*", eMessageBoxStly.YES);
                }
            }
        }
    }

    /// <summary>
    /// Same level gate as EnterPVPPlunder, but checked against the sports limit and leading to the
    /// Sports page.
    /// </summary>
    public void EnterPVPSingle()
    {
        if (m_PVPSys.m_MainPanelData != null)
        {
            Player plr = Global.GetSingel().itfMianPlayer;
            if (EntityManager.IsSafeEntity(plr))
            {
                uint playerlvl = (uint)plr.itfDynPropert.ToInt(ePlayerDynPropert.Level);
                if (playerlvl >= m_PVPSys.m_MainPanelData.m_uSportsLimitLvl)
                {
                    CurPage = (int)PageIdx.Sports;
                    return;
                }
                else
                {
                    MessageBoxPanel.GetSingel().Pop("*<28547>*", eMessageBoxStly.YES);	
                }
            }
        }
    }

    public void EnterRanking()
    {
        CurPage = (int)PageIdx.Rank;
    }
    public void EnterDaily()
    {
        CurPage = (int)PageIdx.Daily;
    }
    public void EnterWeekly()
    {
        CurPage = (int)PageIdx.Week;
    }
    public void EnterJoin()
    {
        CurPage = (int)PageIdx.Join;
    }
    public void TeamSet()
    {
        CurPage = (int)PageIdx.TeamSetting;
    }

    public void OnAddRobberTimes()
    {
        if (m_PVPSys != null && m_PVPSys.m_RobberData != null
            && m_PVPSys.m_RobberData.m_MsgData != null
            && m_PVPSys.m_RobberData.m_bInit)
        {
            if (Global.GetSingel().itfMianPlayer != null)
            {
                // Buying is offered only while the remaining rob count is below the maximum. The
                // addcost price is put into the adapted format, and a YES_OR_NO box triggers the
                // refresh callback.
                if (m_PVPSys.itfUpdateLeftRobTimes < m_PVPSys.m_RobberData.m_iMaxRobTimes)
                {
                    string value = "*<28572>*";
                    DataManager.GetSingel().AdaptationLabelLanguage(ref value);
                    value = string.Format(value, m_PVPSys.m_RobberData.m_MsgData.addcost);
                    MessageBoxPanel.GetSingel().Pop(value, eMessageBoxStly.YES_OR_NO, OnBuyRobTickMessageBoxCallBack);
                }
                else
                {
                    MessageBoxPanel.GetSingel().Pop("*<28555>*", eMessageBoxStly.YES);
                }
            }
        }
    }

    /// <summary>
    /// Gets PVPSys from Global rather than from m_PVPSys.
    /// </summary>
    public void OnBuyRobTickMessageBoxCallBack(tagBaseEvent baseEvent)
    {
        var pvp = Global.GetSingel().GetSys(GlobalSys.PVP) as PVPSys;
        if (pvp != null)
        {
            pvp.RefleshRobTimes();
        }
    }

    public void ReceiveAllReward()
    {
        m_PVPSys.GetAllReward();
    }

    public void Challenge()
    {
        var pvp = Global.GetSingel().GetSys(GlobalSys.PVP) as PVPSys;
        if (pvp != null)
        {
            pvp.BeginPVPSingle();
        }
    }

    /// <summary>
    /// Hides this panel by its GameObject name, then shows the main panel.
    /// </summary>
    public void Close()
    {
        GuiManager.GetSingel().ShowPanelObj(name, false, true, true);
        GuiManager.GetSingel().ShowPanelObj("MainPanel", true);
    }

    public void OnBuySportTickMessageBoxCallBack(tagBaseEvent baseEvent)
    {
        var pvp = Global.GetSingel().GetSys(GlobalSys.PVP) as PVPSys;
        if (pvp != null)
        {
            pvp.SportJoinTickBuy();
        }
    }

    public void OnSportJoinTickBuy()
    {
        if (m_PVPSys != null && m_PVPSys.m_MainPanelData != null
            && m_PVPSys.m_MainPanelData.m_bInit)
        {
            if (Global.GetSingel().itfMianPlayer != null)
            {
                // This compares the tries left against the daily maximum.
                if (Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.SportUseTick) < m_PVPSys.m_MainPanelData.m_uPerDayMaxJoinTick)
                {
                    string value = "*<28572>*";
                    DataManager.GetSingel().AdaptationLabelLanguage(ref value);
                    // m_iSportJoinPrice fills the adapted format string; confirming the box calls
                    // SportJoinTickBuy through OnBuySportTickMessageBoxCallBack.
                    value = string.Format(value, m_PVPSys.m_MainPanelData.m_iSportJoinPrice);
                    MessageBoxPanel.GetSingel().Pop(value, eMessageBoxStly.YES_OR_NO, OnBuySportTickMessageBoxCallBack);
                }
                else
                {
                    MessageBoxPanel.GetSingel().Pop("*<28555>*", eMessageBoxStly.YES);
                }
            }
        }
    }
    /// <summary>
    /// Shows the friend panel first, then hides this one.
    /// </summary>
    public void AddFreidnBtn()
    {
        GuiManager.GetSingel().ShowPanelObj("FriendPanel", true);
        GuiManager.GetSingel().ShowPanelObj(name, false,true,true);
    }
}
