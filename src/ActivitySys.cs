/*
 * Keeps the client's copy of activity pages and of the player's per-activity records, both filled
 * from server messages. The login messages rebuild each list in full. The add and reward messages
 * update single records, then fire local events that carry the activity type, which is found by
 * searching the pages for the activity id. Gift lists for each act are copied out of the reward
 * pond system, so that system must already hold its reward table when the login activity message
 * arrives. IsActivityActive reads both lists together to decide whether an act on a page can still
 * be claimed.
 */
using UnityEngine;
using System.Collections.Generic;
using GameMsg;
using AnyPlay;
using System;

/// <summary>
/// One activity page: a type shared by all its acts, the server's join count, a localized name and
/// the acts shown under it.
/// </summary>
public class tagActivityGeneral
{
    public int nType = 0;               //活动类型
    public int nJoinNum = 0;            //已参加人数
    public string strActivityName;      //活动名称

    public bool bActive = false;        //是否已激活，显示“领取“按钮
    /// <summary>
    /// Set from each act in turn while loading, so after loading it holds the last act's value; a
    /// page with no acts keeps 0.
    /// </summary>
    public int nDisplay = 0;            //是否显示，需要判断是否领取，时间是否过期
    public List<tagActivityShowItemInfo> m_ListTagShowInfo = new List<tagActivityShowItemInfo>();//对应活动下的详情
}
/// <summary>
/// One act within a page. nSid is the activity id that records and reward messages are matched
/// against, and nAwardId is the reward pond id its gifts were copied from.
/// </summary>
public class tagActivityShowItemInfo
{
    public int nType = 0;
    public int nSid = 0;
    public tagActivityTime AcTime = new tagActivityTime();
    public tagActivityTarget Target = new tagActivityTarget();
    public int nAwardId = 0;
    public int nButtonState = 0;  
    public List<tagActivityGift> m_ListTagActivityGift = new List<tagActivityGift>();
}

public class tagActivityGift
{
    public eGiftPondType eGiftType = eGiftPondType.E_None;//奖励类型
    public int nSid = 0;                //物品类型
    public int nNum = 0;                //数量
}
/// <summary>
/// Raw target fields copied from the server's target type, param1 and param2.
/// </summary>
public class tagActivityTarget
{
    public int ntype = 0;
    public int nparam1 = 0;
    public int nparam2 = 0;
}
/// <summary>
/// nActivityBeginTime holds the server's start_time and nActivityStateTime holds its useful_time.
/// </summary>
public class tagActivityTime
{
    public eAcivityTime eTimeType = eAcivityTime.E_ActTime_NONE;
    public eActCycle eCycleType = eActCycle.E_ActCycle_Day;
    public int nActivityBeginTime = 0;
    public int nActivityStateTime = 0;

}
/// <summary>
/// Per-player state of one activity, linked to an act by id equal to that act's nSid.
/// </summary>
public class tagActivityRecord
{
    public string playerguid = string.Empty;
    public int id = 0;              //活动id
    public int reset_time = 0;      //活动重置时间
    public int reward_timeout = 0;  //领取奖励截止时间
    public int reward_state = 0;    //奖励领取状态0:可领取1：已领取
    public bool bDel = false;
}


public class ActivitySys : BaseSystem
{
    /// <summary>
    /// Activity pages, rebuilt on each login activity message; callers use
    /// itfListtagActivityGeneral, which creates the list on first use so it never returns null.
    /// </summary>
    public List<tagActivityGeneral> m_ListtagActivityGeneral;
    public List<tagActivityGeneral> itfListtagActivityGeneral
    {
        get
        {
            if (m_ListtagActivityGeneral == null)
            {
                m_ListtagActivityGeneral = new List<tagActivityGeneral>();
            }
            return m_ListtagActivityGeneral;
        }
    }
    
