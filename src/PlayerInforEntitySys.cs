/*
 * Requests another player's details from the server and shows them. SendLookTalkPlayerMsg sends
 * the request by GUID, and the S2C_Friend_View handler subscribed in InitData handles the reply.
 * That handler builds a linked Player from the reply, keeps it with its GUID, and passes it to the
 * info panel. CheckDestoryPlayer, also run by Destory, releases the kept Player through the entity
 * manager and clears the GUID.
 */
using GameMsg;
using AnyPlay;

public class PlayerInforEntitySys : BaseSystem
{
    private ePlayerInforFromPanelType FromPanel;

    /// <summary>
    /// Reads and writes the same object as the public player field.
    /// </summary>
    public Player ItfPlayerInfo
    {
        get
        {
            return player;
        }
        set
        {
            player = value;
        }
    }


    public ePlayerInforFromPanelType itfFromPanel
    {
        get
        {
            return FromPanel;
        }
        set
        {
            FromPanel = value;
        }
    }
    public Player player;

    public string strFriendGuid = string.Empty;

    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        #region Event
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Friend_View, S2C_Friend_ViewCallBack);                             // 玩家信息
        #endregion

        return true;
    }

    //发送查看好其玩家信息
    public void SendLookTalkPlayerMsg(string strGuid)
    {
        MsgC2S_Friend_View data = new MsgC2S_Friend_View();
        data.friendguid = strGuid;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Friend_View, data);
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
            #region Event
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Friend_View, S2C_Friend_ViewCallBack);
            #endregion
        }
        CheckDestoryPlayer();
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

    private void S2C_Friend_ViewCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg tagPMsg = baseEvent as tagProtoMsg;
        if (tagPMsg != null)
        {
            MsgS2C_Friend_View msgRet = tagPMsg.GetMsg<MsgS2C_Friend_View>();
            if (msgRet != null)
            {
                // The GUID comes from the reply, not from the request, and stays until
                // CheckDestoryPlayer clears it.
                strFriendGuid = msgRet.linkman.player.guid;
                Player player = EntityManager.GetSingel().CreateLinkPlayer(msgRet.linkman, false, true, false, false);
                this.player = player;

                PlayerInforPanel.GetSingel().ShowInfor(player);
            }
        }
    }

    public void CheckDestoryPlayer()
    {
        strFriendGuid = string.Empty;
        // The field is set to null after release, so later calls only clear the GUID.
        if (this.player != null)
        {
            EntityManager.DestoryLinkEntity(player);
            player = null;
        }

    }
}
