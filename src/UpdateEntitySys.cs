/*
 * Holds the main player's client-side chat state. It sends chat, item-link and friend requests,
 * and turns server chat, link, announcement and global-setup messages into local records and UI
 * updates. InitData subscribes the four handlers only for the main player, and Destory
 * unsubscribes them. Incoming text and links become tagTalkInfor entries in histories capped at 40
 * (world, guild and a combined main-panel list) and are then pushed to ChatPanel and MainPanel if
 * those panels are loaded. Senders other than the local player are also added once per name to a
 * world or guild recent-speaker list. Channel 4 text goes to the announcement panel as a report
 * instead of being stored.
 */
using UnityEngine;
using System.Collections.Generic;
using AnyPlay;
using MsgId;
using GameMsg;

/// <summary>
/// One displayed chat line, shared by the histories and the panels. chatType separates plain text
/// from item links. strGuid holds the sender's GUID for text messages but the linked goods' GUID
/// for link messages.
/// </summary>
public class tagTalkInfor
{
   public string strPlayerName = string.Empty;
   public string strPlayerTitle = string.Empty;
   public string strText = string.Empty;
   public int      nChanel     = 0;
	public Item     showItem    = null; 
	public int		nRoleType   = 0;
	public int		nSex        = 0;
	public ChatTextType chatType = ChatTextType.E_CHAT_NORMAL;
	public string		strGuid		= string.Empty;
}

/// <summary>
/// Recent-speaker entry copied from a tagTalkInfor. strPlayerGuid always holds the player's GUID,
/// for link messages as well.
/// </summary>
public class tagTalkPlayerInfor
{
	public int nChanel					= 0;
	public int nRoleType				= 0;
	public int nSex					= 0;
	public ChatTextType chatType				= ChatTextType.E_CHAT_NORMAL;
	public string strPlayerName			= string.Empty;
	public string strPlayerTitle			= string.Empty;
	public string strPlayerGuid			= string.Empty;
	public string	strText				= string.Empty;			
}

/// <summary>
/// Data handed to AnnoInfoPanel. Server announcements fill the name, language id, type, target id
/// and parameter, while channel 4 reports set only eType and strReportText.
/// </summary>
public class tagAnnoInfo
{
    public string strPlayerName = null;
    public int nLanguageId = 0;
    public GameDef.eTalkMessageType eType = 0;
    public int nTargetId = 0;
    public int parameter = 0;
    public string strReportText = null;
}

public class ChatEntitySys : BaseSystem
{

    /// <summary>
    /// Histories are read through the lazy properties further down, so these fields can stay null
    /// until first use. The receive handlers keep each list at 40 entries or fewer.
    /// </summary>
    private List<tagTalkInfor>	m_ListTagWorldTalkInfor		= null;
    private List<tagTalkInfor>	m_ListTagGuildTalkInfor		= null;
	private List<tagTalkInfor>	m_ListTagMainPanelTalkInfor = null;

    /// <summary>
    /// Only read and written through itfChatType; the handlers here do not use it.
    /// </summary>
    private ChatTextType chatType = 0;

    /// <summary>
    /// Recent speakers per channel, each name listed at most once and never the local player's own
    /// name.
    /// </summary>
    private List<tagTalkPlayerInfor> m_ListTagWordTalkPlayerInfor = null;
    private List<tagTalkPlayerInfor> m_ListTagGuildTalkPlayerInfor = null;

	/// <summary>
	/// Filled from the global setup answer received at login; this class only writes it.
	/// </summary>
	public int		nFreeChatNum						= 0;				//免费聊天次数



    //////////////////////////////////////////////////////////////////////////////////
    public override bool InitData( System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        // Other entities get this system without any server subscriptions.
        if (base.itfEntity.itfMianPlayer)
        {
            //聊天
			EventServerMgr.GetSingel().SubscribeEvent(eMsgType.S2C_Player_TalkText, new tagEventData.CallBackFuntion(S2C_Player_TalkTextCallBack), false);
            EventServerMgr.GetSingel().SubscribeEvent(eMsgType.S2C_Player_TalkLink, new tagEventData.CallBackFuntion(S2C_Player_TalkLinkCallBack), false);
			//公告 
			EventServerMgr.GetSingel().SubscribeEvent(eMsgType.S2C_Talk_Message, new tagEventData.CallBackFuntion(OnAddAnnoInfo), false);
			
			EventServerMgr.GetSingel().SubscribeEvent(eMsgType.S2C_LOGIN_AnswerGlobalSetup, new tagEventData.CallBackFuntion(OnLoginDataCallBack), false);
        }
        return true;
    }
    
