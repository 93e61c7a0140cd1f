/*
 * Tracks the client-side state of four activity dungeons (Demon, Defense, Hero, Boss) and drives
 * entering and leaving their maps. InitData subscribes one handler per server message, and Destory
 * removes the same set. The public request methods send client messages, and the state changes
 * only when the matching server replies arrive. An "AnswerData" reply stores the whole message in
 * that activity's holder and refreshes the panel. An "OpenFight" reply updates attempt and floor
 * counters and enters a map through MapSys. An "Exit" reply records progress and funnels into
 * ExitActivityDungeon. Level limits come from a global-setup request sent after login, and ranking
 * replies are merged into whichever holder matches the rank id.
 */
using UnityEngine;
using AnyPlay;
using GameMsg;
using GameDef;

/// <summary>
/// Derives from BaseSystem; InitData and Destory override its lifecycle hooks and both call through
/// to the base implementation.
/// </summary>
public class ActivityDungeonSys : BaseSystem
{
    /// <summary>
    /// Identifies which activity is current; None (-1) means no activity dungeon is active, and
    /// ExitActivityDungeon resets to it.
    /// </summary>
    public enum ActivityIn : int
    {
        None     = -1,
        Demon    =  0,
        Defense  =  1,
        Hero     =  2,
        Boss     =  3,
    }
    /// <summary>
    /// The minimum player levels are filled by OnLoginDataCallBack from the global setup reply.
    /// Until that reply arrives they keep the int default of 0, so LvlLimit passes any player whose
    /// level is 0 or more.
    /// </summary>
    public int m_iDemonLvlLimit;
    public int m_iDefenseLvlLimit;
    public int m_iHeroLvlLimit;
    public int m_iBossLvlLimit;
    /// <summary>
    /// Plain accessor for m_eActivity. Within this class the field is only ever assigned None (in
    /// InitData and ExitActivityDungeon), so any other value must come in through this setter.
    /// </summary>
    public ActivityIn itfActivity
    {
        get { return m_eActivity;    }
        set { m_eActivity = value; }
    }
    /// <summary>
    /// Resets the page index and current activity, then builds the four state holders before any
    /// subscription is made. Several handlers dereference m_DemonData, m_DefenseData or m_HeroData
    /// directly, so the holders must exist before the first server message can be dispatched.
    /// base.InitData runs last, and its result is returned.
    /// </summary>
    public override bool InitData(System.Enum eSysType,Entity entity)
    {
        m_iActivityPageIdx = -1;
        m_eActivity = ActivityIn.None;

        // These holder objects are created once here and are not replaced anywhere in this class.
        // Handlers only swap the message objects stored inside them.
        m_DemonData     = new DemonData();
        m_DefenseData   = new DefenseData();
        m_HeroData      = new HeroData();
        m_BossData      = new BossData();
        
        //------------- event
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Demon_Exit,     new tagEventData.CallBackFuntion(S2CDemonExit));
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Defense_Exit,     new tagEventData.CallBackFuntion(S2CDefenseExit));
        // 排行榜
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Ranking_Reset,     new tagEventData.CallBackFuntion(S2CRankingReset));
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Ranking_Update,     new tagEventData.CallBackFuntion(S2CRankingUpdate));
        // 恶魔
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Demon_AnswerData,     new tagEventData.CallBackFuntion(S2CDemonAnswerData));
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Demon_OpenFight,     new tagEventData.CallBackFuntion(S2CDemonOpenFight));
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Demon_AddTimes,     new tagEventData.CallBackFuntion(S2CDemonAddTimes));

        // 死亡骑士
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Defense_AnswerData,     new tagEventData.CallBackFuntion(S2CDefenseAnswerData));
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Defense_OpenFight,     new tagEventData.CallBackFuntion(S2CDefenseOpenFight));
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Defense_AddTimes,     new tagEventData.CallBackFuntion(S2CDefenseAddTimes));

        // 30英雄
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Hero30s_Exit,     new tagEventData.CallBackFuntion(S2CHeroExit));
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Hero30s_AnswerData,     new tagEventData.CallBackFuntion(S2CHeroAnswerData));
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Hero30s_OpenFight,     new tagEventData.CallBackFuntion(S2CHeroOpenFight));
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Hero30s_AddTimes,     new tagEventData.CallBackFuntion(S2CHeroAddTimes));

        // GameSetUp Data
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_AnswerGlobalSetup,     new tagEventData.CallBackFuntion(OnLoginDataCallBack));
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerOK,     new tagEventData.CallBackFuntion(OnLoginSucces));

        // Boss
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_WorldBoss_AnswerData,     new tagEventData.CallBackFuntion(S2CBossAnswerData));
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_WorldBoss_OpenFight,     new tagEventData.CallBackFuntion(S2CBossOpenFight));
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_WorldBoss_Exit,     new tagEventData.CallBackFuntion(S2CBossExit));
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_WorldBoss_JoinOffline,     new tagEventData.CallBackFuntion(S2CBossOffline));

        return base.InitData(eSysType,entity);
    }

    /// <summary>
    /// Ignores the event payload; its only job is to ask the server for the global setup once the
    /// player is logged in.
    /// </summary>
    private void OnLoginSucces(tagBaseEvent baseEvent)
    {
        var go = new MsgC2S_LOGIN_RequestGlobalSetup();
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_LOGIN_RequestGlobalSetup, go);
    }

    /// <summary>
    /// Copies the four level limits and the two world-boss costs out of the setup reply. If the
    /// event is not a proto message, or the reply or its setup block is null, nothing changes and
    /// the previous limits stay in effect (0 on first login).
    /// </summary>
    private void OnLoginDataCallBack(tagBaseEvent baseEvent)
    {
        var protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            var rsp = protoMsg.GetMsg<MsgS2C_LOGIN_AnswerGlobalSetup>();
            if (rsp != null)
            {
                var setUp = rsp.setup;
                if (setUp != null)
                {
                    m_iHeroLvlLimit     = setUp.lvLimitForhero30;
                    m_iDemonLvlLimit    = setUp.lvLimitForDemon48;
                    m_iDefenseLvlLimit  = setUp.lvLimitForDefense;
                    m_iBossLvlLimit     = setUp.lvLimitForWorldBoss;
                    // The costs are kept on the boss holder, which S2CBossOffline later hands to
                    // the boss page through SetOfflineBtn.
                    if (m_BossData != null)
                    {
                        m_BossData.m_iBuyOfflineCost   = setUp.worldBossOfflineCost;
                        m_BossData.m_iBuyWeakCost      = setUp.worldBossWeakCost;
                    }
                }
            }
        }
    }

    #region 排行榜

    /// <summary>
    /// Sends the rank id as the enum value cast to uint. The S2C_Ranking_Update message that comes
    /// back is handled by S2CRankingUpdate, which maps the id back through the same enum.
    /// </summary>
    public void RefreshRank(GameDef.eRankType type)
    {
        var rankUpdateMsg   = new MsgC2S_Ranking_Update();
        rankUpdateMsg.rankid = (uint)type;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Ranking_Update,   rankUpdateMsg);
    }

    /// <summary>
    /// Only marks one activity's ranking as stale by setting m_bRankRefresh. S2CRankingUpdate
    /// clears the flag when fresh data is stored. A rank id that matches none of the four cases is
    /// ignored.
    /// </summary>
    private void S2CRankingReset(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var pProtoMsg = baseEvent as tagProtoMsg;
            if (pProtoMsg != null)
            {
                var rsp = pProtoMsg.GetMsg<MsgS2C_Ranking_Reset>();
                if (rsp != null)
                {
                    var type = (eRankType)rsp.rankid;
                    switch (type)
                    {
                        case eRankType.eRank_Defense:
                            if (m_DefenseData != null)
                            {
                                m_DefenseData.m_bRankRefresh = true;
                            }
                            break;
                        case eRankType.eRank_Demon48:
                            if (m_DemonData != null)
                            {
                                m_DemonData.m_bRankRefresh = true;
                            }
                            break;
                        case eRankType.eRank_Hero30s:
                            if (m_HeroData != null)
                            {
                                m_HeroData.m_bRankRefresh = true;
                            }
                            break;
                        case eRankType.eRank_WorldBoss:
                            if (m_BossData != null)
                            {
                                m_BossData.m_bRankRefresh = true;
                            }
                            break;
                    }
                }
            }
        }
    }

    #endregion
    
    /// <summary>
    /// Calls the base teardown first, then removes each handler added in InitData. Unsubscribing is
    /// skipped entirely when EventServerMgr.IsExits reports false.
    /// </summary>
    public override void Destory()
    {
        base.Destory();
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Demon_Exit, new tagEventData.CallBackFuntion(S2CDemonExit));
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Defense_Exit, new tagEventData.CallBackFuntion(S2CDefenseExit));
            // 排行榜
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Ranking_Reset, new tagEventData.CallBackFuntion(S2CRankingReset));
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Ranking_Update, new tagEventData.CallBackFuntion(S2CRankingUpdate));
            // 恶魔
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Demon_AnswerData, new tagEventData.CallBackFuntion(S2CDemonAnswerData));
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Demon_OpenFight, new tagEventData.CallBackFuntion(S2CDemonOpenFight));
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Demon_AddTimes, new tagEventData.CallBackFuntion(S2CDemonAddTimes));

            // 死亡骑士
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Defense_AnswerData, new tagEventData.CallBackFuntion(S2CDefenseAnswerData));
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Defense_OpenFight, new tagEventData.CallBackFuntion(S2CDefenseOpenFight));
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Defense_AddTimes, new tagEventData.CallBackFuntion(S2CDefenseAddTimes));

            // 30 英雄
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Hero30s_Exit, new tagEventData.CallBackFuntion(S2CHeroExit));
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Hero30s_AnswerData, new tagEventData.CallBackFuntion(S2CHeroAnswerData));
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Hero30s_OpenFight, new tagEventData.CallBackFuntion(S2CHeroOpenFight));
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Hero30s_AddTimes, new tagEventData.CallBackFuntion(S2CHeroAddTimes));

            // 开启条件
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_AnswerGlobalSetup, new tagEventData.CallBackFuntion(OnLoginDataCallBack));
            // 开启条件
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerOK, new tagEventData.CallBackFuntion(OnLoginSucces));

            // Boss
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_WorldBoss_AnswerData, new tagEventData.CallBackFuntion(S2CBossAnswerData));
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_WorldBoss_OpenFight, new tagEventData.CallBackFuntion(S2CBossOpenFight));
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_WorldBoss_Exit, new tagEventData.CallBackFuntion(S2CBossExit));
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_WorldBoss_JoinOffline, new tagEventData.CallBackFuntion(S2CBossOffline));
        }
    }

    /// <summary>
    /// The getter returns 0 when there is no hero holder. The setter keeps maxdam at least as large
    /// as curdam: with maxdam 90, setting 120 gives curdam 120 and maxdam 120; setting 50
    /// afterwards leaves maxdam at 120.
    /// </summary>
    public int itfHeroCurDamage
    {
        get
        {
            if (m_HeroData != null)
            {
                return m_HeroData.m_HeroProperty.curdam;
            }
            return 0;
        }
        set
        {
            if (m_HeroData != null)
            {
                m_HeroData.m_HeroProperty.curdam = value;
                m_HeroData.m_HeroProperty.maxdam = Mathf.Max(m_HeroData.m_HeroProperty.curdam, m_HeroData.m_HeroProperty.maxdam);
            }
        }
    }

    /// <summary>
    /// Wraps DefenseData.m_bSuccess. S2CDefenseExit reads it to decide whether the current combo
    /// kill count survives the exit.
    /// </summary>
    public bool itfUpdateDefenseState
    {
        get
        {
            if (m_DefenseData != null)
            {
                return m_DefenseData.m_bSuccess;
            }
            return false;
        }
        set
        {
            if (m_DefenseData != null)
            {
                m_DefenseData.m_bSuccess = value;
            }
        }
    }

    /// <summary>
    /// This and the next three setters write straight into the stored defense answer. They do
    /// nothing while no defense data has been received (m_DefenseProperty null).
    /// </summary>
    public int itfUpdateMaxComboKill
    {
        set
        {
            if (m_DefenseData.m_DefenseProperty != null)
            {
                m_DefenseData.m_DefenseProperty.maxcombokills = value;
            }
        }
    }

    public int itfUpdateCurComboKill
    {
        set
        {
            if (m_DefenseData.m_DefenseProperty != null)
            {
                m_DefenseData.m_DefenseProperty.curcombokills = value;
            }
        }
    }

    /// <summary>
    /// Writes curfloors directly. S2CDefenseOpenFight later sets it to floorindex + 1, and
    /// S2CDefenseExit overwrites it with the server's value.
    /// </summary>
    public int itfUpdateCurWave
    {
        set
        {
            if (m_DefenseData.m_DefenseProperty != null)
            {
                m_DefenseData.m_DefenseProperty.curfloors =value;
            }
        }
    }

    /// <summary>
    /// The getter returns -1 when no defense data is loaded, which keeps "unknown" apart from a
    /// real count of 0.
    /// </summary>
    public int itfUpdateLeftTime
    {
        get
        {
            if (m_DefenseData.m_DefenseProperty != null)
            {
                return m_DefenseData.m_DefenseProperty.lefttimes;
            }
            else
            {
                return -1;
            }
        }
        // Stores the value and then clamps it at zero: setting -3 leaves lefttimes at 0, and
        // setting 4 leaves it at 4.
        set
        {
            if (m_DefenseData.m_DefenseProperty != null)
            {
                m_DefenseData.m_DefenseProperty.lefttimes = value;
                m_DefenseData.m_DefenseProperty.lefttimes = Mathf.Max(0, m_DefenseData.m_DefenseProperty.lefttimes);
            }
        }
    }

    /// <summary>
    /// Shared landing point for every exit reply. It calls MapSys.BackToMajorCity, then shows
    /// BattlePanel only when the exit type is E_HOME or E_CHAPTER. Any other exit type shows no
    /// panel. The current activity is reset to None only when MapSys is found.
    /// </summary>
    public void ExitActivityDungeon()
    {
        MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
        if (mapSys != null)
        {
            mapSys.BackToMajorCity();
            if (mapSys.itfExitType == eExitType.E_HOME)
            {
                GuiManager.GetSingel().ShowPanelObj(("BattlePanel"), false, true, true);
            }
            else if (mapSys.itfExitType == eExitType.E_CHAPTER)
            {
                GuiManager.GetSingel().ShowPanelObj(("BattlePanel"), false, true, true);
            }

            m_eActivity = ActivityIn.None;
        }
    }

    /// <summary>
    /// Opens the panel only if CanEnter(true) passes; on failure that call has already popped the
    /// message box, and null is returned. On success the panel's component is stored in m_UI and
    /// given a back-reference to this system. From then on the handlers push data into it. If the
    /// panel has no ActivityDungeonPanel component, m_UI becomes null and handler refreshes are
    /// skipped.
    /// </summary>
    public GameObject OpenUIPanel()
    {
        ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (sys != null && sys.CanEnter(true))
        {
            GameObject panelObj = GuiManager.GetSingel().ShowPanelObj(("ActivityDungeonPanel"), true);
            if (panelObj != null)
            {
                m_UI = panelObj.GetComponent<ActivityDungeonPanel>();
                if (m_UI != null)
                {
                    m_UI.m_ActivitySys = this;
                }
            }
            return panelObj;
        }
        return null;
    }

    /// <summary>
    /// Compares the main player's Level property with the limit for the requested activity. With a
    /// Demon limit of 20, level 19 returns false and level 20 returns true. It also returns false
    /// when there is no main player or when the type is None. The message box appears only on a
    /// false result and only when show_msg is set.
    /// </summary>
    public bool                 LvlLimit(ActivityIn type, bool show_msg = false)
    {
        if (Global.GetSingel().itfMianPlayer != null)
        {
            var curLvl              = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Level);
            switch (type)
            {
                case ActivityIn.Demon:
                    if (curLvl >= m_iDemonLvlLimit)
                    {
                        return true;
                    }
                    break;
                case ActivityIn.Defense:
                    if (curLvl >= m_iDefenseLvlLimit)
                    {
                        return true;
                    }
                    break;
                case ActivityIn.Hero:
                    if (curLvl >= m_iHeroLvlLimit)
                    {
                        return true;
                    }
                    break;
                case ActivityIn.Boss:
                    if (curLvl >= m_iBossLvlLimit)
                    {
                        return true;
                    }
                    break;
                default:
                    break;
            }
        }
        if (show_msg)
        {
            MessageBoxPanel.GetSingel().Pop("*<28564>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
        }
        return false;
    }

    /// <summary>
    /// Panel entry depends on the Demon limit alone. The other activities are gated separately by
    /// their Open...Page methods.
    /// </summary>
    public bool                 CanEnter(bool show_msg)
    {
        var ret = LvlLimit(ActivityIn.Demon,show_msg);
        return ret;
    }

    /// <summary>
    /// Below the level limit this silently does nothing, because show_msg is false. Otherwise it
    /// requests the Demon data, and the reply arrives at S2CDemonAnswerData.
    /// </summary>
    public void OpenDemonPage()
    {
        if (LvlLimit(ActivityIn.Demon,false))
        {
            MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Demon_RequestData);
        }
    }

    /// <summary>
    /// Merges a ranking reply into the matching activity holder and records the main player's
    /// 1-based position. It clears that activity's refresh flag and redraws the panel only when the
    /// panel is showing that same activity.
    /// </summary>
    private void S2CRankingUpdate(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null)
            {
                var rsp = protoMsg.GetMsg<MsgS2C_Ranking_Update>();
                if (rsp != null)
                {
                    eRankType type      = (eRankType)((int)rsp.rankid);
                    int mainPlayerPos   = 0;
                    // With no main player the GUID is null, the scan below is skipped, and the
                    // stored position stays 0.
                    var mainPlayerGuid  = Global.GetSingel().itfMianPlayer != null ? Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID) : null;
                    if (Global.GetSingel().itfMianPlayer != null && rsp.rankinfo != null)
                    {
                        // Position is index + 1, so a GUID found at index 2 gives 3, and 0 means
                        // the player is not on the list. The loop does not break, so if the GUID
                        // appeared more than once, the last match would win.
                        for (int i = 0, count = rsp.rankinfo.ranklist.Count; i < count; ++i)
                        {
                            if (rsp.rankinfo.ranklist[i].linkman.player.guid.Equals(mainPlayerGuid))
                            {
                                mainPlayerPos = i + 1;
                            }
                        }
                    }
                    switch (type)
                    {
                        // Each case runs only when its holder and stored answer exist, so a
                        // ranking that arrives before the activity's AnswerData is dropped. For
                        // the world boss, the rank list and position go into the nested data
                        // object, and the position uses its rank field instead of currank.
                        case eRankType.eRank_Demon48:
                            if (m_DemonData         != null                     && 
                                m_DemonData.m_DemonProperty     != null)
                            {
                                m_DemonData.m_DemonProperty.rankinfo    = rsp.rankinfo;
                                m_DemonData.m_DemonProperty.currank     = mainPlayerPos;
                                m_DemonData.m_bRankRefresh              = false;
                                // ActivityAndPageSamle gates the redraw, so a ranking for one
                                // activity does not repaint a page showing another.
                                if (m_UI != null && m_UI.ActivityAndPageSamle(ActivityIn.Demon))
                                {
                                    m_UI.EnterDemon(m_DemonData.m_DemonProperty);
                                }
                            }
                            break;
                        case eRankType.eRank_Defense:
                            if (m_DefenseData != null                         && 
                                m_DefenseData.m_DefenseProperty != null)
                            {
                                m_DefenseData.m_bRankRefresh                = false;
                                m_DefenseData.m_DefenseProperty.rankinfo    = rsp.rankinfo;
                                m_DefenseData.m_DefenseProperty.currank     = mainPlayerPos;
                                if (m_UI != null && m_UI.ActivityAndPageSamle(ActivityIn.Defense))
                                {
                                    m_UI.EnterDefense(m_DefenseData.m_DefenseProperty);
                                }
                            }
                            break;
                        case eRankType.eRank_Hero30s:
                            if (m_HeroData          != null                     && 
                                m_HeroData.m_HeroProperty       != null)
                            {
                                m_HeroData.m_bRankRefresh               = false;
                                m_HeroData.m_HeroProperty.rankinfo      = rsp.rankinfo;
                                m_HeroData.m_HeroProperty.currank       = mainPlayerPos;
                                if (m_UI != null && m_UI.ActivityAndPageSamle(ActivityIn.Hero))
                                {
                                    m_UI.EnterHero(m_HeroData.m_HeroProperty);
                                }
                            }
                            break;
                        case eRankType.eRank_WorldBoss:
                            if (m_BossData         != null                     && 
                                m_BossData.m_BossProperty       != null         &&
                                m_BossData.m_BossProperty.data  != null)
                            {
                                m_BossData.m_bRankRefresh                      = false;
                                m_BossData.m_BossProperty.data.rankinfo        = rsp.rankinfo;
                                m_BossData.m_BossProperty.data.rank               = mainPlayerPos;
                                if (m_UI != null && m_UI.ActivityAndPageSamle(ActivityIn.Boss))
                                {
                                    m_UI.EnterBoss(m_BossData.m_BossProperty);
                                }
                            }
                            break;
                    }
                }
            }
        }
    }

    #region 恶魔 //==================================================================
    /// <summary>
    /// OpenFighterDemon, DemonExit and DemonAddTimes send bodiless requests. Local state changes
    /// only in S2CDemonOpenFight, S2CDemonExit and S2CDemonAddTimes.
    /// </summary>
    public void OpenFighterDemon()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Demon_OpenFight);
    }

    public void DemonExit()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Demon_Exit);
    }

    public void DemonAddTimes()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Demon_AddTimes);
    }

    /// <summary>
    /// The reply body is fetched but not read. The local attempt count goes up by one and is capped
    /// at maxlefttimes: with lefttimes 3 and maxlefttimes 3, it becomes 4 and then 3 again. The
    /// panel is refreshed whenever it is open, even if no Demon data is stored.
    /// </summary>
    private void S2CDemonAddTimes(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null)
            {
                var rsp = protoMsg.GetMsg<MsgS2C_Demon_AddTimes>();
                if (m_DemonData.m_DemonProperty != null)
                {
                    m_DemonData.m_DemonProperty.lefttimes++;
                    Debug.LogWarning("恶魔最大次数---->" + m_DemonData.m_DemonProperty.maxlefttimes);
                    m_DemonData.m_DemonProperty.lefttimes   = Mathf.Min( m_DemonData.m_DemonProperty.lefttimes,
                                                                        m_DemonData.m_DemonProperty.maxlefttimes);

                }
                if (m_UI != null)
                {
                    m_UI.EnterDemon(m_DemonData.m_DemonProperty);
                }

            }
        }
    }


    /// <summary>
    /// Records where the run ended. curfloors takes the server value and maxfloors keeps the higher
    /// of the two: current 7 against a best of 5 makes the best 7. When m_bPassAll is set, the best
    /// is forced to maxgamefloors. Returning to the city happens whenever the reply is present,
    /// even without stored Demon data.
    /// </summary>
    private void S2CDemonExit(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null)
            {
                var rsp = protoMsg.GetMsg<MsgS2C_Demon_Exit>();
                if (rsp != null)
                {
                    if (m_DemonData != null && m_DemonData.m_DemonProperty != null)
                    {
                        m_DemonData.m_DemonProperty.curfloors = rsp.curfloors;
                        m_DemonData.m_DemonProperty.maxfloors = Mathf.Max(  m_DemonData.m_DemonProperty.curfloors,
                                                                            m_DemonData.m_DemonProperty.maxfloors);
                        if (m_DemonData.m_bPassAll)
                        {
                            // m_bPassAll is not written anywhere in this class, so it must be set
                            // from outside before the exit reply arrives for this override to
                            // apply.
                            m_DemonData.m_DemonProperty.maxfloors = m_DemonData.m_DemonProperty.maxgamefloors;
                        }
                    }
                    ExitActivityDungeon();
                }
            }
        }
    }

    /// <summary>
    /// flag is sent as nextfloor in C2S_Demon_FinishFloor.
    /// </summary>
    public void DemonContinue(bool flag)
    {
        var demonFinish     = new MsgC2S_Demon_FinishFloor();
        demonFinish.nextfloor   = flag;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Demon_FinishFloor,    demonFinish);
    }

    /// <summary>
    /// Handled only after Demon data has been loaded. A floorindex of 0 marks the start of a run
    /// and consumes one attempt, floored at 0. Later floors of the same run cost nothing. curfloors
    /// stores the 0-based index, but the map receives a 1-based level, so floorindex 4 enters level
    /// 5. When TransferMercenary returns null, the "mercenary" key is replaced by an empty string
    /// and paired with the null partner.
    /// </summary>
    private void S2CDemonOpenFight(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null && m_DemonData.m_DemonProperty != null               )
            {
                var rsp = protoMsg.GetMsg<MsgS2C_Demon_OpenFight>();
                if (rsp != null)
                {
                    MapSys mapSys   = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                    if (mapSys != null)
                    {
                        var partner = BaseMap.TransferMercenary();
                        if (rsp.floorindex == 0)
                        {
                            m_DemonData.m_DemonProperty.lefttimes--;
                            m_DemonData.m_DemonProperty.lefttimes  = Mathf.Max(0, m_DemonData.m_DemonProperty.lefttimes);
                        }
                        m_DemonData.m_DemonProperty.curfloors     = rsp.floorindex;
                        m_DemonData.m_DemonProperty.maxfloors     = Mathf.Max(rsp.floorindex, m_DemonData.m_DemonProperty.maxfloors);
                        var hash        = Utility.Hash( "map_type",     MapType.Demon, 
                                                        "map_id",       (uint)rsp.regionid,
                                                        "dungeon_type",  DungeonType.Mercenary,
                                                        partner != null ? "mercenary" : string.Empty,   partner,
                                                        "level",        rsp.floorindex + 1,
                                                        "max_level",    m_DemonData.m_DemonProperty.maxgamefloors);
                        mapSys.EnterMap(hash);
            
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the reply object itself as the Demon property, so later local edits (attempts,
    /// floors, rank) modify this same message instance. m_bInit is set, and the panel is refreshed
    /// if it is open.
    /// </summary>
    private void S2CDemonAnswerData(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null)
            {
                var rsp = protoMsg.GetMsg<MsgS2C_Demon_AnswerData>();
                if (rsp != null)
                {
                    m_DemonData.m_DemonProperty = rsp;
                    m_DemonData.m_bInit         = true;
                    if (m_UI != null)
                    {
                        m_UI.EnterDemon(m_DemonData.m_DemonProperty);
                    }
                }
            }
        }
    }
    #endregion
    
    #region 死亡骑士  //=============================================
    /// <summary>
    /// Same gate as OpenDemonPage, using the Defense level limit; the reply is handled by
    /// S2CDefenseAnswerData.
    /// </summary>
    public void OpenDefensePage()
    {
        if (LvlLimit(ActivityIn.Defense, false))
        {
            MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Defense_RequestData);
        }
    }

    public void OpenFighterDefense()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Defense_OpenFight);
    }

    public void DefenseExit()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Defense_Exit);
    }

    public void     DefenseAddTimes()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Defense_AddTimes);
    }

    /// <summary>
    /// Sends a bodiless C2S_Defense_AddBuff. No reply handler for it is subscribed in this class.
    /// </summary>
    public void     DefenseAddBuffer()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Defense_AddBuff);
    }

    /// <summary>
    /// Replaces the stored defense answer with the new message, sets m_bInit, and refreshes the
    /// panel if it is open.
    /// </summary>
    private void S2CDefenseAnswerData(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null)
            {
                var rsp = protoMsg.GetMsg<MsgS2C_Defense_AnswerData>();
                if (rsp != null)
                {
                    m_DefenseData.m_DefenseProperty = rsp;
                    m_DefenseData.m_bInit           = true;
                    if (m_UI != null)
                    {
                        m_UI.EnterDefense(m_DefenseData.m_DefenseProperty);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handled only once defense data exists. floorindex 0 starts a run and consumes an attempt,
    /// floored at 0. curfloors is stored 1-based, while the map gets the 0-based value as "wave":
    /// floorindex 2 stores curfloors 3 and passes wave 2. The current and best combo and the best
    /// wave are forwarded from the stored answer.
    /// </summary>
    private void S2CDefenseOpenFight(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null && m_DefenseData.m_DefenseProperty != null)
            {
                var rsp = protoMsg.GetMsg<MsgS2C_Defense_OpenFight>();
                if (rsp != null)
                {
                    MapSys mapSys   = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                    if (mapSys != null)
                    {
                        var partner = BaseMap.TransferMercenary();
                        if (rsp.floorindex == 0)
                        {
                            m_DefenseData.m_DefenseProperty.lefttimes--;
                            m_DefenseData.m_DefenseProperty.lefttimes  = Mathf.Max(0, m_DefenseData.m_DefenseProperty.lefttimes);
                        }
                        m_DefenseData.m_DefenseProperty.curfloors     = rsp.floorindex + 1;
                        var hash        = Utility.Hash( "map_type",         MapType.Defense, 
                                                        "map_id",           (uint)rsp.regionid,
                                                        "dungeon_type",     DungeonType.Mercenary,
                                                        partner != null ? "mercenary" : string.Empty,   partner,
                                                        "wave",             rsp.floorindex,
                                                        "combo",            m_DefenseData.m_DefenseProperty.curcombokills,
                                                        "max_wave",         m_DefenseData.m_DefenseProperty.maxmonsterfloors,
                                                        "max_combo",        m_DefenseData.m_DefenseProperty.maxcombokills);
                        mapSys.EnterMap(hash);
                    }
                }
            }
        }
    }

    /// <summary>
    /// curfloors takes the server value clamped at 0. When m_bSuccess is false, curcombokills is
    /// reset to 0, so only a successful run carries its combo into the "combo" key of the next
    /// S2CDefenseOpenFight. The city return happens whether or not defense data is stored.
    /// </summary>
    private void S2CDefenseExit(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null)
            {
                var rsp = protoMsg.GetMsg<MsgS2C_Defense_Exit>();
                if (rsp != null)
                {
                    if (m_DefenseData.m_DefenseProperty != null)
                    {
                        m_DefenseData.m_DefenseProperty.curfloors = rsp.curfloors;
                        m_DefenseData.m_DefenseProperty.curfloors = Mathf.Max(0, m_DefenseData.m_DefenseProperty.curfloors);
                        if (!itfUpdateDefenseState)
                        {
                            m_DefenseData.m_DefenseProperty.curcombokills = 0;
                        }
                    }
                    ExitActivityDungeon();
                }
            }
        }
    }

    /// <summary>
    /// The reply body is not read. Attempts rise by one with only a lower clamp at 0; unlike the
    /// Demon handler there is no upper cap here. The panel is refreshed whenever it is open.
    /// </summary>
    private void S2CDefenseAddTimes(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null)
            {
                var rsp = protoMsg.GetMsg<MsgS2C_Defense_AddTimes>();
                if (m_DefenseData.m_DefenseProperty != null)
                {
                    m_DefenseData.m_DefenseProperty.lefttimes++;
                    m_DefenseData.m_DefenseProperty.lefttimes = Mathf.Max(0, m_DefenseData.m_DefenseProperty.lefttimes);
                }
                if (m_UI != null)
                {
                    m_UI.EnterDefense(m_DefenseData.m_DefenseProperty);
                }
            }
        }
    }
    #endregion

    #region 30 英雄  //=============================================
    /// <summary>
    /// Same gate as the other page openers, using the Hero level limit; the reply goes to
    /// S2CHeroAnswerData.
    /// </summary>
    public void OpenHeroPage()
    {
        if (LvlLimit(ActivityIn.Hero,false))
        {
            MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Hero30s_RequestData);
        }
    }

    public void OpenFighterHero()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Hero30s_OpenFight);
    }

    /// <summary>
    /// Records the damage locally before sending it, so the best damage is already updated when the
    /// exit reply comes back. With maxdam 800 and dam 950, maxdam becomes 950; with dam 600 it
    /// stays 800.
    /// </summary>
    public void HeroExit(int dam)
    {
        if (m_HeroData != null && m_HeroData.m_HeroProperty != null)
        {
            m_HeroData.m_HeroProperty.curdam    = dam;
            m_HeroData.m_HeroProperty.maxdam    = Mathf.Max(m_HeroData.m_HeroProperty.maxdam, dam);
        }
        var heroExitMsg         =  new MsgC2S_Hero30s_Exit();
        heroExitMsg.dam         =  dam;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Hero30s_Exit,     heroExitMsg);
    }

    /// <summary>
    /// Bodiless request; the reply is handled by S2CHeroAddTimes.
    /// </summary>
    public void     HeroAddTimes()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Hero30s_AddTimes);
    }

    /// <summary>
    /// Replaces the stored hero answer, sets m_bInit, and refreshes the panel if it is open.
    /// </summary>
    private void    S2CHeroAnswerData(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null)
            {
                var rsp = protoMsg.GetMsg<MsgS2C_Hero30s_AnswerData>();
                if (rsp != null)
                {
                    m_HeroData.m_HeroProperty   = rsp;
                    m_HeroData.m_bInit              = true;
                    if (m_UI != null)
                    {
                        m_UI.EnterHero(m_HeroData.m_HeroProperty);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Every Hero fight consumes one attempt, floored at 0, since this mode has no floor index. The
    /// map hash carries only the map type, region, dungeon type and optional mercenary.
    /// </summary>
    private void    S2CHeroOpenFight(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null && m_HeroData.m_HeroProperty != null)
            {
                var rsp = protoMsg.GetMsg<MsgS2C_Hero30s_OpenFight>();
                if (rsp != null)
                {
                    MapSys mapSys   = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                    if (mapSys != null)
                    {
                        var partner = BaseMap.TransferMercenary();
                        m_HeroData.m_HeroProperty.lefttimes--;
                        m_HeroData.m_HeroProperty.lefttimes  = Mathf.Max(0, m_HeroData.m_HeroProperty.lefttimes);
                        var hash        = Utility.Hash( "map_type",     MapType.Hero, 
                                                        "map_id",       (uint)rsp.regionid,
                                                        "dungeon_type",  DungeonType.Mercenary,
                                                        partner != null ? "mercenary" : string.Empty, partner);
                        mapSys.EnterMap(hash);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The reply carries no state that is used here. Damage was already recorded by HeroExit, so
    /// this only returns the player to the city.
    /// </summary>
    private void    S2CHeroExit(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null)
            {
                var rsp = protoMsg.GetMsg<MsgS2C_Hero30s_Exit>();
                if (rsp != null)
                {
                    ExitActivityDungeon();
                }
            }
        }
    }

    /// <summary>
    /// Reply body unused. Attempts rise by one with a lower clamp at 0 and no upper cap, then the
    /// panel is refreshed if it is open.
    /// </summary>
    private void    S2CHeroAddTimes(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null)
            {
                var rsp = protoMsg.GetMsg<MsgS2C_Hero30s_AddTimes>();
                if (m_HeroData.m_HeroProperty != null)
                {
                    m_HeroData.m_HeroProperty.lefttimes++;
                    m_HeroData.m_HeroProperty.lefttimes = Mathf.Max(0, m_HeroData.m_HeroProperty.lefttimes);
                }
                if (m_UI != null)
                {
                    m_UI.EnterHero(m_HeroData.m_HeroProperty);
                }
            }
        }
    }
    #endregion

    #region --------------------World Boss ---------------
    /// <summary>
    /// Same gate as the other page openers, using the Boss level limit; the reply goes to
    /// S2CBossAnswerData.
    /// </summary>
    public void OpenBossPage()
    {
        if (LvlLimit(ActivityIn.Boss, false))
        {
            MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_WorldBoss_RequestData);
        }
    }

    /// <summary>
    /// state is passed unchanged as weakin. BossExit below passes its state unchanged as win.
    /// </summary>
    public void OpenFighterBoss(int state)
    {
        var msg     = new MsgC2S_WorldBoss_OpenFight();
        msg.weakin  = state;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_WorldBoss_OpenFight,          msg);
    }

    public void BossExit(int state)
    {
        var msg     = new MsgC2S_WorldBoss_Exit();
        msg.win     = state;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_WorldBoss_Exit,               msg);
    }

    /// <summary>
    /// The reply is handled by S2CBossOffline, which reads nothing from it.
    /// </summary>
    public void BossOfflineJoin()
    {
        var msg = new MsgC2S_WorldBoss_JoinOffline();
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_WorldBoss_JoinOffline,      msg);
    }

    /// <summary>
    /// Unlike the other AnswerData handlers, a reply whose data block is null is dropped, and the
    /// previous boss answer is kept.
    /// </summary>
    private void    S2CBossAnswerData(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null)
            {
                var rsp = protoMsg.GetMsg<MsgS2C_WorldBoss_AnswerData>();
                if (rsp != null && rsp.data != null)
                {
                    m_BossData.m_BossProperty   = rsp;
                    m_BossData.m_bInit          = true;
                    if (m_UI != null)
                    {
                        m_UI.EnterBoss(m_BossData.m_BossProperty);
                    }
                }
            }
        }
    }

    /// <summary>
    /// No attempt counter is touched and no boss holder is needed. The map is entered with the same
    /// key set as the Hero fight, using MapType.Boss.
    /// </summary>
    private void    S2CBossOpenFight(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg = baseEvent as tagProtoMsg;
            if (protoMsg != null)
            {
                var rsp = protoMsg.GetMsg<MsgS2C_WorldBoss_OpenFight>();
                if (rsp != null)
                {
                    MapSys mapSys   = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                    if (mapSys != null)
                    {

                        var partner = BaseMap.TransferMercenary();

                        var hash        = Utility.Hash("map_type",      MapType.Boss, 
                                                        "map_id",       (uint)rsp.regionid,
                                                        "dungeon_type",  DungeonType.Mercenary,
                                                        partner != null ? "mercenary" : string.Empty, partner);

                        mapSys.EnterMap(hash);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces only the nested data block with the one in the reply. The return to the city
    /// happens only when a boss answer is already stored; without one, this handler leaves the
    /// player where they are.
    /// </summary>
    private void    S2CBossExit(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg    = baseEvent as tagProtoMsg;
            if (protoMsg != null)
            {
                var rsp     = protoMsg.GetMsg<MsgS2C_WorldBoss_Exit>();
                if (rsp != null && m_BossData != null && m_BossData.m_BossProperty != null)
                {
                    m_BossData.m_BossProperty.data =    rsp.data;
                    ExitActivityDungeon();
                }
            }
        }
    }

    /// <summary>
    /// The reply contents are not read. If the panel is open, the Boss page exists and boss data is
    /// loaded, it flags inoffline as 1 locally and lets the page redraw its offline button from the
    /// holder. Otherwise the reply has no effect.
    /// </summary>
    private void     S2CBossOffline(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            var protoMsg    = baseEvent as tagProtoMsg;
            if (protoMsg != null && m_UI != null)
            {
                var page    = m_UI.GetPage<BossPage>(ActivityDungeonPanel.PageIdx.Boss);
                if (page != null && m_BossData != null && m_BossData.m_BossProperty != null
                    && m_BossData.m_BossProperty.data != null)
                {
                    m_BossData.m_BossProperty.data.inoffline    = 1;
                    page.SetOfflineBtn(m_BossData);

                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Per-activity holder. m_DemonProperty is the last Demon answer, and its fields are edited in
    /// place by the handlers above. m_bInit is set once an answer has been stored, and
    /// m_bRankRefresh is raised by S2CRankingReset and cleared by S2CRankingUpdate.
    /// </summary>
    public class DemonData
    {
        public MsgS2C_Demon_AnswerData  m_DemonProperty;
        public bool                     m_bInit;
        public bool                     m_bRankRefresh;
        public int                      m_iMainPlayerRankPos;
        /// <summary>
        /// Read by S2CDemonExit to force the best floor to maxgamefloors.
        /// </summary>
        public bool                     m_bPassAll;

        public DemonData()
        {
            m_bPassAll                      = false;
            m_bInit                         = false;
            m_bRankRefresh                  = false;
        }
    }

    /// <summary>
    /// Same pattern as DemonData for the Defense activity. m_bSuccess is reached through
    /// itfUpdateDefenseState and decides whether combo kills survive an exit.
    /// </summary>
    public class DefenseData
    {
        public MsgS2C_Defense_AnswerData    m_DefenseProperty;
        public bool                         m_bInit;
        public bool                         m_bRankRefresh;
        public int                          m_iMainPlayerRankPos;
        public bool                         m_bPassAll;
        public bool                         m_bSuccess;

        public DefenseData()
        {
            m_bPassAll                      = false;
            m_bInit                         = false;
            m_bRankRefresh                  = false;
        }
    }

    /// <summary>
    /// Same pattern for the Hero activity. Its damage fields live in m_HeroProperty and are updated
    /// by HeroExit and itfHeroCurDamage.
    /// </summary>
    public class HeroData
    {
        public MsgS2C_Hero30s_AnswerData    m_HeroProperty;
        public bool                         m_bInit;
        public bool                         m_bRankRefresh;
        public int                          m_iMainPlayerRankPos;
        public bool                         m_bPassAll;
        public bool                         m_bSuccess;

        public HeroData()
        {
            m_bPassAll                      = false;
            m_bInit                         = false;
            m_bRankRefresh                  = false;
        }
    }

    /// <summary>
    /// Holder for the world boss. The two cost fields come from the global setup reply rather than
    /// from the boss answer, so they can be filled before any boss data exists.
    /// </summary>
    public class BossData
    {
        public MsgS2C_WorldBoss_AnswerData  m_BossProperty;
        public bool                         m_bInit;
        public bool                         m_bRankRefresh;
        public int                          m_iBuyOfflineCost;
        public int                          m_iBuyWeakCost;
        public bool                         m_bPassAll;
        public bool                         m_bSuccess;

        public BossData()
        {
            m_bPassAll                      = false;
            m_bInit                         = false;
            m_bRankRefresh                  = false;
        }
    }

    /// <summary>
    /// Current activity. InitData and ExitActivityDungeon set it to None, and any other value
    /// arrives through itfActivity.
    /// </summary>
    private ActivityIn                      m_eActivity;

    /// <summary>
    /// Set by OpenUIPanel. Every handler checks it for null before pushing data, so replies that
    /// arrive while the panel is closed only update the holders.
    /// </summary>
    public ActivityDungeonPanel             m_UI;

    /// <summary>
    /// InitData sets this to -1 before any page is chosen.
    /// </summary>
    public int                              m_iActivityPageIdx;
    public float                            m_fActivityPageOffset;

    /// <summary>
    /// The four holders are built in InitData before subscriptions begin and stay the same objects
    /// for the system's lifetime.
    /// </summary>
    public DemonData                        m_DemonData;

    public DefenseData                      m_DefenseData;

    public HeroData                         m_HeroData;

    public BossData                         m_BossData;
}
