/*
 * Keeps the client-side state for the sport ranking and plunder PVP modes, and moves it between
 * server messages and the pages of a PVPPanel. InitData builds three data holders (main panel,
 * plunder, rank) and subscribes every handler, and Destory undoes both, so handlers assume
 * InitData already ran. Outgoing requests are plain C2S sends; the S2C handlers write the replies
 * into the holders, mostly through the itf properties, and then push the new values to a page only
 * when m_UI and that page exist. m_UI is set when the open-windows message arrives, and the
 * refresh-target handler replaces it. A timer-driven Count step lowers the remaining protection
 * time once per tick and stops itself when the time reaches zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AnyPlay;
using GameDef;
using GameMsg;

public class PVPSys : BaseSystem
{
    /// <summary>
    /// One row of the sport ranking built in S2CRankingUpdate. Because it is a struct, each
    /// ArrayList.Add boxes a copy, so reusing one local for every row still gives independent
    /// entries.
    /// </summary>
    public struct RankRole
    {
        public string m_szGUID;
        public string m_szName;
        /// <summary>
        /// Holds the text key that GetRoleDanDesc returns for the entry's sport_reward_day_order.
        /// </summary>
        public string m_szDan;
        public int m_iRanking;
        public int m_iScore;
        public int m_iJob;
        public int m_iSex;
        /// <summary>
        /// S2CRankingUpdate fills this with the same sport_score value it puts in m_iScore.
        /// </summary>
        public int m_uSportScore;
    }
    public class RobberyRole
    {
        public bool m_bProtection;
        public string m_szGUID;
        public string m_szName;
        public string m_szJobName;
        public int m_iRanking;
        public int m_iCombat;
        public int m_iMoney;
        public int m_iJob;
        public int m_iSex;
    }
    /// <summary>
    /// Wraps the most recent player rob data message plus client-side cursors. The constructor
    /// creates an empty message so the itf properties can read zeros and empty lists before the
    /// server data arrives.
    /// </summary>
    public class PlunderData
    {
        /// <summary>
        /// Replaced as a whole by S2CRobPlayerRobDataCallBack, so lists fetched from it earlier
        /// keep pointing at the old message.
        /// </summary>
        public	MsgS2C_Rob_PlayerRobData m_MsgData;
        /// <summary>
        /// Set true only when the server's rob data has been stored. S2CRobDelReport refuses to
        /// edit records until then.
        /// </summary>
        public  bool                     m_bInit;
        /// <summary>
        /// Set true by S2CRobEndGame through itfUpdateRobRecordFlag; this class never clears it.
        /// </summary>
        public  bool                     m_bUpdateReport;
        /// <summary>
        /// Index into robtarget.target. The itfBeginCursor setter wraps it modulo the target count,
        /// and S2CRobRefleshTarget resets it to 0.
        /// </summary>
        public  int                      m_iBeginCursor;
        /// <summary>
        /// Index into robtarget.target that the setter does not wrap. A value equal to the count is
        /// accepted without a warning.
        /// </summary>
        public  int                      m_iEndCursor;
        /// <summary>
        /// Comes from the global setup answer. It lives outside m_MsgData, so it survives the
        /// message being replaced, and it stays 0 until OnLoginDataCallBack runs.
        /// </summary>
        public  int                      m_iMaxRobTimes;

        public PlunderData()
        {
            m_MsgData = new MsgS2C_Rob_PlayerRobData();
            m_bInit = false;
            m_bUpdateReport = false;
            // m_iMaxRobTimes is left at its default of 0 here.
            m_iBeginCursor = m_iEndCursor = 0;
        }
    }
    /// <summary>
    /// Values copied from S2C_PVP_OpenWindows. Until that message arrives both level limits are 0,
    /// so the level checks in BeginPVPSingle and BeginPVPPlunder pass for any non-negative level.
    /// </summary>
    public class MainPanelData
    {
        /// <summary>
        /// Set true the first time the open-windows message is applied and never reset here.
        /// </summary>
        public bool m_bInit;
        public uint m_uSportsLimitLvl;
        public uint m_uPlunderLimitLvl;
        public int m_uPerDayMaxJoinTick;
        public int m_iSportJoinPrice;
        public int m_iSportScore;
        public int m_iSportRank;
        public int m_iTodayrobnum;
        public int m_iTodayrobmoney;

        public MainPanelData()
        {
            m_bInit = false;
        }
    }
    /// <summary>
    /// Cached sport ranking rows (boxed RankRole values) plus the main player's own position.
    /// </summary>
    public class RankData
    {
        /// <summary>
        /// Starts true and is set true again by a sport ranking reset; a successful sport ranking
        /// update sets it false. This class only writes it, so acting on it is up to the callers.
        /// </summary>
        public bool     m_bRefreshRank; //是否刷新排民
        public bool     m_bInit;
        /// <summary>
        /// Null until the first successful sport ranking update, and then replaced by a new list on
        /// each update.
        /// </summary>
        public ArrayList m_aryLst;
        public int      m_iMainPlayerRank;
                
        //添加构造
        public RankData()
        {
            // -1 means the main player's guid has not appeared in a sport ranking yet. A later
            // list without the player leaves the previous value in place.
            m_iMainPlayerRank = -1;
            m_bInit = false;
            m_bRefreshRank = true;
        }
    }

    /// <summary>
    /// Called by Count with the remaining protection time after each decrement. Count ignores the
    /// returned string.
    /// </summary>
    public delegate string ProtectedTimeCallBack(int tiems);
    public bool m_bPVPING                   = false;
    public int m_iMainPlayerRank 			= 0;
    /// <summary>
    /// Set by S2CPVPOpenWindows and reassigned by S2CRobRefleshTarget. Every handler checks it for
    /// null before touching a page, so updates made while it is null reach only the cached data.
    /// </summary>
    public PVPPanel m_UI			        = null;
    public PlunderData m_RobberData	        = null;
    public MainPanelData m_MainPanelData    = null;
    public RankData m_RankData              = null;
    /// <summary>
    /// Tracks one countdown per friend guid for OnRefreshFriendInfo. It is created in InitData and
    /// released in Destory.
    /// </summary>
    CountDownManager                m_objCountMag = null;
    /// <summary>
    /// Cleared by Count when the protection time runs out, so a caller has to set it again for each
    /// new countdown.
    /// </summary>
    public ProtectedTimeCallBack    m_funUpdateProtectedTime = null;
    /// <summary>
    /// -1 means no pending gold tip. OpenGetGoldTip shows any non-negative value once and then puts
    /// -1 back.
    /// </summary>
    public int                 m_nPlunderGetMoney = -1;
    #region 接口

    /// <summary>
    /// Wraps the stored value into the current target list; the warnings only log, and the wrapped
    /// value is still kept. Example with 5 targets: setting 7 logs and stores 2, setting 5 logs and
    /// stores 0, and setting 3 stores 3 silently.
    /// </summary>
    public int itfBeginCursor
    {
        set 
        {
            if (m_RobberData != null)
            {
                m_RobberData.m_iBeginCursor = value;
                if (m_RobberData.m_iBeginCursor >= m_RobberData.m_MsgData.robtarget.target.Count)
                {
                    Debug.LogWarning("发生错了itfBeginCursor--->" + m_RobberData.m_iBeginCursor);
                    Debug.LogWarning("发生错了m_RobberData.m_MsgData.robTarget.Count--->" + m_RobberData.m_MsgData.robtarget.target.Count);
                }
                m_RobberData.m_iBeginCursor %= m_RobberData.m_MsgData.robtarget.target.Count;
            }                
        }
        get 
        {
            // The getter does not check m_RobberData for null, so it needs InitData to have run
            // and Destory not to have run yet.
            return m_RobberData.m_iBeginCursor;
        }
    }
	
	/// <summary>
	/// Unlike the begin cursor, this value is stored as given. With 5 targets, 5 is taken silently
	/// as an exclusive end, while 6 logs a warning and is still stored as 6.
	/// </summary>
	public  int itfEndCursor                    
	{ 
		set
        {
            if (m_RobberData != null)
            {
                m_RobberData.m_iEndCursor = value;
                if (m_RobberData.m_iEndCursor > m_RobberData.m_MsgData.robtarget.target.Count)
                {
                    Debug.LogWarning("发生错了itfEndCursor");
                }
            }
        }
        get        
        { 
            return m_RobberData.m_iEndCursor; 
        } 
	}
	
    /// <summary>
    /// The setter clamps values below zero to 0, so the ++ and -- used by the handlers cannot go
    /// negative: at 0, a decrement reads 0, writes -1, and stores 0. Reads return 0 and writes are
    /// dropped while there is no plunder data.
    /// </summary>
    public int itfUpdateLeftRobTimes
    { 
        set
        {
            if (m_RobberData != null && m_RobberData.m_MsgData != null)
            {
                m_RobberData.m_MsgData.leftrobtimes = value;
                if (m_RobberData.m_MsgData.leftrobtimes <= 0)
                {
                    m_RobberData.m_MsgData.leftrobtimes = 0;
                }
            }                
        }
        get
        {
            if (m_RobberData != null && m_RobberData.m_MsgData != null)
            {
                return m_RobberData.m_MsgData.leftrobtimes;
            }
            return 0;
        }
    }

    /// <summary>
    /// Pass-through with no clamping, unlike the left rob times. Count therefore can drive it below
    /// zero, as when the timer ticks after it was already set to 0. Reads return 0 without data.
    /// </summary>
    public int itfUpdateLeftProtectTime
    {
        set
        {
            if (m_RobberData != null && m_RobberData.m_MsgData != null)
            {
                m_RobberData.m_MsgData.leftprotecttime = value;
            }
        }
        get
        { 
            if (m_RobberData != null && m_RobberData.m_MsgData != null)
            {
                return m_RobberData.m_MsgData.leftprotecttime; 
            }
            return 0;
        }
    }
	
    /// <summary>
    /// Pass-through counter used by S2CRobBeingRob and reset by S2CRobUpdate. It reads 0 and
    /// ignores writes when there is no data.
    /// </summary>
    public int itfUpdateBeingRobTimes           
	{ 
		set
        { 
            if (m_RobberData != null && m_RobberData.m_MsgData != null)
            {
                m_RobberData.m_MsgData.beingrobtimes = value;
            }
        }
        get        
        {
            if (m_RobberData != null && m_RobberData.m_MsgData != null)
            {
                return m_RobberData.m_MsgData.beingrobtimes;
            }
            return 0;
        }
	}
	
    /// <summary>
    /// Running total raised by S2CRobEndGame's robmoney and reset to 0 by S2CRobUpdate. It reads 0
    /// without data.
    /// </summary>
    public int itfUpdateBeingRobMoney           
	{ 
		set		
        { 
            if (m_RobberData != null && m_RobberData.m_MsgData != null)
            {
                m_RobberData.m_MsgData.beingrobmoney = value;
            }
        }
        get
        {
            if (m_RobberData != null && m_RobberData.m_MsgData != null)
            {
                return m_RobberData.m_MsgData.beingrobmoney;
            }
            return 0;
        }
	}

    /// <summary>
    /// Writes are dropped and reads are false while m_RobberData is null.
    /// </summary>
    public bool itfUpdateRobRecordFlag
    {
        set
        {
            if (m_RobberData != null) 
            { 
                m_RobberData.m_bUpdateReport = value;
            }
        }
        get
        {
            if (m_RobberData != null) 
            {
                return m_RobberData.m_bUpdateReport; 
            }
            return false;
        }
    }

    /// <summary>
    /// Returns the message's own list object, not a copy. S2CRobEndGame appends to it and
    /// S2CRobDelReport removes from it in place. It returns null without data.
    /// </summary>
    public List<RobReportToClient> itfUpdateBeingRobRecord
    {
        get
        {
            if (m_RobberData != null && m_RobberData.m_MsgData != null)
            {
                return m_RobberData.m_MsgData.beingrobrecord;
            }
            return null;
        }
    }

    /// <summary>
    /// The setter keeps the same list object and swaps its contents (Clear, then AddRange), so a
    /// list reference taken earlier from the getter sees the new targets. Both accessors create the
    /// target container when it is missing.
    /// </summary>
    public List<GSRobTarget> itfUpdateRobTarget
    {
        set
        {
            if (m_RobberData != null && m_RobberData.m_MsgData != null)
            {
                if (m_RobberData.m_MsgData.robtarget == null)
                {
                    m_RobberData.m_MsgData.robtarget = new GSRobTargetList();
                }
                m_RobberData.m_MsgData.robtarget.target.Clear();
                m_RobberData.m_MsgData.robtarget.target.AddRange(value);
            }
        }
        get
        {
            if (m_RobberData != null && m_RobberData.m_MsgData != null)
            {
                if (m_RobberData.m_MsgData.robtarget == null)
                {
                    m_RobberData.m_MsgData.robtarget = new GSRobTargetList();
                }
                if(m_RobberData.m_MsgData.robtarget.target == null)
                {
                    Debug.LogWarning("m_RobberData.m_MsgData.robtarget.target == null");
                }
                return m_RobberData.m_MsgData.robtarget.target;
            }
            return null;
        }
    }

    /// <summary>
    /// Returns the teamer list inside teammer. S2CRobPlayerRobDataCallBack makes sure teammer is
    /// non-null once data arrives. The getter does not check m_RobberData for null.
    /// </summary>
    public List<RobTeamer> itfUpdateTeammer
    {
        set
        {
        }
        get
        {
            if (m_RobberData.m_MsgData.teammer != null)
            {
                return m_RobberData.m_MsgData.teammer.teamer;
            }
            else
                return null;
        }
    }
	#endregion

    /// <summary>
    /// The data holders are created before any subscription so that a handler fired right away
    /// finds non-null state. Each event subscribed below has a matching UnSubscribeEvent in
    /// Destory.
    /// </summary>
    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);
        m_UI                                    = null;
        m_objCountMag                           = new CountDownManager();
        m_funUpdateProtectedTime                = null;
        m_RobberData                            = new PlunderData();
        m_RankData                              = new RankData();
        m_MainPanelData                         = new MainPanelData();

        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Rob_DelReport         , S2CRobDelReport               , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_PVP_SportRewardGetAll, S2CPVPSportRewardGetAll       , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Rob_BeingRob         , S2CRobBeingRob                , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Ranking_Reset        , S2CRankingReset               , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Rob_EndGame          , S2CRobEndGame                 , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Rob_Update           , S2CRobUpdate                  , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Ranking_Update       , S2CRankingUpdate              , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_PVP_OpenWindows       , S2CPVPOpenWindows             , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Rob_PlayerRobData     , S2CRobPlayerRobDataCallBack   , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Rob_StartGame         , S2CRobStartGameCallBack       , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Rob_RefreshTarget     , S2CRobRefleshTarget           , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Rob_RefreshRobTimes   , S2CRobRefleshRobTimes         , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Rob_ChangeTeammer     , S2CRobChangeTeammer           , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_PVP_SportRewardGet    , S2CPVPSportRewardGet          , false);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnReceiveDycPropertyChangeEvent      , false);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_REFRESH_FRIEND_INFO     , OnRefreshFriendInfoCallBack   , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_AnswerGlobalSetup, OnLoginDataCallBack           , false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerOK        , OnLoginSucces                 , false);
        return true;
    }

    /// <summary>
    /// First step of a two-message chain: after login succeeds, ask for the global setup, whose
    /// answer OnLoginDataCallBack reads.
    /// </summary>
    void OnLoginSucces(AnyPlay.tagBaseEvent baseEvent)
    {
        MsgC2S_LOGIN_RequestGlobalSetup msg = new MsgC2S_LOGIN_RequestGlobalSetup();
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_LOGIN_RequestGlobalSetup, msg);
    }

    /// <summary>
    /// Takes only maxRobTimes from the global setup and keeps it on PlunderData, so later rob data
    /// messages do not overwrite it.
    /// </summary>
    void OnLoginDataCallBack(AnyPlay.tagBaseEvent baseEvent)
    {
        tagProtoMsg tmp = baseEvent as tagProtoMsg;
        if (tmp != null)
        {
            MsgS2C_LOGIN_AnswerGlobalSetup msg = tmp.GetMsg<MsgS2C_LOGIN_AnswerGlobalSetup>();
            if (msg != null)
            {
                GlobalSetupForClient setup = msg.setup;
                if (setup != null && m_RobberData != null)
                {
                    m_RobberData.m_iMaxRobTimes = setup.maxRobTimes;
                }
            }
        }
    }

    /// <summary>
    /// Fresh friend info is passed on only while the team setting page is both active itself and
    /// active in the hierarchy. Otherwise it is dropped, because nothing here caches it.
    /// </summary>
    public void OnRefreshFriendInfoCallBack(tagBaseEvent baseEvent)
    {
        RefreshFriendInfo tmp = baseEvent as RefreshFriendInfo;
        if (tmp != null && m_UI != null)
        {
            PVPTeamSettingPage teamSetting = m_UI.GetPage<PVPTeamSettingPage>(PVPPanel.PageIdx.TeamSetting);
            if (teamSetting != null && teamSetting.gameObject.activeSelf
                            && teamSetting.gameObject.activeInHierarchy)
            {
                teamSetting.RefreshFriendInfo(tmp.m_Info);
            }
        }
    }

    /// <summary>
    /// Reacts only when the main player's SportUseTick property changes while the sports page is
    /// visible. It then asks the panel to enter single PVP, so a tick change made elsewhere can
    /// start the entry flow.
    /// </summary>
    public void OnReceiveDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange tmp = baseEvent as tagEntityDynPropertChange;
        if (Global.GetSingel().itfMianPlayer != null && tmp != null
                && tmp.entityTarget.Equals(Global.GetSingel().itfMianPlayer)
                && tmp.eType.Equals(ePlayerDynPropert.SportUseTick) && m_UI != null)
        {
            SportsPage sport = m_UI.GetPage<SportsPage>(PVPPanel.PageIdx.Sports);
            if (sport != null && sport.gameObject.activeSelf && sport.gameObject.activeInHierarchy)
            {
                m_UI.EnterPVPSingle();
            }
        }
    }

    /// <summary>
    /// 刷新属性---代理请求
    /// </summary>
    /// <param name="guid"></param>
    public void OnRefreshFriendInfo(string guid)
    {
        // Does nothing without a main player. The refresh request goes out only when AddToLst
        // accepts the guid, so a refused guid sends nothing.
        if (Global.GetSingel().itfMianPlayer != null)
        {
            if (m_objCountMag != null && m_objCountMag.AddToLst(guid, 10.0f, 1.0f, UpdateRefreshCountDown))
            {
                // If the friend system is missing, the countdown added above stays registered even
                // though no request was sent.
                FriendEntitySys friendEntitySys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
                if (friendEntitySys == null)
                {
                    return;
                }
                friendEntitySys.SendRefreshSinglePlayerMsg(guid);
            }
        }
    }

    /// <summary>
    /// Callback driven by m_objCountMag. A negative time marks the end: the guid's countdown is
    /// removed first, and the negative value is still forwarded so the visible team page can show
    /// the final state.
    /// </summary>
    private void UpdateRefreshCountDown(float times, string guid)
    {
        if (times < 0)
        {
            if (m_objCountMag != null)
            {
                if (!m_objCountMag.FromGUIDRemove(guid))
                {
                    LogManager.LogWarning("pvp删除倒计时对象失败");
                }
            }
        }

        if (m_UI != null)
        {
            PVPTeamSettingPage teamSetting = m_UI.GetPage<PVPTeamSettingPage>(PVPPanel.PageIdx.TeamSetting);
            if (teamSetting != null && teamSetting.gameObject.activeSelf
                                    && teamSetting.gameObject.activeInHierarchy)
            {
                teamSetting.UpdateBattleCountDown(times, guid);
            }
        }
    }

	/// <summary>
	/// Only sends the request. The panel itself is opened by S2CPVPOpenWindows when the server
	/// message arrives.
	/// </summary>
	public void OpenPVPUI()
	{
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_PVP_OpenWindows);
	}

    /// <summary>
    /// One-shot tip: the stored amount is appended to the text key and shown, then reset to -1 so
    /// it is not shown again until set anew.
    /// </summary>
    public void OpenGetGoldTip()
    { 
        if (m_nPlunderGetMoney >= 0)
        {
            string s = m_nPlunderGetMoney.ToString();
            MessageBoxPanel.GetSingel().Pop("*<28664>*" + s, eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            m_nPlunderGetMoney = -1;
        }
        
    }

    /// <summary>
    /// Entry into single PVP needs a valid main player, at least one SportUseTick and a level at or
    /// above the sports limit. A missing tick pops a message box, while a low level or a missing
    /// map system does nothing.
    /// </summary>
    public void BeginPVPSingle()
    {
        Player mian_player = null;
        if (EntityManager.IsSafeEntity(Global.GetSingel().itfMianPlayer))
        {
            mian_player = Global.GetSingel().itfMianPlayer;
        }

        if (mian_player != null)
        {
            int tick = mian_player.itfDynPropert.ToInt(ePlayerDynPropert.SportUseTick);
            // The int level is compared with a uint limit; C# promotes both to long, so there is
            // no unsigned wraparound. Level 5 against limit 10 simply fails.
            int m_psPvELevel = mian_player.itfDynPropert.ToInt(ePlayerDynPropert.Level);
            if (tick > 0)
            {
                if (m_MainPanelData != null && m_psPvELevel >= m_MainPanelData.m_uSportsLimitLvl)
                {
                    MapSys map_sys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;

                    if (map_sys != null)
                    {
                        // When TransferMercenary returns null, the pair below is passed under an
                        // empty key instead of "mercenary".
                        tagMercenaryInfor[] hero_array = BaseMap.TransferMercenary();
                        //参加pvp传送到新的地图
                        Hashtable lua_tab = Utility.Hash(
                            "map_type", MapType.PVP,
                            "map_id", 999998u,
                            "pvp_type", PVPType.Mercenary,
                            hero_array != null ? "mercenary" : string.Empty, hero_array);
                        map_sys.EnterMap(lua_tab);
                    }
                }
            }
            else
            {
                MessageBoxPanel.GetSingel().Pop("*<28472>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            }
        }
    }

    /// <summary>
    /// Called by S2CRobStartGameCallBack after the server accepts the start, and hands the whole
    /// start message to the map as plunder_data. If the main player is not a valid entity, the
    /// level stays 0, so with a plunder limit of 20 no map is entered.
    /// </summary>
    public void BeginPVPPlunder( MsgS2C_Rob_StartGame rob )
    {
        Player mian_player = null;
        if (EntityManager.IsSafeEntity(Global.GetSingel().itfMianPlayer))
        {
            mian_player = Global.GetSingel().itfMianPlayer;
        }
        int m_psPvELevel = 0;
        if (mian_player != null)
        {
            m_psPvELevel = mian_player.itfDynPropert.ToInt(ePlayerDynPropert.Level);
        }

        if (m_MainPanelData != null && m_psPvELevel >= m_MainPanelData.m_uPlunderLimitLvl)
        {
            MapSys map_sys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;

            if (map_sys != null)
            {
                //参加pvp传送到新的地图
                Hashtable lua_tab = Utility.Hash(
                    "map_type", MapType.PVP,
                    "map_id", 999998u,
                    "pvp_type", PVPType.Friend,
                    "plunder_data", rob);
                map_sys.EnterMap(lua_tab);
            }
        }
    }

    /// <summary>
    /// Starts a PK-type PVP against the given guid with no level or ticket checks. Mercenaries are
    /// attached the same way as in BeginPVPSingle.
    /// </summary>
    public void BeginPVPFriend( string guid )
    {
        MapSys map_sys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;

        if (map_sys != null)
        {
            tagMercenaryInfor[] hero_array = BaseMap.TransferMercenary();
            //参加pvp传送到新的地图
            Hashtable lua_tab = Utility.Hash(
                "map_type", MapType.PVP,
                "map_id", 999998u,
                "pvp_type", PVPType.PK,
                hero_array != null ? "mercenary" : string.Empty, hero_array,
                "pvp_friend_guid", guid);
            map_sys.EnterMap(lua_tab);
        }
    }

    /// <summary>
    /// Asks for the sport ranking only; the ranking handler ignores every other rank type.
    /// </summary>
    public void GetPVPRanking()
    {
        MsgC2S_Ranking_Update msg = new MsgC2S_Ranking_Update();
        msg.rankid = (uint)eRankType.eRank_Sport;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Ranking_Update, msg);
    }

    /// <summary>
    /// Reads the main player's GUID without a validity check, so a main player must exist. The
    /// server's S2C_Rob_PlayerRobData message is handled by S2CRobPlayerRobDataCallBack.
    /// </summary>
    public void GetPVPPlunderData()
    {
        MsgC2S_Rob_RequestData msg = new MsgC2S_Rob_RequestData();
        msg.playerguid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Rob_RequestData, msg);
    }

    /// <summary>
    /// The server's S2C_Rob_StartGame message is handled by S2CRobStartGameCallBack, which enters
    /// the plunder map on success.
    /// </summary>
    public void StartRob(string opponent_guid)
    {
        MsgC2S_Rob_StartRob msg = new MsgC2S_Rob_StartRob();
        msg.targetguid = opponent_guid;
        msg.playerguid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Rob_StartRob, msg);
    }

    public void EndRob(ePVPResult ret)
    {
        MsgC2S_Rob_EndRob msg = new MsgC2S_Rob_EndRob();
        // The result enum goes over the wire as its int value.
        msg.result = (int)ret;
        msg.playerguid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Rob_EndRob, msg);
    }

    /// <summary>
    /// The flag is sent as is. The server's S2C_Rob_RefreshTarget message replaces the cached
    /// targets only when it carries a non-empty list.
    /// </summary>
    public void RefleshTarget(bool refresh)
    {
        MsgC2S_Rob_RefreshTarget msg = new MsgC2S_Rob_RefreshTarget();
        msg.playerguid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
        msg.reflesh = refresh;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Rob_RefreshTarget, msg);
    }

    /// <summary>
    /// The server's S2C_Rob_RefreshRobTimes message adds one left rob time on success.
    /// </summary>
    public void RefleshRobTimes()
    {
        MsgC2S_Rob_RefreshRobTimes msg = new MsgC2S_Rob_RefreshRobTimes();
        msg.playerguid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Rob_RefreshRobTimes, msg);
    }

    /// <summary>
    /// A null list sends nothing, and an empty list sends an empty teammer list. Only each teamer's
    /// guid is sent, in list order, and the outcome is reported through S2CRobChangeTeammer.
    /// </summary>
    public void ChangeTeammer(List<RobTeamer> teams)
    {
        if (teams == null)
        {
            return;
        }
        MsgC2S_Rob_ChangeTeammer msg = new MsgC2S_Rob_ChangeTeammer();
        List<string> list = new List<string>();
        for (int i = 0; i < teams.Count; i++)
        {
            list.Add(teams[i].teamerguid);
        }
        msg.teammer.AddRange(list);
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Rob_ChangeTeammer, msg);
    }

    public void GetReward(ePVPReward type)
    {
        MsgC2S_PVP_SportRewardGet msg = new MsgC2S_PVP_SportRewardGet();
        // The reward enum goes over the wire as uint.
        msg.type = (uint)type;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_PVP_SportRewardGet, msg);
    }

    public void GetAllReward()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_PVP_SportRewardGetAll);
    }

    /// <summary>
    /// Sends the buy request with no payload; no handler in this class is subscribed to a reply for
    /// it.
    /// </summary>
    public void SportJoinTickBuy()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_PVP_SportJoinTickBuy);
    }

    /// <summary>
    /// Finds the panel through GuiManager by name instead of m_UI, so the result reaches the panel
    /// even while m_UI is null.
    /// </summary>
    void S2CPVPSportRewardGet(AnyPlay.tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagProtoMsg tmp = baseEvent as tagProtoMsg;
            if (tmp != null)
            {
                MsgS2C_PVP_SportRewardGet msg = tmp.GetMsg<MsgS2C_PVP_SportRewardGet>();
                if (msg != null)
                {
                    PVPPanel panel = GuiManager.GetSingel().GetBasePanel("PVPPanel") as PVPPanel;
                    if (panel != null)
                    {
                        panel.GetRewardRet(msg.type, msg.result);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Caches all main panel values and only then shows the panel, so the panel can read
    /// m_MainPanelData while it sets itself up.
    /// </summary>
    void S2CPVPOpenWindows(AnyPlay.tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagProtoMsg tmp = baseEvent as tagProtoMsg;
            if (tmp != null)
            {
                MsgS2C_PVP_OpenWindows msg = tmp.GetMsg<MsgS2C_PVP_OpenWindows>();
                if (msg != null)
                {
                    //主界面信息
                    m_MainPanelData.m_bInit              = true;
                    //竞技等级限制
                    m_MainPanelData.m_uSportsLimitLvl    = msg.lvlimit_sports;
                    //掠夺等级限制
                    m_MainPanelData.m_uPlunderLimitLvl   = msg.lvlimit_plunder;
                    //每天次数限制
                    m_MainPanelData.m_uPerDayMaxJoinTick = msg.sport_max_day_jointick;
                    //参加竞技价格
                    m_MainPanelData.m_iSportJoinPrice    = msg.sport_join_price;
                    //竞技积分
                    m_MainPanelData.m_iSportScore        = msg.sports_scores;
                    //竞技排名
                    m_MainPanelData.m_iSportRank         = msg.sports_rank;
                    //掠夺次数
                    m_MainPanelData.m_iTodayrobnum       = msg.todayrobnum;
                    //今日掠夺
                    m_MainPanelData.m_iTodayrobmoney     = msg.todayrobmoney;

                    // The main panel is hidden before the PVP panel is shown and stored in m_UI.
                    GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);
                    m_UI = GuiManager.GetSingel().ShowPanelObj("PVPPanel", true).GetComponent<PVPPanel>();
                    if (m_UI != null)
                    {
                        // Back reference the panel uses to reach this system.
                        m_UI.m_PVPSys = this;
                    }
                }
            }
        }
    }

    /// <summary>
    /// errid 0 is success; any other value reports failure to the team page and logs a warning. The
    /// result is lost when m_UI or the page is null.
    /// </summary>
    void S2CRobChangeTeammer(AnyPlay.tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagProtoMsg tmp = baseEvent as tagProtoMsg;
            if (tmp != null)
            {
                MsgS2C_Rob_ChangeTeammer msg = tmp.GetMsg<MsgS2C_Rob_ChangeTeammer>();
                if (msg != null && m_UI != null)
                {
                    PVPTeamSettingPage page = m_UI.GetPage<PVPTeamSettingPage>(PVPPanel.PageIdx.TeamSetting);
                    if (page != null)
                    {
                        if (msg.errid == 0)
                        {
                            page.S2CChangeTeam(true);
                        }
                        else
                        {
                            page.S2CChangeTeam(false);
                            Debug.LogWarning("修改上阵失败----->");
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// On success this adds one left rob time through the clamping setter (0 becomes 1) and shows
    /// the new count. The result text is logged whether or not the call succeeded.
    /// </summary>
    void S2CRobRefleshRobTimes(AnyPlay.tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagProtoMsg tmp = baseEvent as tagProtoMsg;
            if (tmp != null)
            {
                MsgS2C_Rob_RefreshRobTimes msg = tmp.GetMsg<MsgS2C_Rob_RefreshRobTimes>();
                if (msg != null)
                {
                    if (msg.err == 0)
                    {
                        itfUpdateLeftRobTimes++;
                        if (m_UI != null)
                        {
                            PlunderPage page = m_UI.GetPage<PlunderPage>(PVPPanel.PageIdx.Plunder);
                            if (page != null)
                            {
                                page.itfDayRobberNum = itfUpdateLeftRobTimes.ToString();
                                page.UpdateDayRobber();
                            }
                        }
                    }
                    Debug.LogWarning(Global.GetMsgRetDesc((MsgId.eGameResult)msg.err));
                }
            }
        }
    }

    /// <summary>
    /// m_UI is looked up again from GuiManager and set to null when the panel is not found, which
    /// also changes what every later handler sees. Targets are stored only when the plunder page
    /// exists.
    /// </summary>
    void S2CRobRefleshTarget(AnyPlay.tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagProtoMsg tmp = baseEvent as tagProtoMsg;
            if (tmp != null)
            {
                MsgS2C_Rob_RefreshTarget msg = tmp.GetMsg<MsgS2C_Rob_RefreshTarget>();
                if (msg != null)
                {
                    if (msg.errid == 0)
                    {
                        m_UI = null;
                        BasePanel panel = GuiManager.GetSingel().GetBasePanel("PVPPanel");
                        if (panel != null)
                        {
                            m_UI = (PVPPanel)panel;
                        }

                        if (m_UI != null)
                        {
                            PlunderPage page = m_UI.GetPage<PlunderPage>(PVPPanel.PageIdx.Plunder);
                            if (page != null)
                            {
                                // An empty or missing list leaves the old targets and cursors
                                // untouched and only pops a message box.
                                if (msg.robtarget != null && msg.robtarget.Count > 0)
                                {
                                    itfUpdateRobTarget = msg.robtarget;
                                    // Targets are stored first, so the begin cursor's modulo uses
                                    // the new, non-zero count. The chain sets the end cursor to 0
                                    // and then the begin cursor to 0.
                                    itfBeginCursor = itfEndCursor = 0;
                                    page.RefreshRobberQueue(itfUpdateRobTarget, true);

                                    Debug.LogWarning("真正的刷新了");
                                }
                                else //你可能出国怕了这里没有你想抢的人了
                                {
                                    MessageBoxPanel.GetSingel().Pop("*<28720>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                                }
                            }
                        }
                    }
                    else
                    {
                        Debug.LogWarning("刷新目标失败---》");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears the being-robbed counters and sets the left rob times to the message's maxrobtimes,
    /// where a negative value becomes 0 through the setter. The page labels are updated only when
    /// the plunder page exists.
    /// </summary>
    void S2CRobUpdate(AnyPlay.tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagProtoMsg tmp = baseEvent as tagProtoMsg;
            if (tmp != null)
            {
                MsgS2C_Rob_Update msg = tmp.GetMsg<MsgS2C_Rob_Update>();
                if (msg != null)
                {
                    itfUpdateBeingRobTimes = 0;
                    itfUpdateBeingRobMoney = 0;
                    itfUpdateLeftRobTimes  = msg.maxrobtimes;
                    if (m_UI != null)
                    {
                        PlunderPage page = m_UI.GetPage<PlunderPage>(PVPPanel.PageIdx.Plunder);
                        if (page != null)
                        {
                            page.itfBeingRobTimes = itfUpdateBeingRobTimes.ToString();
                            page.itfBeingRobMoney = itfUpdateBeingRobMoney.ToString();
                            page.itfDayRobberNum  = itfUpdateLeftRobTimes.ToString();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only errid 0 is handled. A report is built from the message and appended to the live record
    /// list; its reportguid is what S2CRobDelReport later matches on. robmoney is added to the
    /// being-robbed total before the page refreshes.
    /// </summary>
    void S2CRobEndGame(AnyPlay.tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagProtoMsg tmp = baseEvent as tagProtoMsg;
            if (tmp != null)
            {
                MsgS2C_Rob_EndGame msg = tmp.GetMsg<MsgS2C_Rob_EndGame>();
                if (msg != null)
                {
                    if (msg.errid == 0)
                    {
                        RobReportToClient rpt = new RobReportToClient();
                        rpt.id = msg.reportguid;                                                                   //RobReportToClient中的参数
                        rpt.robber = msg.robber;
                        rpt.robmoney = msg.robmoney;
                        rpt.createtime = msg.createtime;
                        itfUpdateBeingRobMoney += msg.robmoney;
                        // Appends through the live list returned by the property, so the cached
                        // message itself changes.
                        itfUpdateBeingRobRecord.Add(rpt);
                        itfUpdateRobRecordFlag = true;
                        if (m_UI != null)
                        {
                            PlunderPage page = m_UI.GetPage<PlunderPage>(PVPPanel.PageIdx.Plunder);
                            if (page != null)
                            {
                                page.UpdateReport();
                                page.itfBeingRobMoney = itfUpdateBeingRobMoney.ToString();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// On success the protection time is cleared and one left rob time is spent, with the clamp
    /// keeping it at 0 or above. The pages show this before BeginPVPPlunder changes the map.
    /// </summary>
    void S2CRobStartGameCallBack(AnyPlay.tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagProtoMsg tmp = baseEvent as tagProtoMsg;
            if (tmp != null)
            {
                MsgS2C_Rob_StartGame msg = tmp.GetMsg<MsgS2C_Rob_StartGame>();
                if (msg != null)
                {
                    if (msg.errid == 0)
                    {
                        itfUpdateLeftProtectTime = 0;
                        itfUpdateLeftRobTimes--;
                        if (m_UI != null)
                        {
                            ToBePlunder page = m_UI.GetPage<ToBePlunder>(PVPPanel.PageIdx.TobePredatory);
                            if (page != null)
                            {
                                page.RoleBeingRobbery(true);
                            }

                            PlunderPage page2 = m_UI.GetPage<PlunderPage>(PVPPanel.PageIdx.Plunder);
                            if (page2 != null)
                            {
                                page2.UpdateCountDown(itfUpdateLeftProtectTime.ToString());
                                page2.itfDayRobberNum = itfUpdateLeftRobTimes.ToString();
                            }
                        }
                        // Entering the map can still be refused by BeginPVPPlunder's level check,
                        // after the counters above have already changed.
                        BeginPVPPlunder(msg );
                    }
                    else
                    {
                        Debug.LogWarning("发生错误---->" + (MsgId.eGameResult)msg.errid);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces the whole cached message, so the targets, records and counters all come from the
    /// server. The cursors are not reset here.
    /// </summary>
    void S2CRobPlayerRobDataCallBack(AnyPlay.tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagProtoMsg tmp = baseEvent as tagProtoMsg;
            if (tmp != null)
            {
                MsgS2C_Rob_PlayerRobData msg = tmp.GetMsg<MsgS2C_Rob_PlayerRobData>();
                if (msg != null)
                {
                    m_RobberData.m_MsgData = msg;
                    if(m_RobberData.m_MsgData.teammer == null)
                    {
                        // Guarantees teammer is non-null so that itfUpdateTeammer can be read
                        // without a null check on it.
                        m_RobberData.m_MsgData.teammer = new RobTeamerList();
                    }
                    m_RobberData.m_bInit = true;
                    if (m_UI != null)
                    {
                        m_UI.SetPlayerRobData(m_RobberData.m_MsgData);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only the sport rank type is handled, and other rank ids are ignored. RankData changes only
    /// when the list is present and the main player is a valid entity; otherwise a warning is
    /// logged and the old ranking stays.
    /// </summary>
    void S2CRankingUpdate(AnyPlay.tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagProtoMsg tmp = baseEvent as tagProtoMsg;
            if (tmp != null && m_RankData != null)
            {
                MsgS2C_Ranking_Update update = tmp.GetMsg<MsgS2C_Ranking_Update>();
                if (update != null)
                {
                    eRankType eType = (eRankType)update.rankid;
                    switch (eType)
                    {
                        case eRankType.eRank_Sport:
                            {
                                ArrayList ary_lst = new ArrayList();
                                if (ary_lst != null && update.rankinfo != null)
                                {
                                    if (update.rankinfo.ranklist != null)
                                    {
                                        RankRole role = new RankRole();
                                        List<Linkman> tmp_lst = new List<Linkman>();
                                        // Entries without a linkman are skipped before ranks are
                                        // counted, so later positions move up: with [A, null, B],
                                        // B gets rank 2.
                                        for (int i = 0; i < update.rankinfo.ranklist.Count; i++)
                                        {
                                            if (update.rankinfo.ranklist[i].linkman != null)
                                            {
                                                tmp_lst.Add(update.rankinfo.ranklist[i].linkman);
                                            }
                                            else
                                            {
                                                Debug.LogWarning("update.rankinfo.ranklist[i].linkman == null");
                                            }
                                        }
                                        if (EntityManager.IsSafeEntity(Global.GetSingel().itfMianPlayer))
                                        {
                                            string mian_guid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);

                                            // Ranks come from the position in tmp_lst. An entry
                                            // whose player is null adds no row but still takes a
                                            // number: with [A, X without player, C], C gets rank
                                            // 3.
                                            for (int i = 0; i < tmp_lst.Count; i++)
                                            {
                                                if (tmp_lst[i].player != null)
                                                {
                                                    // The main player's own position is stored 1-based
                                                    // in RankData as well as in the row.
                                                    if (mian_guid.Equals(tmp_lst[i].player.guid))
                                                    {
                                                        m_RankData.m_iMainPlayerRank = i + 1;
                                                    }

                                                    //继续添加主角的信息
                                                    role.m_szName     = tmp_lst[i].player.name;
                                                    role.m_iScore     = tmp_lst[i].counter.sport_score;
                                                    role.m_iJob       = tmp_lst[i].player.occuid;
                                                    role.m_iSex       = tmp_lst[i].player.sex;
                                                    role.m_iRanking   = i + 1;
                                                    role.m_szGUID     = tmp_lst[i].player.guid;
                                                    role.m_szDan      = GetRoleDanDesc(tmp_lst[i].counter.sport_reward_day_order);
                                                    role.m_uSportScore = tmp_lst[i].counter.sport_score;

                                                    ary_lst.Add(role);
                                                }
                                                else
                                                {
                                                    Debug.LogWarning("(tmp_lst[i].player != null)");
                                                }
                                            }

                                            // Cached state is committed before any UI work, so it
                                            // is current even when the panel is hidden.
                                            m_RankData.m_bInit      = true;
                                            m_RankData.m_aryLst     = ary_lst;
                                            m_RankData.m_bRefreshRank = false;
                                            if (m_UI != null && m_UI.gameObject && m_UI.gameObject.activeSelf
                                                && m_UI.gameObject.activeSelf)
                                            {
                                                //刷新主角的信息，包括刷新段位信息
                                                SportsPage sp = m_UI.GetPage<SportsPage>(PVPPanel.PageIdx.Sports);
                                                if (sp != null && sp.gameObject.activeInHierarchy &&
                                                        sp.gameObject.activeSelf)
                                                {
                                                    sp.RefreshPlayerInfo(m_UI);
                                                }
                                                else
                                                {
                                                    Debug.LogWarning("(sp != null && sp.gameObject.activeInHierarchy && sp.gameObject.activeSelf");
                                                }

                                                // SetRank runs whenever the panel object is active,
                                                // even if the sports page is not visible.
                                                m_UI.SetRank(ary_lst);
                                            }
                                        }
                                        else
                                        {
                                            Debug.LogWarning("EntityManager.IsSafeEntity(Global.GetSingel().itfMianPlayer)");
                                        }
                                    }
                                    else
                                    {
                                        Debug.LogWarning("update.rankinfo.ranklist == null");
                                    }
                                }
                                else
                                {
                                    Debug.LogWarning("ary_lst != null && update.rankinfo != null");
                                }
                            }
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes only the first record whose id matches reportguid and then stops. No match leaves
    /// the list unchanged, and before the rob data arrives the request is only logged. m_RobberData
    /// is used without a null check.
    /// </summary>
    void S2CRobDelReport(AnyPlay.tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagProtoMsg tmp = baseEvent as tagProtoMsg;
            if (tmp != null)
            {
                MsgS2C_Rob_DelReport msg = tmp.GetMsg<MsgS2C_Rob_DelReport>();
                if (msg != null)
                {
                    if (m_RobberData.m_bInit)
                    {
                        List<RobReportToClient> lst = itfUpdateBeingRobRecord;
                        for (int i = 0; i < lst.Count; i++)
                        {
                            if (lst[i].id.Equals(msg.reportguid))
                            {
                                lst.RemoveAt(i);
                                if (m_UI != null)
                                {
                                    PlunderPage page = m_UI.GetPage<PlunderPage>(PVPPanel.PageIdx.Plunder);
                                    if (page != null)
                                    {
                                        page.UpdateReport();
                                    }
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        Debug.LogWarning("奇葩的问题哈---》S2CRobDelReport");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Acts only when the message's playerguid equals the main player's GUID. It stores the new
    /// protection time, counts one more time being robbed, and asks the plunder page to start its
    /// countdown.
    /// </summary>
    void S2CRobBeingRob(AnyPlay.tagBaseEvent baseEvent)
    {
        Debug.LogWarning("有人被掠夺了");
        if (baseEvent != null)
        {
            tagProtoMsg proto_msg = baseEvent as tagProtoMsg;
            if (proto_msg != null && m_RobberData != null && m_RobberData.m_MsgData != null)
            {
                MsgS2C_Rob_BeingRob msg = proto_msg.GetMsg<MsgS2C_Rob_BeingRob>();
                if (msg != null
                    && EntityManager.IsSafeEntity(Global.GetSingel().itfMianPlayer)
                    && msg.playerguid.Equals(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID)))
                {
                    {
                        // Writes the message field directly; the null checks above already cover
                        // what the property setter would check.
                        m_RobberData.m_MsgData.leftprotecttime = msg.protecttime;
                        itfUpdateBeingRobTimes++;
                        if (m_UI != null)
                        {
                            PlunderPage page = m_UI.GetPage<PlunderPage>(PVPPanel.PageIdx.Plunder);
                            if (page != null)
                            {
                                page.BeginCountDown();
                                page.itfBeingRobTimes = itfUpdateBeingRobTimes.ToString();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Picks the key at the 1-based position order in the reward-day dictionary's enumeration order
    /// and wraps it as a text key. If the keys enumerate as 101, 102, 103, order 2 gives
    /// "*&lt;102&gt;*". An order of 0, a negative order, or one past the count returns the default
    /// key.
    /// </summary>
    public string GetRoleDanDesc( int order )
    {
        Dictionary<int, Property<eRewardDayDataPropert>> dictionary = DataManager.GetSingel().itfloaderRewardDay.GetDictionary();

        string desc = "*<28540>*";
        int i = 1;

        foreach (KeyValuePair<int, Property<eRewardDayDataPropert>> kp in dictionary)
        {
            if (order == i)
            {
                desc = "*<" + kp.Key.ToString() + ">*";
                break;
            }
            i++;
        }

        return desc;
    }

    /// <summary>
    /// Timer callback. It lowers the protection time by one, reports the new value, and stops
    /// itself once the value is 0 or less. Starting from 3, the ticks report 2, 1 and 0, and the 0
    /// tick clears the callback and unsubscribes.
    /// </summary>
    void Count()
    {
        --itfUpdateLeftProtectTime;

        if (m_funUpdateProtectedTime != null)
        {
            m_funUpdateProtectedTime(itfUpdateLeftProtectTime);
        }

        // A count set to 0 meanwhile (a plunder started) ends here too, one tick later.
        if (itfUpdateLeftProtectTime <= 0)
        {
            m_funUpdateProtectedTime = null;
            // The existence check keeps it from unsubscribing a timer that is no longer
            // registered.
            if (TimerMgr.GetSingel().IsExit(Count))
            {
                TimerMgr.GetSingel().UnSubscribeTimer(Count);
            }
        }
    }

    /// <summary>
    /// Idempotent: a second call while the timer runs does not add another subscription. Starting
    /// with the time already at 0 reports -1 on the first tick and then stops.
    /// </summary>
    public void BeginCountDown()
    {
        if (!TimerMgr.GetSingel().IsExit(Count))
        {
            TimerMgr.GetSingel().SubscribeTimer(1, Count);
        }
    }

    /// <summary>
    /// Unlike the single-reward handler, this one uses m_UI, so the result is dropped while m_UI is
    /// null.
    /// </summary>
    void S2CPVPSportRewardGetAll(tagBaseEvent ev)
    {
        if (ev != null)
        {
            tagProtoMsg proto_ev = ev as tagProtoMsg;
            if (proto_ev != null)
            {
                MsgS2C_PVP_SportRewardGetAll msgS2C = proto_ev.GetMsg<MsgS2C_PVP_SportRewardGetAll>();
                if (msgS2C != null)
                {
                    if (m_UI != null)
                    {
                        m_UI.GetRewardAll(msgS2C.result);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only marks the sport ranking as stale; no new ranking request is sent from here.
    /// </summary>
    void S2CRankingReset(tagBaseEvent ev)
    {
        if (ev != null)
        {
            tagProtoMsg proto_ev = ev as tagProtoMsg;
            if (proto_ev != null && m_RankData != null)
            {
                MsgS2C_Ranking_Reset msgS2C = proto_ev.GetMsg<MsgS2C_Ranking_Reset>();
                if (msgS2C != null)
                {
                    eRankType eType = (eRankType)msgS2C.rankid;
                    if (eType.Equals(eRankType.eRank_Sport))
                    {	
                        m_RankData.m_bRefreshRank = true;
                    }
                }
            }
        }
    }

    #region NOUSE
    public override void BackInit() { }
    public override void OnEntityDead() { }
    #endregion

    /// <summary>
    /// State is cleared first and then the external hooks are removed. The IsExits checks keep
    /// teardown from touching EventServerMgr or TimerMgr after they are gone, and the protection
    /// timer is removed only if it is still registered.
    /// </summary>
    public override void Destory()
    {
        m_UI                = null;
        m_MainPanelData     = null;
        m_RobberData        = null;
        m_RankData          = null;
        m_bPVPING           = false;

        if (m_objCountMag != null)
        {
            // Releases the per-guid countdowns before the manager reference is dropped.
            m_objCountMag.OnDestroy();
            m_objCountMag = null;
        }

        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Rob_DelReport            , S2CRobDelReport);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_PVP_SportRewardGetAll    , S2CPVPSportRewardGetAll);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Rob_BeingRob             , S2CRobBeingRob);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Ranking_Reset            , S2CRankingReset);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Rob_EndGame              , S2CRobEndGame);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Rob_Update               , S2CRobUpdate);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Ranking_Update           , S2CRankingUpdate);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_PVP_OpenWindows           , S2CPVPOpenWindows);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Rob_PlayerRobData         , S2CRobPlayerRobDataCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Rob_StartGame             , S2CRobStartGameCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Rob_RefreshTarget         , S2CRobRefleshTarget);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Rob_RefreshRobTimes       , S2CRobRefleshRobTimes);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Rob_ChangeTeammer         , S2CRobChangeTeammer);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_PVP_SportRewardGet        , S2CPVPSportRewardGet);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE    , OnReceiveDycPropertyChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_REFRESH_FRIEND_INFO         , OnRefreshFriendInfoCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_AnswerGlobalSetup    , OnLoginDataCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerOK             , OnLoginSucces);
        }

        if (TimerMgr.IsExits() && TimerMgr.GetSingel().IsExit(Count))
        {
            TimerMgr.GetSingel().UnSubscribeTimer(Count);
        }
    }
    #region NOUSE
    public override void OnReConnection() { }
    public override void PerOnTimer() { }
    public override void OnTimer() { }
    public override void BackOnTimer() { }
    public override void PerChangeMap() { }
    public override void BackChangeMap() { }
    #endregion
}
