/*
 * Keeps the client's picture of the player's guild in step with the server and sends the player's
 * guild requests; the picture covers the guild itself, members, positions, skills, applications,
 * other guilds, the guild activity and guild PVP. InitData creates the shared tagSelfGuildInfo and
 * subscribes the handlers to their server message types, and Destory removes the same
 * subscriptions. Each handler unwraps the tagProtoMsg and writes into m_selfInfo or a cache field;
 * most then raise OnGuildBaseDataChangedEvent, OnGuildSelfDataChangedEvent or
 * OnRecveChangePresidentInfoEvent so listeners can redraw. The C2S methods only build and send a
 * message, and their effect arrives later through a handler. Positions from the base-data message
 * must be loaded before member, vote and appoint messages look positions up by level, and two
 * countdowns run on 1.0 TimerMgr ticks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDef;
using GameMsg;
using AnyPlay;


public class GuildSys : BaseSystem
{
    /// <summary>
    /// The one aggregate that nearly every handler reads and writes. InitData replaces it, so it
    /// has to run before any guild message arrives. OnS2CGuildSelfData and OnS2CSelfGuildBaseData
    /// also recreate it, or its selfGuild, when they find them null.
    /// </summary>
    private tagSelfGuildInfo m_selfInfo = null;
    /// <summary>
    /// Holds the name of the level-0 position between messages. OnS2CPositionList rebuilds that
    /// entry and takes its name from this field, not from its own message. The field is set by
    /// OnS2CSelfGuildBaseData and OnS2CUpDataPriedentName.
    /// </summary>
    private string m_strCachePridentName;

    //工会的基础数据
    public tagSelfGuildInfo itfSelfInfo
    {
        get
        {
            // Returns the live object rather than a snapshot, so a listener that keeps this
            // reference sees every later change the handlers make.
            return m_selfInfo;
        }
    }

    //查询工会结果的委托
    public delegate void OnQueryGuildResoult(List<tagOtherGuildInfo> infos);
    /// <summary>
    /// Called only from OnSubmitQueryGuild, and synchronously. While it is null the search is
    /// skipped entirely, so subscribe before submitting a keyword.
    /// </summary>
    public OnQueryGuildResoult OnQueryGuildResoultEvent = null;

    //基础数据刷新
    public delegate void OnGuildBaseDataChanged(tagSelfGuildInfo info);
    /// <summary>
    /// Raised after most handlers, always with the whole m_selfInfo. Because this is a plain
    /// delegate field, assigning it with = drops any other listener, while += adds one.
    /// </summary>
    public OnGuildBaseDataChanged OnGuildBaseDataChangedEvent = null; 
    public delegate void OnGuildSelfDataChanged(tagPersonInfo info);
    /// <summary>
    /// Carries selfPersionInfo, but it is also raised when a cache outside that record changes:
    /// fight events, move directions, shop data, PVP history and the dkp value. A listener should
    /// read the itf properties it cares about instead of relying only on the argument.
    /// </summary>
    public OnGuildSelfDataChanged OnGuildSelfDataChangedEvent = null; 

    //接收到投票通知的委托
    public delegate void OnRecveChangePresidentInfo(List<tagPersonInfo> informations, tagSelfGuildInfo info);
    /// <summary>
    /// Raised with the current candidate list and m_selfInfo by the vote and leader-change
    /// handlers. The exit and kick handlers also raise it when a vote is running and a listed
    /// person leaves.
    /// </summary>
    public OnRecveChangePresidentInfo OnRecveChangePresidentInfoEvent = null;
    /// <summary>
    /// The candidate list for a vote or a leader change. OnS2CInitVotePresident and
    /// OnS2CPresidentChange replace it whole; OnS2CVotePresident creates it when null. The exit and
    /// kick handlers remove the person who left.
    /// </summary>
    public List<tagPersonInfo> transferList = null;


    /// <summary>
    /// The last activity cell received from the activity data, move and data-change messages.
    /// OnStartActivityBattle reads its curtype, so one of those messages must have arrived before a
    /// battle is requested.
    /// </summary>
    private GameDef.CellDataForClient m_ActivityCacheData = null;
    public GameDef.CellDataForClient itfActivityData
    {
        get 
        {
            return m_ActivityCacheData;
        }
    }

    public delegate void OnShopItemCounstDown(List<GameDef.GuildActivityDropDataForClient> datas);
    /// <summary>
    /// Raised on every countdown tick with the shop list after that tick's decrements, including
    /// the final tick on which the countdown stops.
    /// </summary>
    public OnShopItemCounstDown OnShopItemCounstDownEvent = null;

    /// <summary>
    /// Rebuilt from the server's direction bit mask by OnS2CActivityMoveData, and null until the
    /// first such message. The same list object is cleared and refilled, so a held reference sees
    /// the new set.
    /// </summary>
    private List<GameDef.eGuildMoveDir> m_nCacheDir;
    public List<GameDef.eGuildMoveDir> itfCacheDir
    {
        get
        {
            return m_nCacheDir;
        }
    }

    /// <summary>
    /// Created on the first AddEvent message and grown by one string per message. Nothing in this
    /// class clears it, so it keeps every event string received since then.
    /// </summary>
    private List<string> m_strCacheFightEvent = null;
    public List<string> itfCacheAvtivityEvent
    {
        get
        {
            return m_strCacheFightEvent;
        }
    }

    /// <summary>
    /// Replaced by the list inside each PVP data answer. The cache holds that message's own list
    /// object, not a copy.
    /// </summary>
    private List<GameDef.GuildPvpRankInfoForClient> m_CacheFightInfos = null;
    public List<GameDef.GuildPvpRankInfoForClient> itfCacheFightInfos
    {
        get
        {
            return m_CacheFightInfos;
        }
    }

    /// <summary>
    /// Set from the pvpinfo list of the player guild data message. OnAddFightInfo appends to it
    /// only after it has been set.
    /// </summary>
    private List<GameDef.PlayerGuildPvpInfo> m_CacheHistory;
    public List<GameDef.PlayerGuildPvpInfo> itfCacheHistory
    {
        get { return m_CacheHistory; }
    }

    /// <summary>
    /// Copied from guildPvpBuyTimesCost in the login global setup answer, and 0 until that answer
    /// arrives.
    /// </summary>
    private int m_nOnceFightCost = 0;
    public int itfOnceFightCost
    {
        get { return m_nOnceFightCost; }
    }

    /// <summary>
    /// Read fresh from the main player's GuildPvpCount property on every get, so nothing here needs
    /// updating when the count changes. It yields 0 while Global or the main player does not exist.
    /// </summary>
    public int itfFightSurplusCount
    {
        get
        {
            int nCount = 0;
            if(Global.IsExits())
            {
                if(Global.GetSingel().itfMianPlayer != null)
                {
                    nCount = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.GuildPvpCount);
                }
            }
            return nCount;
        }
    }



    public delegate void OnAdventReward(GameDef.PublicRewardData datas);
    /// <summary>
    /// Raised by OnS2CAdventReward with the Explore answer's reward data. The reward is not stored
    /// anywhere in this class.
    /// </summary>
    public OnAdventReward OnAdventRewardEvnt;

    /// <summary>
    /// Invoked with no arguments on every OnDKPSurplus tick, including the tick on which the
    /// countdown reaches zero and stops.
    /// </summary>
    public OnDKPSurplusTime OnDKPSurplusTime = null;

    /// <summary>
    /// -1 means no drop list answer has set the countdown yet. Otherwise it holds the ticks left,
    /// and OnDKPSurplus lowers it by one per tick down to 0.
    /// </summary>
    private int m_nDKP2ZeroTime = -1;

    /// <summary>
    /// The activity shop list. Assigning it through itfActivityShopData also starts the per-tick
    /// price countdown.
    /// </summary>
    private List<GuildActivityDropDataForClient> m_CacheActivityShopData = null;
    public List<GuildActivityDropDataForClient> itfActivityShopData
    {
        get
        {
            return m_CacheActivityShopData;
        }
        set
        {
            // The IsExit check keeps a single subscription, so assigning a new list while the
            // countdown runs does not add a second tick. The new list simply takes over the
            // countdown that is already running.
            if (!TimerMgr.GetSingel().IsExit(OnShopItemCousntDown))
            {
                TimerMgr.GetSingel().SubscribeTimer(1.0f, OnShopItemCousntDown);
            }
            m_CacheActivityShopData = value;
        }
    }

    /// <summary>
    /// On each tick, every entry with a positive endpricetime is lowered by one, and entries
    /// already at 0 are left alone. The timer is dropped only on a tick where no entry was
    /// positive. For example, [2, 0] becomes [1, 0], then [0, 0], and only the third tick finds
    /// nothing positive and unsubscribes. Listeners therefore get one extra event with every value
    /// at 0.
    /// </summary>
    void OnShopItemCousntDown()
    {
        bool bExit = true;
        for (int i = 0; i < m_CacheActivityShopData.Count; i++)
        {
            GameDef.GuildActivityDropDataForClient data = m_CacheActivityShopData[i];
            if (data.endpricetime > 0)
            {
                data.endpricetime--;
                bExit = false;
            }
        }

        if (OnShopItemCounstDownEvent != null)
        {
            OnShopItemCounstDownEvent(m_CacheActivityShopData);
        }


        // The unsubscribe comes after the event, so listeners still see the final all-zero state.
        if(bExit)
        {
            TimerMgr.GetSingel().UnSubscribeTimer(OnShopItemCousntDown);
        }
    }

    /// <summary>
    /// A positive value starts the tick if it is not already running. A value of 0 or below is
    /// stored without stopping a running timer. In that case the next tick lowers it further,
    /// clamps it to 0 and unsubscribes: setting 0 while running gives -1, then 0, then the timer
    /// stops.
    /// </summary>
    public int itfDKP2ZoreTime
    {
        get
        {
            return m_nDKP2ZeroTime;
        }
        set
        {
            if (value > 0)
            {
                if (!TimerMgr.GetSingel().IsExit(OnDKPSurplus))
                {
                    TimerMgr.GetSingel().SubscribeTimer(1.0f, OnDKPSurplus);
                }
            }
            m_nDKP2ZeroTime = value;
        }
    }

    /// <summary>
    /// Lowers the countdown first and stops at zero. Starting from 3 this gives 2, 1 and then 0,
    /// and on that third tick the value is clamped and the timer dropped. The event fires on every
    /// tick, the last one included.
    /// </summary>
    void OnDKPSurplus()
    {
        m_nDKP2ZeroTime--;
        if(m_nDKP2ZeroTime <= 0)
        {
            m_nDKP2ZeroTime = 0;
            TimerMgr.GetSingel().UnSubscribeTimer(OnDKPSurplus);
        }
        
        if(OnDKPSurplusTime != null)
        {
            OnDKPSurplusTime.Invoke();
        }
    }

    /// <summary>
    /// Returns the first position whose level matches, or null. It needs positionList, which
    /// OnS2CSelfGuildBaseData creates. Level 0 is the leader entry that the base-data and
    /// right-setup handlers build locally.
    /// </summary>
    public tagGuildPosition FindPosition(int posLevel)
    {
        return m_selfInfo.positionList.Find((pos) =>
        {
            return pos.positionLevel == posLevel;
        });
    }

    /// <summary>
    /// Compares skillId with each entry's nextId, not its skillId, and returns the first match or
    /// null. An entry at max level has nextId 0, so a call with 0 can return it.
    /// </summary>
    public tagGuildSkillInfo FindGuildSkill(int skillId)
    {
        return m_selfInfo.skillList.Find((skill) =>
        {
            return skill.nextId == skillId;
        });
    }


    /// <summary>
    /// Counts members by weightLevl with a single pass over membeies. For example, members at
    /// levels 0, 2, 2 and 5 give 2 for posLevel 2 and 0 for posLevel 3.
    /// </summary>
    public int QueryCount(int posLevel)
    {
        int nCount = 0;
        foreach(tagPersonInfo info in m_selfInfo.selfGuild.membeies)
        {
            if(posLevel == info.weightLevl)
            {
                nCount++;
            }
        }
        return nCount;
    }

    //初始化
    public override bool InitData(Enum eSysType, Entity entity)
    {
        // The base class is set up first. A new tagSelfGuildInfo then replaces any earlier one, so
        // listeners that held the old object stop seeing updates.
        base.InitData(eSysType, entity);
        m_selfInfo = new tagSelfGuildInfo();

        //注册事件
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_PlayerGuildData, OnS2CGuildSelfData);
        // The guild handlers are bound here to their message types. Destory unbinds the same
        // pairs, so add any new subscription in both places.
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_BaseGuildData, OnS2CSelfGuildBaseData);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerJoin, OnS2CApplyGuild);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_PlayerCancelJoin, OnS2CCancelApply);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_Lvup, OnS2CLvUpGuild);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_Dismiss_Start, OnS2CDeleteGuild);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_Dismiss_Stop, OnS2CStopDeleteGuild);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_Dismiss_End, OnS2CDeletedGuild);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_Notice, OnS2CAnnoChangedGuild);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_Donate, OnS2CDonations);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerChangeLeader, OnS2CPresidentChange);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_ChangeLeader_Start, OnS2CPresidentChanged);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_ChangeLeader_End, OnS2CSetNewPresident);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_ChangeLeader_Stop, OnS2CCanelSetPresident);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerRequestList, OnS2CInitPersionList);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AddMember, OnS2CAddPersion);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerPlayerRight, OnS2CSelfLatestWeight);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_Appoint, OnS2CPersionLatestWeight);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerRightSetup, OnS2CPositionList);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AddRight, OnS2CAddPosition);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_ChangeRight, OnS2CUpdataPosition);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_PlayerRightChange, OnS2CUpdataSelfPosition);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_DelRight, OnS2CDeletePosition);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_KickMember, OnS2CDeletePersion);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerVoteData, OnS2CInitVotePresident);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_Vote, OnS2CVotePresident);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_ExitGuild, OnS2CExitGuild);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerSkillData, OnS2CInitGuildSkill);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_Skillup, OnS2CLevelUpGuildSkill);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_Explore, OnS2CInitGuildAdvent);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerLog, OnS2CInitGuildLog);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_Vote_Start, OnS2CVoteStart);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_Vote_Stop, OnS2CVoteStop);

        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_GuildHonorChange, OnS2CGuildHonorChanged);//己方工会成员得到由成员捐献而上涨的工会贡献
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_PlayerHonorChange, OnS2CSelfHonorChanged);

        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerMemberList, OnS2CInitGuildMember);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerGuildData, OnS2CInitGuildData);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_ChangeLeaderRightName, OnS2CUpDataPriedentName);

        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerActivityData, OnS2CActivityData);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_EnterActivityBattle, OnS2CInfoActivity);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerMoveData, OnS2CActivityMoveData);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerActivityDrop, OnS2CActivityShopData);


        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_Explore, OnS2CAdventReward);

        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_MoveInActivity, OnS2CActivityMoveCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_DkpChange, OnDkpChangedCallBack);

        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerPvpData, OnInitFightCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AddPvpFightInfo, OnAddFightInfo);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_PvpOpenFight, OnFightStartCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_PvpBuyTimes, OnAddFightCountCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_PlayerBadgeChange, OnBadgeChangedCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_BuyDrop, OnActivityShoped);

        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_AddEvent, OnActivityAddEventInfo);

        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_ActivityDataChange, OnActivityDataChanged);

        // The global setup answer is the only place that fills the guild cost values, so this
        // subscription has to exist before that message arrives.
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_AnswerGlobalSetup, OnLoginDataCallBack);

        return true;
    }

    void OnActivityDataChanged(tagBaseEvent baseEvent)
    {
        // Every handler follows this shape. An event that is not a tagProtoMsg, or a message
        // GetMsg does not return, is ignored with no error and no event.
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_ActivityDataChange callBack = protoMsg.GetMsg<MsgS2C_Guild_ActivityDataChange>();
            if (callBack != null)
            {
                // The cell is replaced whole, and the base-data event signals the change even
                // though the cell sits outside m_selfInfo.
                m_ActivityCacheData = callBack.data;
                if (OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    void OnActivityAddEventInfo(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_AddEvent callBack = protoMsg.GetMsg<MsgS2C_Guild_AddEvent>();
            if (callBack != null)
            {
                if (m_strCacheFightEvent == null)
                {
                    m_strCacheFightEvent = new List<string>();
                }
                // The event text is appended in arrival order. Listeners read it through
                // itfCacheAvtivityEvent, since the self-data event's argument does not contain it.
                m_strCacheFightEvent.Add(callBack.@event);
                if (OnGuildSelfDataChangedEvent != null)
                {
                    OnGuildSelfDataChangedEvent(m_selfInfo.selfPersionInfo);
                }
            }
        }
    }

    void OnActivityShoped(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_BuyDrop callBack = protoMsg.GetMsg<MsgS2C_Guild_BuyDrop>();
            if (callBack != null)
            {
                // The purchase answer does not touch the cached shop list. It asks for the drop
                // data again, and the refreshed list arrives through OnS2CActivityShopData.
                OnInitActivityShopData();
            }
        }
    }



    void OnBadgeChangedCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_PlayerBadgeChange callBack = protoMsg.GetMsg<MsgS2C_Guild_PlayerBadgeChange>();
            if (callBack != null)
            {
                // The badge values are overwritten with the server's totals, not added to.
                m_selfInfo.selfPersionInfo.lightVal = callBack.lightbadge;
                m_selfInfo.selfPersionInfo.darkVal = callBack.darkbadge;
                if(OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    void OnAddFightCountCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_PvpBuyTimes callBack = protoMsg.GetMsg<MsgS2C_Guild_PvpBuyTimes>();
            if (callBack != null)
            {
                // Nothing is stored, because itfFightSurplusCount reads the count live from the
                // player; the event only prompts listeners to read it again.
                if (OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    void OnFightStartCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_PvpOpenFight callBack = protoMsg.GetMsg<MsgS2C_Guild_PvpOpenFight>();
            if (callBack != null)
            {
                // A fight start message turns into a map entry. The attacking and defending teams
                // are copied into a MsgS2C_Rob_StartGame, which rides in the hashtable under
                // plunder_data together with the guild PVP map type and the region id.
                MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                if (mapSys != null)
                {
                    Hashtable ht = new Hashtable();
                    MsgS2C_Rob_StartGame robInfo = new MsgS2C_Rob_StartGame();
                    robInfo.atkteam.AddRange(callBack.atkteam);
                    robInfo.defenseteam.AddRange(callBack.defenseteam);
                    // The target is taken from the first defending entry, so this path expects at
                    // least one defender in the message.
                    robInfo.targetguid = callBack.defenseteam[0].player.guid;
                    // The player's own GUID comes from the main player, so the main player must
                    // exist when this message arrives.
                    robInfo.playerguid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
                    ht.Add("map_type", MapType.GuildPVP);
                    ht.Add("pvp_type", PVPType.Friend);
                    ht.Add("map_id", (uint)callBack.regionID);
                    ht.Add("plunder_data", robInfo);
                    mapSys.EnterMap(ht);
                }
            }
        }
    }

    void OnAddFightInfo(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_AddPvpFightInfo callBack = protoMsg.GetMsg<MsgS2C_Guild_AddPvpFightInfo>();
            if (callBack != null)
            {
                // A fight record that arrives before the history list has been set is dropped, not
                // buffered. The player guild data message with pvpinfo has to come first.
                if(m_CacheHistory != null)
                { 
                    m_CacheHistory.Add(callBack.info);
                    if(OnGuildSelfDataChangedEvent != null)
                    {
                        OnGuildSelfDataChangedEvent(m_selfInfo.selfPersionInfo);
                    }
                }
            }
        }
    }

    void OnInitFightCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_AnswerPvpData callBack = protoMsg.GetMsg<MsgS2C_Guild_AnswerPvpData>();
            if (callBack != null)
            {
                // The cache is replaced only when the message carries a list. Otherwise the
                // previous rankings stay in place.
                if (callBack.list != null)
                {
                    m_CacheFightInfos = callBack.list.list;
                    if (OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }
                }
            }
        }
    }

    void OnDkpChangedCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_DkpChange callBack = protoMsg.GetMsg<MsgS2C_Guild_DkpChange>();
            if (callBack != null)
            {
                // The message carries a change, not a total: a dkp of 100 plus a change of -30
                // gives 70. The self-data event announces it even though dkpVal sits on
                // m_selfInfo.
                m_selfInfo.dkpVal += callBack.dkp;
                if (OnGuildSelfDataChangedEvent != null)
                {
                    OnGuildSelfDataChangedEvent(m_selfInfo.selfPersionInfo);
                }
            }
        }
    }

    void OnS2CActivityMoveCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_MoveInActivity callBack = protoMsg.GetMsg<MsgS2C_Guild_MoveInActivity>();
            if (callBack != null)
            {
                // The move answer carries the whole new cell, which replaces the cache the same
                // way the activity data answer does.
                m_ActivityCacheData = callBack.data;
                if(OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    void OnS2CAdventReward(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_Explore callBack = protoMsg.GetMsg<MsgS2C_Guild_Explore>();
            if (callBack != null)
            {
                if(OnAdventRewardEvnt != null)
                {
                    // The reward is only forwarded. With no listener attached it is lost.
                    OnAdventRewardEvnt(callBack.data);
                }
            }
        }
    }

    void OnS2CActivityShopData(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_AnswerActivityDrop callBack = protoMsg.GetMsg<MsgS2C_Guild_AnswerActivityDrop>();
            if (callBack != null)
            {
                // The time is assigned before the list, and both go through their properties so
                // that each countdown starts. A time of 0 or less does not start the time
                // countdown.
                itfDKP2ZoreTime = callBack.dkpresetlefttime;
                itfActivityShopData = callBack.droplist;
                if (OnGuildSelfDataChangedEvent != null)
                {
                    OnGuildSelfDataChangedEvent(m_selfInfo.selfPersionInfo);
                }
            }
        }
    }


    void OnS2CActivityMoveData(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_AnswerMoveData callBack = protoMsg.GetMsg<MsgS2C_Guild_AnswerMoveData>();
            if (callBack != null)
            {
                if (m_nCacheDir == null)
                {
                    m_nCacheDir = new List<eGuildMoveDir>();
                }
                else
                {
                    m_nCacheDir.Clear();
                }

                // The mask maps bits to directions: 1 to eGMD_Befor, 2 to eGMD_Back, 4 to
                // eGMD_Left and 8 to eGMD_Right, added in that order. For example, 5 gives
                // eGMD_Befor then eGMD_Left. Bits above 8 are ignored, and 0 leaves the list
                // empty.
                int baseDir = callBack.canmovedir;

                int nLeft = 1;
                if ((baseDir & nLeft) == nLeft)
                {
                    m_nCacheDir.Add(eGuildMoveDir.eGMD_Befor);
                }

                int nRight = 2;
                if ((baseDir & nRight) == nRight)
                {
                    m_nCacheDir.Add(eGuildMoveDir.eGMD_Back);
                }

                int nUP = 4;
                if ((baseDir & nUP) == nUP)
                {
                    m_nCacheDir.Add(eGuildMoveDir.eGMD_Left);
                }

                int nLow = 8;
                if ((baseDir & nLow) == nLow)
                {
                    m_nCacheDir.Add(eGuildMoveDir.eGMD_Right);
                }

                if(OnGuildSelfDataChangedEvent != null)
                {
                    OnGuildSelfDataChangedEvent(m_selfInfo.selfPersionInfo);
                }
            }
        }
    }

    void OnS2CInfoActivity(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_EnterActivityBattle callBack = protoMsg.GetMsg<MsgS2C_Guild_EnterActivityBattle>();
            if (callBack != null)
            {
                MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                if (mapSys != null)
                {
                    tagMercenaryInfor[] mercenaryInfos = BaseMap.TransferMercenary();
                    // A solo value of 0 enters as a Friend dungeon and passes the team members
                    // from termer. Any other value enters as a Mercenary dungeon with the
                    // mercenaries from BaseMap.TransferMercenary. require_cd is always false on
                    // this path.
                    DungeonType dungeonType = callBack.solo == 0 ? DungeonType.Friend : DungeonType.Mercenary;
                    Hashtable ht = new Hashtable();
                    ht.Add("map_type", MapType.Guild);
                    ht.Add("map_id", (uint)callBack.regionid);
                    ht.Add("dungeon_type", dungeonType);
                    ht.Add("require_cd", false);
                    if(callBack.solo == 0)
                    {
                        ht.Add("member", callBack.termer.ToArray());
                    }
                    else
                    {
                        ht.Add("mercenary", mercenaryInfos);
                    }
                    mapSys.EnterMap(ht);
                }
            }
        }
    }

    void OnS2CActivityData(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_AnswerActivityData callBack = protoMsg.GetMsg<MsgS2C_Guild_AnswerActivityData>();
            if (callBack != null)
            {
                // Same replacement as the move and data-change answers. The most recent of the
                // three messages decides the cached cell.
                m_ActivityCacheData = callBack.data;
                if (OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    void OnLoginDataCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_LOGIN_AnswerGlobalSetup callBack = protoMsg.GetMsg<MsgS2C_LOGIN_AnswerGlobalSetup>();
            if(callBack != null)
            {
                GlobalSetupForClient setupData = callBack.setup;
                if(setupData != null)
                {
                    // Four costs from the global setup are copied into guild state. No event is
                    // raised, so the values appear on the next change event or the next read.
                    m_selfInfo.creatGuild = setupData.createGuildMoney;
                    m_selfInfo.selfPersionInfo.selfMaxDonations = setupData.guildDonateMoney;
                    m_selfInfo.advent = setupData.guildExploreCost;
                    m_nOnceFightCost = setupData.guildPvpBuyTimesCost;
                }
            }
        }
    }

    public void OnS2CUpDataPriedentName(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_ChangeLeaderRightName callBack = protoMsg.GetMsg<MsgS2C_Guild_ChangeLeaderRightName>();
            if(callBack != null)
            {
                // Only the level-0 entry is renamed. The name is also cached so that a later
                // rebuild in OnS2CPositionList keeps it. If no level-0 entry exists yet, the new
                // name is not kept anywhere.
                tagGuildPosition priedentPos = FindPosition(0);
                if(priedentPos != null)
                {
                    int nIndex = m_selfInfo.positionList.IndexOf(priedentPos);
                    priedentPos.positionName = callBack.name;
                    m_strCachePridentName = callBack.name;
                    m_selfInfo.positionList[nIndex] = priedentPos;
                    if(OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }
                }
            }
        }
    }

    void OnS2CInitGuildData(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_AnswerGuildData guildData = protoMsg.GetMsg<MsgS2C_Guild_AnswerGuildData>();
            if (guildData != null)
            {
                // The other-guild list is reused and refilled from the message. OnSubmitQueryGuild
                // searches this list. Nothing changes when the message has no guild list.
                if (guildData.guildlist != null)
                {
                    if (m_selfInfo.otheies == null)
                    {
                        m_selfInfo.otheies = new List<tagOtherGuildInfo>();
                    }
                    else
                    {
                        m_selfInfo.otheies.Clear();
                    }
                    foreach (BaseGuildData baseData in guildData.guildlist)
                    {
                        tagOtherGuildInfo info = new tagOtherGuildInfo();
                        info.guid = baseData.guildguid;
                        info.guildName = baseData.guildname;
                        info.president = baseData.leadername;
                        info.annoInfo = baseData.notice;
                        info.guildHonor = baseData.guildhonor;
                        // Any nonzero guild level counts as bVip, for example 2 gives true. bVote
                        // is true only for a vote value of exactly 1, so 2 gives false.
                        info.bVip = baseData.guildlv == 0 ? false : true;
                        info.curCount = baseData.membernum;
                        info.maxCount = baseData.maxmembernum;
                        info.onlineCount = baseData.onlinenum;
                        info.bVote = baseData.vote == 1 ? true : false;
                        m_selfInfo.otheies.Add(info);
                    }
                    if (OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }
                }
            }
        }
    }

    void OnS2CInitGuildMember(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_AnswerMemberList memberList = protoMsg.GetMsg<MsgS2C_Guild_AnswerMemberList>();
            if (memberList != null)
            {
                if (memberList.memberlist != null)
                {
                    if (m_selfInfo.selfGuild.membeies == null)
                    {
                        m_selfInfo.selfGuild.membeies = new List<tagPersonInfo>();
                    }
                    else
                    {
                        m_selfInfo.selfGuild.membeies.Clear();
                    }
                    // The member count is the number of entries in the message, including any that
                    // ServLink2Persion skips as null. Ten entries with one null give a curCount of
                    // 10 but nine records. onlineCount is recounted from zero below.
                    m_selfInfo.selfGuild.curCount = memberList.memberlist.Count;
                    m_selfInfo.selfGuild.onlineCount = 0;

                    // The main player's record is found by comparing GUIDs, so the main player
                    // must exist here.
                    string strMainGuid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
                    foreach (GuildMemberForClient member in memberList.memberlist)
                    {
                        tagPersonInfo info = ServLink2Persion(member);
                        if(info != null)
                        {
                            m_selfInfo.selfGuild.membeies.Add(info);
                            if(strMainGuid.CompareTo(info.userGuid) == 0)
                            {
                                List<string> strApply = m_selfInfo.selfPersionInfo.appliedes;
                                m_selfInfo.selfPersionInfo.userGuid = info.userGuid;
                                m_selfInfo.selfPersionInfo.userGuid = info.userGuid;
                                m_selfInfo.selfPersionInfo.userName = info.userName;
                                m_selfInfo.selfPersionInfo.level = info.level;
                                m_selfInfo.selfPersionInfo.sex = info.sex;
                                m_selfInfo.selfPersionInfo.profession = info.profession;
                                // The position is looked up in positionList, so base data must
                                // have loaded the positions first, or this stays null. The result
                                // is the shared list entry, not a copy.
                                m_selfInfo.selfPersionInfo.selfPosition = FindPosition(info.weightLevl);
                                m_selfInfo.selfPersionInfo.appliedes = strApply;

                            }
                            // Only members whose online value is exactly 1, as mapped by
                            // ServLink2Persion, count as online.
                            if (info.bOnline)
                            {
                                m_selfInfo.selfGuild.onlineCount++;
                            }
                        }
                    }
                    if (OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }
                }
            }
        }

    }

    void OnS2CSelfHonorChanged(tagBaseEvent baseEvent)
    { 
        tagProtoMsg protoMeg = baseEvent as tagProtoMsg;
        if(protoMeg != null)
        {
            MsgS2C_Guild_PlayerHonorChange honor = protoMeg.GetMsg<MsgS2C_Guild_PlayerHonorChange>();
            if(honor != null)
            {
                // A change is added to the player's honor: 40 plus 15 gives 55.
                m_selfInfo.selfPersionInfo.selfHonor += honor.honor;
                if (OnGuildSelfDataChangedEvent != null)
                {
                    OnGuildSelfDataChangedEvent(m_selfInfo.selfPersionInfo);
                }
            }
        }
    }

    void OnS2CGuildHonorChanged(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMeg = baseEvent as tagProtoMsg;
        if (protoMeg != null)
        {
            MsgS2C_Guild_GuildHonorChange honor = protoMeg.GetMsg<MsgS2C_Guild_GuildHonorChange>();
            if (honor != null)
            {
                // A change is added to the guild's honor as well, and the base-data event reports
                // it.
                m_selfInfo.selfGuild.guildHonor += honor.honor;
                if (OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    void OnS2CVoteStop(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_Vote_Stop guildData = protoMsg.GetMsg<MsgS2C_Guild_Vote_Stop>();
            if (guildData != null )
            {
                // Only the flag changes here. The candidate list and the countdown are left as
                // they were.
                m_selfInfo.selfGuild.bVote = false;

                if (OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    void OnS2CVoteStart(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_Vote_Start guildData = protoMsg.GetMsg<MsgS2C_Guild_Vote_Start>();
            if (guildData != null)
            {
                // This sets the flag that the exit and kick handlers check before they prune the
                // candidate list.
                m_selfInfo.selfGuild.bVote = true;

                if(OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
                
            }
        }
    }

    void OnS2CInitGuildLog(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_AnswerLog guildData = protoMsg.GetMsg<MsgS2C_Guild_AnswerLog>();
            if (guildData != null)
            {
                if (guildData.log != null)
                {
                    if (guildData.log.loglist != null)
                    {
                        // The log list is replaced only when both the log and its list are present
                        // in the message.
                        m_selfInfo.logList = guildData.log.loglist;
                        if (OnGuildBaseDataChangedEvent != null)
                        {
                            OnGuildBaseDataChangedEvent(m_selfInfo);
                        }
                    }
                }
                
            }
        }
    }

    void OnS2CInitGuildAdvent(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_Explore guildData = protoMsg.GetMsg<MsgS2C_Guild_Explore>();
            if (guildData != null)
            {
                
            }
        }
    }

    void OnS2CLevelUpGuildSkill(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_Skillup skillDatas = protoMsg.GetMsg<MsgS2C_Guild_Skillup>();
            if (skillDatas != null)
            {
                // The entry is found by group, and groups are set only by OnS2CInitGuildSkill, so
                // that list must already be loaded. A skill-up for a group that has no entry
                // changes nothing and raises no event.
                tagGuildSkillInfo skillInfo = m_selfInfo.skillList.Find((skill)=>
                {
                    return skill.group == skillDatas.groupid;
                });

                if(skillInfo != null)
                {
                    int index = m_selfInfo.skillList.IndexOf(skillInfo);
                    // On a level up, the entry takes the new skill's texts (GuildSkillSource, as the
                    // list's load does), id, exp and next id, and its level goes up by one. If neither
                    // row is found, the entry stays unchanged. Without a level up only the exp values move.
                    if(skillDatas.lvup)
                    {
                        Property<eSkillDataPropert> skill = GuildSkillSource(skillDatas.skill);
                        if(skill != null)
                        {
                            skillInfo.skillName = skill.ToString(eSkillDataPropert.Name);
                            skillInfo.skillIcon = skill.ToString(eSkillDataPropert.Icon);
                            skillInfo.skillId = skillDatas.skill.skillid;
                            skillInfo.description = skill.ToString(eSkillDataPropert.Info);
                            skillInfo.level++;
                            skillInfo.curExp = skillDatas.skill.curexp;
                            skillInfo.maxExp = skillDatas.skill.maxexp;
                            skillInfo.nextId = skillDatas.skill.nextskillid;
                            skillInfo.bMax = skillDatas.skill.nextskillid == 0;
                        }
                    }
                    else
                    {
                        skillInfo.curExp = skillDatas.skill.curexp;
                        skillInfo.maxExp = skillDatas.skill.maxexp;
                    }
                    m_selfInfo.skillList[index] = skillInfo;

                    if(OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The skill table's row whose name, icon and description a guild skill shows: the next skill's
    /// data when the table has it, otherwise the current skill's; null under neither id.
    /// </summary>
    static Property<eSkillDataPropert> GuildSkillSource(GuildSkill skill)
    {
        Dictionary<int, Property<eSkillDataPropert>> dicSkillData = DataManager.GetSingel().itfSkillDataPropert.GetDictionary();
        Property<eSkillDataPropert> skillSource = null;
        if (dicSkillData.ContainsKey(skill.nextskillid))
        {
            skillSource = dicSkillData[skill.nextskillid];
        }
        // The fallback applies only when the next id has no row. A skill at max level has
        // nextskillid 0, and if the table has no row 0, the skill's own row supplies the texts.
        if(skillSource == null && dicSkillData.ContainsKey(skill.skillid))
        {
            skillSource = dicSkillData[skill.skillid];
        }
        return skillSource;
    }

    void OnS2CInitGuildSkill(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_AnswerSkillData skillData = protoMsg.GetMsg<MsgS2C_Guild_AnswerSkillData>();
            if (skillData != null)
            {
                if (skillData.skill != null)
                {
                    if (skillData.skill.list != null)
                    {
                        // The skill list is reused and rebuilt. Each entry gets its level, exp,
                        // group and next id here, and bMax is true exactly when the next id is 0.
                        // For example, skill 1001 at level 2 with next id 1002 shows the texts of
                        // row 1002 when the table has it.
                        if (m_selfInfo.skillList == null)
                        {
                            m_selfInfo.skillList = new List<tagGuildSkillInfo>();
                        }
                        else
                        {
                            m_selfInfo.skillList.Clear();
                        }
                        SkillEntitySys skillSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
                        foreach(GuildSkill skill in skillData.skill.list)
                        {
                            // A skill found under neither id is left out of the list.
                            Property<eSkillDataPropert> skillSource = GuildSkillSource(skill);
                            if (skillSource != null)
                            {
                                tagGuildSkillInfo skillInfo = new tagGuildSkillInfo();
                                skillInfo.skillName = skillSource.ToString(eSkillDataPropert.Name);
                                skillInfo.skillIcon = skillSource.ToString(eSkillDataPropert.Icon);
                                skillInfo.skillId = skill.skillid;
                                skillInfo.description = skillSource.ToString(eSkillDataPropert.Info);
                                skillInfo.level = skill.lv;
                                skillInfo.curExp = skill.curexp;
                                skillInfo.maxExp = skill.maxexp;
                                skillInfo.nextId = skill.nextskillid;
                                skillInfo.bMax = skill.nextskillid == 0;
                                skillInfo.group = skill.groupid;
                                m_selfInfo.skillList.Add(skillInfo);
                            }
                        }

                        if(OnGuildBaseDataChangedEvent != null)
                        {
                            OnGuildBaseDataChangedEvent(m_selfInfo);
                        }
                    }
                }
            }
        }
    }

    void OnS2CExitGuild(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_ExitGuild exitData = protoMsg.GetMsg<MsgS2C_Guild_ExitGuild>();
            if(exitData != null)
            {
                // Departures are matched by player name, not GUID, against the main player's NAME
                // property.
                if (exitData.exitername.CompareTo(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.NAME)) == 0)
                {
                    // The player's own departure writes this braced Guid.Empty string into the
                    // guild guid, the same value OnS2CDeletePersion writes when the player is
                    // kicked.
                    string strGuid = "{" + Guid.Empty.ToString() + "}";
                    if(m_selfInfo != null && m_selfInfo.selfGuild != null)
                    {
                        m_selfInfo.selfGuild.guid = strGuid;
                    }
                    if (OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }
                }
                else
                {
                    // For someone else's departure, the count drops by one and the person is
                    // removed from the candidate list by name. List.Remove with a null argument,
                    // when no match is found, just returns false.
                    m_selfInfo.selfGuild.curCount--;
                    if(transferList != null)
                    {
                        tagPersonInfo removeInfo = transferList.Find((info =>
                        {
                            return info.userName.CompareTo(exitData.exitername) == 0;
                        }));
                        transferList.Remove(removeInfo);
                    }

                    if (OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }
                }

                // When a vote is running and the departed person is still among the candidates,
                // they are removed and listeners get the shorter list.
                if (transferList != null && m_selfInfo.selfGuild.bVote)
                {
                    tagPersonInfo quiter = transferList.Find((infos) =>
                    {
                        return infos.userName.CompareTo(exitData.exitername) == 0;
                    });
                    if (quiter != null)
                    {
                        transferList.Remove(quiter);
                        if(OnRecveChangePresidentInfoEvent != null)
                        {
                            OnRecveChangePresidentInfoEvent(transferList, m_selfInfo);
                        }
                    }
                }
            }
        }
    }

    void OnS2CVotePresident(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_Vote voteData = protoMsg.GetMsg<MsgS2C_Guild_Vote>();
            if(voteData != null)
            {
                // The voted GUID is recorded as the player's choice. This relies on
                // selfPersionInfo.userGuid having been filled by OnS2CInitGuildMember.
                m_selfInfo.selfPersionInfo.targetVoted = voteData.voteguid;
                if(transferList == null)
                {
                    transferList = new List<tagPersonInfo>();
                }
                if (m_selfInfo.selfPersionInfo.userGuid.CompareTo(voteData.voteguid) == 0 )
                {
                    // A vote for the player themself sets their own vote count to 1 and appends
                    // their record to the candidate list.
                    m_selfInfo.selfPersionInfo.voteCount = 1;
                    transferList.Add(m_selfInfo.selfPersionInfo);
                }
                else
                {
                    tagPersonInfo info = transferList.Find((info1) =>
                    {
                        return info1.userGuid.CompareTo(voteData.voteguid) == 0;
                    });
                    if(info != null)
                    {
                        int index = transferList.IndexOf(info);
                        // A vote for another candidate adds one to that candidate: 4 becomes 5. A
                        // GUID that is not in the list changes nothing, but the event is still
                        // raised.
                        info.voteCount++;
                        transferList[index] = info;
                    }
                }
                if(OnRecveChangePresidentInfoEvent != null)
                {
                    OnRecveChangePresidentInfoEvent(transferList, m_selfInfo);
                }
            }
        }
    }

    void OnS2CInitVotePresident(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_AnswerVoteData voteData = protoMsg.GetMsg<MsgS2C_Guild_AnswerVoteData>();
            if(voteData != null)
            {
                List<tagPersonInfo> voteInfoList = new List<tagPersonInfo>();
                // The vote answer sets the leader-change countdown and the player's current choice
                // before the candidate list is rebuilt.
                m_selfInfo.changePresident = voteData.votelefttime;
                m_selfInfo.selfPersionInfo.targetVoted = voteData.vote;
                if(voteData.list != null)
                {
                    for(int i = 0; i < voteData.list.Count; i++)
                    {
                        tagPersonInfo info = new tagPersonInfo();
                        info.voteCount = voteData.list[i].curvotes;
                        // Only an online value of exactly 1 counts as online. The position is
                        // resolved against positionList by rank, so positions must already be
                        // loaded, or selfPosition ends up null.
                        info.bOnline = (voteData.list[i].online == 1);
                        info.weightLevl = voteData.list[i].rightlv;

                        info.selfPosition = m_selfInfo.positionList.Find((pos) =>
                        {
                            return pos.positionLevel == info.weightLevl;
                        });

                        Linkman memberInfo = voteData.list[i].member;
                        if (memberInfo != null)
                        {
                            info.userGuid = memberInfo.player.guid;
                            info.userName = memberInfo.player.name;
                            info.level = memberInfo.player.occulv;
                            info.sex = memberInfo.player.sex;
                            info.profession = memberInfo.player.occuid;
                        }
                        voteInfoList.Add(info);
                    }
                }
                // The freshly built list replaces transferList, and the event receives that same
                // object.
                transferList = voteInfoList;
                if(OnRecveChangePresidentInfoEvent != null)
                {
                    OnRecveChangePresidentInfoEvent(voteInfoList, m_selfInfo);
                }
            }
        }
    }

    void OnS2CDeletePersion(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_KickMember deleData = protoMsg.GetMsg<MsgS2C_Guild_KickMember>();
            if(deleData != null)
            {
                // The kicked member is looked up by GUID. If that GUID is not among the members,
                // nothing happens and no event is raised.
                tagPersonInfo deletePersion = FindPersion(deleData.kickguid);
                if(deletePersion != null)
                {
                    // Whether the player kicked is the main player is decided by comparing the
                    // member's name with the main player's NAME property. In that case the guild
                    // guid gets the same braced Guid.Empty string as on exit.
                    if (deletePersion.userName.CompareTo(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.NAME)) == 0)
                    {
                        string strGuid = "{" + Guid.Empty.ToString() + "}";
                        m_selfInfo.selfGuild.guid = strGuid;
                        
                    }
                    // The member record is removed from membeies, and the same GUID is removed
                    // from the candidate list when that list exists.
                    m_selfInfo.selfGuild.membeies.Remove(deletePersion);

                    if(transferList != null)
                    {
                        tagPersonInfo deletedInfo = transferList.Find((infos) =>infos.userGuid.CompareTo(deleData.kickguid) == 0);
                        transferList.Remove(deletedInfo);
                    }

                    if (OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }

                    if (transferList != null && m_selfInfo.selfGuild.bVote)
                    {
                        tagPersonInfo deletedInfo = transferList.Find((infos) =>infos.userGuid.CompareTo(deleData.kickguid) == 0);
                        if(deletedInfo != null)
                        {
                            transferList.Remove(deletedInfo);
                            if (OnRecveChangePresidentInfoEvent != null)
                            {
                                OnRecveChangePresidentInfoEvent(transferList, m_selfInfo);
                            }
                        }
                    }
                }
            }
        }
    }

    void OnS2CDeletePosition(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_DelRight deleData = protoMsg.GetMsg<MsgS2C_Guild_DelRight>();
            if(deleData != null)
            {
                int positionLevel = deleData.rightlv;
                // The first position with the level is removed. An unknown level changes nothing
                // and raises no event.
                tagGuildPosition postion = m_selfInfo.positionList.Find((temp) =>
                {
                    return (temp.positionLevel == positionLevel);
                });
                if(postion != null)
                {
                    m_selfInfo.positionList.Remove(postion);
                    if(OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }
                }
            }
        }
    }

    void OnS2CUpdataSelfPosition(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_PlayerRightChange posData = protoMsg.GetMsg<MsgS2C_Guild_PlayerRightChange>();
            if(posData != null)
            {
                tagGuildPosition selfPos = m_selfInfo.selfPersionInfo.selfPosition;

                // The old level comes from the current position, or from weightLevl when no
                // position is set.
                int nTmpLevel = selfPos != null ? selfPos.positionLevel : m_selfInfo.selfPersionInfo.weightLevl;
                tagGuildPosition targetPos = FindPosition(posData.rightlv);
                m_selfInfo.selfPersionInfo.selfPosition = targetPos;
                
                // A move into or out of level 0 means the leader seat changed hands. The
                // leader-change countdown is zeroed, OnTransferSurplus is fired and voting ends. A
                // move from 2 to 3 leaves all of that alone.
                if(nTmpLevel == 0 || posData.rightlv == 0)
                {
                    m_selfInfo.changePresident = 0;
                    if (m_selfInfo.OnTransferSurplus != null)
                    {
                        m_selfInfo.OnTransferSurplus();
                    }
                    m_selfInfo.selfGuild.bVote = false;
                }

                if (OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    void OnS2CUpdataPosition(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_ChangeRight posData = protoMsg.GetMsg<MsgS2C_Guild_ChangeRight>();
            if (posData != null)
            {
                if (posData.right != null)
                {
                    // A new position object replaces the entry at the same index. A level not in
                    // positionList is ignored without an event.
                    tagGuildPosition posInfo = new tagGuildPosition();
                    posInfo.positionName = posData.right.name;
                    posInfo.positionLevel = posData.right.lv;
                    posInfo.wightes = ServRight2Weight(posData.right.right);
                    tagGuildPosition removePos = m_selfInfo.positionList.Find((temp) =>
                    {
                        return temp.positionLevel == posInfo.positionLevel;
                    });
                    if (removePos != null)
                    {
                        int nRemoveIndex = m_selfInfo.positionList.IndexOf(removePos);
                        m_selfInfo.positionList[nRemoveIndex] = posInfo;
                        if (OnGuildBaseDataChangedEvent != null)
                        {
                            OnGuildBaseDataChangedEvent(m_selfInfo);
                        }
                    }
                }
            }
        }
    }

    void OnS2CAddPosition(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_AddRight posData = protoMsg.GetMsg<MsgS2C_Guild_AddRight>();
            if(posData != null)
            {
                if(posData.right != null)
                {
                    tagGuildPosition posInfo = new tagGuildPosition();
                    posInfo.positionName = posData.right.name;
                    posInfo.positionLevel = posData.right.lv;
                    posInfo.wightes = ServRight2Weight(posData.right.right);

                    // The position is appended with no duplicate check. If its level already
                    // exists, both entries stay and lookups by level return the earlier one.
                    m_selfInfo.positionList.Add(posInfo);
                    if(OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }
                }
            }
        }
    }

    void OnS2CPositionList(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_AnswerRightSetup rightData = protoMsg.GetMsg<MsgS2C_Guild_AnswerRightSetup>();
            if(rightData != null)
            {
                if(rightData.list != null)
                {
                    if(rightData.list.list != null)
                    {
                        // The list is rebuilt with the level-0 entry first. It gets all six rights
                        // and the cached leader name, followed by the server's positions in
                        // message order. positionList must already exist, which base data ensures.
                        m_selfInfo.positionList.Clear();
                        tagGuildPosition pridentRight = new tagGuildPosition();
                        pridentRight.positionLevel = 0;
                        pridentRight.positionName = m_strCachePridentName;
                        pridentRight.wightes.Add(eWeightInfo.E_Agree_Apply);
                        pridentRight.wightes.Add(eWeightInfo.E_Delete_Persion);
                        pridentRight.wightes.Add(eWeightInfo.E_Edit_Anno);
                        pridentRight.wightes.Add(eWeightInfo.E_Set_Position);
                        pridentRight.wightes.Add(eWeightInfo.E_Upgrade_Skill);
                        pridentRight.wightes.Add(eWeightInfo.E_Vote_President);
                        m_selfInfo.positionList.Add(pridentRight);

                        foreach (GuildRight rightinfo in rightData.list.list)
                        {
                            pridentRight = new tagGuildPosition();
                            pridentRight.positionLevel = rightinfo.lv;
                            pridentRight.positionName = rightinfo.name;
                            pridentRight.wightes = ServRight2Weight(rightinfo.right);
                            m_selfInfo.positionList.Add(pridentRight);
                        }
                        if (OnGuildBaseDataChangedEvent != null)
                        {
                            OnGuildBaseDataChangedEvent(m_selfInfo);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Packs the permission list into the server's right mask: Agree_Apply 1, Delete_Persion 2,
    /// Edit_Anno 4, Vote_President 8, Set_Position 16, Upgrade_Skill 32. For example Agree_Apply,
    /// Edit_Anno and Set_Position give 1 + 4 + 16 = 21. Each entry adds its value, so the list
    /// should hold each permission at most once, which is what ServRight2Weight produces.
    /// </summary>
    int Weight2ServRight(List<eWeightInfo> weightes)
    {
        int nRight = 0;
        // Any eWeightInfo value other than the six listed adds nothing to the mask.
        foreach(eWeightInfo info in weightes)
        {
            if(info == eWeightInfo.E_Agree_Apply)
            {
                nRight += 1;
            }
            else if(info == eWeightInfo.E_Delete_Persion)
            {
                nRight += 2;
            }
            else if(info == eWeightInfo.E_Edit_Anno)
            {
                nRight += 4;
            }
            else if(info == eWeightInfo.E_Vote_President)
            {
                nRight += 8;
            }
            else if(info == eWeightInfo.E_Set_Position)
            {
                nRight += 16;
            }
            else if(info == eWeightInfo.E_Upgrade_Skill)
            {
                nRight += 32;
            }
        }
        return nRight;
    }

    /// <summary>
    /// Reverse of Weight2ServRight with the same bit values. The list always comes out in bit
    /// order, so 21 gives Agree_Apply, Edit_Anno, Set_Position. Bits not listed here are dropped,
    /// and 0 gives an empty list.
    /// </summary>
    List<eWeightInfo> ServRight2Weight(int right)
    {
        List<eWeightInfo> weightInfos = new List<eWeightInfo>();
        //授权会员加入工会
        int nFlag1 = 1;
        if((right & nFlag1) == nFlag1)
        {
            weightInfos.Add(eWeightInfo.E_Agree_Apply);
        }

        //授权代表踢人
        int nFlag2 = 2;
        if ((right & nFlag2) == nFlag2)
        {
            weightInfos.Add(eWeightInfo.E_Delete_Persion);
        }

        //授权代表编辑公告
        int nFlag3 = 4;
        if ((right & nFlag3) == nFlag3)
        {
            weightInfos.Add(eWeightInfo.E_Edit_Anno);
        }

        //授权代表本会罢免和罢免会长
        int nFlag4 = 8;
        if ((right & nFlag4) == nFlag4)
        {
            weightInfos.Add(eWeightInfo.E_Vote_President);
        }

        //授权代表设置职位
        int nFlag5 = 16;
        if ((right & nFlag5) == nFlag5)
        {
            weightInfos.Add(eWeightInfo.E_Set_Position);
        }

        //授权代表技能升级
        int nFlag6 = 32;
        if ((right & nFlag6) == nFlag6)
        {
            weightInfos.Add(eWeightInfo.E_Upgrade_Skill);
        }

        return weightInfos;
    }

    void OnS2CPersionLatestWeight(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_Appoint weightData = protoMsg.GetMsg<MsgS2C_Guild_Appoint>();
            if(weightData != null)
            {
                string appointerGuid = weightData.appointer;
                // The member to update is found by the appointer field. An unknown GUID changes
                // nothing.
                tagPersonInfo info = FindPersion(appointerGuid);
                if(info != null)
                {
                    int index = m_selfInfo.selfGuild.membeies.IndexOf(info);
                    info.weightLevl = weightData.rightlv;
                    info.selfPosition = FindPosition(weightData.rightlv);
                    m_selfInfo.selfGuild.membeies[index] = info;
                    if (OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }

                    // When the appointed member is the player, their own record gets the same rank
                    // and position, and the self-data event fires after the base-data event.
                    if(info.userGuid.CompareTo(m_selfInfo.selfPersionInfo.userGuid) == 0)
                    {
                        m_selfInfo.selfPersionInfo.weightLevl = weightData.rightlv;
                        m_selfInfo.selfPersionInfo.selfPosition = FindPosition(weightData.rightlv);
                        if (OnGuildSelfDataChangedEvent != null)
                        {
                            OnGuildSelfDataChangedEvent(m_selfInfo.selfPersionInfo);
                        }
                    }
                }
            }
        }
    }

    void OnS2CSelfLatestWeight(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_AnswerPlayerRight weightData = protoMsg.GetMsg<MsgS2C_Guild_AnswerPlayerRight>();
            if(weightData != null)
            {
                // Only the rights of the current position object are replaced. When selfPosition
                // is an entry taken from positionList by FindPosition, that shared entry's rights
                // change too. OnS2CGuildSelfData creates selfPosition when it is missing.
                m_selfInfo.selfPersionInfo.selfPosition.wightes = ServRight2Weight(weightData.right);
                if(OnGuildSelfDataChangedEvent != null)
                {
                    OnGuildSelfDataChangedEvent(m_selfInfo.selfPersionInfo);
                }
            }
        }
    }

    void OnS2CAddPersion(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_AddMember messageData = protoMsg.GetMsg<MsgS2C_Guild_AddMember>();
            if (messageData != null)
            {
                string targetGName = messageData.addername;
                // The new member is matched among the applicants by name, so applyList must have
                // been loaded by OnS2CInitPersionList. On a match, the applicant is removed and
                // curCount goes up by one. An unknown name changes nothing.
                tagPersonInfo addPerson = m_selfInfo.applyList.Find((temp) =>
                {
                    return temp.userName.CompareTo(targetGName) == 0;
                });
                if (addPerson != null)
                {
                    m_selfInfo.applyList.Remove(addPerson);
                    m_selfInfo.selfGuild.curCount++;
                    if (OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }
                }
            }
        }
    }

    void OnS2CInitPersionList(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_AnswerRequestList reqList = protoMsg.GetMsg<MsgS2C_Guild_AnswerRequestList>();
            if(reqList != null)
            {
                if (reqList.list != null)
                {
                    // The applicant list is reused and rebuilt. A null entry in the message is
                    // skipped.
                    if (m_selfInfo.applyList == null)
                    {
                        m_selfInfo.applyList = new List<tagPersonInfo>();
                    }
                    else
                    {
                        m_selfInfo.applyList.Clear();
                    }
                    foreach (GuildMemberForClient member in reqList.list)
                    {
                        tagPersonInfo info = ServLink2Persion(member);
                        if(info != null)
                        {
                            m_selfInfo.applyList.Add(info);
                        }
                    }
                    if (OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }
                }
            }
        }
    }

    tagPersonInfo ServLink2Persion(GuildMemberForClient member)
    {
        // A null member gives null, and callers skip it. The rank goes into both weightLevl and
        // the record's own position, which carries the server's rightname rather than an entry
        // from positionList. The player fields are filled only when the Linkman is present.
        tagPersonInfo info = null;
        if (member != null)
        {
            info = new tagPersonInfo();
            info.bOnline = (member.online == 1);
            info.selfPosition.positionLevel = member.rightlv;
            info.weightLevl = member.rightlv;
            info.selfPosition.positionName = member.rightname;
            Linkman memberInfo = member.member;
            if(memberInfo != null)
            {
                info.userGuid = memberInfo.player.guid;
                info.userName = memberInfo.player.name;
                info.level = memberInfo.player.occulv;
                info.sex = memberInfo.player.sex;
                info.profession = memberInfo.player.occuid;
            }
        }
        return info;
    }

    void OnS2CCanelSetPresident(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_ChangeLeader_Stop messageData = protoMsg.GetMsg<MsgS2C_Guild_ChangeLeader_Stop>();
            if(messageData != null)
            {
                // Cancelling clears the countdown and the chosen successor. The candidate list and
                // the vote flag stay as they were.
                m_selfInfo.changePresident = 0;
                m_selfInfo.setTargetPresident = string.Empty;
                if (OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    void OnS2CSetNewPresident(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_ChangeLeader_End messageData = protoMsg.GetMsg<MsgS2C_Guild_ChangeLeader_End>();
            if(messageData != null)
            {
                // The new leader's name is stored, and the countdown, the chosen successor and the
                // vote flag are all reset.
                m_selfInfo.selfGuild.president = messageData.newleadername;
                m_selfInfo.changePresident = 0;
                m_selfInfo.setTargetPresident = string.Empty;
                m_selfInfo.selfGuild.bVote = false;
                if (OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    public void OnS2CPresidentChanged(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_ChangeLeader_Start changeData = protoMsg.GetMsg<MsgS2C_Guild_ChangeLeader_Start>();
            if(changeData != null)
            {
                // The start of a leader change sets the countdown and turns on the vote flag,
                // which the exit and kick handlers check.
                m_selfInfo.changePresident = changeData.changelefttime;
                m_selfInfo.selfGuild.bVote = true;
                if (OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    public void OnS2CPresidentChange(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_AnswerChangeLeader changeData = protoMsg.GetMsg<MsgS2C_Guild_AnswerChangeLeader>();
            if(changeData != null)
            {
                List<tagPersonInfo> tmp = new List<tagPersonInfo>();
                // The candidates are rebuilt from memberlist. Null entries are skipped. The result
                // replaces transferList, and the successor and countdown are stored with it.
                foreach(GuildMemberForClient tmpData in changeData.memberlist)
                {
                    tagPersonInfo tmpInfo = ServLink2Persion(tmpData);
                    if (tmpInfo != null)
                    {
                         tmp.Add(tmpInfo);
                    }
                }

                transferList = tmp;
                m_selfInfo.setTargetPresident = changeData.changeleader;
                m_selfInfo.changePresident = changeData.changelefttime;

                if(OnRecveChangePresidentInfoEvent != null)
                {
                    OnRecveChangePresidentInfoEvent(tmp, m_selfInfo);
                }
            }
        }
    }

    public void OnS2CDonations(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if(protoMsg != null)
        {
            MsgS2C_Guild_Donate donateCompent = protoMsg.GetMsg<MsgS2C_Guild_Donate>();
            if(donateCompent != null)
            {
                int nDonations = donateCompent.money;
                // The donation is added to today's total: 200 plus 50 gives 250.
                m_selfInfo.selfPersionInfo.todayDonationed += nDonations;
                if (OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    public void OnS2CAnnoChangedGuild(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_Notice anno = protoMsg.GetMsg<MsgS2C_Guild_Notice>();
            if (anno != null)
            {
                // A null or empty notice leaves the old text in place and raises no event.
                if (!string.IsNullOrEmpty(anno.notice))
                {
                    m_selfInfo.selfGuild.annoInfo = anno.notice;
                    if (OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }
                }
            }
        }
    }

    public void OnS2CDeletedGuild(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoEvent = baseEvent as tagProtoMsg;
        if (protoEvent != null)
        {
            MsgS2C_Guild_Dismiss_End deleteAck = protoEvent.GetMsg<MsgS2C_Guild_Dismiss_End>();
            if (deleteAck != null)
            {
                // The guild record is dropped, and no data event is raised. Later handlers that
                // read selfGuild depend on a player guild data or base data message to recreate
                // it. The guild panel is hidden and the main panel shown only if the guild panel's
                // root exists.
                m_selfInfo.selfGuild = null;
                GameObject rootObj = GuiManager.GetSingel().GetRootPanelObj("GuildPanel");
                if (rootObj != null)
                {
                    GuiManager.GetSingel().ShowPanelObj("MainPanel", true);
                    GuiManager.GetSingel().ShowPanelObj("GuildPanel", false, true, true);
                }
            }
        }
    }

    public void OnS2CStopDeleteGuild(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_Dismiss_Stop deleteAck = protoMsg.GetMsg<MsgS2C_Guild_Dismiss_Stop>();
            if (deleteAck != null)
            {
                // A stopped dismissal resets the remaining time to 0.
                m_selfInfo.itfDeleteTime = 0;
                if (OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    public void OnS2CDeleteGuild(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoEvent = baseEvent as tagProtoMsg;
        if (protoEvent != null)
        {
            MsgS2C_Guild_Dismiss_Start deleteAck = protoEvent.GetMsg<MsgS2C_Guild_Dismiss_Start>();
            if (deleteAck != null)
            {
                // The dismissal countdown comes straight from the message, and any stored value is
                // overwritten.
                m_selfInfo.itfDeleteTime = deleteAck.dismisslefttime;
                if(OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    void OnS2CLvUpGuild(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_Lvup upAck = protoMsg.GetMsg<MsgS2C_Guild_Lvup>();
            if (upAck != null)
            {
                // Any level above 0 counts as bVip. The new member cap and the next level-up cost
                // come with it.
                m_selfInfo.selfGuild.bVip = upAck.lv > 0;
                m_selfInfo.selfGuild.maxCount = upAck.maxmember;
                m_selfInfo.toVip = upAck.lvupcost;
                if(OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    void OnS2CCancelApply(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_PlayerCancelJoin cancelAck = protoMsg.GetMsg<MsgS2C_Guild_PlayerCancelJoin>();
            if (m_selfInfo != null && m_selfInfo.selfPersionInfo != null && cancelAck != null)
            {
                if (!string.IsNullOrEmpty(cancelAck.guildguid))
                {
                    // The guild id is removed from the player's pending applications only when it
                    // is present. Otherwise no event is raised.
                    if (m_selfInfo.selfPersionInfo.appliedes.Contains(cancelAck.guildguid))
                    {
                        m_selfInfo.selfPersionInfo.appliedes.Remove(cancelAck.guildguid);
                        if(OnGuildBaseDataChangedEvent != null)
                        {
                            OnGuildBaseDataChangedEvent(m_selfInfo);
                        }
                    }
                }
            }
        }
    }

    void OnS2CApplyGuild(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_AnswerJoin answerAck = protoMsg.GetMsg<MsgS2C_Guild_AnswerJoin>();
            if (m_selfInfo != null && m_selfInfo.selfPersionInfo != null && answerAck != null)
            {
                // A non-empty guild guid is the player's own application being accepted, and it is
                // recorded. An empty guid means someone applied to the player's guild, so the
                // new-apply flag is set. The event fires in both cases.
                if (!string.IsNullOrEmpty(answerAck.guildguid))
                {//加入公会请求
                    m_selfInfo.selfPersionInfo.appliedes.Add(answerAck.guildguid);
                }
                else
                {//接收到有人加入的请求
                    m_selfInfo.bHasNewApply = true;
                }

                if (OnGuildBaseDataChangedEvent != null)
                {
                    OnGuildBaseDataChangedEvent(m_selfInfo);
                }
            }
        }
    }

    void OnS2CGuildSelfData(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_PlayerGuildData protoData = protoMsg.GetMsg<MsgS2C_Guild_PlayerGuildData>();
            if (protoData != null)
            {
                if (protoData.data != null)
                {
                    // Any missing part of the guild state is created before it is filled. This
                    // lets this message arrive before or after base data.
                    if (m_selfInfo == null)
                    {
                        m_selfInfo = new tagSelfGuildInfo();
                    }
                    if (m_selfInfo.selfGuild == null)
                    {
                        m_selfInfo.selfGuild = new tagOtherGuildInfo();
                    }
                    m_selfInfo.selfGuild.guid = protoData.data.guildguid;
                    if (m_selfInfo.selfPersionInfo == null)
                    {
                        m_selfInfo.selfPersionInfo = new tagPersonInfo();
                    }
                    m_selfInfo.selfPersionInfo.selfHonor = protoData.data.playerhonor;
                    m_selfInfo.selfPersionInfo.todayDonationed = protoData.data.todaydonatemoney;
                    // An empty position is created when none exists, so OnS2CSelfLatestWeight
                    // always has an object to write rights into.
                    if (m_selfInfo.selfPersionInfo.selfPosition == null)
                    {
                        m_selfInfo.selfPersionInfo.selfPosition = new tagGuildPosition();
                    }
                    m_selfInfo.selfPersionInfo.weightLevl = protoData.data.rightlv;

                    m_selfInfo.dkpVal = protoData.data.dkp;
                    // The PVP history is replaced only when the message has pvpinfo. Otherwise the
                    // previous history is kept.
                    if(protoData.data.pvpinfo != null)
                    {
                        m_CacheHistory = protoData.data.pvpinfo.list;
                    }
                    // Pending applications are rebuilt from the request list, and the same list
                    // object is kept.
                    if (m_selfInfo.selfPersionInfo.appliedes == null)
                    {
                        m_selfInfo.selfPersionInfo.appliedes = new List<string>();
                    }
                    else
                    {
                        m_selfInfo.selfPersionInfo.appliedes.Clear();
                    }
                    if (protoData.data.requestlist != null)
                    {
                        if (protoData.data.requestlist.list != null)
                        {
                            foreach (PlayerRequestGuild guild in protoData.data.requestlist.list)
                            {
                                m_selfInfo.selfPersionInfo.appliedes.Add(guild.guildguid);
                            }
                        }
                    }
                    m_selfInfo.selfPersionInfo.lightVal = protoData.data.lightbadge;
                    m_selfInfo.selfPersionInfo.darkVal = protoData.data.darkbadge;

                    if (OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }
                }
            }
        }
    }

    void OnS2CSelfGuildBaseData(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Guild_BaseGuildData protoData = protoMsg.GetMsg<MsgS2C_Guild_BaseGuildData>();
            if (protoData != null)
            {
                if (protoData.data != null)
                {
                    if(m_selfInfo == null)
                    {
                        m_selfInfo = new tagSelfGuildInfo();
                    }
                    if (m_selfInfo.selfGuild == null)
                    {
                        m_selfInfo.selfGuild = new tagOtherGuildInfo();
                    }
                    m_selfInfo.selfGuild.guid = protoData.data.guildguid;
                    m_selfInfo.selfGuild.president = protoData.data.leadername;
                    m_selfInfo.selfGuild.guildName = protoData.data.guildname;
                    m_selfInfo.selfGuild.annoInfo = protoData.data.notice;
                    m_selfInfo.selfGuild.guildHonor = protoData.data.guildhonor;
                    // Any nonzero level counts as bVip, and only a vote value of exactly 1 counts
                    // as a running vote. The same rules apply to other guilds in
                    // OnS2CInitGuildData.
                    m_selfInfo.selfGuild.bVip = protoData.data.guildlv == 0 ? false : true;
                    m_selfInfo.selfGuild.curCount = protoData.data.membernum;
                    m_selfInfo.selfGuild.maxCount = protoData.data.maxmembernum;
                    m_selfInfo.selfGuild.onlineCount = protoData.data.onlinenum;
                    m_selfInfo.selfGuild.bVote = protoData.data.vote == 1 ? true : false;
                    m_selfInfo.toVip = protoData.data.lvupcost;
                    m_selfInfo.lastWeekRank = protoData.data.lastpvprank;
                    m_selfInfo.itfDeleteTime = protoData.data.dismisslefttime;

                    // The skill list is rebuilt from the player's passive skills, with name, icon
                    // and description only. A base-data message that arrives after
                    // OnS2CInitGuildSkill therefore replaces those detailed entries with ones that
                    // carry no level, exp or group.
                    if (m_selfInfo.skillList == null)
                    {
                        m_selfInfo.skillList = new List<tagGuildSkillInfo>();
                    }
                    else
                    {
                        m_selfInfo.skillList.Clear();
                    }
                    SkillEntitySys skillSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;

                    if (skillSys != null && protoData.data.skill != null && protoData.data.skill.skillid != null)
                    {
                        foreach (int skillId in protoData.data.skill.skillid)
                        {
                            tagSkillData skill = skillSys.GetPassiveSkill(skillId);
                            if (skill != null)
                            {
                                tagGuildSkillInfo skillInfo = new tagGuildSkillInfo();
                                skillInfo.skillName = skill.pptData.ToString(eSkillDataPropert.Name);
                                skillInfo.skillIcon = skill.pptData.ToString(eSkillDataPropert.Icon);
                                skillInfo.skillId = skillId;
                                skillInfo.description = skill.pptData.ToString(eSkillDataPropert.Info);
                                m_selfInfo.skillList.Add(skillInfo);
                            }
                        }
                    }

                    if (m_selfInfo.positionList == null)
                    {
                        m_selfInfo.positionList = new List<tagGuildPosition>();
                    }
                    else
                    {
                        m_selfInfo.positionList.Clear();
                    }
                    // The level-0 entry is built here with all six rights rather than read from
                    // the right list, and its name is cached for OnS2CPositionList. The loop below
                    // expects data.right to be present.
                    tagGuildPosition pridentRight = new tagGuildPosition();
                    pridentRight.positionLevel = 0;
                    pridentRight.positionName = protoData.data.leaderrightname;
                    m_strCachePridentName = protoData.data.leaderrightname;
                    pridentRight.wightes.Add(eWeightInfo.E_Agree_Apply);
                    pridentRight.wightes.Add(eWeightInfo.E_Delete_Persion);
                    pridentRight.wightes.Add(eWeightInfo.E_Edit_Anno);
                    pridentRight.wightes.Add(eWeightInfo.E_Set_Position);
                    pridentRight.wightes.Add(eWeightInfo.E_Upgrade_Skill);
                    pridentRight.wightes.Add(eWeightInfo.E_Vote_President);
                    m_selfInfo.positionList.Add(pridentRight);

                    foreach (GuildRight rightinfo in protoData.data.right.list)
                    {
                        pridentRight = new tagGuildPosition();
                        pridentRight.positionLevel = rightinfo.lv;
                        pridentRight.positionName = rightinfo.name;
                        pridentRight.wightes = ServRight2Weight(rightinfo.right);
                        m_selfInfo.positionList.Add(pridentRight);
                    }

                    if (OnGuildBaseDataChangedEvent != null)
                    {
                        OnGuildBaseDataChangedEvent(m_selfInfo);
                    }
                }
            }
        }
    }

    //********************C2S Request Guild Msg*******************
    public void OnC2SInitGuildData()
    {
        // Every request method below sends only when MsgManager exists, and otherwise does nothing
        // without any error. None of them change local state; the result comes back through the
        // matching S2C handler.
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_RequestGuildData messageData = new MsgC2S_Guild_RequestGuildData();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestGuildData>(MsgId.eMsgType.C2S_Guild_RequestGuildData, messageData);
        }
    }

    public void OnC2SInitGuildMember()
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_RequestMemberList messageData = new MsgC2S_Guild_RequestMemberList();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestMemberList>(MsgId.eMsgType.C2S_Guild_RequestMemberList, messageData);
        }
    }

    public void OnC2SInitGuildLog()
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_RequestLog messageData = new MsgC2S_Guild_RequestLog();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestLog>(MsgId.eMsgType.C2S_Guild_RequestLog, messageData);
        }
    }

    public void OnC2SInitGuildAdvent(int skillId, int addExp)
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_Explore messageData = new MsgC2S_Guild_Explore();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_Explore>(MsgId.eMsgType.C2S_Guild_Explore, messageData);
        }
    }

    public void OnC2SLevelUpSkill(int skillId, int addExp)
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_Skillup messageData = new MsgC2S_Guild_Skillup();
            // The reply arrives in OnS2CLevelUpGuildSkill, which finds the local entry by group,
            // not by this id.
            messageData.skillid = skillId;
            messageData.exp = addExp;
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_Skillup>(MsgId.eMsgType.C2S_Guild_Skillup, messageData);
        }
    }

    public void OnC2SInitAvtivityData()
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_RequestActivityData messageData = new MsgC2S_Guild_RequestActivityData();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestActivityData>(MsgId.eMsgType.C2S_Guild_RequestActivityData, messageData);
        }
    }

    public void OnC2SInitGuildSkill()
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_RequestSkillData messageData = new MsgC2S_Guild_RequestSkillData();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestSkillData>(MsgId.eMsgType.C2S_Guild_RequestSkillData, messageData);
        }
    }

    public void OnC2SExitGuild()
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_ExitGuild exitData = new MsgC2S_Guild_ExitGuild();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_ExitGuild>(MsgId.eMsgType.C2S_Guild_ExitGuild, exitData);
        }
    }

    public void OnC2SInitVote()
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_RequestVoteData voteData = new MsgC2S_Guild_RequestVoteData();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestVoteData>(MsgId.eMsgType.C2S_Guild_RequestVoteData, voteData);
        }
    }

    public void OnC2SDeletePersion(string targetId)
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_KickMember deleData = new MsgC2S_Guild_KickMember();
            deleData.kickguid = targetId;
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_KickMember>(MsgId.eMsgType.C2S_Guild_KickMember, deleData);
        }
    }

    public void OnC2SVotePresident(string targetId)
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_Vote voteData = new MsgC2S_Guild_Vote();
            voteData.voteguid = targetId;
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_Vote>(MsgId.eMsgType.C2S_Guild_Vote, voteData);
        }
    }

    public void OnC2SDeletePosition(int weightLevel)
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_DelRight posData = new MsgC2S_Guild_DelRight();
            posData.rightlv = weightLevel;
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_DelRight>(MsgId.eMsgType.C2S_Guild_DelRight, posData);
        }
    }

    public void OnC2SUpDataPosition(tagGuildPosition posInfo)
    {
        if (MsgManager.IsExits())
        {
            if (posInfo != null)
            {
                GuildRight rightInfo = new GuildRight();
                rightInfo.name = posInfo.positionName;
                rightInfo.lv = posInfo.positionLevel;
                // The rights are packed with Weight2ServRight: Agree_Apply and Set_Position give
                // 17. The local list changes only when the ChangeRight answer comes back, and a
                // null posInfo sends nothing.
                rightInfo.right = Weight2ServRight(posInfo.wightes);
                MsgC2S_Guild_ChangeRight posData = new MsgC2S_Guild_ChangeRight();
                posData.right = rightInfo;
                MsgManager.GetSingel().SendMessage<MsgC2S_Guild_ChangeRight>(MsgId.eMsgType.C2S_Guild_ChangeRight, posData);
            }
        }
    }

    public void OnC2SUpDataPriedentName(string prridentName)
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_ChangeLeaderRightName addData = new MsgC2S_Guild_ChangeLeaderRightName();
            // The new name is applied locally by OnS2CUpDataPriedentName when the server echoes
            // it.
            addData.name = prridentName;
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_ChangeLeaderRightName>(MsgId.eMsgType.C2S_Guild_ChangeLeaderRightName, addData);
        }
    }

    public void OnC2SAddPosition(tagGuildPosition posInfo)
    {
        if (MsgManager.IsExits())
        {
            if (posInfo != null)
            {
                GuildRight rightInfo = new GuildRight();
                rightInfo.name = posInfo.positionName;
                rightInfo.lv = posInfo.positionLevel;
                // The rights are packed the same way as for an update. The server's AddRight
                // answer is what appends the position locally.
                rightInfo.right = Weight2ServRight(posInfo.wightes);
                MsgC2S_Guild_AddRight posData = new MsgC2S_Guild_AddRight();
                posData.right = rightInfo;
                MsgManager.GetSingel().SendMessage<MsgC2S_Guild_AddRight>(MsgId.eMsgType.C2S_Guild_AddRight, posData);
            }
        }
    }

    public void OnC2SInitPosition()
    {
        // The request is sent only when m_selfInfo.IsPresident is true. The answer rebuilds
        // positionList in OnS2CPositionList.
        if (MsgManager.IsExits() && m_selfInfo.IsPresident)
        {
            MsgC2S_Guild_RequestRightSetup positionData = new MsgC2S_Guild_RequestRightSetup();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestRightSetup>(MsgId.eMsgType.C2S_Guild_RequestRightSetup, positionData);
        }
    }

    public void OnC2SInitWeight()
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_PlayerRequestRight selfWeight = new MsgC2S_Guild_PlayerRequestRight();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_PlayerRequestRight>(MsgId.eMsgType.C2S_Guild_PlayerRequestRight, selfWeight);
        }
    }

    public void OnC2SSetApplyPersion(string targetId, string targetName, bool bApply)
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_AddMember messageData = new MsgC2S_Guild_AddMember();
            messageData.requester = targetId;
            messageData.requestername = targetName;
            // A bApply of true sends 1 and false sends 0. A successful add comes back through
            // OnS2CAddPersion.
            messageData.agree = bApply ? 1 : 0;
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_AddMember>(MsgId.eMsgType.C2S_Guild_AddMember, messageData);
        }
    }

    public void OnC2SSetPosition(string targetId, int weightLevel)
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_Appoint messageData = new MsgC2S_Guild_Appoint();
            // Only known members can be appointed, and their name is taken from the local record.
            // A GUID that is not in membeies sends nothing.
            tagPersonInfo targetPerson = FindPersion(targetId);
            if (targetPerson != null)
            {
                messageData.appointer = targetId;
                messageData.rightlv = weightLevel;
                messageData.appointername = targetPerson.userName;
                MsgManager.GetSingel().SendMessage<MsgC2S_Guild_Appoint>(MsgId.eMsgType.C2S_Guild_Appoint, messageData);
            }
        }
    }

    public void OnC2SInitPersionList()
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_RequestList messageData = new MsgC2S_Guild_RequestList();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestList>(MsgId.eMsgType.C2S_Guild_RequestList, messageData);
        }
    }

    public void OnC2SSetPresidentCanel()
    {
        // Cancelling a leader change is sent only when IsPresident is true. The Stop answer clears
        // the countdown locally.
        if (MsgManager.IsExits() && m_selfInfo.IsPresident)
        {
            MsgC2S_Guild_ChangeLeader_Stop messageData = new MsgC2S_Guild_ChangeLeader_Stop();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_ChangeLeader_Stop>(MsgId.eMsgType.C2S_Guild_ChangeLeader_Stop, messageData);
        }
    }

    public void OnC2SSetPresidentApply(string targetGUID)
    {
        // The successor's GUID is sent only when IsPresident is true. The Start answer then sets
        // the countdown and the vote flag.
        if (MsgManager.IsExits() && m_selfInfo.IsPresident)
        {
            MsgC2S_Guild_ChangeLeader changeData = new MsgC2S_Guild_ChangeLeader();
            changeData.changeleader = targetGUID;
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_ChangeLeader>(MsgId.eMsgType.C2S_Guild_ChangeLeader, changeData);
        }
    }

    public void OnC2SInitPresidentApply()
    {
        // The request is sent only when IsPresident is true. The answer replaces transferList
        // through OnS2CPresidentChange.
        if (MsgManager.IsExits() && m_selfInfo.IsPresident)
        {
            MsgC2S_Guild_RequestChangeLeaderData changeData = new MsgC2S_Guild_RequestChangeLeaderData();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestChangeLeaderData>(MsgId.eMsgType.C2S_Guild_RequestChangeLeaderData, changeData);
        }
    }

    public void OnC2SDonations(int donations)
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_Donate moneyData = new MsgC2S_Guild_Donate();
            moneyData.money = donations;
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_Donate>(MsgId.eMsgType.C2S_Guild_Donate, moneyData);
        }
    }

    public void OnS2CEditAnno(string annoInfo)
    {
        if (MsgManager.IsExits())
        {
            // The notice text goes to the server. The stored notice changes only when
            // OnS2CAnnoChangedGuild receives a non-empty notice back.
            MsgC2S_Guild_Notice annoData = new MsgC2S_Guild_Notice();
            annoData.notice = annoInfo;
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_Notice>(MsgId.eMsgType.C2S_Guild_Notice, annoData);
        }
    }

    public void OnS2CDeleteGuild()
    {
        if (MsgManager.IsExits())
        {
            // The dismissal request is sent only when IsPresident is true. The countdown arrives
            // through the Dismiss_Start handler.
            if (m_selfInfo.IsPresident)
            {
                MsgC2S_Guild_Dismiss deleteAck = new MsgC2S_Guild_Dismiss();
                MsgManager.GetSingel().SendMessage<MsgC2S_Guild_Dismiss>(MsgId.eMsgType.C2S_Guild_Dismiss, deleteAck);
            }
        }
    }

    public void OnC2SLvUpGuild()
    {
        if (MsgManager.IsExits())
        {
            // The level-up request is sent only when IsPresident is true. OnS2CLvUpGuild applies
            // the new level, cap and cost.
            if (m_selfInfo.IsPresident)
            {
                MsgC2S_Guild_Lvup upData = new MsgC2S_Guild_Lvup();
                MsgManager.GetSingel().SendMessage<MsgC2S_Guild_Lvup>(MsgId.eMsgType.C2S_Guild_Lvup, upData);
            }
        }
    }

    public void OnC2SCancelApply(string guildId)
    {
        // A cancel is sent only for a guild id that is in the player's pending applications, so it
        // relies on appliedes having been created by OnS2CGuildSelfData.
        if (MsgManager.IsExits() && m_selfInfo.selfPersionInfo.appliedes.Contains(guildId))
        {
            MsgC2S_Guild_PlayerCancelJoin cancelData = new MsgC2S_Guild_PlayerCancelJoin();
            cancelData.guildguid = guildId;
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_PlayerCancelJoin>(MsgId.eMsgType.C2S_Guild_PlayerCancelJoin, cancelData);
        }
    }

    public void OnC2SInitBaseData()
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_RequestGuildData messageData = new MsgC2S_Guild_RequestGuildData();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestGuildData>(MsgId.eMsgType.C2S_Guild_RequestGuildData, messageData);
        }
    }

    public void OnC2SInitSkillData()
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_RequestSkillData messageData = new MsgC2S_Guild_RequestSkillData();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestSkillData>(MsgId.eMsgType.C2S_Guild_RequestSkillData, messageData);
        }
    }

    public void OnC2SCreateGuild(string guildName)
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_Create messageData = new MsgC2S_Guild_Create();
            messageData.guildname = guildName;
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_Create>(MsgId.eMsgType.C2S_Guild_Create, messageData);
        }
    }

    public void OnC2SApplyGuild(string guildId)
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_RequestJoin messageData = new MsgC2S_Guild_RequestJoin();
            // The guild id is added to appliedes when the join answer returns it through
            // OnS2CApplyGuild.
            messageData.guildguid = guildId;
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestJoin>(MsgId.eMsgType.C2S_Guild_RequestJoin, messageData);
        }
    }

    public void OnC2S2BeVipGuild()
    {
        // This sends the same Lvup request, gated the same way. The reply goes to OnS2CLvUpGuild.
        if (MsgManager.IsExits() && m_selfInfo.IsPresident)
        {
            MsgC2S_Guild_Lvup upData = new MsgC2S_Guild_Lvup();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_Lvup>(MsgId.eMsgType.C2S_Guild_Lvup, upData);
        }
    }

    //********************处理方法********************************
    public tagPersonInfo FindPersion(string tarGuid)
    {
        // The member is searched by GUID. Null comes back when m_selfInfo, its guild, the member
        // list or the member is missing.
        tagPersonInfo targetInfo = null;
        if (m_selfInfo != null)
        {
            if (m_selfInfo.selfGuild != null)
            {
                if (m_selfInfo.selfGuild.membeies != null)
                {
                    targetInfo = m_selfInfo.selfGuild.membeies.Find((persion) =>
                    {
                        return (persion.userGuid.CompareTo(tarGuid) == 0);
                    });
                }
            }
        }
        return targetInfo;
    }

    public void OnSubmitQueryGuild(string keyword)
    {
        if(OnQueryGuildResoultEvent != null)
        {
            // The filter is a case-sensitive substring match on guild names over otheies, which
            // must already be loaded. An empty keyword matches every guild. Nothing runs when no
            // listener is attached.
            List<tagOtherGuildInfo> queryInfos = new List<tagOtherGuildInfo>();
            foreach(tagOtherGuildInfo info in m_selfInfo.otheies)
            {
                if(info.guildName.Contains(keyword))
                {
                    queryInfos.Add(info);
                }
            }
            OnQueryGuildResoultEvent(queryInfos);
        }
    }

    public void OnStartActivityBattle(int groupType, List<string> helps)
    {
        if(MsgManager.IsExits())
        {
            MsgC2S_Guild_EnterActivityBattle callBack = new MsgC2S_Guild_EnterActivityBattle();
            // The battle type comes from the cached activity cell, so activity data must have
            // arrived first. A groupType of 0 makes the answer enter with the team given in helps.
            callBack.type = m_ActivityCacheData.curtype;
            callBack.solo = groupType;
            callBack.termlist.AddRange(helps);
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_EnterActivityBattle>(MsgId.eMsgType.C2S_Guild_EnterActivityBattle, callBack);
        }
    }

    public void OnC2SInitActivityMove()
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_RequestMoveData callBack = new MsgC2S_Guild_RequestMoveData();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestMoveData>(MsgId.eMsgType.C2S_Guild_RequestMoveData, callBack);
        }
    }

    public void OnActivityMove2Dir(int dir)
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_MoveInActivity callBack = new MsgC2S_Guild_MoveInActivity();
            // The direction value is sent as given. The resulting cell comes back through
            // OnS2CActivityMoveCallBack.
            callBack.dir = dir;
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_MoveInActivity>(MsgId.eMsgType.C2S_Guild_MoveInActivity, callBack);
        }
    }

    public void OnInitActivityShopData()
    {
        if (MsgManager.IsExits())
        {
            // This is also sent automatically after each purchase answer. The reply resets both
            // shop countdowns through their properties.
            MsgC2S_Guild_RequestDropData callBack = new MsgC2S_Guild_RequestDropData();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestDropData>(MsgId.eMsgType.C2S_Guild_RequestDropData, callBack);
        }
    }

    public void OnBuyShopItem(int price, string targetID)
    {
        if(MsgManager.IsExits())
        {
            MsgC2S_Guild_BuyDrop callBack = new MsgC2S_Guild_BuyDrop();
            // Only the drop id and price are sent. The purchase answer triggers a fresh drop list
            // request.
            callBack.dropid = targetID;
            callBack.price = price;
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_BuyDrop>(MsgId.eMsgType.C2S_Guild_BuyDrop, callBack);
        }
    }

    public void OnActivityExit()
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_ExitActivity callBack = new MsgC2S_Guild_ExitActivity();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_ExitActivity>(MsgId.eMsgType.C2S_Guild_ExitActivity, callBack);
        }
    }

    public void OnC2SBeginAdvent()
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_Explore callBack = new MsgC2S_Guild_Explore();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_Explore>(MsgId.eMsgType.C2S_Guild_Explore, callBack);
        }
    }

    public void OnInitGuildFight()
    {
        if (MsgManager.IsExits())
        {
            // The answer replaces m_CacheFightInfos through OnInitFightCallBack.
            MsgC2S_Guild_RequestPvpData callBack = new MsgC2S_Guild_RequestPvpData();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_RequestPvpData>(MsgId.eMsgType.C2S_Guild_RequestPvpData, callBack);
        }
    }

    public void OnFightStart()
    {
        if (MsgManager.IsExits())
        {
            // The answer moves the player into the guild PVP map through OnFightStartCallBack.
            MsgC2S_Guild_PvpOpenFight callBack = new MsgC2S_Guild_PvpOpenFight();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_PvpOpenFight>(MsgId.eMsgType.C2S_Guild_PvpOpenFight, callBack);
        }
    }

    public void OnAddFightCount()
    {
        if (MsgManager.IsExits())
        {
            // The answer only raises the base-data event. The new count is read live through
            // itfFightSurplusCount.
            MsgC2S_Guild_PvpBuyTimes callBack = new MsgC2S_Guild_PvpBuyTimes();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_PvpBuyTimes>(MsgId.eMsgType.C2S_Guild_PvpBuyTimes, callBack);
        }
    }

    public void CanelDeleteGuild()
    {
        if (MsgManager.IsExits())
        {
            MsgC2S_Guild_CancelDismiss callBack = new MsgC2S_Guild_CancelDismiss();
            MsgManager.GetSingel().SendMessage<MsgC2S_Guild_CancelDismiss>(MsgId.eMsgType.C2S_Guild_CancelDismiss, callBack);
        }
    }

    public override void BackInit()
    {

    }

    public override void OnEntityDead()
    {
    }

    public override void Destory()
    {
        // The same message and handler pairs that InitData subscribed are removed, but only if
        // EventServerMgr still exists at this point.
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_PlayerGuildData, OnS2CGuildSelfData);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_BaseGuildData, OnS2CSelfGuildBaseData);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerJoin, OnS2CApplyGuild);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_PlayerCancelJoin, OnS2CCancelApply);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_Lvup, OnS2CLvUpGuild);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_Dismiss_Start, OnS2CDeleteGuild);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_Dismiss_Stop, OnS2CStopDeleteGuild);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_Dismiss_End, OnS2CDeletedGuild);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_Notice, OnS2CAnnoChangedGuild);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_Donate, OnS2CDonations);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerChangeLeader, OnS2CPresidentChange);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_ChangeLeader_Start, OnS2CPresidentChanged);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_ChangeLeader_End, OnS2CSetNewPresident);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_ChangeLeader_Stop, OnS2CCanelSetPresident);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerRequestList, OnS2CInitPersionList);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AddMember, OnS2CAddPersion);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerPlayerRight, OnS2CSelfLatestWeight);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_Appoint, OnS2CPersionLatestWeight);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerRightSetup, OnS2CPositionList);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AddRight, OnS2CAddPosition);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_ChangeRight, OnS2CUpdataPosition);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_PlayerRightChange, OnS2CUpdataSelfPosition);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_DelRight, OnS2CDeletePosition);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_KickMember, OnS2CDeletePersion);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerVoteData, OnS2CInitVotePresident);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_Vote, OnS2CVotePresident);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_ExitGuild, OnS2CExitGuild);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerSkillData, OnS2CInitGuildSkill);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_Skillup, OnS2CLevelUpGuildSkill);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_Explore, OnS2CInitGuildAdvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerLog, OnS2CInitGuildLog);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_Vote_Start, OnS2CVoteStart);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_Vote_Stop, OnS2CVoteStop);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_GuildHonorChange, OnS2CGuildHonorChanged);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_PlayerHonorChange, OnS2CSelfHonorChanged);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerMemberList, OnS2CInitGuildMember);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerGuildData, OnS2CInitGuildData);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_ChangeLeaderRightName, OnS2CUpDataPriedentName);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerActivityData, OnS2CActivityData);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_EnterActivityBattle, OnS2CInfoActivity);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerMoveData, OnS2CActivityMoveData);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerActivityDrop, OnS2CActivityShopData);

            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_Explore, OnS2CAdventReward);

            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_MoveInActivity, OnS2CActivityMoveCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_DkpChange, OnDkpChangedCallBack);

            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AnswerPvpData, OnInitFightCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AddPvpFightInfo, OnAddFightInfo);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_PvpOpenFight, OnFightStartCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_PvpBuyTimes, OnAddFightCountCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_PlayerBadgeChange, OnBadgeChangedCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_BuyDrop, OnActivityShoped);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_AddEvent, OnActivityAddEventInfo);

            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_ActivityDataChange, OnActivityDataChanged);

            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_AnswerGlobalSetup, OnLoginDataCallBack);
        }
    }

    public override void OnReConnection()
    {
    }

    public override void PerOnTimer()
    {
    }

    public override void OnTimer()
    {
    }

    public override void BackOnTimer()
    {
    }

    public override void PerChangeMap()
    {
    }

    public override void BackChangeMap()
    {
    }
}
