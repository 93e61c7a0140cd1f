/*
 * Keeps the main player's friend state on the client: friends, pending add requests, blacklist,
 * search or recommend results, and countdown entries. InitData registers a handler for each server
 * friend message when the entity is the main player, always requests the friend list and starts a
 * repeating timer. Destory removes those handlers. Each handler turns the protobuf linkman data
 * into a row by creating a temporary link Player, reading its dynamic properties and destroying
 * it. Panels are found by name and told about changes when open. Friend battle cooldowns are
 * reduced by elapsed real time from PerOnTimer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using AnyPlay;
using GameMsg;



//社交实体系统
public class FriendEntitySys:BaseSystem
{

    /// <summary>
    /// Filled by the friend-list reply and by add replies, trimmed by delete replies; each row's
    /// fBattleCdTime is reduced in UpdateFriendBattleTime.
    /// </summary>
    private List<tagOwnFriendInfor> m_ListTagOwnFriendInfor;
    public List<tagOwnFriendInfor> itfListTagOwnFriendInfor
    {
        get
        {
            if (m_ListTagOwnFriendInfor == null)
            {
                m_ListTagOwnFriendInfor = new List<tagOwnFriendInfor>();
            }
            return m_ListTagOwnFriendInfor;
        }
    }

    /// <summary>
    /// Real-time timestamp in seconds of the last cooldown pass. It is first set in InitData, so
    /// the first elapsed time is measured from there.
    /// </summary>
    private float m_fLastUpdateCDTime = 0.0f;
    /// <summary>
    /// Shared by search and recommend replies, so whichever reply comes last decides what the panel
    /// shows.
    /// </summary>
    private List<tagSearchFriendInfor> m_ListTagSearchFriendInfor;
    public List<tagSearchFriendInfor> itfListTagSearchFriendInfor
    {
        get
        {
            if (m_ListTagSearchFriendInfor == null)
            {
                m_ListTagSearchFriendInfor = new List<tagSearchFriendInfor>();
            }
            return m_ListTagSearchFriendInfor;
        }
    }

    private List<tagFriendAddInfor> m_ListTagFriendAddInfor;
    public List<tagFriendAddInfor> itfListTagFriendAddInfor
    {
        get
        {
            if (m_ListTagFriendAddInfor == null)
            {
                m_ListTagFriendAddInfor = new List<tagFriendAddInfor>();
            }
            return m_ListTagFriendAddInfor;

        }
    }

    private List<tagBlackFriendInfor> m_ListTagBlackFriendInfor;
    public List<tagBlackFriendInfor> itfListTagBlackFriendInfor
    {
        get
        {
            if (m_ListTagBlackFriendInfor == null)
            {
                m_ListTagBlackFriendInfor = new List<tagBlackFriendInfor>();
            }
            return m_ListTagBlackFriendInfor;
        }
    }

    /// <summary>
    /// Both are called on every timer tick that finds countdown entries, and both receive the
    /// rebuilt countdown list.
    /// </summary>
    public OnCountOneSecondOver OneSecondcallBack = null;
    public OnRecommedBtnCountOver OneRecommedBtnSecondcallBack = null;

    /// <summary>
    /// Entries are added outside this file and counted down by one on each timer firing.
    /// </summary>
    private List<tagCountTimeInfor> m_listCountTimeInfor;
    public List<tagCountTimeInfor> itfListCountTimeInfor
    {
        get
        {
            if (m_listCountTimeInfor == null)
            {
                m_listCountTimeInfor = new List<tagCountTimeInfor>();
            }
            return m_listCountTimeInfor;
        }
    }

    private float fLastTime = 0.0f;
    /// <summary>
    /// Scratch lists reused on every tick to split the countdown entries into kept and expired.
    /// </summary>
    private List<tagCountTimeInfor> m_listCountTimeInforTemp = new List<tagCountTimeInfor>();
    private List<tagCountTimeInfor> m_listCountTimeInforRemove = new List<tagCountTimeInfor>();

    /// <summary>
    /// One-shot callback for the next add-answer reply; SendAddFriendAnsMsg overwrites it, with
    /// null when no callback is given.
    /// </summary>
    private OnAddFriendAns OnAddFriendAnsCallBack = null;

    //是否需要更新好友得冷却时间
    private bool m_bNeedUpdateFirendtCD = false;

    //设置数据
    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        // Only the message handlers depend on the main-player check; the friend-list request and
        // the timer below run for any entity that owns this system.
        if ( base.itfEntity.itfMianPlayer )
        {
            //搜索好友的回调
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Linkman_Search, S2C_Linkman_SearchCallBack);

            //添加好友成功回调
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Friend_Add, S2C_Friend_AddCallBack);

           //删除好友回调
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Friend_Del, S2C_Friend_DelCallBack);

           //加好友请求回调
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Friend_Req, S2C_Friend_ReqCallBack);

            //应答加好友请求回调
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Friend_Ans, S2C_Friend_AnsCallBack);

            //好友列表
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Friend_AnsFriendList, S2C_LOGIN_PlayerLinkmanCallBack);

            //添加好友至黑名单
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Friend_AddBacklist, S2C_Friend_AddBacklistCallBack);

            //删除黑名单好友
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Friend_DelBacklist, S2C_Friend_DelBacklistCallBack);

            //一键赠送
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Friend_SendLove, S2C_Friend_SendLoveCallBack);

            //接受好友的赠送体力
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Friend_RecvLove, S2C_Friend_RecvLoveCallBack);

            //刷新一个好友数据
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Friend_Update, S2C_Friend_UpdateCallBack);

            //好友上下线
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Friend_Onoffline, S2C_Friend_OnofflineCallBack);

            //好友推荐
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Friend_ElectList, S2C_Friend_ElectListCallBack);
        }

        //抛送消息
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Friend_ReqFriendList);

        // Each firing of this timer subtracts 1 from every countdown entry in
        // OnTimerEventCounstDonwnCallBack.
        TimerMgr.GetSingel().SubscribeTimer(1, OnTimerEventCounstDonwnCallBack);
        m_fLastUpdateCDTime = Time.realtimeSinceStartup;

        return true;
    }


    //定时器的事件
    void OnTimerEventCounstDonwnCallBack()
    {
        // Nothing runs while the list is empty, so neither callback is called then. Each entry is
        // decreased and dropped once it falls below zero. An entry starting at 3 is reported with
        // 2, 1 and 0 on the next three ticks and is gone on the fourth.
        if (itfListCountTimeInfor.Count > 0)
        {
            //计算需要的
            if (m_listCountTimeInforTemp.Count > 0)
                m_listCountTimeInforTemp.Clear();
            if (m_listCountTimeInforRemove.Count > 0)
                m_listCountTimeInforRemove.Clear();

            // Only fields of the entries change inside this foreach; entries are removed in a
            // separate pass because changing a List during foreach throws
            // InvalidOperationException.
            foreach (tagCountTimeInfor itemCountTimeInfor in itfListCountTimeInfor)
            {
                itemCountTimeInfor.nTotlalTime -= 1;

                if (itemCountTimeInfor.nTotlalTime < 0)
                {
                    m_listCountTimeInforRemove.Add(itemCountTimeInfor);
                }
                else
                {
                    m_listCountTimeInforTemp.Add(itemCountTimeInfor);
                }
            }

            foreach (tagCountTimeInfor itemCountTimeInfor in m_listCountTimeInforRemove)
            {
                itfListCountTimeInfor.Remove(itemCountTimeInfor);
            }

            m_listCountTimeInforRemove.Clear();

            // Clears the backing field directly, which is safe because the getter above has
            // already created it. The survivors are added back as new copies, so entry objects a
            // caller held from an earlier tick are no longer in the list.
            m_listCountTimeInfor.Clear();
            int nCountTemp = m_listCountTimeInforTemp.Count;
            for (int nIdx = 0; nIdx != nCountTemp; ++nIdx)
            {
                tagCountTimeInfor cThis = new tagCountTimeInfor();
                cThis.stringGuid = m_listCountTimeInforTemp[nIdx].stringGuid;
                cThis.countTyp = m_listCountTimeInforTemp[nIdx].countTyp;
                cThis.m_bCountTimr = m_listCountTimeInforTemp[nIdx].m_bCountTimr;
                cThis.nTotlalTime = m_listCountTimeInforTemp[nIdx].nTotlalTime;
                cThis.fLastTime = m_listCountTimeInforTemp[nIdx].fLastTime;
                m_listCountTimeInfor.Add(cThis);
            }
            m_listCountTimeInforTemp.Clear();


            // Both callbacks get the same list instance.
            if (OneSecondcallBack != null)
            {
                OneSecondcallBack(m_listCountTimeInfor);
            }
            if (OneRecommedBtnSecondcallBack != null)
            {
                OneRecommedBtnSecondcallBack(m_listCountTimeInfor);
            }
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
        if (EventServerMgr.IsExits())
        {
            //搜索好友的回调
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Linkman_Search, S2C_Linkman_SearchCallBack);

           //添加好友成功回调
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Friend_Add, S2C_Friend_AddCallBack);

           //删除好友回调
           EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Friend_Del, S2C_Friend_DelCallBack);

           //加好友请求回调
           EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Friend_Req, S2C_Friend_ReqCallBack);

           //应答加好友请求回调
           EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Friend_Ans, S2C_Friend_AnsCallBack);

           //好友列表
           EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Friend_AnsFriendList, S2C_LOGIN_PlayerLinkmanCallBack);

           //添加好友至黑名单
           EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Friend_AddBacklist, S2C_Friend_AddBacklistCallBack);

           //删除黑名单好友
           EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Friend_DelBacklist, S2C_Friend_DelBacklistCallBack);

           //一键赠送
           EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Friend_SendLove, S2C_Friend_SendLoveCallBack);

           //接受好友的赠送体力
           EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Friend_RecvLove, S2C_Friend_RecvLoveCallBack);

           //刷新一个好友数据
           EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Friend_Update, S2C_Friend_UpdateCallBack);

           //好友上下线
           EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Friend_Onoffline, S2C_Friend_OnofflineCallBack);

            //好友推荐
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Friend_ElectList, S2C_Friend_ElectListCallBack);

        }
    }

    public override void OnReConnection()
    {

    }

    /// <summary>
    /// Battle cooldowns advance from this hook; OnTimer is left empty.
    /// </summary>
    public override void PerOnTimer()
    {
        UpdateFriendBattleTime();
    }

    public override void OnTimer()
    {

    }


    //更新好友的CD时间
    public void UpdateFriendBattleTime()
    {
        // Elapsed real seconds since the previous pass. A cooldown of 10.0 with 2.5 s elapsed
        // becomes 7.5; one of 1.0 would go to -1.5 and is clamped to 0.
        float fCurTime = Time.realtimeSinceStartup;
        float fElapse = fCurTime - m_fLastUpdateCDTime;
        bool bNewNeedUpdateFirendtCD = false;

        // While the flag is false the loop is skipped, so cooldowns only tick once the friend list
        // reply or itfSetOwnPlayerLastBattleTime has set it.
        if (m_bNeedUpdateFirendtCD &&
            itfListTagOwnFriendInfor != null &&
            itfListTagOwnFriendInfor.Count > 0)
        {
            int nNum = itfListTagOwnFriendInfor.Count;
            tagOwnFriendInfor infor = null;
            for (int nIdx = 0; nIdx != nNum; ++nIdx)
            {
                infor = itfListTagOwnFriendInfor[nIdx];
                if (infor.fBattleCdTime > 0.0f)
                {
                    infor.fBattleCdTime -= fElapse;
                }

                if (infor.fBattleCdTime < 0.0f)
                {
                    infor.fBattleCdTime = 0.0f;
                }


                if (infor.fBattleCdTime != 0.0f)
                {
                    bNewNeedUpdateFirendtCD = true;
                }
            }
        }

        // The flag stays on only while some friend still has a nonzero cooldown. The timestamp is
        // refreshed on every call, so time spent idle is never subtracted later.
        m_bNeedUpdateFirendtCD = bNewNeedUpdateFirendtCD;
        m_fLastUpdateCDTime = Time.realtimeSinceStartup;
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
    /// Starts a 3600-second battle cooldown for the friend with this GUID and turns ticking back
    /// on; an unknown GUID changes nothing.
    /// </summary>
    public void itfSetOwnPlayerLastBattleTime(string guid)
    {
        tagOwnFriendInfor stTemp = itfListTagOwnFriendInfor.Find(delegate(tagOwnFriendInfor child)
            {
                return child.strGuid.CompareTo(guid) == 0;
            });


        if (stTemp != null)
        {
            stTemp.fBattleCdTime = 3600.0f;
            m_bNeedUpdateFirendtCD = true;
        }   
    }


    //好友上下线
    void S2C_Friend_OnofflineCallBack(tagBaseEvent baseEvent)
    {
        // Updates bLink when the friend is in the list, but fires E_EVENT_FRIEND_ONLINE with the
        // GUID and state in every case.
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;

        if (protoMsg != null)
        {
            MsgS2C_Friend_Onoffline LineMsg = protoMsg.GetMsg<MsgS2C_Friend_Onoffline>();

            if (LineMsg != null)
            {

                tagOwnFriendInfor stTemp = itfListTagOwnFriendInfor.Find(delegate(tagOwnFriendInfor child)
                {
                    return child.strGuid.CompareTo(LineMsg.friendguid) == 0;
                });


                if (stTemp != null)
                {
                    stTemp.bLink = LineMsg.is_online;
                }

                tagFriendOnline stOnline = new tagFriendOnline();
                stOnline.bLine = LineMsg.is_online;
                stOnline.strFriendGuid = LineMsg.friendguid;
                EventServerMgr.GetSingel().FireEvent((System.Enum)eEventDef.E_EVENT_FRIEND_ONLINE, stOnline);
            }
        }
    }


    //添加好友
    void S2C_Friend_AddCallBack(tagBaseEvent baseEvent)
    {
        // Appends a new friend row without checking for an existing row with the same GUID. The
        // new row is online, has zeroed love times and has no battle cooldown.
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;

        if (protoMsg != null)
        {
            MsgS2C_Friend_Add addMsg = protoMsg.GetMsg<MsgS2C_Friend_Add>();

            if (addMsg != null)
            {
                FriendPanel panel = GuiManager.GetComponentOnRoot<FriendPanel>("FriendPanel");

                tagOwnFriendInfor infor = new tagOwnFriendInfor();

                Player newly = EntityManager.GetSingel().CreateLinkPlayer(addMsg.linkman, false, false, false, false);

                infor.strName = newly.itfDynPropert.ToString((ePlayerDynPropert)ePlayerDynPropert.NAME);
                infor.strGuid = addMsg.linkman.player.guid;
                infor.bLink = true;
                infor.nSex = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.SEX);
                infor.nLv = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Level);
                infor.nBattleVal = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Combat);
                infor.nRoleType = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Profession);
                infor.nLastSendTime = 0;
                infor.nLastRecvTime = 0;

                itfListTagOwnFriendInfor.Add(infor);

                // Removes only the first pending request from the new friend's GUID, then
                // refreshes the request indicators on the main panel and the friend panel.
                if (itfListTagFriendAddInfor.Count > 0)
                {
                    //取消申请列表
                    for (int nIdx = 0; nIdx != itfListTagFriendAddInfor.Count; ++nIdx)
                    {
                        if (itfListTagFriendAddInfor[nIdx].strGuid.CompareTo(infor.strGuid) == 0)
                        {
                            itfListTagFriendAddInfor.Remove(itfListTagFriendAddInfor[nIdx]);
                            MainPanel mainPanel = GuiManager.GetComponentOnRoot<MainPanel>("MainPanel");

							if( mainPanel != null )
							{
								mainPanel.OnRecFriendAddReq();
							}
                         
                            if (panel != null)
                            {
                                panel.OnRecFriendAddReqOpenTip();
                            }
                            break;
                        }
                    }
                }

                // The temporary link player is destroyed only after its properties have been
                // copied.
                EntityManager.DestoryLinkEntity(newly);

                if (panel != null)
                {
                    panel.UpdateFriendsNum();
                }
            }
        }
    }

    #region 删除好友
    public void SendDelFriendMsg(string strGuid)
    {
        MsgC2S_Friend_Del msg = new MsgC2S_Friend_Del();
        msg.friendguid = strGuid;
        MsgManager.GetSingel().SendMessage<MsgC2S_Friend_Del>(MsgId.eMsgType.C2S_Friend_Del,msg);
    }


    /// <summary>
    /// The local row is removed only when the FriendPanel is found; with no panel open the list
    /// keeps the deleted friend.
    /// </summary>
    void S2C_Friend_DelCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;

        if (protoMsg != null)
        {
            MsgS2C_Friend_Del msg = protoMsg.GetMsg<MsgS2C_Friend_Del>();
         
            if (msg != null)
            {
                FriendPanel panel = GuiManager.GetComponentOnRoot<FriendPanel>("FriendPanel");
                if (panel != null)
                {
                    for (int nIdx = 0; nIdx != itfListTagOwnFriendInfor.Count; ++nIdx)
                    {
                        if (itfListTagOwnFriendInfor[nIdx].strGuid.CompareTo(msg.friendguid) == 0)
                        {
                            itfListTagOwnFriendInfor.Remove(itfListTagOwnFriendInfor[nIdx]);
                            break;
                        }
                    }
                    panel.OnServerDelFrieneSuccessCallBack(msg.friendguid);
                }
            }
        }
    }
    #endregion

    #region 加好友请求
    //好友请求
    void S2C_Friend_ReqCallBack(tagBaseEvent baseEvent)
    {
        // Each request is appended without checking for duplicates, then the request indicators
        // are refreshed and the request sound plays.
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;

        if (protoMsg != null)
        {
            MsgS2C_Friend_Req reqMsg = protoMsg.GetMsg<MsgS2C_Friend_Req>();

            if (reqMsg != null)
            {
                tagFriendAddInfor infor = new tagFriendAddInfor();

                

                Player newly = EntityManager.GetSingel().CreateLinkPlayer(reqMsg.linkman, false, false, false, false);

                infor.strName = newly.itfDynPropert.ToString((ePlayerDynPropert)ePlayerDynPropert.NAME);
                infor.nSex = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.SEX);
                infor.nLv = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Level);
                infor.nBattleVal = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Combat);
                infor.nRoleType = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Profession);
                infor.strGuid = reqMsg.linkman.player.guid;

                itfListTagFriendAddInfor.Add(infor);

                //销毁这个临时节点
                EntityManager.DestoryLinkEntity(newly);

                MainPanel mainPanel = GuiManager.GetComponentOnRoot<MainPanel>("MainPanel");

                if (mainPanel != null)
                {
                    mainPanel.OnRecFriendAddReq();
                }

                FriendPanel panel = GuiManager.GetComponentOnRoot<FriendPanel>("FriendPanel");
                if (panel != null)
                {
                    panel.OnRecFriendAddReqOpenTip();
                }

                AudioManager.GetSingel().PlaySound(eAudioID.ui_FriendRequests, false);
            }
        }
    }
    #endregion

    #region 应答加好友请求
    /// <summary>
    /// Sends the accept or refuse answer for one requester. The callback, if any, is kept for the
    /// reply handler below.
    /// </summary>
    public void SendAddFriendAnsMsg(string strGuid,bool agree, OnAddFriendAns callBack = null)
    {
        OnAddFriendAnsCallBack = callBack;
        MsgC2S_Friend_Ans msg = new MsgC2S_Friend_Ans();

        msg.friendguid = strGuid;
        msg.agree = agree;

        MsgManager.GetSingel().SendMessage<MsgC2S_Friend_Ans>(MsgId.eMsgType.C2S_Friend_Ans, msg);
    }


    //应答加好友请求
    void S2C_Friend_AnsCallBack(tagBaseEvent baseEvent)
    {
        // Calls the stored callback with the reply's friend GUID once, then clears it.
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;

        if (protoMsg != null)
        {
            MsgS2C_Friend_Ans sendMsg = protoMsg.GetMsg<MsgS2C_Friend_Ans>();

            if (sendMsg != null)
            {
                if(OnAddFriendAnsCallBack != null)
                {
                    OnAddFriendAnsCallBack(sendMsg.friendguid);
                    OnAddFriendAnsCallBack = null;
                }
               
            }
        }
    }
    #endregion

    #region 查询自己的好友列表
    //查询自己的好友列表
    void S2C_LOGIN_PlayerLinkmanCallBack(tagBaseEvent baseEvent)
    {
        // Appends friends, requests and blacklist entries to the existing lists, which are not
        // cleared first.
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;

        if (protoMsg != null)
        {
            //整体向量搞定
            MsgS2C_Friend_AnsFriendList FriendListMsg = protoMsg.GetMsg<MsgS2C_Friend_AnsFriendList>();

            if (FriendListMsg != null)
            {
                // Server time, compared against each friend's lastfighttime to rebuild the
                // remaining battle cooldown.
                long m_iTimeTick = Global.GetSingel().GetSrvTime();
                //好友列表
                for (int nIdx = 0; nIdx !=FriendListMsg.friendlist.friend.Count; ++nIdx)
                {
                    tagOwnFriendInfor infor = new tagOwnFriendInfor();
                    Player newly = EntityManager.GetSingel().CreateLinkPlayer(FriendListMsg.friendlist.friend[nIdx].linkman, false, false, false, false);

                    infor.strName = newly.itfDynPropert.ToString((ePlayerDynPropert)ePlayerDynPropert.NAME);
                    infor.strGuid = FriendListMsg.friendlist.friend[nIdx].linkman.player.guid;
                    infor.bLink = FriendListMsg.friendlist.friend[nIdx].isonline;
                    infor.nSex = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.SEX);
                    infor.nLv = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Level);
                    infor.nBattleVal = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Combat);
                    infor.nRoleType = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Profession);
                    infor.nLastSendTime = FriendListMsg.friendlist.friend[nIdx].sendlovetime;
                    infor.nLastRecvTime = FriendListMsg.friendlist.friend[nIdx].recvlovetime;

                    int nLastTime = FriendListMsg.friendlist.friend[nIdx].lastfighttime;

                    // For example, server time 10000 and last fight 9000 give 1000, so 2600
                    // seconds remain and ticking is switched on. A last fight at 5000 gives 5000,
                    // which is at least 3600, so the cooldown is 0.
                    float fdis = m_iTimeTick - nLastTime;

                    if (fdis >= 3600.0f)
                    {
                        infor.fBattleCdTime = 0;
                    }
                    else
                    {
                        infor.fBattleCdTime = 3600.0f - fdis;
                        m_bNeedUpdateFirendtCD = true;
                    }
                    itfListTagOwnFriendInfor.Add(infor);

                    //销毁这个临时节点
                    EntityManager.DestoryLinkEntity(newly);
                }

                // A pending request from someone already in the friend list is skipped.
                for (int nIdx = 0; nIdx != FriendListMsg.requestlist.linkman.Count; ++nIdx)
                {
                    bool bHas = itfListTagOwnFriendInfor.Exists(delegate(tagOwnFriendInfor child)
                    {
                        return (child.strGuid.CompareTo(FriendListMsg.requestlist.linkman[nIdx].player.guid) == 0);
                    });

                    if (bHas == false)
                    {
                        tagFriendAddInfor FriendInfo = new tagFriendAddInfor();

                        Player newly = EntityManager.GetSingel().CreateLinkPlayer(FriendListMsg.requestlist.linkman[nIdx], false, false, false, false);

                        FriendInfo.strName = newly.itfDynPropert.ToString((ePlayerDynPropert)ePlayerDynPropert.NAME);
                        FriendInfo.nSex = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.SEX);
                        FriendInfo.nLv = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Level);
                        FriendInfo.nBattleVal = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Combat);
                        FriendInfo.nRoleType = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Profession);
                        FriendInfo.strGuid = FriendListMsg.requestlist.linkman[nIdx].player.guid;
                        itfListTagFriendAddInfor.Add(FriendInfo);

                        //销毁这个临时节点
                        EntityManager.DestoryLinkEntity(newly);
                    }
                }


                // The blacklist part of the reply is null-checked and may be absent.
                if (FriendListMsg.backlist != null)
                {
                    //黑名单
                    for (int nIdx = 0; nIdx != FriendListMsg.backlist.linkman.Count; ++nIdx)
                    {
                        tagBlackFriendInfor Info = new tagBlackFriendInfor();

                        Player newly = EntityManager.GetSingel().CreateLinkPlayer(FriendListMsg.backlist.linkman[nIdx], false, false, false, false);

                        Info.strName = newly.itfDynPropert.ToString((ePlayerDynPropert)ePlayerDynPropert.NAME);
                        Info.nSex = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.SEX);
                        Info.nLv = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Level);
                        Info.nBattleVal = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Combat);
                        Info.nRoleType = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Profession);
                        Info.strGuid = FriendListMsg.backlist.linkman[nIdx].player.guid;

                        itfListTagBlackFriendInfor.Add(Info);

                        //销毁这个临时节点
                        EntityManager.DestoryLinkEntity(newly);
                    }
                }
            }
        }
    }
    #endregion

    #region 添加好友至黑名单
    /// <summary>
    /// Adds the blacklist row, then removes the first chat-partner entry with that GUID from the
    /// main player's chat system.
    /// </summary>
    void S2C_Friend_AddBacklistCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;

        if (protoMsg != null)
        {
           //整体向量搞定
           MsgS2C_Friend_AddBacklist backMsg = protoMsg.GetMsg<MsgS2C_Friend_AddBacklist>();
           if (backMsg != null)
           {

               tagBlackFriendInfor infor = new tagBlackFriendInfor();

               Player newly = EntityManager.GetSingel().CreateLinkPlayer(backMsg.linkman, false, false, false, false);

               infor.strName = newly.itfDynPropert.ToString((ePlayerDynPropert)ePlayerDynPropert.NAME);
               infor.nSex = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.SEX);
               infor.nLv = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Level);
               infor.nBattleVal = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Combat);
               infor.nRoleType = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Profession);
               infor.strGuid = backMsg.linkman.player.guid;

               itfListTagBlackFriendInfor.Add(infor);

               // If the chat system is missing, the method returns here, so the confirmation popup
               // below is not shown.
               ChatEntitySys chat = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_CHAT) as ChatEntitySys;

               if (chat == null)
               {
                   return;
               }

               //移除聊天记录列表
               for (int nIdx = 0; nIdx != chat.itfListWordTalkPlayerInfor.Count; ++nIdx)
               {
                   if (chat.itfListWordTalkPlayerInfor[nIdx].strPlayerGuid.CompareTo(infor.strGuid) == 0)
                   {
                       chat.itfListWordTalkPlayerInfor.Remove(chat.itfListWordTalkPlayerInfor[nIdx]);
                       break;
                   }
               }

               //销毁这个临时节点
               EntityManager.DestoryLinkEntity(newly);

               //弹出提示加入黑名单成功
               MessageBoxPanel.GetSingel().Pop("*<28893>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
           }
        }
    }
    #endregion

    #region 删除黑名单好友
    public void SendReFriendMsg(string strGuid)
    {
        MsgC2S_Friend_DelBacklist msg = new MsgC2S_Friend_DelBacklist();
        msg.friendguid = strGuid;
        MsgManager.GetSingel().SendMessage<MsgC2S_Friend_DelBacklist>(MsgId.eMsgType.C2S_Friend_DelBacklist, msg);
    }


    /// <summary>
    /// As with friend deletion, the blacklist row is removed only when the FriendPanel is open.
    /// </summary>
    void S2C_Friend_DelBacklistCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;

        if (protoMsg != null)
        {
            MsgS2C_Friend_DelBacklist msg = protoMsg.GetMsg<MsgS2C_Friend_DelBacklist>();
            if (msg != null)
            {
                FriendPanel panel = GuiManager.GetComponentOnRoot<FriendPanel>("FriendPanel");
                if (panel != null)
                {
                    for (int nIdx = 0; nIdx != itfListTagBlackFriendInfor.Count; ++nIdx)
                    {
                        if (itfListTagBlackFriendInfor[nIdx].strGuid.CompareTo(msg.friendguid) == 0)
                        {
                            itfListTagBlackFriendInfor.Remove(itfListTagBlackFriendInfor[nIdx]);
                            break;
                        }
                    }
                    panel.OnReFriendSuccessCallBack(msg.friendguid);
                }
            }
        }
    }
    #endregion

    #region 一键赠送
    public void SendOneKeyActivityMsg()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Friend_SendLove);
    }


    /// <summary>
    /// One reply marks every friend as sent-to with the same sendtime, disables the send button if
    /// the panel is open and shows a confirmation popup.
    /// </summary>
    void S2C_Friend_SendLoveCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;

        if (protoMsg != null)
        {
            MsgS2C_Friend_SendLove msg = protoMsg.GetMsg<MsgS2C_Friend_SendLove>();

            if (msg != null)
            {
                FriendPanel panel = GuiManager.GetComponentOnRoot<FriendPanel>("FriendPanel");

                if (panel != null)
                {
                    panel.RefreshSendActivityBtn(false);
                }

                //弹出提示赠送体力ok
                MessageBoxPanel.GetSingel().Pop("*<28894>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");

                for (int nidx = 0; nidx != itfListTagOwnFriendInfor.Count; ++nidx)
                {
                    itfListTagOwnFriendInfor[nidx].nLastSendTime = (int)msg.sendtime;
                }
            }
        }
    }
    #endregion

    #region 接受好友赠送体力
    /// <summary>
    /// Sets nLastRecvTime on the first friend matching the reply's GUID; other friends keep their
    /// values.
    /// </summary>
    void S2C_Friend_RecvLoveCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;

        if (protoMsg != null)
        {
            MsgS2C_Friend_RecvLove msg = protoMsg.GetMsg<MsgS2C_Friend_RecvLove>();
            if (msg != null)
            {
                for (int nIdx = 0; nIdx != itfListTagOwnFriendInfor.Count; ++nIdx)
                {
                    if (itfListTagOwnFriendInfor[nIdx].strGuid.CompareTo(msg.friendguid) == 0)
                    {
                        itfListTagOwnFriendInfor[nIdx].nLastRecvTime = (int)msg.recvtime;
                        break;
                    }
                }

            }
        }
    }
    #endregion

    #region 刷新一个好友
    public void SendRefreshSinglePlayerMsg(string strGuid)
    {
        MsgC2S_Friend_Update msg = new MsgC2S_Friend_Update();
        msg.friendguid = strGuid;
        MsgManager.GetSingel().SendMessage<MsgC2S_Friend_Update>(MsgId.eMsgType.C2S_Friend_Update, msg);

    }


    /// <summary>
    /// Refreshes sex, level, combat value and profession of the matching friend; name and online
    /// state stay as they were.
    /// </summary>
    void S2C_Friend_UpdateCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;

        if (protoMsg != null)
        {
            MsgS2C_Friend_Update msg = protoMsg.GetMsg<MsgS2C_Friend_Update>();

            if (msg != null)
            {
                Player newly = EntityManager.GetSingel().CreateLinkPlayer(msg.linkman, false, false, false, false);

                for (int nIdx = 0; nIdx != itfListTagOwnFriendInfor.Count; ++nIdx)
                {
                    if (itfListTagOwnFriendInfor[nIdx].strGuid.CompareTo(msg.linkman.player.guid) == 0)
                    {
                        itfListTagOwnFriendInfor[nIdx].nSex = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.SEX);
                        itfListTagOwnFriendInfor[nIdx].nLv = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Level);
                        itfListTagOwnFriendInfor[nIdx].nBattleVal = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Combat);
                        itfListTagOwnFriendInfor[nIdx].nRoleType = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Profession);

                        // The event carries the list's own row object, so listeners see the same
                        // instance the list holds.
                        RefreshFriendInfo _RefreshFriendInfo = new RefreshFriendInfo();
                        _RefreshFriendInfo.m_Info = itfListTagOwnFriendInfor[nIdx];

                        //抛个事件
                        EventServerMgr.GetSingel().FireEvent((System.Enum)eEventDef.E_EVENT_REFRESH_FRIEND_INFO, _RefreshFriendInfo);

                        FriendPanel panel = GuiManager.GetComponentOnRoot<FriendPanel>("FriendPanel");
                        if (panel != null)
                        {
                            panel.OnRefreshSuccess(itfListTagOwnFriendInfor[nIdx]);
                        }
                        break;
                    }
                }

                //销毁这个临时节点
                EntityManager.DestoryLinkEntity(newly);
            }
        }
    }
    #endregion

    #region 查看好友聊天玩家
    public void SendLookTalkPlayerMsg(string strGuid)
    {
        MsgC2S_Friend_View msg = new MsgC2S_Friend_View();
        msg.friendguid = strGuid;

        MsgManager.GetSingel().SendMessage<MsgC2S_Friend_View>(MsgId.eMsgType.C2S_Friend_View, msg);
    }
    #endregion

    #region 开始好友PK
    /// <summary>
    /// Hands the friend battle to the global PVP system when it exists; this system sends nothing
    /// itself.
    /// </summary>
    public void SendBattleMsg(string strGuid)
    {
        PVPSys pvp = Global.GetSingel().GetSys(GlobalSys.PVP) as PVPSys;
        if (pvp != null)
        {
            pvp.BeginPVPFriend(strGuid);
        }
    }
    #endregion

    #region 搜索玩家
    public void SendSearchMsg(string strName)
    {
        MsgC2S_Linkman_Search msg = new MsgC2S_Linkman_Search();
        msg.name = strName;
        MsgManager.GetSingel().SendMessage<MsgC2S_Linkman_Search>(MsgId.eMsgType.C2S_Linkman_Search, msg);
    }

    /// <summary>
    /// Replaces the shared result list with the search results.
    /// </summary>
    void S2C_Linkman_SearchCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;

        if (protoMsg != null)
        {
            MsgS2C_Linkman_Search msg = protoMsg.GetMsg<MsgS2C_Linkman_Search>();

            if (msg != null)
            {
                itfListTagSearchFriendInfor.Clear();

                

                for (int nIdx = 0; nIdx != msg.linkmanlist.linkman.Count; ++nIdx)
                {
                    Player newly = EntityManager.GetSingel().CreateLinkPlayer(msg.linkmanlist.linkman[nIdx], false, false, false, false);


                    // Drops any result whose NAME equals the main player's own NAME, destroying
                    // its temporary player first.
                    if (newly.itfDynPropert.ToString((ePlayerDynPropert)ePlayerDynPropert.NAME).CompareTo(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "NAME") )== 0)
                    {
                        EntityManager.DestoryLinkEntity(newly);
                        continue;
                    }

                    tagSearchFriendInfor infor = new tagSearchFriendInfor();
                    

                    infor.strName = newly.itfDynPropert.ToString((ePlayerDynPropert)ePlayerDynPropert.NAME);
                    infor.strGuid = msg.linkmanlist.linkman[nIdx].player.guid;
                    infor.nSex = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.SEX);
                    infor.nLv = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Level);
                    infor.nBattleVal = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Combat);
                    infor.nRoleType = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Profession);

                    itfListTagSearchFriendInfor.Add(infor);

                    //销毁这个临时节点
                    EntityManager.DestoryLinkEntity(newly);
                }

                FriendPanel panel = GuiManager.GetComponentOnRoot<FriendPanel>("FriendPanel");
                if (panel != null)
                {
                    panel.UpdateSearchFriendsListPanel();
                }
            }
        }
    }

    #endregion

    #region 好友推荐
    public void SendGetRecommedMsg()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Friend_ElectList);
    }

    void S2C_Friend_ElectListCallBack(tagBaseEvent baseEvent)
    {
     
        tagProtoMsg protoMsg = baseEvent as tagProtoMsg;

        if (protoMsg != null)
        {
            MsgS2C_Friend_ElectList msg = protoMsg.GetMsg<MsgS2C_Friend_ElectList>();

            if (msg != null)
            {
                // An empty or missing recommendation list returns before the clear, so earlier
                // search or recommend results stay visible.
                if (msg.linkman == null || msg.linkman.Count <= 0)
                {
                    return;
                }
                itfListTagSearchFriendInfor.Clear();

                for (int nIdx = 0; nIdx != msg.linkman.Count; ++nIdx)
                {
                    Player newly = EntityManager.GetSingel().CreateLinkPlayer(msg.linkman[nIdx], false, false, false, false);

                    if (newly.itfDynPropert.ToString((ePlayerDynPropert)ePlayerDynPropert.NAME).CompareTo(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "NAME")) == 0)
                    {
                        EntityManager.DestoryLinkEntity(newly);
                        continue;
                    }

                    tagSearchFriendInfor infor = new tagSearchFriendInfor();

                    
                    infor.strName = newly.itfDynPropert.ToString((ePlayerDynPropert)ePlayerDynPropert.NAME);
                    infor.strGuid = msg.linkman[nIdx].player.guid;
                    infor.nSex = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.SEX);
                    infor.nLv = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Level);
                    infor.nBattleVal = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Combat);
                    infor.nRoleType = newly.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Profession);

                    itfListTagSearchFriendInfor.Add(infor);

                    //销毁这个临时节点
                    EntityManager.DestoryLinkEntity(newly);
                }

                FriendPanel panel = GuiManager.GetComponentOnRoot<FriendPanel>("FriendPanel");
                if (panel != null)
                {
                    panel.UpdateSearchFriendsListPanel();
                    panel.OnGetRecommednSuccess();
                }
            }
        }      
    }
    #endregion

    #region 是否是自己的好友
    /// <summary>
    /// Returns the friend row with this GUID, or null when the list is empty or has no match.
    /// </summary>
    public tagOwnFriendInfor IsOwnFriend(string strGuid)
    {
        tagOwnFriendInfor stTemp = null;
        if (itfListTagOwnFriendInfor.Count > 0)
        {
            stTemp = itfListTagOwnFriendInfor.Find(delegate(tagOwnFriendInfor child)
            {
                return child.strGuid.CompareTo(strGuid) == 0; 
            });
        }
        return stTemp;
    }

    #endregion

    /// <summary>
    /// Comparison for List.Sort. Shorter battle cooldown sorts first, and equal cooldowns put the
    /// higher level first. For example, a cooldown of 0 against 120 returns -1, and equal cooldowns
    /// with levels 10 and 20 return 1, so the level-20 row comes first. A null on either side
    /// returns 0.
    /// </summary>
    public static int SortFriendListRule(tagOwnFriendInfor aItem, tagOwnFriendInfor bItem)
    {
        if (aItem == null || bItem == null)
        {
            return 0;
        }

        float aCdTime = aItem.fBattleCdTime;
        float bCdTime = bItem.fBattleCdTime;

        if (aCdTime != bCdTime)
        {
            return aCdTime < bCdTime ? -1 : 1;
        }
        else
        {
            int alv = aItem.nLv;
            int blv = bItem.nLv;
            if (alv != blv)
            {
                return alv < blv ? 1 : -1;
            }
        }

        return 0;
    }

}