	private void OnLoginDataCallBack(tagBaseEvent baseEvent)
	{
		tagProtoMsg msgEvent = baseEvent as tagProtoMsg;
		if(msgEvent != null)
		{
			MsgS2C_LOGIN_AnswerGlobalSetup msg =  msgEvent.GetMsg<MsgS2C_LOGIN_AnswerGlobalSetup>();
			if(msg != null)
			{
				GameDef.GlobalSetupForClient setup = msg.setup;
				if(setup != null)
				{
					// The server value is cast to int before it is stored.
					this.nFreeChatNum = ( int )(setup.worldChatFreeTimes);
				}
			}
		}
		
	}
	
    private void OnAddAnnoInfo(tagBaseEvent baseEvent)
    { 
       
		tagProtoMsg msgEvent = baseEvent as tagProtoMsg;
		if(msgEvent != null)
		{
			MsgS2C_Talk_Message msg =  msgEvent.GetMsg<MsgS2C_Talk_Message>();
			if(msg != null)
			{
                tagAnnoInfo tagAnnoInfoItem = new tagAnnoInfo();
                tagAnnoInfoItem.strPlayerName = msg.playername;
                tagAnnoInfoItem.nLanguageId = msg.languageid;
                tagAnnoInfoItem.nTargetId = msg.id;
                // The raw numeric type is cast straight to the enum without a range check.
                tagAnnoInfoItem.eType = (GameDef.eTalkMessageType)msg.type;
                tagAnnoInfoItem.parameter = msg.param1;
                AnnoInfoPanel.GetSingel().ShowAnnoInfo(tagAnnoInfoItem);

            }
		}

    }

    public override void BackInit()
    {
      
    }

    //发送聊天
    public void SendTalkMsg(int nChanel, string strText)
    {
        MsgC2S_Player_TalkText msg = new MsgC2S_Player_TalkText();
        // The channel is sent as unsigned, so a negative nChanel would wrap to a large value.
        msg.channel = (uint)nChanel;
        msg.text = strText;

        MsgManager.GetSingel().SendMessage<MsgC2S_Player_TalkText>(eMsgType.C2S_Player_TalkText, msg);
    }