    /// <summary>
    /// Player records, rebuilt on login and updated by the add and reward messages;
    /// itfListtagActivityRecord creates the list on first use.
    /// </summary>
    public List<tagActivityRecord> m_ListtagActivityRecord;
    public List<tagActivityRecord> itfListtagActivityRecord
    {
        get
        {
            if (m_ListtagActivityRecord == null)
            {
                m_ListtagActivityRecord = new List<tagActivityRecord>();
            }
            return m_ListtagActivityRecord;
        }
    }

    RewardPondSys sysReward;//奖励池的指针
    /// <summary>
    /// Seven flags, all reset to false in InitData and exposed through itfArrayRefreshMark.
    /// </summary>
    public bool[] m_bArrayRefreshMark = new bool[7];
    public bool[] itfArrayRefreshMark
    {
        get { return m_bArrayRefreshMark; }
    }
    /// <summary>
    /// Clears the refresh flags, looks up the reward pond system and subscribes seven
    /// server-message handlers. Destory removes the same seven, so any new subscription here needs
    /// a matching unsubscribe there.
    /// </summary>
    public override bool InitData(Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        Array.Clear(m_bArrayRefreshMark, 0, m_bArrayRefreshMark.Length);
        // The login activity handler uses this system to turn each act's reward id into gifts.
        sysReward = Global.GetSingel().GetSys(GlobalSys.RewardPond) as RewardPondSys;
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_Activity, S2C_LOGIN_ActivityCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerActRecord, S2C_LOGIN_PlayerActRecordCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_GameAct_Add, S2C_GameAct_AddCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_GameAct_Update, S2C_GameAct_UpdateCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_GameAct_Change, S2C_GameAct_ChangeCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_GameAct_Reward, S2C_GameAct_RewardCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_GameAct_Del, S2C_GameAct_DelCallBack);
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
        EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_Activity, S2C_LOGIN_ActivityCallBack);
        EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerActRecord, S2C_LOGIN_PlayerActRecordCallBack);
        EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_GameAct_Add, S2C_GameAct_AddCallBack);
        EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_GameAct_Update, S2C_GameAct_UpdateCallBack);
        EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_GameAct_Change, S2C_GameAct_ChangeCallBack);
        EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_GameAct_Reward, S2C_GameAct_RewardCallBack);
        EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_GameAct_Del, S2C_GameAct_DelCallBack);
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
    /// <summary>
    /// Sends the activity update request with no payload.
    /// </summary>
    public void SendInitActivityDataMsg()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_GameAct_Update);
    }
    #region S2C_LOGIN_PlayerActRecord
    /// <summary>
    /// Replaces all records with the login snapshot; clearing first keeps a repeated login message
    /// from doubling the records.
    /// </summary>
    private void S2C_LOGIN_PlayerActRecordCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoevent = baseEvent as tagProtoMsg;
        if (protoevent != null)
        {
            GameMsg.MsgS2C_LOGIN_PlayerActRecord tmp = protoevent.GetMsg<GameMsg.MsgS2C_LOGIN_PlayerActRecord>();
            if (tmp != null)
            {
                itfListtagActivityRecord.Clear();
                for (int k = 0; k != tmp.record.act.Count; k++)
                {
                    tagActivityRecord data = new tagActivityRecord();
                    data.playerguid   = tmp.record.act[k].playerguid;
                    data.id           = tmp.record.act[k].id;
                    data.reset_time   = tmp.record.act[k].reset_time;
                    data.reward_timeout = tmp.record.act[k].reward_timeout;
                    data.reward_state = tmp.record.act[k].reward_state;
                    this.itfListtagActivityRecord.Add(data);
                }
            }
        }
    }
    #endregion
    #region S2C_GameAct_Del
    private void S2C_GameAct_DelCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoevent = baseEvent as tagProtoMsg;
        if (protoevent != null)
        {
            MsgS2C_GameAct_Del tmp = protoevent.GetMsg<MsgS2C_GameAct_Del>();
            if (tmp != null)
            {
            }
        }
    }
    #endregion
    #region S2C_GameAct_Add
    /// <summary>
    /// Upserts one record by id and then announces it. A record with the same id is overwritten in
    /// place, so repeated adds for one id do not grow the list.
    /// </summary>
    private void S2C_GameAct_AddCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoevent = baseEvent as tagProtoMsg;
        if (protoevent != null)
        {
            MsgS2C_GameAct_Add tmp = protoevent.GetMsg<MsgS2C_GameAct_Add>();
            if (tmp != null)
            {
                tagActivityRecord data = null;
                data = itfListtagActivityRecord.Find(child => child.id == tmp.record.id);
                if (data != null)
                {
                    data.playerguid = tmp.record.playerguid;
                    data.id = tmp.record.id;
                    data.reset_time = tmp.record.reset_time;
                    data.reward_timeout = tmp.record.reward_timeout;
                    data.reward_state = tmp.record.reward_state;
                }
                else
                {
                    tagActivityRecord data2 = new tagActivityRecord();
                    data2.playerguid = tmp.record.playerguid;
                    data2.id = tmp.record.id;
                    data2.reset_time = tmp.record.reset_time;
                    data2.reward_timeout = tmp.record.reward_timeout;
                    data2.reward_state = tmp.record.reward_state;
                    itfListtagActivityRecord.Add(data2);
                }
                //类型
                eActivityType ActType = eActivityType.E_MAX;
                // Finds the page whose acts include this id. ActType stays E_MAX when no page
                // lists it, for example when the add arrives before the login activity message.
                for (int i = 0; i != itfListtagActivityGeneral.Count; i++)
                {
                    for (int m = 0; m != itfListtagActivityGeneral[i].m_ListTagShowInfo.Count; m++)
                    {
                        if (tmp.record.id == itfListtagActivityGeneral[i].m_ListTagShowInfo[m].nSid)
                        {
                            ActType = (eActivityType)itfListtagActivityGeneral[i].nType;
                            // Setting i to the last index makes the outer i++ reach Count, so with
                            // the break both loops stop at the first match.
                            i = (int)(itfListtagActivityGeneral.Count-1);
                            break;
                        }
                    }
                }
                // Listeners receive the type, the id and the two times; playerguid and
                // reward_state are not forwarded.
                tagAddActRecord data3 = new tagAddActRecord();
                data3.ActType = ActType;
                data3.nActId = tmp.record.id;
                data3.reset_time = tmp.record.reset_time;
                data3.reward_timeout = tmp.record.reward_timeout;
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ACT_ADD_RECROD, data3);
            }
        }
    }
    #endregion
    #region S2C_LOGIN_Activity

    /// <summary>
    /// Replaces every page. The list is cleared first, so a second login message does not add a
    /// second copy of each page.
    /// </summary>
    private void S2C_LOGIN_ActivityCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoevent = baseEvent as tagProtoMsg;
        if (protoevent != null)
        {
            GameMsg.MsgS2C_LOGIN_Activity tmp = protoevent.GetMsg<GameMsg.MsgS2C_LOGIN_Activity>();
            if (tmp != null)
            {
                itfListtagActivityGeneral.Clear();
                for (int i = 0; i != tmp.actpage.Count; i++)
                {
                    tagActivityGeneral data = new tagActivityGeneral();
                    data.nType = tmp.actpage[i].type;
                    data.nJoinNum = tmp.actpage[i].join_num;
                    // Unknown types get an empty name from GetActNameByType.
                    data.strActivityName = GetActNameByType((eActivityType)data.nType);
                    for (int k = 0; k != tmp.actpage[i].act.Count; k++)
                    {
                        tagActivityShowItemInfo ShowItem = new tagActivityShowItemInfo();
                        ShowItem.nSid = tmp.actpage[i].act[k].id;
                        ShowItem.Target.ntype = tmp.actpage[i].act[k].target.type;
                        ShowItem.Target.nparam1 = tmp.actpage[i].act[k].target.param1;
                        ShowItem.Target.nparam2 = tmp.actpage[i].act[k].target.param2;
                        ShowItem.nAwardId = tmp.actpage[i].act[k].reward;
                        tagRewardInfor data1 = null;
                        // Looks up this act's reward pond entry; when none matches, the act keeps
                        // an empty gift list.
                        data1 = sysReward.itfListtagRewardInfor.Find(child => child.nRewardId == ShowItem.nAwardId);
                        if (data1 != null)
                        {
                            for (int m = 0; m != data1.m_ListItem.Count; m++)
                            {
                                // Entries with zero or negative counts are dropped, so items with
                                // counts 0 and 3 give one gift.
                                if (data1.m_ListItem[m].nNum > 0)
                                {
                                    tagActivityGift AcGift = new tagActivityGift();
                                    AcGift.eGiftType = (eGiftPondType)data1.m_ListItem[m].itemType;
                                    AcGift.nSid = data1.m_ListItem[m].nSid;
                                    AcGift.nNum = data1.m_ListItem[m].nNum;
                                    ShowItem.m_ListTagActivityGift.Add(AcGift);
                                }
                            }
                        }
                        ShowItem.AcTime.eTimeType = (eAcivityTime)tmp.actpage[i].act[k].time.type;
                        ShowItem.AcTime.eCycleType = (eActCycle)tmp.actpage[i].act[k].time.cycle;
                        ShowItem.AcTime.nActivityBeginTime = tmp.actpage[i].act[k].time.start_time;
                        ShowItem.AcTime.nActivityStateTime = tmp.actpage[i].act[k].time.useful_time;
                        data.nDisplay = tmp.actpage[i].act[k].display;
                        data.m_ListTagShowInfo.Add(ShowItem);
                    }
                    itfListtagActivityGeneral.Add(data);
                }
            }
        }
    }
    #endregion
    #region S2C_GameAct_Update
    private void S2C_GameAct_UpdateCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoevent = baseEvent as tagProtoMsg;
        if (protoevent != null)
        {
        }
    }
      #endregion
      #region S2C_GameAct_Change
    private void S2C_GameAct_ChangeCallBack(tagBaseEvent baseEvent)
    {
    }
    #endregion
    /// <summary>
    /// Requests the reward for one activity id, sent as the message's unsigned activityid; the
    /// reply is handled by S2C_GameAct_RewardCallBack.
    /// </summary>
    public void SendC2S_GameAct_RewardMsg(int acId)
    {
        GameMsg.MsgC2S_GameAct_Reward PackageMessage = new GameMsg.MsgC2S_GameAct_Reward();
        PackageMessage.activityid = (uint)acId;
        MsgManager.GetSingel().SendMessage<MsgC2S_GameAct_Reward>(MsgId.eMsgType.C2S_GameAct_Reward, PackageMessage);
    }
    #region S2C_GameAct_Reward
    /// <summary>
    /// Marks the matching record as claimed (state 1) and fires the get-reward event. A reply for
    /// an id with no local record changes nothing and fires nothing.
    /// </summary>
    private void S2C_GameAct_RewardCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoevent = baseEvent as tagProtoMsg;
        if (protoevent != null)
        {
            MsgS2C_GameAct_Reward tmp = protoevent.GetMsg<MsgS2C_GameAct_Reward>();
            if (tmp != null)
            {
                tagActivityRecord data = itfListtagActivityRecord.Find(child => child.id == (int)tmp.activityid);
                if (data!=null)
                {
                   data.reward_state = 1;
                   eActivityType ActType=eActivityType.E_MAX;
                   for (int i=0;i!=itfListtagActivityGeneral.Count;i++)
                   {
                       for (int j = 0; j != itfListtagActivityGeneral[i].m_ListTagShowInfo.Count; j++)
                       {
                           if ((int)tmp.activityid == itfListtagActivityGeneral[i].m_ListTagShowInfo[j].nSid)
                           {
                               ActType = (eActivityType)itfListtagActivityGeneral[i].nType;
                               // This uses the same exit as the add handler, so both loops stop at
                               // the first page that lists the id.
                               i = (int)(itfListtagActivityGeneral.Count - 1);
                               break;
                           }
                       }
                   }
                   tagGetActReward data1=new tagGetActReward();
                   data1.ActType = ActType;
                   data1.nActId = (int)tmp.activityid;
                   EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ACT_GET_REWARD, data1);
                }
            }
        }
    }
    #endregion    
    /// <summary>
    /// Maps a page type to its localized name through TR keys; any type not listed here returns an
    /// empty string.
    /// </summary>
    private string GetActNameByType(eActivityType type)
    {
        switch (type)
        {
            case eActivityType.E_Daily_Check:
                return TR.Value("Activity_Name_Daily_Check");
            case eActivityType.E_HighDaily_Check:
                return TR.Value("HighDaily_Check");
            case eActivityType.E_Level:
                return TR.Value("Activity_Name_level");
            case eActivityType.E_CDKey:
                return TR.Value("Activity_Name_cdkey");
            case eActivityType.E_Count_Recharge:
                return TR.Value("Activity_Name_recharge");
            case eActivityType.E_First_Recharge:
                return TR.Value("Activity_Name_first_recharge");
            case eActivityType.E_Hunter:
                return TR.Value("dailyHunter");
            default:
                return string.Empty;
        }
    }
    /// <summary>
    /// Returns true as soon as any page's type passes the per-type check, and false when there are
    /// no pages.
    /// </summary>
    public bool IsActivityActive()
    {
        bool res = false;
        for (int i = 0; i < itfListtagActivityGeneral.Count; i++)
        {
            res = IsActivityActive((eActivityType)itfListtagActivityGeneral[i].nType);
            if (res)
            {
                return res;
            }
        }
        return res;
    }
    //判断活动是否可以打开
    public bool IsActivityActive(eActivityType type)
    {
        // With no records, nothing can be claimable, so it returns false without looking at the
        // pages.
        if (itfListtagActivityRecord.Count > 00)
        {
            for (int i = 0; i != itfListtagActivityGeneral.Count; i++)
            {
                if (itfListtagActivityGeneral[i].nType == (byte)type)
                {
                    for (int j = 0; j != itfListtagActivityGeneral[i].m_ListTagShowInfo.Count; j++)
                    {
                        tagActivityRecord tmpRecord = null;
                        // This act's record, matched on id equal to nSid.
                        tmpRecord = itfListtagActivityRecord.Find(child => child.id == itfListtagActivityGeneral[i].m_ListTagShowInfo[j].nSid);
                        if (tmpRecord != null)
                        {
                            // State 0 means unclaimed. For the two check-in types the server time
                            // must also fall in the tested window, which ends at reward_timeout;
                            // every other type counts as claimable at once.
                            if (tmpRecord.reward_state == 0)
                            {

                                if ((byte)type == (byte)eActivityType.E_Daily_Check)
                                {
                                    long currentTime = Global.GetSingel().GetSrvTime();
                                    if (currentTime >= (long)tmpRecord.reward_state && currentTime <= (long)tmpRecord.reward_timeout)
                                    {
                                        return true;
                                    }
                                }
                                else if (type == eActivityType.E_HighDaily_Check)
                                {
                                    long currentTime = Global.GetSingel().GetSrvTime();
                                    if (currentTime >= (long)tmpRecord.reward_state && currentTime <= (long)tmpRecord.reward_timeout)
                                    {
                                        return true;
                                    }
                                }
                                else
                                {
                                    return true;
                                }
                            }
                            else if (tmpRecord.reward_state == 1)
                            {
                                // A claimed or missing record returns false only for the page's
                                // last act. Earlier acts let the search go on: with acts A claimed
                                // and B unclaimed of a level type, B returns true.
                                if (j == itfListtagActivityGeneral[i].m_ListTagShowInfo.Count - 1)
                                {
                                    return false;
                                }
                            }
                        }
                        else if (tmpRecord == null)
                        {
                            if (j == itfListtagActivityGeneral[i].m_ListTagShowInfo.Count - 1)
                            {
                                return false;
                            }
                        }
                    }
                }
            }
        }    
        // Reached when no page has this type, when a check-in act is outside its window, or when a
        // record state is neither 0 nor 1.
        return false;
    }
}
