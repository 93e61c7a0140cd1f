/*
 * Keeps the main player's mercenary roster on the client in step with the server, and sends the
 * roster, battle-team, delete, merge and strengthen requests. MercenaryEntitySys holds the full
 * roster plus the guids and records of the members on the battle team. The answer-data message
 * rebuilds these lists, while the add, delete, update and team-change messages edit them in place.
 * MercenaryMixEntitySys and MercenaryStrengthEntitySys each send one request built from guids
 * stored on them beforehand, and hand the reply to a pending callback; the strengthen reply is
 * written back through MercenaryEntitySys.UpdateMember. Server-message handlers are subscribed in
 * InitData only when the owning entity is the main player, and removed in Destory.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using GameMsg;
using AnyPlay;
using GameDef;


public class MercenaryEntitySys : BaseSystem
{
    /// <summary>
    /// Full roster; every record made by CreateMember is appended here. The getter creates it
    /// lazily, but InitData also creates it because CreateMember writes to this field directly
    /// rather than through the property.
    /// </summary>
    public List<tagMercenaryInfor> m_ListTagMercenaryInfor = null;
    public List<tagMercenaryInfor> itfListTagMercenaryInfor
    {
        get
        {
            if (null == m_ListTagMercenaryInfor)
            {
                m_ListTagMercenaryInfor = new List<tagMercenaryInfor>();
            }
            return m_ListTagMercenaryInfor;
        }
    }

    /// <summary>
    /// Guids of members whose nLineFlag is 1 (on the battle team), kept in step with
    /// m_ListBattleMercenaryInfor by paired adds and removes.
    /// </summary>
    public List<string> m_ListBattleMercenaryGuid = null;
    public List<string> itfListBattleMercenaryGuid
    {
        get
        {
            if (null == m_ListBattleMercenaryGuid)
            {
                m_ListBattleMercenaryGuid = new List<string>();
            }
            return m_ListBattleMercenaryGuid;
        }
    }

    /// <summary>
    /// Records of the on-team members; these are the same objects held in the full roster, so field
    /// changes made through either list are seen by both.
    /// </summary>
    public List<tagMercenaryInfor> m_ListBattleMercenaryInfor = null;
    public List<tagMercenaryInfor> itfListBattleMercenaryInfor
    {
        get
        {
            if (null == m_ListBattleMercenaryInfor)
            {
                m_ListBattleMercenaryInfor = new List<tagMercenaryInfor>();
            }
            return m_ListBattleMercenaryInfor;
        }
    }

    /// <summary>
    /// Records received through the add message; the answer-data rebuild does not clear this list.
    /// </summary>
    public List<tagMercenaryInfor> m_ListNewMercenaryInfor = null;
    public List<tagMercenaryInfor> itfListNewMercenaryInfor
    {
        get
        {
            if (null == m_ListNewMercenaryInfor)
            {
                m_ListNewMercenaryInfor = new List<tagMercenaryInfor>();
            }
            return m_ListNewMercenaryInfor;
        }
    }   

    /// <summary>
    /// Delete callback; it is stored only when none is pending and is not cleared after it fires,
    /// so the first one given stays in effect until Destory.
    /// </summary>
    public OnDelMecenaryCallBack DelMerCallBack = null;
    /// <summary>
    /// Team-change callback; each request replaces it, and a successful reply invokes it once and
    /// then clears it.
    /// </summary>
    public OnBattleTeamChangeCallBack BattleTeamChangeCallBack = null;

    public override bool InitData(Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        // Needed because CreateMember adds to m_ListTagMercenaryInfor directly; without it the
        // first roster message would hit a null list.
        if (null == m_ListTagMercenaryInfor)
        {
            m_ListTagMercenaryInfor = new List<tagMercenaryInfor>();
        }

        // Only the main player's system receives roster messages; for any other entity the roster
        // stays empty.
        if (itfEntity.itfMianPlayer)
        {
            // 订阅佣兵信息过来消息
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Mercenary_AnswerData, new tagEventData.CallBackFuntion(S2C_Mercenary_AnswerDataCallBack), false);
            // 订阅佣兵上阵状态改变
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Mercenary_ChangeFightTeam, new tagEventData.CallBackFuntion(S2C_Mercenary_ChangeFightTeamCallBack), false);
            // 订阅佣兵删除消息
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Mercenary_Del, new tagEventData.CallBackFuntion(S2C_Mercenary_DelCallBack), false);
            // 订阅佣兵升级突破刷新消息
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Mercenary_Update, new tagEventData.CallBackFuntion(S2C_Mercenary_UpdateCallBack), false);
            // 订阅获得佣兵添加过来消息
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Mercenary_Add, new tagEventData.CallBackFuntion(S2C_Mercenary_AddCallBack), false);
        }
        return true;
    }

    /// <summary>
    /// Linear search using culture-sensitive string CompareTo equal to 0; returns null when no
    /// member matches, and throws if a stored strGuid is null.
    /// </summary>
    public tagMercenaryInfor GetMercyByGuid(string strGuid)
    {
        tagMercenaryInfor builditems = null;
        builditems = itfListTagMercenaryInfor.Find(delegate(tagMercenaryInfor child)
        {
            return child.strGuid.CompareTo(strGuid) == 0;
        });

        return builditems;
    }

    public override void BackInit()
    {
        return;
    }

    public override void OnEntityDead()
    {
        return;
    }

    /// <summary>
    /// Handlers are removed only when the event manager still exists; the pending callbacks are
    /// cleared either way for the main player.
    /// </summary>
    public override void Destory()
    {
        if (itfEntity.itfMianPlayer)
        {
            if (EventServerMgr.IsExits())
            {
                EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Mercenary_AnswerData, new tagEventData.CallBackFuntion(S2C_Mercenary_AnswerDataCallBack));
                EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Mercenary_ChangeFightTeam, new tagEventData.CallBackFuntion(S2C_Mercenary_ChangeFightTeamCallBack));
                EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Mercenary_Del, new tagEventData.CallBackFuntion(S2C_Mercenary_DelCallBack));
                EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Mercenary_Update, new tagEventData.CallBackFuntion(S2C_Mercenary_UpdateCallBack));
                EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Mercenary_Add, new tagEventData.CallBackFuntion(S2C_Mercenary_AddCallBack));
            }

            if (null != DelMerCallBack)
            {
                DelMerCallBack = null;
            }

            if (BattleTeamChangeCallBack != null)
            {
                BattleTeamChangeCallBack = null;
            }
        }
    }

    public override void OnReConnection()
    {
        return;
    }

    public override void PerOnTimer()
    {
        return;
    }

    public override void OnTimer()
    {
        return;

    }

    public override void BackOnTimer()
    {
        return;
    }

    public override void PerChangeMap()
    {
        return;
    }

    public override void BackChangeMap()
    {
        return;
    }

    private void S2C_Mercenary_AnswerDataCallBack(tagBaseEvent baseEvent)
    {
        // Events that are not proto messages, or whose payload cannot be read, are ignored.
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Mercenary_AnswerData data = protoMsg.GetMsg<MsgS2C_Mercenary_AnswerData>();
            if (data != null)
            {
                // Full resync: the three lists are cleared before the rebuild so repeated answers
                // do not duplicate members.
                itfListTagMercenaryInfor.Clear();
                itfListBattleMercenaryGuid.Clear();
                itfListBattleMercenaryInfor.Clear();

                InitMemberOnMsg(data.data);
            }
        }
        // This sort runs even when the message could not be read. CreateMember only appends, so
        // mercenaries later added through S2C_Mercenary_Add stay at the end until the next full
        // answer.
        itfListTagMercenaryInfor.Sort(ItemManager.SortMercenaryRule);
    }


    /// <summary>
    /// Builds a record from raw values, appends it to the roster and, when nflag is 1, to both
    /// battle lists, then returns it. For example, flag 1 puts it in three lists and flag 0 in the
    /// roster only. No duplicate-guid check is made, so the same guid given twice yields two
    /// records.
    /// </summary>
    public tagMercenaryInfor CreateMember(  string strGUID, int nSid, int nLv, int nCurExp, 
                                            int nLvUpExp, int nflag, int nStrLv, int nStrExp)
    {
        tagMercenaryInfor mercyFriendInfor = new tagMercenaryInfor();
        if (mercyFriendInfor != null)
        {
            mercyFriendInfor.strGuid = strGUID;
            mercyFriendInfor.nSid = nSid;
            mercyFriendInfor.nLv = nLv;
            mercyFriendInfor.nCurExp = nCurExp;
            mercyFriendInfor.nLvUpExp = nLvUpExp;
            mercyFriendInfor.nLineFlag = nflag;
            mercyFriendInfor.nStrengLv = nStrLv;
            mercyFriendInfor.nStrengingExp = nStrExp;

            m_ListTagMercenaryInfor.Add(mercyFriendInfor);

            if (mercyFriendInfor.nLineFlag == 1)
            {
                itfListBattleMercenaryGuid.Add(mercyFriendInfor.strGuid);
                itfListBattleMercenaryInfor.Add(mercyFriendInfor);
            }
        }
        return mercyFriendInfor;
    }
    
    /// <summary>
    /// A null list does nothing; entries are created in the order the server sent them.
    /// </summary>
    public void InitMemberOnMsg(List<MercenaryInfoForClient> listMercenary)
    {
        if (listMercenary != null)
        {
            foreach (MercenaryInfoForClient child in listMercenary)
            {
                CreateMember(child.guid, child.id, child.lv, child.curexp, child.nextexp,
                                child.flag, child.strenthlv, child.strenthexp);
            }
        }
    }

    private void S2C_Mercenary_AddCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Mercenary_Add data = protoMsg.GetMsg<MsgS2C_Mercenary_Add>();
            if (data != null)
            {
                // CreateMember places the new record in the roster and, if flagged, on the battle
                // team before it is marked as new below.
                tagMercenaryInfor infor = CreateMember(data.data.guid, data.data.id, data.data.lv, data.data.curexp, data.data.nextexp,
                                data.data.flag, data.data.strenthlv, data.data.strenthexp);

                if (infor != null)
                {
                    itfListNewMercenaryInfor.Add(infor);

                    tagPlayerAddMercenary tagMsg = new tagPlayerAddMercenary();
                    tagMsg.objTag = infor;
                    // Listeners of E_EVENT_ADD_MERCENARY receive the record itself in objTag.
                    EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ADD_MERCENARY, tagMsg);

                    // The reward popup is shown unless a root panel named "GuildPanel" exists and
                    // is active in the hierarchy; a missing or hidden panel still gets the popup.
                    GameObject guildObj = GuiManager.GetSingel().GetRootPanelObj("GuildPanel");
                    if (null == guildObj || !guildObj.activeInHierarchy)
                    {
                        tagRewardItemInfor itemInfo = new tagRewardItemInfor();
                        itemInfo.itemType = eGiftPondType.E_Mercenary;
                        itemInfo.nSid = infor.nSid;
                        itemInfo.nNum = 1;
                        ShowRewardPanel.GetSingel().ShowRewardInfo(itemInfo);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only sends the request and stores the callback, replacing any pending one; the battle lists
    /// change when the reply arrives.
    /// </summary>
    public void C2S_Mercenary_ChangeFightTeamMsg(string strGuid, bool lineUp,OnBattleTeamChangeCallBack CallBack)
    {
        MsgC2S_Mercenary_ChangeFightTeam msg = new MsgC2S_Mercenary_ChangeFightTeam();
        msg.merguid = strGuid;
        msg.on = lineUp;

        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Mercenary_ChangeFightTeam, msg);
        BattleTeamChangeCallBack = CallBack;
    }

    private void S2C_Mercenary_ChangeFightTeamCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Mercenary_ChangeFightTeam Msg = protoMsg.GetMsg<MsgS2C_Mercenary_ChangeFightTeam>();
            // A non-zero err ignores the reply and leaves the callback pending for a later reply.
            if (Msg != null && Msg.err == 0)
            {
                tagMercenaryInfor child = itfListTagMercenaryInfor.Find(delegate(tagMercenaryInfor child2)
                {
                    return child2.strGuid == Msg.merguid;
                });

                // An unknown guid returns here, before the callback, so the callback also stays
                // pending.
                if (null == child)            
                    return;                                

                // Going on adds the guid and the record without checking whether they are already
                // present; going off removes only the first matching entry from each list.
                if (Msg.on)
                {
                    itfListBattleMercenaryGuid.Add(Msg.merguid);
                    child.nLineFlag = 1;
                    itfListBattleMercenaryInfor.Add(child);
                }
                else
                {
                    itfListBattleMercenaryGuid.Remove(Msg.merguid);
                    child.nLineFlag = 0;
                    itfListBattleMercenaryInfor.Remove(child);
                }

                if (BattleTeamChangeCallBack != null)
                {
                    BattleTeamChangeCallBack(Msg.merguid, Msg.on);
                    BattleTeamChangeCallBack = null;
                }
            }
        }
    }

    public void C2SDelMercenaryMsg(string strGuid, OnDelMecenaryCallBack CallBack)
    {
        MsgC2S_Mercenary_Del msg = new MsgC2S_Mercenary_Del();
        // The main player's own guid is read from its "GUID" dynamic property and sent with the
        // mercenary guid.
        msg.playerguid = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "GUID");
        msg.merguid = strGuid;

        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Mercenary_Del, msg);
        // A callback already pending wins; the new one is dropped.
        if (null == DelMerCallBack)
        {
            DelMerCallBack = CallBack;
        }
    }

    /// <summary>
    /// Sends the delete-all message with no body and shares DelMerCallBack, under the same
    /// first-one-wins rule, with the single delete.
    /// </summary>
    public void C2SDelMoreMercenaryMsg(OnDelMecenaryCallBack CallBack)
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Mercenary_Del_All);
        if (null == DelMerCallBack)
        {
            DelMerCallBack = CallBack;
        }
    }

    private void S2C_Mercenary_DelCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Mercenary_Del Msg = protoMsg.GetMsg<MsgS2C_Mercenary_Del>();
            if (Msg != null)
            {
                if (Msg.err == 0)
                {
                    // List.Remove drops only the first matching guid.
                    if (itfListBattleMercenaryGuid.Exists(delegate(string child){
                        return child.CompareTo(Msg.merguid) == 0;
                    }))
                    {
                        itfListBattleMercenaryGuid.Remove(Msg.merguid);
                    }

                    // The break right after Remove is required: changing a List during foreach
                    // makes the enumerator's next step throw InvalidOperationException.
                    foreach(tagMercenaryInfor child in itfListBattleMercenaryInfor)
                    {
                        if (child.strGuid.CompareTo(Msg.merguid) == 0)
                        {
                            itfListBattleMercenaryInfor.Remove(child);
                            break;
                        }
                    }

                    // Same remove-then-break pattern for the full roster; only the first record
                    // with the guid is removed.
                    foreach (tagMercenaryInfor child in itfListTagMercenaryInfor)
                    {
                        if (child.strGuid.CompareTo(Msg.merguid) == 0)
                        {
                            itfListTagMercenaryInfor.Remove(child);
                            break;
                        }
                    }

                    // The event fires after all caches are updated, so listeners already see the
                    // roster without this mercenary.
                    tagPlayerDelMercenary tagMsg = new tagPlayerDelMercenary();
                    tagMsg.strGuid = Msg.merguid;
                    EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_DEL_MERCENARY, tagMsg);

                    // The callback is not cleared, so it fires again for every later successful
                    // delete reply.
                    if (null != DelMerCallBack)
                    {
                        DelMerCallBack(Msg.merguid);
                    }
                }
                else
                {
                    // A failed delete only shows a one-button message box; lists and the callback
                    // are untouched.
                    MessageBoxPanel.GetSingel().Pop("*<28895>*", eMessageBoxStly.YES,null,null, null, "*<28129>*", "*<28039>*");
                }
            }
        }
    }

    private void S2C_Mercenary_UpdateCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Mercenary_Update data = protoMsg.GetMsg<MsgS2C_Mercenary_Update>();
            if (data != null)
            {
                UpdateMember(data.data);
            }
        }
    }

    /// <summary>
    /// Updates the cached roster record with the same guid; an unknown guid does nothing. The
    /// battle lists share these records but their membership is not changed here, even when the
    /// flag changes.
    /// </summary>
    public void UpdateMember(MercenaryInfoForClient mercenary)
    {
        foreach (tagMercenaryInfor member in itfListTagMercenaryInfor)
        {
            if (member.strGuid.CompareTo(mercenary.guid) == 0)
            {
                // Only a live NPC with the same guid whose game object is active gets the new
                // properties, stat recalculation and level-up effects.
                NPC npc = EntityManager.GetSingel().GetNpcEntity(mercenary.guid);
                if (npc != null && npc.itfObjTarget != null && npc.itfObjTarget.activeSelf)
                {
                    npc.SetDynPropert(eNpcDynPropert.Swallow_Lv, mercenary.strenthlv);
                    npc.SetDynPropert(eNpcDynPropert.Level, mercenary.lv);
                    npc.CalculateAllData();
                    // The cached level is compared before member.nLv is overwritten below; moving
                    // that write above this check would hide every level-up. With cached 4 and
                    // incoming 5, HP is set, the sound plays and the effect binds; with incoming 4
                    // only the properties are recomputed.
                    if (member.nLv != mercenary.lv)
                    {
                        // 0x7FFFFFFF is int.MaxValue, passed as the new HP.
                        EntityManager.GetSingel().SetEntityHp(npc, 0x7FFFFFFF);
                        AudioManager.GetSingel().PlaySound(eAudioID.ui_RoleLevelup, false);
                        EffectEntitySys effSys = npc.itfSysMgr.GetSystem(eEntitySys.E_ES_EFFECT) as EffectEntitySys;
                        if (effSys != null)
                            effSys.BindEffect("EF_LevelUP");
                    }
                }

                // The cache is updated whether or not a live NPC was found.
                member.nSid = mercenary.id;
                member.nLv = mercenary.lv;
                member.nCurExp = mercenary.curexp;
                member.nLvUpExp = mercenary.nextexp;
                member.nLineFlag = mercenary.flag ;
                member.nStrengLv = mercenary.strenthlv;
                member.nStrengingExp = mercenary.strenthexp;
                break;
            }
        }
    }
}


/// <summary>
/// Holds the two guids chosen for a merge and sends the compose request.
/// </summary>
public class MercenaryMixEntitySys : BaseSystem
{
    /// <summary>
    /// Both guids must be non-empty for a request to be sent; this one starts null, the selected
    /// one empty.
    /// </summary>
    public string m_StrDefaultMixMercenaryGuid = null; 
    public string itfStrDefaultMixMercenaryGuid
    {
        get
        {
            return m_StrDefaultMixMercenaryGuid;
        }

        set
        {
            m_StrDefaultMixMercenaryGuid = value;
        }
    }

    public string m_StrSelectMixMercenaryGuid = string.Empty;
    public string itfStrSelectMixMercenaryGuid
    {
        get
        {
            return m_StrSelectMixMercenaryGuid;
        }

        set
        {
            m_StrSelectMixMercenaryGuid = value;
        }
    }

    void Start()
    {

    }

    void Update()
    {
    }

    public override bool InitData(Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        if (itfEntity.itfMianPlayer)
        {
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Mercenary_Compose, new tagEventData.CallBackFuntion(S2C_Mercenary_ComposeDataCallBack), false);            
        }
        return true;
    }

    public override void BackInit()
    {
        return;
    }

    public override void OnEntityDead()
    {
        return;
    }

    public override void Destory()
    {
        if (itfEntity.itfMianPlayer)
        {
            if (EventServerMgr.IsExits())
            {
                EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Mercenary_Compose, new tagEventData.CallBackFuntion(S2C_Mercenary_ComposeDataCallBack));
            }
        }
    } 

    public override void OnReConnection()
    {
        return;
    }

    public override void PerOnTimer()
    {
        return;
    }

    public override void OnTimer()
    {
        return;

    }

    public override void BackOnTimer()
    {
        return;
    }

    public override void PerChangeMap()
    {
        return;
    }

    public override void BackChangeMap()
    {
        return;
    }

    public MixResultCallBack mixCallBack = null;
    /// <summary>
    /// Returns without sending, and without replacing any pending callback, when either guid is
    /// null or empty.
    /// </summary>
    public void C2S_Mercenary_ComposeDataCallBack(MixResultCallBack CallBack)
    {
        MsgC2S_Mercenary_Compose Msg = new MsgC2S_Mercenary_Compose();
        if (string.IsNullOrEmpty(itfStrDefaultMixMercenaryGuid) || string.IsNullOrEmpty(itfStrSelectMixMercenaryGuid))
            return;

        Msg.composemerguid = itfStrDefaultMixMercenaryGuid;
        Msg.exmerguid = itfStrSelectMixMercenaryGuid;

        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Mercenary_Compose, Msg);
        mixCallBack = CallBack;
    }

    /// <summary>
    /// Invokes the pending callback once with data.ret and clears it; a reply with no pending
    /// callback is dropped.
    /// </summary>
    public void S2C_Mercenary_ComposeDataCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Mercenary_Compose data = protoMsg.GetMsg<MsgS2C_Mercenary_Compose>();
            if (data != null)
            {
                if (mixCallBack != null)
                {
                    mixCallBack(data.ret);
                    mixCallBack = null;
                }
            }
        }
    }
}

/// <summary>
/// One strengthen level row for a quality: level, experience to the next level, and the evorate
/// value from the login setup.
/// </summary>
public class tagMercenaryStrengInfor
{
    public int nLv;
    public int nLvUpExp;
    public int nStrengSucsProbity;
}


public class MercenaryStrengthEntitySys : BaseSystem
{
    private int nNowStrengMercyForcastLv = 0;
    private int nMixMercyMoney = 0;

    public string m_StrStrengthMercenaryGuid = null;
    public string itfStrStrengthMercenaryGuid
    {
        get
        {
            return m_StrStrengthMercenaryGuid;
        }

        set
        {
            m_StrStrengthMercenaryGuid = value;
        }
    }

    /// <summary>
    /// Quality mapped to its level rows, sorted ascending by nLv; filled from the login global
    /// setup.
    /// </summary>
    public Dictionary<int, List<tagMercenaryStrengInfor>> m_dicQualityToStreng = null;
    public Dictionary<int, List<tagMercenaryStrengInfor>> itfdicQualityToStreng
    {
        get
        {
            if (null == m_dicQualityToStreng)
            {
                m_dicQualityToStreng = new Dictionary<int, List<tagMercenaryStrengInfor>>();
            }
            return m_dicQualityToStreng; 
        }
    }

    public int itfNowStrengMercyForcastLv
    {
        get
        {
            return nNowStrengMercyForcastLv;
        }

        set
        {
            nNowStrengMercyForcastLv = value;
        }
    }

    public int itfMixMercyMoney
    {
        get
        {
            return nMixMercyMoney; 
        }

        set
        {
            nMixMercyMoney = value;
        }
    }

    /// <summary>
    /// Guids of the mercenaries to be consumed, copied in order into the swallow request.
    /// </summary>
    public List<string> strListMaterialsGuid = null;
    public List<string> itfListMaterialsGuid
    {
        get
        {
            if (null == strListMaterialsGuid)
            {
                strListMaterialsGuid = new List<string>();
            }
            return strListMaterialsGuid;
        }
    }

    public bool bCanAdd = true;
    void Start()
    {
    }

    void Update()
    {
        return;
    }

    public override bool InitData(Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        if (itfEntity.itfMianPlayer)
        {
            // The login global setup supplies the compose money and the per-quality level tables.
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_AnswerGlobalSetup, new tagEventData.CallBackFuntion(OnLoginDataCallBack), false);
            
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Mercenary_Swallow, new tagEventData.CallBackFuntion(S2C_Mercenary_SwallowCallBack), false);
        }
        return true;
    }

    public override void BackInit()
    {
        return;
    }

    public override void OnEntityDead()
    {
        return;
    }

    public override void Destory()
    {
        if (itfEntity.itfMianPlayer)
        {
            if (EventServerMgr.IsExits())
            {
                EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_AnswerGlobalSetup, new tagEventData.CallBackFuntion(OnLoginDataCallBack));
                EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Mercenary_Swallow, new tagEventData.CallBackFuntion(S2C_Mercenary_SwallowCallBack));
            }           
        }
    }

    public override void OnReConnection()
    {
        return;
    }

    public override void PerOnTimer()
    {
        return;
    }

    public override void OnTimer()
    {
        return;

    }

    public override void BackOnTimer()
    {
        return;
    }

    public override void PerChangeMap()
    {
        return;
    }

    public override void BackChangeMap()
    {
        return;
    }

    void OnLoginDataCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_LOGIN_AnswerGlobalSetup Msg = protoMsg.GetMsg<MsgS2C_LOGIN_AnswerGlobalSetup>();
            if (Msg != null)
            {
                GlobalSetupForClient setup = Msg.setup;
                if (setup != null)
                {
                    itfMixMercyMoney = setup.mercenaryComposeMoney;    // 每次合成佣兵金额
                    ItemDataList childList = setup.itemDataList ;
                    for (int index = 0; index != childList.list.Count; ++index )
                    {
                        int nQuality = childList.list[index].qual;
                        List<tagMercenaryStrengInfor> listTemp = new List<tagMercenaryStrengInfor>();
                        for (int index1 = 0; index1 != childList.list[index].setup.Count; ++index1 )
                        {
                            tagMercenaryStrengInfor qualityTostreng = new tagMercenaryStrengInfor();
                            qualityTostreng.nLv = childList.list[index].setup[index1].lv;
                            qualityTostreng.nLvUpExp = childList.list[index].setup[index1].lvupexp;
                            qualityTostreng.nStrengSucsProbity = childList.list[index].setup[index1].evorate;
                            listTemp.Add(qualityTostreng);
                            // Sorting inside the loop re-sorts after every append; the finished
                            // list ends up ascending by level.
                            listTemp.Sort(SortListRule);
                        }
                        // A later setup message replaces the entry of the same quality.
                        itfdicQualityToStreng[nQuality] = listTemp;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Orders rows ascending by nLv: levels 3 and 1 return 1, placing 3 after 1; equal levels
    /// return 0, and since List.Sort is unstable, equal-level rows may change order.
    /// </summary>
    public static int SortListRule(tagMercenaryStrengInfor item1, tagMercenaryStrengInfor item2)
    {
        int nvalue1 = item1.nLv;
        int nvalue2 = item2.nLv;

        if (nvalue1 != nvalue2)
        {
            return nvalue1 > nvalue2 ? 1 : -1;
        }

        return 0;
    }

    public MercenaryStrengthResultCallBack mixCallBack = null;
    /// <summary>
    /// Sends the target guid with every material guid, and replaces any pending callback; the
    /// materials list itself is not cleared.
    /// </summary>
    public void C2S_Mercenary_SwallowDataCallBack(MercenaryStrengthResultCallBack CallBack)
    {
        MsgC2S_Mercenary_Swallow Msg = new MsgC2S_Mercenary_Swallow();
        Msg.merguid = itfStrStrengthMercenaryGuid;
        for (int index = 0; index != itfListMaterialsGuid.Count; ++index)
        {
            Msg.beingswalllist.Add(itfListMaterialsGuid[index]);
        }
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Mercenary_Swallow, Msg);
        mixCallBack = CallBack;
    }

    public void S2C_Mercenary_SwallowCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
        if (protoMsg != null)
        {
            MsgS2C_Mercenary_Swallow Msg = protoMsg.GetMsg<MsgS2C_Mercenary_Swallow>();
            if (Msg != null)
            {
                // The reply is applied only while a callback is pending; otherwise Msg.data is
                // dropped.
                if (mixCallBack != null)
                {
                    MercenaryEntitySys mercenaryEntitySys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY) as MercenaryEntitySys;
                    // If the main player has no mercenary system, this returns with the callback
                    // still pending.
                    if (null == mercenaryEntitySys)
                        return;

                    // The roster is updated before the callback, so the callback reads the new
                    // values.
                    mercenaryEntitySys.UpdateMember(Msg.data);
                    
                    mixCallBack();
                    mixCallBack = null;
                }
            }
        }
    }
}
