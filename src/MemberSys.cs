/*
 * Keeps a list of tagHelperInfo views of the helpers that follow the player, built from
 * follow-list events whose strings are split on '&'. The part before '&' identifies a list entry;
 * the part after is used as the entity id and is compared with the entity's GUID property when
 * properties change. tagHelperInfo.InitHelperInfo reads HP, max HP, level, head picture, name and
 * colour from the entity. OnCacheHelperInfoChanged fires when an entry is replaced or refreshed. A
 * login-success message triggers a global setup request, and the reply sets the revive price.
 * ReLiveHelper forwards a revive request to the current map when it is dungeon-like.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AnyPlay;

/// <summary>
/// A guid that stays null, because the entity was missing or dead at first init, keeps the entry
/// out of every guid match in MemberSys.
/// </summary>
public class tagHelperInfo
{
    public string guid; // 本结构体特属特定属性的GUID
    public Entity target; // 实体对象
    public string headPic; // 头像
    public string name;// 名字
    public float curHp; // 血量
    public float maxHp;
    public string level;
    public Color mainColor;
    public int nOutData; // 输出值
    public int nHurtData; // 伤害值

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="targetEntity"></param>
    /// <param name="guidsid"></param>
    public void InitHelperInfo(Entity targetEntity, string guidsid)
    {
        // A null entity leaves every field at its default.
        if (targetEntity == null)
        {
            return;
        }

        target = targetEntity;
        string hp_value = EntityManager.GetEntityDynPptVal(target, "HP");
        // An unparsable HP leaves curHp at 0, which is handled the same as a dead entity.
        float.TryParse(hp_value, out curHp);
        if (curHp <= 0)
        {
            // The method returns before guid is set. On a reused instance, the earlier guid, name,
            // level and other fields keep their old values.
            target = null;
            return;
        }

        guid = guidsid;
        string total_hp = EntityManager.GetEntityDynPptVal(target, "HP_MAX");
        float.TryParse(total_hp, out maxHp);

        // 等级
        level = EntityManager.GetEntityDynPptVal(target, "Level");
        // Only players and NPCs get a head picture, name and colour; other entity types keep the
        // defaults.
        if (target.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
        {
            // The cast throws if the entity is not a Player object.
            Player temp = (Player)target;

            if (temp == null)
            {
                return;
            }

            int nCareer = temp.itfDynPropert.ToInt(ePlayerDynPropert.Profession);
            int nSex = temp.itfDynPropert.ToInt(ePlayerDynPropert.SEX);
            // The head picture is chosen by profession and sex.
            headPic = GuiManager.GetSingel().GetHeadPic(nCareer, nSex);
            name = temp.itfDynPropert.ToString(ePlayerDynPropert.NAME);
            mainColor = new Color(1, 240f / 255, 4f / 255); ;
        }
        else if (target.itfEntityType.Equals(eEntityType.E_ET_NPC))
        {
            NPC temp = (NPC)target;
            if (temp == null)
            {
                return;
            }
            headPic = temp.itfDataPropert.ToString(eNpcDataPropert.Icon);
            Color[] colors ={ new Color(1, 1, 1), new Color(1, 1, 1), new Color(133f / 255, 231f / 255, 135f / 255), 
                          new Color(133f / 255, 207f / 255, 231f / 255), new Color(228f / 255, 133f / 255, 231f / 255), 
                          new Color(241f / 255, 180f / 255, 33f / 255) };
            int nQuaility = temp.itfDataPropert.ToInt(eNpcDataPropert.StarLv);

            // StarLv indexes six colours, so values must lie in 0 to 5 or this throws.
            mainColor = colors[nQuaility];
            name = DataManager.GetSingel().GetLanguageString(temp.itfDataPropert.ToInt(eNpcDataPropert.Name));
        }
    }
}
/// <summary>
/// Subscribes in InitData to property changes, follow-list events and two login messages, and
/// removes the same four in Destory.
/// </summary>
public class MemberSys : BaseSystem
{
    public OnHelperChanged OnCacheHelperInfoChanged; // 缓存的队员发生变化
    private List<tagHelperInfo> m_listHelper; // 缓存的队员信息
    /// <summary>
    /// Stays -1 until the global setup reply arrives.
    /// </summary>
    private int m_nReLivePrice = -1; // 复活价格
    /// <summary>
    /// These two totals are only set through their properties and are zeroed by ClernCacheHelper.
    /// </summary>
    private int m_nMainPlayerOutData;
    private int m_nMainPlayerHurtData;

    #region external interface

    /// <summary>
    /// 复活价格
    /// </summary>
    public int itfReLivePrice
    {
        get
        {
            return m_nReLivePrice;
        }
    }

    /// <summary>
    /// 所有队员
    /// </summary>
    public List<tagHelperInfo> itfCurHelpList
    {
        get
        {
            return m_listHelper;
        }
    }

    public int itfMainPlayerOutData
    {
        get
        {
            return m_nMainPlayerOutData;
        }
        set
        {
            m_nMainPlayerOutData = value;
        }
    }

    public int itfMainPlayerHurtData
    {
        get
        {
            return m_nMainPlayerHurtData;
        }
        set
        {
            m_nMainPlayerHurtData = value;
        }
    }

    /// <summary>
    /// 清空队员信息
    /// </summary>
    public void ClernCacheHelper()
    {
        // This is the only place entries are removed, and clearing fires no change event.
        if (m_listHelper != null)
        {
            m_listHelper.Clear();
        }
        itfMainPlayerOutData = 0;
        itfMainPlayerHurtData = 0;
    }

    /// <summary>
    /// A null list is ignored, and the cache is created on first use. Entries are replaced or
    /// appended, never removed here.
    /// </summary>
    public void InitHelperList(List<string> guids)
    {
        if (guids == null)
        {
            return;
        }
        if (m_listHelper == null)
        {
            m_listHelper = new List<tagHelperInfo>();
        }
        for (int i = 0; i < guids.Count; i++)
        {
            InitHelper(guids[i]);
        }
    }

    /// <summary>
    /// 初始化队员信息视图
    /// </summary>
    /// <param name="guidSid"></param>
    private void InitHelper(string guidSid)
    {
        // For "A&B", entries are matched on "A". Entries with a null guid are skipped, so a helper
        // that was dead at init gets a fresh entry appended.
        tagHelperInfo tempInfo = m_listHelper.Find(temp => { return temp.guid != null && guidSid.Split('&')[0].CompareTo(temp.guid.Split('&')[0]) == 0; });
        if (tempInfo == null)
        {
            // guidSid must contain '&', or taking the part after it throws.
            string sid = guidSid.Split('&')[1];
            Entity temp = EntityManager.GetSingel().GetEntity(sid);

            tempInfo = new tagHelperInfo();
            tempInfo.InitHelperInfo(temp, guidSid);
            // New entries are appended without notifying OnCacheHelperInfoChanged.
            m_listHelper.Add(tempInfo);
        }
        else
        {
            int nIndex = m_listHelper.IndexOf(tempInfo);
            string sid = guidSid.Split('&')[1];
            Entity entity = EntityManager.GetSingel().GetEntity(sid);

            // A new instance replaces the old one at the same index, so code still holding the old
            // instance does not see the update; listeners get the new one.
            tempInfo = new tagHelperInfo();
            tempInfo.InitHelperInfo(entity, guidSid);
            m_listHelper[nIndex] = tempInfo;
            if (OnCacheHelperInfoChanged != null)
            {
                OnCacheHelperInfoChanged(tempInfo);
            }
        }
    }

    public void ReLiveHelper(string helperGuid)
    {
        MapSys map = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
        if (map != null && map.itfMap != null)
        {
            // 队友死亡后复活
            if (map.itfMap.m_eMapType == MapType.Dungeon || map.itfMap.m_eMapType == MapType.Demon
                || map.itfMap.m_eMapType == MapType.Defense)
            {
                // The cast throws if the current map object is not a Dungeon instance.
                Dungeon temp = (Dungeon)map.itfMap;
                if (temp != null)
                {
                    temp.C2SRegionRevive(helperGuid);
                }
            }
        }
    }
    #endregion

    #region override extern interface

    /// <summary>
    /// 外部接口：初始化数据
    /// </summary>
    /// <param name="eSysType">E sys type.</param>
    /// <param name="entity">Entity.</param>
    public override bool InitData(Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnEntityDycPropertyChangeEvent);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_FOLLOW_GUID_LIST, OnMemberInitEvent);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerOK, OnLoginSucces);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_AnswerGlobalSetup, OnLoginDataCallBack);
        return true;
    }

    /// <summary>
    /// 队伍变化
    /// </summary>
    /// <param name="baseEvent"></param>
    void OnMemberInitEvent(tagBaseEvent baseEvent)
    {
        tagFollowGUIDLst followLstEvent = baseEvent as tagFollowGUIDLst;
        if (followLstEvent != null && followLstEvent.m_lstGUID != null)
        {
            InitHelperList(followLstEvent.m_lstGUID);
        }
    }

    /// <summary>
    /// 外部接口：实体属性变化响应
    /// </summary>
    /// <param name="baseEvent"></param>
    void OnEntityDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange changedEvent = baseEvent as tagEntityDynPropertChange;

        if (changedEvent != null)
        {
            if (changedEvent.entityTarget != null && m_listHelper != null)
            {
                tagHelperInfo tempHelpInfo = m_listHelper.Find(temp =>
                {
                    // Property changes are matched on the part after '&' against the entity GUID
                    // value; an entry with a null guid (dead at init) never matches.
                    return temp.guid != null && temp.guid.Split('&')[1].CompareTo(EntityManager.GetEntityDynPptVal(changedEvent.entityTarget, "GUID")) == 0;
                });

                if (tempHelpInfo != null)
                {
                    // The entry is refreshed in place, unlike InitHelper, which replaces it. If
                    // the entity is now dead, target is cleared but the other fields keep their
                    // last values.
                    tempHelpInfo.InitHelperInfo(changedEvent.entityTarget, tempHelpInfo.guid);
                    if (OnCacheHelperInfoChanged != null)
                    {
                        OnCacheHelperInfoChanged(tempHelpInfo);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 外部接口：停用
    /// </summary>
    public override void BackInit()
    {
    }

    /// <summary>
    /// 外部接口：实体死亡
    /// </summary>
    public override void OnEntityDead()
    {
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public override void Destory()
    {
        // The listener is dropped first, then the cache and counters are cleared before
        // unsubscribing.
        OnCacheHelperInfoChanged = null;
        ClernCacheHelper();
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnEntityDycPropertyChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_FOLLOW_GUID_LIST, OnMemberInitEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerOK, OnLoginSucces);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_AnswerGlobalSetup, OnLoginDataCallBack);
        }
    }

    // 接收返回消息 复活信息
    void OnLoginDataCallBack(tagBaseEvent baseEvent)
    {
        // A null at any step of the reply leaves the revive price unchanged.
        tagProtoMsg pmMsg = baseEvent as tagProtoMsg;

        if (pmMsg == null)
        {
            return;
        }

        GameMsg.MsgS2C_LOGIN_AnswerGlobalSetup answerGlobalSetup = pmMsg.GetMsg<GameMsg.MsgS2C_LOGIN_AnswerGlobalSetup>();

        if (answerGlobalSetup == null)
        {
            return;
        }

        GameDef.GlobalSetupForClient globalSetup = answerGlobalSetup.setup;

        if (globalSetup == null)
        {
            return;
        }

        m_nReLivePrice = globalSetup.reviveMoney;
    }
    // 接收登录成功消息
    void OnLoginSucces(tagBaseEvent baseEvent)
    {
        // The global setup reply is handled by OnLoginDataCallBack.
        GameMsg.MsgC2S_LOGIN_RequestGlobalSetup m_msg = new GameMsg.MsgC2S_LOGIN_RequestGlobalSetup();
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_LOGIN_RequestGlobalSetup, m_msg);
    }

    /// <summary>
    /// The remaining hooks do nothing, so cached helpers are kept across reconnection and map
    /// changes.
    /// </summary>
    public override void OnReConnection()
    {
    }

    public override void PerOnTimer()
    {
    }

    /// <summary>
    /// 外部接口：定时器
    /// </summary>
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


	#endregion
}
