/*
 * Keeps a client-side copy of the player's mailbox in step with the server and exposes it to the
 * mail screens. When the login-complete event arrives, it asks for the whole mailbox, and the
 * reply rebuilds the cached list along with the unread guid lists for friend and system mail.
 * Later server events add a new mail, mark one as read or delete one. Each of these updates the
 * cache and the unread lists before raising OnMailSystemChanged. Read, send and delete requests go
 * out through MsgManager, and the send result is reported only through OnMailSystemSendMail.
 */
using UnityEngine;
using System.Collections.Generic;
using AnyPlay;
using GameDef;
using GameMsg;


/// <summary>
/// This is a fixed record of one mail except for its read flag, which the system sets when the
/// server confirms a read or a delete.
/// </summary>
public class tagMailItem
{
    public tagMailItem(eMailType mailType, bool read, string sendfromId, string sendFromName, string guid, string context, bool reward)
    {
        eBelongMailType = mailType;
        bRead = read;
        strSendFromGUID = sendfromId;
        strSendFromName = sendFromName;
        strGUID = guid;
        strItemContext = context;
        bReward = reward;
    }

    public eMailType itfBeLongMailType { get { return eBelongMailType; } }
    public bool itfReaded { get { return bRead; } set { bRead = value; } }
    public string itfSendFromName { get { return strSendFromName; } }
    public string itfGUID { get { return strGUID; } }
    public string itfItemContext { get { return strItemContext; } }
    public string itfSendFromGuid { get { return strSendFromGUID; } }

    //reward mail valuable
    public bool iftReward { get { return bReward; } }

    /// <summary>
    /// Because the parameterless constructor is private, items can only be created with every value
    /// supplied.
    /// </summary>
    private tagMailItem() { }
    private eMailType eBelongMailType;
    private bool bRead;
    private string strSendFromName;
    private string strGUID;
    private string strSendFromGUID;
    private string strItemContext;
    private bool bReward;
}

public class MailEntitySys : BaseSystem
{
    /// <summary>
    /// These properties return the live lists rather than copies, so any caller that modifies them
    /// changes the system's state.
    /// </summary>
    public System.Collections.Generic.List<string> itfSystemUnRead { get { return m_listUnReadSystem; } }
    public System.Collections.Generic.List<string> itfFriendUnRead { get { return m_listUnReadFriend; } }
    public System.Collections.Generic.List<tagMailItem> itfCacheMailes { get { return m_listCacheMailes; } }

    private List<tagMailItem> m_listCacheMailes;
    /// <summary>
    /// The unread lists hold only mail guids, split by type, and mail of any other type is never
    /// tracked as unread.
    /// </summary>
    private List<string> m_listUnReadSystem;
    private List<string> m_listUnReadFriend;

    /// <summary>
    /// This is raised with E_Add, E_Updata or E_Delete and the affected item, after the cache has
    /// been updated.
    /// </summary>
    public OnMailSystemChangedEvent OnMailSystemChanged;//系统消息有改变
    /// <summary>
    /// ResS2CSendMail raises this with true for success.
    /// </summary>
    public OnMailSystemSendMailEvent OnMailSystemSendMail;//发送邮件事件
    public OnMessageBoxShow OnMessageBoxShow;

    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        m_listCacheMailes = new List<tagMailItem>();
        m_listUnReadSystem = new List<string>();
        m_listUnReadFriend = new List<string>();

