/*
 * Handles character titles. A static table of title definitions and their stat bonuses is built
 * once from title data and shared by all instances. Each entity sums the bonuses of the titles it
 * owns into a per-stat dictionary, and CalculateTitelAdd applies that sum to a stat value. For the
 * main player, InitData subscribes to the title-change reply and to dynamic-property changes; a
 * change to the title list recomputes the bonuses and shows newly gained titles, and Destory
 * unsubscribes. SendC2S_Title_ChangeMsg and S2C_Title_ChangeCallBack form a request and reply that
 * set the title in use. GetTitleDownNum reports progress toward a title's unlock condition from
 * the main player's data.
 */
using System;
using System.Collections.Generic;
using AnyPlay;
using GameMsg;
using GameDef;

/// <summary>
/// One title definition from the title data. Every bonus stored here is a flat Number bonus with a
/// positive value, because InitPropertyData only adds those.
/// </summary>
public class tagTitleInfor
{
    public int indexId;        //唯一id
    public int m_nNameId;      //称号名称
    public int m_nInstrctId;   //称号描述
    public List<tagItemAddPropert> m_listAdd = new List<tagItemAddPropert>();  //属性
}

public class TitleEntitySys : BaseSystem
{
    /// <summary>
    /// Shared by every TitleEntitySys instance. It is keyed by the title's Index and created empty
    /// on first access through the property.
    /// </summary>
    private static Dictionary<int, tagTitleInfor> g_dicTitleInfor = null;
    public static Dictionary<int, tagTitleInfor> itfDicTitleInfor
    {
        get
        {
            if (g_dicTitleInfor == null)
            {
                g_dicTitleInfor = new Dictionary<int, tagTitleInfor>();
            }
            return g_dicTitleInfor;
        }
    }