    //收到聊天信息
    private void S2C_Player_TalkTextCallBack(AnyPlay.tagBaseEvent baseEvent)
    {
        tagProtoMsg msgEvent = baseEvent as tagProtoMsg;
        if (msgEvent != null)
        {
            MsgS2C_Player_TalkText msg = msgEvent.GetMsg<MsgS2C_Player_TalkText>();
            if (msg != null)
            {
				// Channel 4 carries report notices. These go to the announcement panel and are not
				// added to any history or speaker list.
				if(msg.channel == 4)
				{
                    //处理举报面板，通知玩家
                    tagAnnoInfo tagAnnoInfoItem = new tagAnnoInfo();
                    tagAnnoInfoItem.eType = GameDef.eTalkMessageType.ETMT_REPORT;
                    tagAnnoInfoItem.strReportText = msg.text;
                    AnnoInfoPanel.GetSingel().ShowAnnoInfo(tagAnnoInfoItem);

				} else {
					
					tagTalkInfor tagItem = new tagTalkInfor();

	                tagItem.nChanel = (int)msg.channel;
	                tagItem.strText = msg.text;
	                tagItem.strPlayerName = msg.linkman.player.name;
	                
					int nTitleId = msg.linkman.player.title;
					// A title id of 0 means no title, and strPlayerTitle stays empty. Otherwise
					// the title's name id from the title table is wrapped in brackets and markers.
					if(nTitleId != 0)
	                {
	                    Property<eTitleDataPropert> property = DataManager.GetSingel().itfTitleDataPropert.GetProperty(nTitleId);
	                    if (property != null)
	                    {
	                        tagItem.strPlayerTitle = "[ *<" + property.ToString(eTitleDataPropert.Title_NameId) + ">* ]";
	                    }
	                }
					
					tagItem.nRoleType = (int)msg.linkman.player.occuid;
					tagItem.nSex = msg.linkman.player.sex;
					tagItem.strGuid = msg.linkman.player.guid;
					tagItem.chatType = ChatTextType.E_CHAT_NORMAL;
					
					// Channel 1 is kept in the world history and channel 2 in the guild history;
					// any other channel is kept only in the main-panel history.
					if(msg.channel == 1)
					{
						//保存世界频道信息
						itfListTagWorldTalkInfor.Add(tagItem);
						//限定最大保存数量
						if(itfListTagWorldTalkInfor.Count > 40)	
						{
							itfListTagWorldTalkInfor.RemoveAt(0);
						}
					} else if(msg.channel == 2) {				//保存公会频道信息
						itfListTagGuildTalkInfor.Add(tagItem);
						//限定最大保存条数
						if(itfListTagGuildTalkInfor.Count > 40)
						{
							itfListTagGuildTalkInfor.RemoveAt(0);
						}
					}
					
					itfListTagMainPanelTalkInfor.Add(tagItem);
					if(itfListTagMainPanelTalkInfor.Count > 40)
					{
						itfListTagMainPanelTalkInfor.RemoveAt(0);
					}
					   
					// Panels are looked up by name on every message and may be null when not
					// loaded; the history is stored either way.
					ChatPanel chatPanelItem = GuiManager.GetComponentOnRoot<ChatPanel>("ChatPanel");
					if (chatPanelItem != null)
					{
						chatPanelItem.OnRecTalkMsgCallBack(tagItem, (eChatChanel)tagItem.nChanel);
					}							
					
					MainPanel mainPanel = GuiManager.GetComponentOnRoot<MainPanel>("MainPanel");
	                if (mainPanel != null)
	                {
	                    mainPanel.OnRecTalkMsgUpdateChat(tagItem);
	                }
					
					List<tagTalkPlayerInfor> pTagTalkPlayerInfor = null;
					// Only channel 1 feeds the world speaker list. Every other channel, including
					// ones outside 1 and 2, goes to the guild speaker list.
					if(tagItem.nChanel == 1)
					{
						pTagTalkPlayerInfor = itfListWordTalkPlayerInfor;
					} else {
						pTagTalkPlayerInfor = itfListGuildTalkPlayerInfor;
					}
					
					// A non-empty list is checked for the sender's name and for the local player's
					// name. An empty list is checked only against the local player's name, and no
					// cap test is needed there because the list ends with one entry.
					if(pTagTalkPlayerInfor.Count > 0)
					{
						// The local player's name comes from the "NAME" dynamic property, so a
						// player never lists themselves.
						string strName = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "NAME");
						bool isexit = pTagTalkPlayerInfor.Exists(delegate(tagTalkPlayerInfor child)
		                {
		                    return child.strPlayerName == tagItem.strPlayerName;
		                });
						
						// Matching is by name only. A speaker who is already listed is neither
						// moved nor refreshed, so entries keep first-seen order until they fall
						// past the 40-entry cap.
						if (isexit == false && strName.CompareTo(tagItem.strPlayerName) != 0)
                        {
                            tagTalkPlayerInfor tagTalkPlayerInforItem = new tagTalkPlayerInfor();
                            tagTalkPlayerInforItem.chatType = tagItem.chatType;
                            tagTalkPlayerInforItem.nChanel = tagItem.nChanel;
                            tagTalkPlayerInforItem.strText = tagItem.strText;
                            tagTalkPlayerInforItem.strPlayerName = tagItem.strPlayerName;
                            tagTalkPlayerInforItem.nRoleType = tagItem.nRoleType;
                            tagTalkPlayerInforItem.nSex = tagItem.nSex;
							tagTalkPlayerInforItem.strPlayerGuid = tagItem.strGuid;
							tagTalkPlayerInforItem.strPlayerTitle = tagItem.strPlayerTitle;
							
                            pTagTalkPlayerInfor.Add(tagTalkPlayerInforItem);
                            if (pTagTalkPlayerInfor.Count > 40)
                            {
                                pTagTalkPlayerInfor.RemoveAt(0);
                            }
							
							if (chatPanelItem != null)
							{
								chatPanelItem.OnRecTalkMsgCallBackRefreshPlayer(tagTalkPlayerInforItem, (eChatChanel)tagTalkPlayerInforItem.nChanel);
							}		
                        }
						
					} else if(pTagTalkPlayerInfor.Count == 0) {
						
						string strMeName = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "NAME");
                        if (strMeName.CompareTo(tagItem.strPlayerName) != 0)
                        {
                            tagTalkPlayerInfor tagTalkPlayerInforItem = new tagTalkPlayerInfor();
                            tagTalkPlayerInforItem.chatType = tagItem.chatType;
                            tagTalkPlayerInforItem.nChanel = tagItem.nChanel;
                            tagTalkPlayerInforItem.strText = tagItem.strText;
                            tagTalkPlayerInforItem.strPlayerName = tagItem.strPlayerName;
                            tagTalkPlayerInforItem.nRoleType = tagItem.nRoleType;
                            tagTalkPlayerInforItem.nSex = tagItem.nSex;
							tagTalkPlayerInforItem.strPlayerGuid = tagItem.strGuid;
							tagTalkPlayerInforItem.strPlayerTitle = tagItem.strPlayerTitle;
							pTagTalkPlayerInfor.Add(tagTalkPlayerInforItem);
							if (chatPanelItem != null)
							{
								chatPanelItem.OnRecTalkMsgCallBackRefreshPlayer(tagTalkPlayerInforItem, (eChatChanel)tagTalkPlayerInforItem.nChanel);
							}	
                        }
					}
				}
            }
        }
    }
	
	public void SendTalkLinkMsg(int nChanel, int nContainer, string strGuid)
	{
		MsgC2S_Player_TalkLink msg = new MsgC2S_Player_TalkLink();
        msg.channel = (uint)nChanel;
        msg.container = (uint)nContainer;
		msg.goodsguid = strGuid;

        MsgManager.GetSingel().SendMessage<MsgC2S_Player_TalkLink>(eMsgType.C2S_Player_TalkLink, msg);
	}
	
	private void S2C_Player_TalkLinkCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg msgEvent = baseEvent as tagProtoMsg;
        if (msgEvent != null)
        {
            MsgS2C_Player_TalkLink msg = msgEvent.GetMsg<MsgS2C_Player_TalkLink>();
            if (msg != null)
            {

                tagTalkInfor tagItem = new tagTalkInfor();

                tagItem.nChanel = (int)msg.channel;
                // The message is dropped without being recorded if the main player has no bag
                // system or the goods cannot be turned into an item.
                BagEntitySys bagSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
                if (bagSys == null)
                    return;
				Item item = BagEntitySys.CreateItemTemp(msg.goods);
                if (item == null)
                    return;

                // Item types other than equipment, gems and goods leave strText empty, which
                // produces the text "[  ]" after wrapping.
                if (item.itfItemType.Equals(eItemType.Equip))
                {
                    tagItem.strText = "*<" + ((Equip)item).itfDataPropert.ToString(eEquipDataPropert.Name) + ">*";
                }
                else if (item.itfItemType.Equals(eItemType.Gem))
                {
                    tagItem.strText = "*<" + ((Gem)item).itfDataPropert.ToString(eGemDataPropert.Name) + ">*";
                }
                else if (item.itfItemType.Equals(eItemType.Goods))
                {
                    tagItem.strText = "*<" +((Goods)item).itfDataPropert.ToString(eGoodsDataPropert.Name) + ">*";
                }

                tagItem.showItem = item;
                tagItem.strText = "[ " + tagItem.strText + " ]";
				
				// A temporary player is built from the link sender's data only so its name, title,
				// profession, sex and GUID can be read. It is destroyed after the histories are
				// updated, and all needed values are copied before that.
				Player otherplayer = EntityManager.GetSingel().CreateLinkPlayer(msg.linkman, false, false, false, false);
				tagItem.strPlayerName = otherplayer.itfDynPropert.ToString(ePlayerDynPropert.NAME);
				int nTitleId = otherplayer.itfDynPropert.ToInt(ePlayerDynPropert.Title);
                if (nTitleId != 0)
                {
                    Property<eTitleDataPropert> property = DataManager.GetSingel().itfTitleDataPropert.GetProperty(nTitleId);
                    if (property != null)
                    {
                        tagItem.strPlayerTitle = "[ *<" + property.ToString(eTitleDataPropert.Title_NameId) + ">* ]";
                    }
                }

				tagItem.nRoleType = otherplayer.itfDynPropert.ToInt(ePlayerDynPropert.Profession);
				tagItem.nSex = otherplayer.itfDynPropert.ToInt(ePlayerDynPropert.SEX);
                tagItem.chatType = ChatTextType.E_CHAT_LINK;
				// For links, strGuid holds the goods GUID; the sender's GUID is kept separately in
				// strPlayerGUID for the speaker entry.
				tagItem.strGuid = msg.goods.guid;
				
				string strPlayerGUID = otherplayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
				
				// Links are always stored in the world history and world speaker list, whatever
				// their channel. The panels still receive the message's own channel.
				itfListTagWorldTalkInfor.Add(tagItem);				
				itfListTagMainPanelTalkInfor.Add(tagItem);
				if(itfListTagMainPanelTalkInfor.Count > 40)
				{
					itfListTagMainPanelTalkInfor.RemoveAt(0);
				}
				EntityManager.DestoryLinkEntity(otherplayer);
				
				//限定最大保存数量
				if (itfListTagWorldTalkInfor.Count > 40)
				{
					itfListTagWorldTalkInfor.RemoveAt(0);
				}
				
				ChatPanel chatPanelItem = GuiManager.GetComponentOnRoot<ChatPanel>("ChatPanel");
				if (chatPanelItem != null)
				{
					chatPanelItem.OnRecTalkMsgCallBack(tagItem, (eChatChanel)tagItem.nChanel);
				}
					
                MainPanel mainPanel = GuiManager.GetComponentOnRoot<MainPanel>("MainPanel");
                if (mainPanel != null)
                {
                    mainPanel.OnRecTalkMsgUpdateChat(tagItem);
                }
				// The same deduplication as for text messages applies, but always against the
				// world speaker list.
				if (itfListWordTalkPlayerInfor.Count > 0)
                {
                    string strName = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "NAME");
                    bool isexit = itfListWordTalkPlayerInfor.Exists(delegate(tagTalkPlayerInfor child)
                    {
                        return child.strPlayerName == tagItem.strPlayerName;
                    });
                    if (isexit == false && strName.CompareTo(tagItem.strPlayerName) != 0)
                    {
                        tagTalkPlayerInfor tagTalkPlayerInforItem = new tagTalkPlayerInfor();
                        tagTalkPlayerInforItem.chatType = tagItem.chatType;
                        tagTalkPlayerInforItem.nChanel = tagItem.nChanel;
                        tagTalkPlayerInforItem.strText = tagItem.strText;
                        tagTalkPlayerInforItem.strPlayerName = tagItem.strPlayerName;
                        tagTalkPlayerInforItem.nRoleType = tagItem.nRoleType;
                        tagTalkPlayerInforItem.nSex = tagItem.nSex;
						tagTalkPlayerInforItem.strPlayerGuid = strPlayerGUID;
						tagTalkPlayerInforItem.strPlayerTitle = tagItem.strPlayerTitle;
                        itfListWordTalkPlayerInfor.Add(tagTalkPlayerInforItem);
                        if (itfListWordTalkPlayerInfor.Count > 40)
                        {
                            itfListWordTalkPlayerInfor.RemoveAt(0);
                        }
						
						if (chatPanelItem != null)
						{
							chatPanelItem.OnRecTalkMsgCallBackRefreshPlayer(tagTalkPlayerInforItem, (eChatChanel)tagTalkPlayerInforItem.nChanel);
						}
                    }
				} 
				else if(itfListWordTalkPlayerInfor.Count == 0)
				{
					string strMeName =  EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, 
						"NAME");
                    //自己不能上自己的TALKPLAYER列表
					if(strMeName.CompareTo(tagItem.strPlayerName) != 0)
					{
                        tagTalkPlayerInfor tagTalkPlayerInforItem = new tagTalkPlayerInfor();
                        tagTalkPlayerInforItem.chatType = tagItem.chatType;
                        tagTalkPlayerInforItem.nChanel = tagItem.nChanel;
                        tagTalkPlayerInforItem.strText = tagItem.strText;
                        tagTalkPlayerInforItem.strPlayerName = tagItem.strPlayerName;
                        tagTalkPlayerInforItem.nRoleType = tagItem.nRoleType;
                        tagTalkPlayerInforItem.nSex = tagItem.nSex;
						tagTalkPlayerInforItem.strPlayerGuid = strPlayerGUID;
						tagTalkPlayerInforItem.strPlayerTitle = tagItem.strPlayerTitle;
						itfListWordTalkPlayerInfor.Add(tagTalkPlayerInforItem);
						if (chatPanelItem != null)
						{
							chatPanelItem.OnRecTalkMsgCallBackRefreshPlayer(tagTalkPlayerInforItem, (eChatChanel)tagTalkPlayerInforItem.nChanel);
						}
					}
					
				}

            }
        }
    }
	
	/// <summary>
	/// Asks the server to view the given player; the reply is handled elsewhere.
	/// </summary>
	public void SendLookTalkPlayerMsg(string strGuid)
	{
		MsgC2S_Friend_View msg = new MsgC2S_Friend_View();
        msg.friendguid = strGuid;

        MsgManager.GetSingel().SendMessage<MsgC2S_Friend_View>(eMsgType.C2S_Friend_View, msg);
	}
	
	public void SendAddFriendMsg(string strGuid)
	{
		MsgC2S_Friend_Req msg = new MsgC2S_Friend_Req();
        msg.playerguid = strGuid;

        MsgManager.GetSingel().SendMessage<MsgC2S_Friend_Req>(eMsgType.C2S_Friend_Req, msg);
	
		// The confirmation box appears right after sending, without waiting for a server answer.
		MessageBoxPanel.GetSingel().Pop("*<28891>*", (eMessageBoxStly.YES), null, null, null, 
			"*<28129>*", "*<28039>*");
	}

	public void SendBlackFriendMsg(string strGuid)
	{
		MsgC2S_Friend_AddBacklist msg = new MsgC2S_Friend_AddBacklist();
		msg.friendguid = strGuid;
		
		MsgManager.GetSingel().SendMessage<MsgC2S_Friend_AddBacklist>(eMsgType.C2S_Friend_AddBacklist, msg);
	}
	
	
	/// <summary>
	/// Each history and speaker-list property creates its list on first access, so callers never
	/// get null.
	/// </summary>
	public List<tagTalkInfor> itfListTagMainPanelTalkInfor
    {
        get
        {
			if(m_ListTagMainPanelTalkInfor == null)
            {
				m_ListTagMainPanelTalkInfor = new List<tagTalkInfor>();
            }
			return m_ListTagMainPanelTalkInfor;
            
        }
    }
	public List<tagTalkInfor> itfListTagWorldTalkInfor
    {
        get
        {
            if (m_ListTagWorldTalkInfor == null)
            {
                m_ListTagWorldTalkInfor = new List<tagTalkInfor>();
            }
            return m_ListTagWorldTalkInfor;
        }
    }

    public List<tagTalkInfor> itfListTagGuildTalkInfor
    {
        get
        {
            if (m_ListTagGuildTalkInfor == null)
            {
                m_ListTagGuildTalkInfor = new List<tagTalkInfor>();
            }
            return m_ListTagGuildTalkInfor;
        }
    }
    //////////////////////////////////////////////////////////////////////////////////////////////////

    public List<tagTalkPlayerInfor> itfListWordTalkPlayerInfor
    {
        get
        {
            if (m_ListTagWordTalkPlayerInfor == null)
            {
                m_ListTagWordTalkPlayerInfor = new List<tagTalkPlayerInfor>();
            }
            return m_ListTagWordTalkPlayerInfor;
        }
    }

    public List<tagTalkPlayerInfor> itfListGuildTalkPlayerInfor
    {
        get
        {
            if (m_ListTagGuildTalkPlayerInfor == null)
            {
                m_ListTagGuildTalkPlayerInfor = new List<tagTalkPlayerInfor>();
            }
            return m_ListTagGuildTalkPlayerInfor;
        }
    }

    public ChatTextType itfChatType
    {
        get
        {
            return chatType;
        }
        set
        {
            chatType = value;
        }
    }

    public override void OnEntityDead()
    {
       
    }

    public override void Destory()
    {
		// Skipped when the event manager no longer exists.
		if (EventServerMgr.IsExits())
		{
			EventServerMgr.GetSingel().UnSubscribeEvent(eMsgType.S2C_Player_TalkText, new tagEventData.CallBackFuntion(S2C_Player_TalkTextCallBack));
			EventServerMgr.GetSingel().UnSubscribeEvent(eMsgType.S2C_Player_TalkLink, new tagEventData.CallBackFuntion(S2C_Player_TalkLinkCallBack));

			EventServerMgr.GetSingel().UnSubscribeEvent(eMsgType.S2C_Talk_Message, new tagEventData.CallBackFuntion(OnAddAnnoInfo));
			EventServerMgr.GetSingel().UnSubscribeEvent(eMsgType.S2C_LOGIN_AnswerGlobalSetup, new tagEventData.CallBackFuntion(OnLoginDataCallBack));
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