        // All six handlers are registered for every entity that gets this system, and Destory
        // removes the same six.
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Mail_AnsMailBox, S2C_Mail_MailBox);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Mail_Recv, S2C_Mail_Add);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Mail_Read, S2C_Mail_Read);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Mail_Send, ResS2CSendMail);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Mail_Del, ResS2CDeleteMail);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerOK, OnLoginSucces);

        return true;
    }

    private void OnLoginSucces(tagBaseEvent baseEvent)
    {
        // Login completion triggers the full mailbox request, and its reply replaces the cache.
        ReqC2SInitMailBox();
    }

    public void ReqC2SDeleteMail(string mailGuid)
    {
        GameMsg.MsgC2S_Mail_Del MailDestroy = new GameMsg.MsgC2S_Mail_Del();
        MailDestroy.mailguid = mailGuid;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Mail_Del, MailDestroy);
    }

    public tagMailItem FindMailItemByGuid(string mailGuid)
    {
        // This is a linear search that compares guids with CompareTo and returns null when no
        // cached mail matches.
        return m_listCacheMailes.Find(delegate(tagMailItem mail)
        {
            return mail.itfGUID.CompareTo(mailGuid) == 0;
        });
    }

    //响应发送邮件
    private void ResS2CSendMail(tagBaseEvent baseEvent)
    {
        tagProtoMsg errMsg = baseEvent as tagProtoMsg;
        if (errMsg == null)
            return;

        GameMsg.MsgS2C_Mail_Send errInfo = errMsg.GetMsg<GameMsg.MsgS2C_Mail_Send>();
        if (errInfo == null)
            return;

        if (OnMailSystemSendMail != null)
        {
            // A result code of 0 is reported as success, and any other code as failure.
            OnMailSystemSendMail(errInfo.result == 0);
        }
    }

    //删除响应
    private void ResS2CDeleteMail(tagBaseEvent baseEvent)
    {
        tagProtoMsg errMsg = baseEvent as tagProtoMsg;
        if (errMsg == null)
            return;

        GameMsg.MsgS2C_Mail_Del errInfo = errMsg.GetMsg<GameMsg.MsgS2C_Mail_Del>();
        if (errInfo == null)
            return;

        tagMailItem findMial = FindMailItemByGuid(errInfo.mailguid);
        // A delete for a mail that is not in the cache is ignored and raises no event.
        if (findMial == null)
            return;

        // The mail is marked read and dropped from the unread lists before it leaves the cache,
        // which keeps the unread lists consistent with the cache. Listeners then receive it as a
        // read item.
        findMial.itfReaded = true;
        if (m_listUnReadSystem.Contains(errInfo.mailguid))
        {
            m_listUnReadSystem.Remove(errInfo.mailguid);
        }
        else if (m_listUnReadFriend.Contains(errInfo.mailguid))
        {
            m_listUnReadFriend.Remove(errInfo.mailguid);
        }

        m_listCacheMailes.Remove(findMial);

        if (OnMailSystemChanged != null)
        {
            OnMailSystemChanged(eMailChangedType.E_Delete, findMial);
        }
    }

    //请求读邮
    public void ReqC2SReadMail(string mailGuid)
    {
        // Mail that is already read or not known sends no request. The read state changes only
        // when the server's reply reaches S2C_Mail_Read.
        if (!m_listUnReadFriend.Contains(mailGuid) && !m_listUnReadSystem.Contains(mailGuid))
        {
            return;
        }

        GameMsg.MsgC2S_Mail_Read readMsg = new GameMsg.MsgC2S_Mail_Read();
        readMsg.mailguid = mailGuid;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Mail_Read, readMsg);
    }

    //请求发送邮件请求
    public void ReqC2SendMail(string recveId, string context)
    {
        GameMsg.MsgC2S_Mail_Send sendMsg = new GameMsg.MsgC2S_Mail_Send();
        sendMsg.targetguid = recveId;
        sendMsg.text = context;

        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Mail_Send, sendMsg);
    }


    //初始化邮箱数据
    private void ReqC2SInitMailBox()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Mail_ReqMailBox);
    }

    //响应读邮件内容
    private void S2C_Mail_Read(tagBaseEvent baseEvent)
    {
        tagProtoMsg protMsg = baseEvent as tagProtoMsg;
        if (protMsg == null)
            return;

        GameMsg.MsgS2C_Mail_Read readMsg = protMsg.GetMsg<GameMsg.MsgS2C_Mail_Read>();
        if (readMsg == null)
            return;

        tagMailItem findMial = FindMailItemByGuid(readMsg.mailguid);
        if(findMial == null)
            return;

        //读取邮件
        findMial.itfReaded = true;
        // InitMailItem adds a guid to at most one unread list, chosen by mail type, so only one
        // branch applies here.
        if (m_listUnReadSystem.Contains(readMsg.mailguid))
        {
            m_listUnReadSystem.Remove(readMsg.mailguid);
        }
        else if (m_listUnReadFriend.Contains(readMsg.mailguid))
        {
            m_listUnReadFriend.Remove(readMsg.mailguid);
        }

        if (OnMailSystemChanged != null)
        {
            OnMailSystemChanged(eMailChangedType.E_Updata, findMial);
        }
    }

    //得到新增邮件
    private void S2C_Mail_Add(tagBaseEvent baseEvent)
    {
        tagProtoMsg loginDataEvent = baseEvent as tagProtoMsg;
        if (loginDataEvent == null)
            return;

        GameMsg.MsgS2C_Mail_Recv loginMsg = loginDataEvent.GetMsg<GameMsg.MsgS2C_Mail_Recv>();
        if (loginMsg == null || loginMsg.mail == null)
            return;

        // InitMailItem already puts the mail at the front of the cache and records it as unread
        // when needed, so this handler only notifies listeners and plays the receive sound.
        tagMailItem mail = InitMailItem(loginMsg.mail);

        if (OnMailSystemChanged != null)
        {
            OnMailSystemChanged(eMailChangedType.E_Add, mail);
        }

        AudioManager.GetSingel().PlaySound(eAudioID.ui_ReceiveMail, false);
    }

    //得到邮件返回
    private void S2C_Mail_MailBox(AnyPlay.tagBaseEvent baseEvent)
    {
        tagProtoMsg loginDataEvent = baseEvent as tagProtoMsg;
        if (loginDataEvent == null)
            return;

        GameMsg.MsgS2C_Mail_AnsMailBox loginMsg = loginDataEvent.GetMsg<GameMsg.MsgS2C_Mail_AnsMailBox>();
        if (loginMsg == null || loginMsg.mailbox == null)
            return;

        InitCacheMailList(loginMsg.mailbox.mail);
    }

    private void InitCacheMailList(System.Collections.Generic.List<DBMail> mailList)
    {
        // Clearing all three lists first means a repeated mailbox reply replaces the cached state
        // instead of adding to it.
        m_listCacheMailes.Clear();
        m_listUnReadFriend.Clear();
        m_listUnReadSystem.Clear();

        foreach (DBMail dbMail in mailList)
        {
            InitMailItem(dbMail);
        }
    }

    private tagMailItem InitMailItem(DBMail dbMail)
    {
        string theid = dbMail.mailguid;
        eMailType mailType = (eMailType)dbMail.mailtype;
        // Any non-zero mail state counts as read.
        bool hasRead = dbMail.mailstate != 0;
        string senderName = dbMail.sendername;
        string senderGuid = dbMail.senderguid;
        string context = dbMail.text;
        bool hasReward = false;
        // A mail counts as having a reward when any of love, money, occuexp or diamond is
        // positive, or when goods with a non-null guid are attached.
        if (dbMail.love > 0 || dbMail.money > 0 || dbMail.occuexp > 0 || dbMail.diamond > 0 || (dbMail.goods != null && dbMail.goods.guid != null))
        {
            hasReward = true;
        }

        tagMailItem item = new tagMailItem(mailType, hasRead, senderGuid, senderName, theid, context, hasReward);

        // Inserting at index 0 puts the newest item first. A mailbox reply of [A, B, C] leaves the
        // cache as [C, B, A], and a later new mail D goes in front of C.
        m_listCacheMailes.Insert(0, item);

        if (!hasRead)
        {
            if (mailType == eMailType.E_Friend)
            {
                m_listUnReadFriend.Add(item.itfGUID);
            }
            else if (mailType == eMailType.E_System)
            {
                m_listUnReadSystem.Add(item.itfGUID);
            }
        }

        return item;
    }

    #region 基础接口

    public override void BackInit()
    {
    }

    public override void OnEntityDead()
    {
    }

    public override void Destory()
    {
        // This unsubscribes only while the event manager still exists.
        if (EventServerMgr.IsExits() == true)
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Mail_AnsMailBox, S2C_Mail_MailBox);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Mail_Recv, S2C_Mail_Add);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Mail_Read, S2C_Mail_Read);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Mail_Send, ResS2CSendMail);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Mail_Del, ResS2CDeleteMail);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerOK, OnLoginSucces);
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

    #endregion
}