    /// <summary>
    /// The title list is read from the player's dynamic properties on each access. It is null for
    /// any entity that is not a player.
    /// </summary>
    public List<TitleList.Title> ItfListOwnTitleInfor
    {
        get
        {
            if (itfEntity != null && itfEntity.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
            {
                return (itfEntity as Player).itfDynPropert.ToVal<List<TitleList.Title>>(ePlayerDynPropert.TitleList);
            }
            return null;
        }
    }

    /// <summary>
    /// Updated from the server's title-change reply.
    /// </summary>
    int m_nUseTitleId;                  //玩家使用的称号
    public int ItfUseTitleId
    {
        get
        {
            return m_nUseTitleId;
        }
        set
        {
            m_nUseTitleId = value;
        }
    }

    /// <summary>
    /// Holds at most one pending callback. A second request sent before the reply replaces the
    /// first callback.
    /// </summary>
    private OnUseTitleCallBack UseTitleCallBack;
    /// <summary>
    /// Per-entity sum of the owned titles' bonuses, keyed by stat name, with flat and percent parts
    /// kept apart.
    /// </summary>
    Dictionary<string, tagAddPropert> m_dicAddPpt;
    public TitleEntitySys()
    {

    }

    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        // The table is only built while the static field is still null; InitPropertyData fills it
        // through the lazy property.
        if (g_dicTitleInfor == null)
        {
            InitPropertyData();
        }

        // Must be created before CalculateDicAddPpt, which does nothing while this field is null.
        m_dicAddPpt = new Dictionary<string, tagAddPropert>();

        // A null previous list means no title counts as newly gained, so no popup is shown at
        // init.
        CalculateDicAddPpt(null);

        // Only the main player listens for title events. Destory removes the same three
        // subscriptions under the same condition.
        if (itfEntity.itfMianPlayer == true)
        {
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Title_Change, S2C_Title_ChangeCallBack);
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnReceiveDycPropertyChangeEvent);
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerOK, OnLoginSucces);
        }

        return true;
    }
    public override void BackInit()
    {
    }

    public override void OnEntityDead()
    {
    }

    public override void Destory()
    {
        // Assumes InitData has run, since m_dicAddPpt is only created there.
        m_dicAddPpt.Clear();
        // Unsubscribing is skipped when the event manager no longer exists, so teardown does not
        // depend on it.
        if (itfEntity.itfMianPlayer == true && EventServerMgr.IsExits() == true)
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Title_Change, S2C_Title_ChangeCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnReceiveDycPropertyChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerOK, OnLoginSucces);
        }
    }
    /// <summary> 获取玩家登陆消息 </summary>
    void OnLoginSucces(tagBaseEvent baseEvent)
    {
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

    //初始化称号属性
    public static void InitPropertyData()
    {
        // Each entry is looked up again by the Index field stored in its own data, and that row
        // supplies the definition.
        Dictionary<int, Property<eTitleDataPropert>> tempRef = DataManager.GetSingel().itfTitleDataPropert.GetDictionary();
        if (tempRef != null)
        {
            foreach (KeyValuePair<int, Property<eTitleDataPropert>> ie in tempRef)
            {
                Property<eTitleDataPropert> dataRef = DataManager.GetSingel().itfTitleDataPropert.GetProperty(ie.Value.ToInt(eTitleDataPropert.Index));
                if (dataRef != null)
                {
                    tagTitleInfor temp = new tagTitleInfor();
                    temp.indexId = dataRef.ToInt(eTitleDataPropert.Index);
                    temp.m_nNameId = dataRef.ToInt(eTitleDataPropert.Title_NameId);
                    temp.m_nInstrctId = dataRef.ToInt(eTitleDataPropert.Title_InstrctId);

                    // Walks the stat fields from Strengt to AllResistance by incrementing the
                    // enum. Every member value in that range is visited, and only positive values
                    // become bonuses. For example, a Strengt value of 15 adds a Number bonus named
                    // "Strengt" worth 15.
                    for (eTitleDataPropert i = eTitleDataPropert.Strengt; i <= eTitleDataPropert.AllResistance; i++)
                    {
                        if (dataRef.ToFloat(i) > 0)
                        {
                            tagItemAddPropert propert = new tagItemAddPropert();
                            // The stat name is the enum member's name. Callers of
                            // CalculateTitelAdd must pass the same string to get this bonus.
                            propert.strPptName = i.ToString();
                            propert.fVal = dataRef.ToFloat(i);
                            propert.eStly = eItemAddStyle.Number;
                            temp.m_listAdd.Add(propert);
                        }
                    }
                    // Dictionary.Add throws if two rows share an Index, and it also throws if this
                    // runs again on a table that is already filled.
                    itfDicTitleInfor.Add(dataRef.ToInt(eTitleDataPropert.Index), temp);
                }
            }
        }
    }
    //玩家有变化重新计算
    public void CalculateDicAddPpt(List<TitleList.Title> beforList)
    {
        // Rebuilds the sum from scratch on each call. Titles the entity owns that are not in the
        // static table add nothing.
        if (m_dicAddPpt != null)
        {
            m_dicAddPpt.Clear();
            List<TitleList.Title> info = ItfListOwnTitleInfor;
            if (info != null && info.Count > 0)
            {
                foreach (TitleList.Title ie in info)
                {
                    TitleList.Title child = ie;
                    tagTitleInfor dataInfor = null;
                    if (itfDicTitleInfor.TryGetValue(child.id, out dataInfor) == true)
                    {
                        // A title counts as newly gained only when a previous list is given and no
                        // entry in it has the same id. Only those titles are shown in the info
                        // panel.
                        if (beforList != null)
                        {
                            TitleList.Title tempRef = beforList.Find(delegate (TitleList.Title temp)
                            {
                                return temp.id == child.id;
                            });

                            if (tempRef == null)
                            {
                                TitleInfoPanel.GetSingel().ShowTitleInfo(dataInfor);
                            }
                        }
                        foreach (tagItemAddPropert tem in dataInfor.m_listAdd)
                        {
                            tagAddPropert tagPro = null;
                            // Creates one entry per stat name the first time a title grants that
                            // stat. Later titles add to the same entry.
                            if (m_dicAddPpt.TryGetValue(tem.strPptName, out tagPro) == false)
                            {
                                tagPro = new tagAddPropert();
                                tagPro.strPptName = tem.strPptName;
                                m_dicAddPpt.Add(tem.strPptName, tagPro);
                            }
                            if (tem.eStly == eItemAddStyle.Number)
                            {
                                // Flat bonuses simply add up. For example, two titles with Strengt
                                // 10 and 5 give 15.
                                tagPro.fNumberVal += tem.fVal;
                            }
                            else if (tem.eStly == eItemAddStyle.Percent)
                            {
                                // Percent values are stored as multipliers and kept here as the
                                // part above 1. For example, 1.2 and 1.1 sum to 0.2 + 0.1 = 0.3.
                                tagPro.fPercentVal += tem.fVal - 1;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies the owned titles' bonus for one stat to fVal in place. Without an entry for that
    /// stat, fVal is left unchanged.
    /// </summary>
    public void CalculateTitelAdd(string strPptName, ref float fVal)
    {
        if (m_dicAddPpt != null && m_dicAddPpt.Count > 0)
        {
            tagAddPropert tagPro = null;
            if (m_dicAddPpt.TryGetValue(strPptName, out tagPro) == true)
            {
                fVal = fVal + tagPro.fNumberVal;
                //fPecent有可能是负数，判断一下
                if (tagPro.fPercentVal > 0)
                {
                    // The flat part is added before the percent part is applied. For example, a
                    // base of 100 with a flat 20 and a percent sum of 0.1 gives (100 + 20) × 1.1 =
                    // 132.
                    fVal = fVal * (tagPro.fPercentVal + 1);
                }
            }
        }
    }

    public void OnReceiveDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange recvData = baseEvent as tagEntityDynPropertChange;
        // Reacts only to this entity's own title-list changes and ignores all other
        // dynamic-property events.
        if (recvData != null && recvData.entityTarget == itfEntity && recvData.eType.Equals(ePlayerDynPropert.TitleList))
        {
            // The old value is passed as the previous list, so titles present now but not before
            // are shown as new.
            List<TitleList.Title> beforList = (List<TitleList.Title>)recvData.oldVal;
            CalculateDicAddPpt(beforList);
        }
    }
    /// <summary> 发送称号改变信息 </summary>
    public void SendC2S_Title_ChangeMsg(int nTitleId, OnUseTitleCallBack callBack)
    {
        MsgC2S_Title_Change c2s_Title_Change = new MsgC2S_Title_Change();
        c2s_Title_Change.title_id = (uint)nTitleId;

        // The callback runs when the S2C_Title_Change reply arrives, not when this method returns.
        UseTitleCallBack = callBack;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Title_Change, c2s_Title_Change);
    }
    /// <summary> 接收称号改变信息 </summary>
    private void S2C_Title_ChangeCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg recvData = baseEvent as tagProtoMsg;
        if (recvData != null)
        {
            MsgS2C_Title_Change msg = recvData.GetMsg<MsgS2C_Title_Change>();
            if (msg != null)
            {
                // The title in use is updated from every reply, whether or not a request is
                // pending.
                ItfUseTitleId = (int)msg.title_id;
                // The callback is invoked only if a SendC2S_Title_ChangeMsg call left one pending.
                if (UseTitleCallBack != null)
                {
                    UseTitleCallBack(ItfUseTitleId);
                }
                // Clearing the callback stops a later unrequested reply from running it again.
                UseTitleCallBack = null;
            }
        }
    }

    /// <summary>
    /// Returns progress toward a title's unlock condition from the main player's data. Rank types
    /// give 1 if the rank is within Val_1Min..Val_1Max, else 0. Count types give the count capped at
    /// Val_1Min. It returns -1 for an unknown SID or type.
    /// </summary>
    public int GetTitleDownNum(int nSid)
    {
        // Every branch below reads the main player from Global, not this system's entity.
        // int.Parse throws if the stored property string is not an integer.
        Property<eTitleDataPropert> titleProperty = DataManager.GetSingel().itfTitleDataPropert.GetProperty(nSid);
        if (titleProperty != null)
        {
            int nTtpe = titleProperty.ToInt(eTitleDataPropert.Title_Type);
            if (nTtpe == 1)   //竞技排名
            {
                int nValue = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "sport_rank_order"));   //玩家当前名次
                // Rank check, both ends inclusive. For example, with Val_1Min 1 and Val_1Max 10,
                // rank 7 gives 1 and rank 11 gives 0.
                if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min) && nValue <= titleProperty.ToInt(eTitleDataPropert.Val_1Max))  //在x到y名次之间
                {
                    nValue = 1;
                }
                else
                {
                    nValue = 0;
                }
                return nValue;
            }
            else if (nTtpe == 2)    //浩劫排名
            {
                int nValue = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "babel_rank_order"));
                if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min) && nValue <= titleProperty.ToInt(eTitleDataPropert.Val_1Max))
                {
                    nValue = 1;
                }
                else
                {
                    nValue = 0;
                }
                return nValue;

            }
            else if (nTtpe == 3)    //无限挑战排名
            {
                int nValue = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "unlmtdef_rank_order"));
                if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min) && nValue <= titleProperty.ToInt(eTitleDataPropert.Val_1Max))
                {
                    nValue = 1;
                }
                else
                {
                    nValue = 0;
                }
                return nValue;

            }
            else if (nTtpe == 4)    //竞技场连胜次数
            {
                int nValue = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "sport_keep_win"));
                // The count is capped at the target. For example, with Val_1Min 20, a streak of 35
                // gives 20 and a streak of 12 gives 12.
                if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min))
                {
                    nValue = titleProperty.ToInt(eTitleDataPropert.Val_1Min);                 //大于等于最大击杀数，取最大击杀
                }
                return nValue;

            }
            else if (nTtpe == 5)    //无限挑战连不死
            {
                int nValue = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "unlmtdef_keep_kill"));
                if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min))
                {
                    nValue = titleProperty.ToInt(eTitleDataPropert.Val_1Min);                 //大于等于最大击杀数，取最大击杀
                }
                return nValue;
            }
            else if (nTtpe == 6)   //无限挑战
            {
                int nValue = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "unlmtdef_passnum"));
                if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min))
                {
                    nValue = titleProperty.ToInt(eTitleDataPropert.Val_1Min);                 //大于等于最大关卡数，取最大关卡
                }
                return nValue;
            }
            else if (nTtpe == 7)   //浩劫击杀人数
            {
                int nValue = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "babel_kill_amount"));
                if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min))
                {
                    nValue = titleProperty.ToInt(eTitleDataPropert.Val_1Min);                 //大于等于最大击杀数，取最大击杀
                }
                return nValue;
            }
            else if (nTtpe == 8)   //浩劫被掩杀数
            {
                int nValue = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "babel_passnum"));
                if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min))
                {
                    nValue = titleProperty.ToInt(eTitleDataPropert.Val_1Min);                 //大于等于最大被暗杀数，取最大被暗杀
                }
                return nValue;
            }
            else if (nTtpe == 9)   //英雄乱斗排名
            {
                int nValue = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "hero30s_rank_order"));
                if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min) && nValue <= titleProperty.ToInt(eTitleDataPropert.Val_1Max))
                {
                    nValue = 1;
                }
                else
                {
                    nValue = 0;
                }
                return nValue;

            }
            else if (nTtpe == 10)  //英雄乱斗伤害量
            {

                int nValue = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "hero30s_dmg_max"));
                if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min))
                {
                    nValue = titleProperty.ToInt(eTitleDataPropert.Val_1Min);                 //大于等于最大伤害量，取最大伤害
                }
                return nValue;
            }
            else if (nTtpe == 11)   //通关指定关卡一次
            {
                // Types 11 and 12 run the same check against the same gate list.
                List<DBCounter.GateList.Gate> dataGate = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<DBCounter.GateList.Gate>>(ePlayerDynPropert.GateList);
                if (dataGate == null)
                {
                    return 0;
                }
                for (int i = 0; i < dataGate.Count; i++)
                {
                    // Val_1Min holds the gate id here and Val_2Min holds the minimum gate
                    // level.
                    if (dataGate[i].id == titleProperty.ToInt(eTitleDataPropert.Val_1Min) &&
                        dataGate[i].lv >= titleProperty.ToInt(eTitleDataPropert.Val_2Min))
                    {
                        return 1;
                    }
                }
                return 0;

            }
            else if (nTtpe == 12)   //实时副本首通指定关卡一次
            {
                List<DBCounter.GateList.Gate> dataGate = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<DBCounter.GateList.Gate>>(ePlayerDynPropert.GateList);
                if (dataGate == null)
                {
                    return 0;
                }
                for (int i = 0; i < dataGate.Count; i++)
                {
                    if (dataGate[i].id == titleProperty.ToInt(eTitleDataPropert.Val_1Min) &&
                         dataGate[i].lv >= titleProperty.ToInt(eTitleDataPropert.Val_2Min))
                    {
                        return 1;
                    }
                }
                return 0;

            }
            else if (nTtpe == 13)   //杀怪指定子类杀怪数
            {
                List<DBCounter.KillMonster.Monster> dataVal = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<DBCounter.KillMonster.Monster>>(ePlayerDynPropert.kill_monster);
                if (dataVal == null)
                {
                    return 0;
                }
                for (int i = 0; i < dataVal.Count; i++)
                {
                    // Only the first entry whose type equals Val_2Min is used, capped at Val_1Min.
                    // If no entry matches, the result is 0.
                    if (dataVal[i].type == titleProperty.ToInt(eTitleDataPropert.Val_2Min))
                    {
                        int nValue = dataVal[i].amount;
                        if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min))
                        {
                            nValue = titleProperty.ToInt(eTitleDataPropert.Val_1Min);                 //大于等于最大击杀数，取最大击杀
                        }
                        return nValue;
                    }
                }
                return 0;

            }
            else if (nTtpe == 14)   //杀怪指定子类杀怪总和
            {
                List<DBCounter.KillMonster.Monster> dataVal = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<DBCounter.KillMonster.Monster>>(ePlayerDynPropert.kill_monster);
                if (dataVal == null)
                {
                    return 0;
                }
                int nSum = 0;
                for (int i = 0; i < dataVal.Count; i++)
                {
                    // Unlike type 13, this adds up every entry of the matching type before
                    // capping. For example, amounts 8 and 9 with a target of 15 give 15.
                    if (dataVal[i].type == titleProperty.ToInt(eTitleDataPropert.Val_2Min))
                    {
                        nSum += dataVal[i].amount;
                    }
                }
                if (nSum >= titleProperty.ToInt(eTitleDataPropert.Val_1Min))
                {
                    nSum = titleProperty.ToInt(eTitleDataPropert.Val_1Min);                 //大于等于最大击杀数，取最大击杀
                }
                return nSum;
            }
            else if (nTtpe == 15)   //拥有的金币数
            {
                int nValue = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "coin_amount"));
                // Unlike the other count types, a value below the target gives 0 instead of
                // partial progress. For example, with Val_1Min 1000, 500 coins give 0 and 1500
                // coins give 1000.
                if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min))
                {
                    nValue = titleProperty.ToInt(eTitleDataPropert.Val_1Min);                 //大于等于指定金币数，取指定金币数
                }
                else
                {
                    nValue = 0;
                }
                return nValue;
            }
            else if (nTtpe == 16)   //玩家拥有的攻击宝石数(精炼属性)
            {
                List<DBCounter.GemList.Gem> dataGem = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<DBCounter.GemList.Gem>>(ePlayerDynPropert.gemsynt);
                if (dataGem == null)
                {
                    return 0;
                }
                for (int i = 0; i < dataGem.Count; i++)
                {
                    // Val_2Min picks the gem level and Val_1Min is the count wanted; only the
                    // first matching level is used.
                    if (dataGem[i].gemlev == titleProperty.ToInt(eTitleDataPropert.Val_2Min))
                    {
                        int nValue = dataGem[i].gemnum;
                        if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min))
                        {
                            nValue = titleProperty.ToInt(eTitleDataPropert.Val_1Min);                 //大于等于指定数量，取指定数量
                        }
                        return nValue;
                    }
                }
                return 0;

            }
            else if (nTtpe == 17)   //玩家拥有的防御石(精炼属性)
            {
                // Types 16, 17 and 18 share the same logic and differ only in which gem list they
                // read.
                List<DBCounter.GemList.Gem> dataGem = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<DBCounter.GemList.Gem>>(ePlayerDynPropert.gempickup);
                if (dataGem == null)
                {
                    return 0;
                }
                for (int i = 0; i < dataGem.Count; i++)
                {
                    if (dataGem[i].gemlev == titleProperty.ToInt(eTitleDataPropert.Val_2Min))
                    {
                        int nValue = dataGem[i].gemnum;
                        if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min))
                        {
                            nValue = titleProperty.ToInt(eTitleDataPropert.Val_1Min);                 //大于等于指定数量，取指定数量
                        }
                        return nValue;
                    }
                }
                return 0;

            }
            else if (nTtpe == 18)   //玩家拥有的生命石(精炼属性)
            {
                List<DBCounter.GemList.Gem> dataGem = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<DBCounter.GemList.Gem>>(ePlayerDynPropert.gemmallbuy);
                if (dataGem == null)
                {
                    return 0;
                }
                for (int i = 0; i < dataGem.Count; i++)
                {
                    if (dataGem[i].gemlev == titleProperty.ToInt(eTitleDataPropert.Val_2Min))
                    {
                        int nValue = dataGem[i].gemnum;
                        if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min))
                        {
                            nValue = titleProperty.ToInt(eTitleDataPropert.Val_1Min);                 //大于等于指定数量，取指定数量
                        }
                        return nValue;
                    }
                }
                return 0;

            }
            else if (nTtpe == 19)   //玩家装备品质数
            {
                DBCounter.EquipForge dataForge = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<DBCounter.EquipForge>(ePlayerDynPropert.Forge);

                if (dataForge != null)
                {
                    // Val_2Min 1 to 8 picks one equipment slot counter through this key, and
                    // 0 (key -1) sums all eight. Any other value leaves the count at 0.
                    int nKey = titleProperty.ToInt(eTitleDataPropert.Val_2Min) - 1;
                    int nVal = titleProperty.ToInt(eTitleDataPropert.Val_1Min);
                    int nOval = 0;
                    // For example, a Val_2Min of 3 gives key 2, which selects head_num.
                    if (nKey == 0)
                    {
                        nOval = dataForge.main_num;
                    }
                    else if (nKey == 1)
                    {
                        nOval = dataForge.sub_num;
                    }
                    else if (nKey == 3)
                    {
                        nOval = dataForge.body_num;
                    }
                    else if (nKey == 7)
                    {
                        nOval = dataForge.art_num;
                    }
                    else if (nKey == 4)
                    {
                        nOval = dataForge.cloak_num;
                    }
                    else if (nKey == 2)
                    {
                        nOval = dataForge.head_num;
                    }
                    else if (nKey == 5)
                    {
                        nOval = dataForge.neck_num;
                    }
                    else if (nKey == 6)
                    {
                        nOval = dataForge.ring_num;
                    }
                    else if (nKey == -1)
                    {
                        nOval = dataForge.main_num + dataForge.sub_num + dataForge.body_num + dataForge.art_num + dataForge.cloak_num + dataForge.head_num + dataForge.neck_num + dataForge.ring_num;
                    }

                    // Pass or fail only. For example, with Val_1Min 5, a head_num of 6 gives 1 and
                    // a head_num of 4 gives 0.
                    if (nOval >= nVal)
                    {
                        nOval = 1;
                    }
                    else
                    {
                        nOval = 0;
                    }
                    return nOval;
                }
                return 0;

            }
            else if (nTtpe == 20)   //拥有的不同装备的件数（记录chg）
            {
                int nValue = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "glodequip_gainnum"));
                if (nValue >= titleProperty.ToInt(eTitleDataPropert.Val_1Min))
                {
                    nValue = titleProperty.ToInt(eTitleDataPropert.Val_1Min);                 //大于等于指定件数，取指定件数
                }
                return nValue;
            }
            else if (nTtpe == 21)   //玩家当前穿戴的满强化材料数
            {
                // A return of -1 here means the main player has no bag system.
                BagEntitySys bagSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
                if (bagSys == null)
                {
                    return -1;
                }
                int nOval = 0;
                // Checks the first eight equipment types, from enum value 0 to 7, through the
                // worn-equipment GUIDs. Empty slots are skipped.
                for (int i = 0; i < 8; i++)
                {
                    eEquipType eType = (eEquipType)i;
                    string strGuid = bagSys.itfItemMgr.GetUseEquipGUID(eType);
                    Equip eRef = bagSys.itfItemMgr.GetUseEquip(strGuid);
                    if (eRef != null)
                    {
                        Property<eEquipDataPropert> temp = DataManager.GetSingel().itfEquipDataPropert.GetProperty(eRef.itfDataPropert.ToInt(eEquipDataPropert.Index));
                        // Counts only worn items whose data quality equals 4. The total is then
                        // capped at Val_1Min.
                        if (temp.ToInt(eEquipDataPropert.Quality) == 4)
                        {
                            nOval++;
                        }
                    }
                }
                if (nOval >= titleProperty.ToInt(eTitleDataPropert.Val_1Min))
                {
                    nOval = titleProperty.ToInt(eTitleDataPropert.Val_1Min);                 //大于等于计数器数量
                }
                return nOval;
            }

        }
        return -1;
    }
}
