/*
 * Runs a tabbed friends screen with five sub-panels: friend list, search, incoming requests,
 * activity record and blacklist. Start fetches the friend system, hooks its countdown callbacks,
 * caches every widget through InitPanelWidget and opens the friend-list tab. ShowPanel rebuilds a
 * tab from the lists held by FriendEntitySys. Row buttons read the player id from the row's
 * LabelGuid label and pass it to a FriendEntitySys send method. Server replies come back through
 * the Success and CallBack methods, which find the row again by that id. m_firstShowPlaneType
 * records the open tab and gates LateUpdate and the online-status handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AnyPlay;
using AldaLio;
using UnityEngine;

// 组队界面逻辑类
public class FriendPanel : BasePanel
{

	/// <summary>
	/// Parent of the four resource labels; it must be found before the labels, which are looked up
	/// under it.
	/// </summary>
	private GameObject m_objObjPropertyInfor;
	private UILabel uiGold;
	private UILabel uiDiamond;
	private UILabel uiAiXin;
	private UILabel uiActivity;
	
	/// <summary>
	/// Set by OnTitleClick to the title button last passed in; nothing in this class reads it back.
	/// </summary>
	private  GameObject m_objLastClickTitleBtn;  // 上一个点击的按钮
	private GameObject m_objFriendListPanel;  // 好友列表
	/// <summary>
	/// Scroll view that holds the friend rows. CreateFriendListItem always adds its rows here, and
	/// the online, delete and refresh handlers search its Grid child.
	/// </summary>
	private UIScorllViewEx m_uiFriendListScrollView; // 好友列表液晶板
	private GameObject m_objFriendItemTemp;    // 好友子项
	private GameObject m_objLastClickFriendItem;                         // 上一个点击的好友子项

	/// <summary>
	/// Maps a friend id to that row's countdown label. It is filled as friend rows are built and
	/// emptied when the list is rebuilt. OnCountOneSecondOver uses it to route countdown ticks, and
	/// deleting a friend removes that friend's entry.
	/// </summary>
	private Dictionary<string, UILabel> m_dicRefreshFriendItemCounstDown;    //刷新状态倒计时

	private GameObject m_objSearchFriendPanel;  // 搜索好友
	private UIScorllViewEx m_uiSearchFriendScrollView; // 搜索好友液晶板
	private GameObject m_objSearchFriendItemTemp;  // 搜索好友子项

	private GameObject m_objAddFriendPanel;  // 好友请求
	private UIScorllViewEx m_uiAddFriendScrollView; // 好友液晶板
	private GameObject m_objAddFriendItemTemp;   // 好友请求子项

	private GameObject m_objActivityRecordPanel;   // 活力记录
	private UITextList m_uiTextList;

	private GameObject m_objBlackFriendPanel;   // 黑名单
	private UIScorllViewEx m_uiBlackFriendScrollView; // 黑名单液晶板
	private GameObject m_objBlackFriendItemTemp;   // 黑名单子项
	private GameObject m_objLastClickBlackFriendItem;   //上一个点击的黑名单子项

	/// <summary>
	/// Holds one flag per panel type, indexed by the type's byte value, with six slots. ShowPanel
	/// sets the blacklist flag after its first build, so later visits to that tab reuse the
	/// existing rows.
	/// </summary>
	private bool[] m_bAreadyInitPanel;                                    //某个子界面是否已经初始化过了

	private FriendEntitySys sysFriend;
	private BagEntitySys sysBag;
	/// <summary>
	/// The tab that ShowPanel last opened, not only the first one. LateUpdate, the online-status
	/// event and the request tip only act when it matches their tab.
	/// </summary>
	private eFirendPanelTitleMenueType m_firstShowPlaneType;     //同隊界面首次打开需要显示的界面
	/// <summary>
	/// The refresh button whose request is still waiting for a reply. While it is set,
	/// OnRefreshInforCkick ignores further refresh clicks, and OnRefreshSuccess uses its parent as
	/// the row to update.
	/// </summary>
	private GameObject m_objLastClickFreshItem;       //上一个点击强制刷新按钮的好友界面

	private float fLastTime = 0;                 // 刷新时间间隔
	private tagCountTimeInfor tagItem;
	/// <summary>
	/// The row whose LookInforPopMenu is currently open, or null once the menu has been dismissed.
	/// </summary>
	private GameObject m_objLastClickChatPlayer;                                       // 记录上一个点击的聊天消息的玩家
	private GameObject m_objButtonShare;       //分享按钮

	//构造函数
	public FriendPanel()
	{
	}

	/// <summary>
	/// Getter and setter for m_firstShowPlaneType with no extra logic; ShowPanel writes it on every
	/// tab it shows.
	/// </summary>
	public eFirendPanelTitleMenueType itfFirstShowPlaneType
	{
		get { return m_firstShowPlaneType; }
		set { m_firstShowPlaneType = value; }
	}


	// Use this for initialization
	void Start ()
	{
		// 取得系统对象(静态会出问题)
		sysBag = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
		// If either system is missing, Start stops here. The widgets are then never cached, the
		// callbacks are not hooked and the events are not subscribed.
		if(null == sysBag)
			return;
		
		sysFriend = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
		if(null == sysFriend)
			return;

		// Plain assignment replaces whatever handler the friend system held before, so only this
		// panel gets the countdown ticks.
		sysFriend.OneSecondcallBack = new OnCountOneSecondOver(OnCountOneSecondOver);
		sysFriend.OneRecommedBtnSecondcallBack = new OnRecommedBtnCountOver(OnRecommedBtnCountOneSecondOver);
		// Must come before the calls below, which use the cached labels and scroll views; it also
		// opens the friend-list tab.
		InitPanelWidget();


		UpdateFriendsNum();


		// Shows the pending-request tip as soon as the panel opens.
		OnRecFriendAddReqOpenTip();


		// 总资产
		RefreshRolePropertyInfor();
		
		// The subscriptions are made only when a main player exists. The share-button activation
		// after this block runs either way.
		if(Global.GetSingel().itfMianPlayer != null)
		{
			EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_FRIEND_ONLINE, new tagEventData.CallBackFuntion(OnReceiveFRIEND_ONLINEChangeEvent), false);
			EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, new tagEventData.CallBackFuntion(OnDycPropertyChangeEvent), false);

			
		}if (m_objButtonShare != null)
		{
			m_objButtonShare.SetActive(true);
		}

	}

	/// <summary>
	/// Undoes the subscriptions and callback hooks made in Start so that the events and the friend
	/// system stop calling into a destroyed panel. Any pending scroll-reset coroutines are also
	/// stopped.
	/// </summary>
	public void OnDestroy()
	{
		EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_FRIEND_ONLINE, new tagEventData.CallBackFuntion(OnReceiveFRIEND_ONLINEChangeEvent));
		EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, new tagEventData.CallBackFuntion(OnDycPropertyChangeEvent));
		// Removing a new delegate built from the same method and target works because C# delegates
		// compare equal on method and target.
		sysFriend.OneSecondcallBack -= new OnCountOneSecondOver(OnCountOneSecondOver);
		sysFriend.OneRecommedBtnSecondcallBack -= new OnRecommedBtnCountOver(OnRecommedBtnCountOneSecondOver);
		StopAllCoroutines();
	}
	
	// 验证是否有改变属性（金币、钻石、爱心、活力）监听事件
	public void OnDycPropertyChangeEvent(tagBaseEvent baseEvent)
	{
		// The cast gives null for other event types, so this handler expects only dynamic-property
		// events.
		tagEntityDynPropertChange dycPropertyInfo = baseEvent as tagEntityDynPropertChange;
		if(dycPropertyInfo.entityTarget == Global.GetSingel().itfMianPlayer)
		{
			// Only gold, diamond, love and mobility changes redraw the header; any other property
			// change is ignored.
			if(dycPropertyInfo.eType.Equals(ePlayerDynPropert.Gold) || dycPropertyInfo.eType.Equals(ePlayerDynPropert.Diamond) || 
			   dycPropertyInfo.eType.Equals(ePlayerDynPropert.Love) || dycPropertyInfo.eType.Equals(ePlayerDynPropert.Mobility))
			{
				RefreshRolePropertyInfor();
			}
		}
	}

	/// <summary>
	/// Handles a friend going online or offline, but only while the friend-list tab is the current
	/// one. It finds the row whose LabelGuid matches the event's friend id and swaps the visible
	/// marker.
	/// </summary>
	public void OnReceiveFRIEND_ONLINEChangeEvent(tagBaseEvent baseEvent)
	{
		tagFriendOnline rsp = baseEvent as tagFriendOnline;
		if (rsp != null && m_firstShowPlaneType == eFirendPanelTitleMenueType.E_FRIEND_LIST)
		{
			GameObject objFriendListGrid = GuiManager.GetPanelObj(m_uiFriendListScrollView.gameObject, "Grid");
			if(objFriendListGrid == null)
				return;
			foreach (Transform child in objFriendListGrid.transform)
			{
				UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
				// A row missing any expected child ends the whole scan, not just that row.
				if(uiGuid == null)
					return;
				if (uiGuid.text.CompareTo(rsp.strFriendGuid) == 0)
				{
					UILabel uiLineTip = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelNotUnLine");
					if(uiLineTip == null)
						return;
					GameObject objBtnOffLine= GuiManager.GetPanelObj(child.gameObject, "objOnLineTip"); 
					if(objBtnOffLine == null)
						return;
					// When bLine is true, the online marker is shown and the "not online" label is
					// hidden; when it is false, the reverse.
					objBtnOffLine.SetActive(rsp.bLine);
					uiLineTip.gameObject.SetActive(!rsp.bLine);
					
					break;
				}
			}

		}
	}

	// 刷新玩家属性（金币、钻石、爱心、活力）
	public void RefreshRolePropertyInfor()
	{
		// Each value is read from the main player's dynamic properties by string key and shown as
		// returned.
		uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold");
		uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");
		// The love and activity labels add a fixed denominator. For example, a love value of 35
		// shows as "35/999" and a mobility value of 7 shows as "7/20".
		uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/999";
		uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility") + "/20";
	}

	//刷新倒计时
	void LateUpdate()
	{
		// Runs every frame while the friend-list tab is open. It re-enables the send-all button
		// once the server day has moved past the day of the last send.
		if(itfFirstShowPlaneType == eFirendPanelTitleMenueType.E_FRIEND_LIST)
		{
			long lCurSrvTime = Global.GetSingel().GetSrvTime();
			// Both the server time and the last send time are turned into dates from the same base
			// of 1970-01-01 08:00. Only their day-of-month values are compared.
			DateTime dt1970 = new DateTime(1970, 1, 1, 8, 0, 0);
			DateTime  dateTimeLogin =  dt1970.AddSeconds(lCurSrvTime);
			int nCurD = dateTimeLogin.Day;
			if(sysFriend.itfListTagOwnFriendInfor.Count > 0)
			{
				// Only the first friend's last send time is checked. For example, if the server
				// date falls on day 15 and that send fell on day 14, then 15 > 14 and the button
				// is enabled.
				int nLastSendTime =  sysFriend.itfListTagOwnFriendInfor[0].nLastSendTime;
				DateTime  dateTimeRefresh =  dt1970.AddSeconds(nLastSendTime);
				int nLastD = dateTimeRefresh.Day;
				if(nCurD > nLastD)
				{
					RefreshSendActivityBtn(true);
				}
			}
		}
	}

	public void UpdateFriendsNum()
	{
		UILabel uiLabelFriendsNum = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelFriendNum"); 
		if(uiLabelFriendsNum != null)
		{
			// Shows the owned-friend count against a fixed 60. For example, 12 friends shows as
			// "12/60"; the label is left alone if the panel has no LabelFriendNum child.
			int nFriendsNum = sysFriend.itfListTagOwnFriendInfor.Count;
			uiLabelFriendsNum.text = nFriendsNum.ToString() + "/60";
		}
	}

	#region Common
	// 初始化好友界面Widget
	public void InitPanelWidget()
	{

		// ObjPropertyInfor
		if(m_objObjPropertyInfor == null)
			m_objObjPropertyInfor = GuiManager.GetPanelObj(this.gameObject, "ObjPropertyInfor"); 
		
		// LabelGold
		if(uiGold == null)
			uiGold = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelGold");
	
		// LabelDiamond
		if(uiDiamond == null)
			uiDiamond = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelDiamond");
		
		// LabelAiXin
		if(uiAiXin == null)
			uiAiXin = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelAiXin");
		
		// LabelActivity
		if(uiActivity == null)
			uiActivity = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelActivity");

		// FriendListPanel
		if(m_objFriendListPanel == null)
			m_objFriendListPanel = GuiManager.GetPanelObj(this.gameObject, "FriendListPanel");
		
		// FriendListScrollview
		if(m_uiFriendListScrollView == null)
			m_uiFriendListScrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objFriendListPanel, "FriendListScrollview");
		
		// FriendItem
		if(m_objFriendItemTemp == null)
			m_objFriendItemTemp = GuiManager.GetPanelObj(this.gameObject, "FriendItem"); 
		
		
		// SearchFriendListPanel
		if(m_objSearchFriendPanel == null)
				m_objSearchFriendPanel = GuiManager.GetPanelObj(this.gameObject, "SearchFriendListPanel"); 
		
		// SearchFriendScrollview
		if(m_uiSearchFriendScrollView == null)
				m_uiSearchFriendScrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objSearchFriendPanel, "SearchFriendScrollview"); 
		
		// FriendFindItem
		if(m_objSearchFriendItemTemp == null)
				m_objSearchFriendItemTemp = GuiManager.GetPanelObj(this.gameObject, "FriendFindItem");

		//Button
		if (m_objButtonShare == null)
			m_objButtonShare = GuiManager.GetPanelObj(m_objSearchFriendPanel, "ButtonShare");
		
		// AddFriendInforPanel
		if(m_objAddFriendPanel == null)
				m_objAddFriendPanel = GuiManager.GetPanelObj(this.gameObject, "AddFriendInforPanel"); 
		
		// AddFriendInforScrollview
		if(m_uiAddFriendScrollView == null)
				m_uiAddFriendScrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objAddFriendPanel, "AddFriendInforScrollview"); 
		
		// AddFriendItem
		if(m_objAddFriendItemTemp == null)
				m_objAddFriendItemTemp = GuiManager.GetPanelObj(this.gameObject, "AddFriendItem"); 
		
		// BlackFriendListPanel
		if(m_objBlackFriendPanel == null)
				m_objBlackFriendPanel = GuiManager.GetPanelObj(this.gameObject, "BlackFriendListPanel"); 
		
		// BlackFriendListScrollview
		if(m_uiBlackFriendScrollView == null)
				m_uiBlackFriendScrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objBlackFriendPanel, "BlackFriendListScrollview"); 
		
		// BlackFriendItem
		if(m_objBlackFriendItemTemp == null)
				m_objBlackFriendItemTemp = GuiManager.GetPanelObj(this.gameObject, "BlackFriendItem"); 
		
		// ActivityRecordListPanel
		if(m_objActivityRecordPanel == null)
				m_objActivityRecordPanel = GuiManager.GetPanelObj(this.gameObject, "ActivityRecordListPanel");


		// The text list is searched from the panel root rather than from the activity-record
		// panel.
		if(m_uiTextList == null)
				m_uiTextList = GuiManager.GetComponentOnParent<UITextList>(this.gameObject, "ActivityRecordListText"); 


		// Built once with six cleared flags, so no panel counts as initialised on first use.
		if(m_bAreadyInitPanel == null)
		{ 
			m_bAreadyInitPanel = new bool[6];
			Array.Clear(m_bAreadyInitPanel, 0, m_bAreadyInitPanel.Length);
		}
		// A new map is created on every call, which drops any labels registered before.
		m_dicRefreshFriendItemCounstDown = new Dictionary<string, UILabel>();
		// Ends by opening the friend-list tab, which is why that tab is the one shown on entry.
		ClickBtnTitel(eFirendPanelTitleMenueType.E_FRIEND_LIST);
	}

	// 点击标题按钮
	public void ClickBtnTitel(eFirendPanelTitleMenueType Type)
	{
		// Finds the title button by appending the type's byte value to "ButtonMenu"; a type whose
		// byte value is 2 looks up "ButtonMenu2". If no such button exists, nothing changes.
		GameObject objTitlBtn = GuiManager.GetPanelObj(this.gameObject, "ButtonMenu" + (uint)(byte)Type);
		if(objTitlBtn != null)
		{
			OnTitleClick(objTitlBtn);
		}
	}

	// 点击标题
	public void OnTitleClick(GameObject obj)
	{
		// Hides all five sub-panels first, so only the tab chosen below stays visible.
		ShowPanel(eFirendPanelTitleMenueType.E_ADD_FRIEND, false);
		ShowPanel(eFirendPanelTitleMenueType.E_ACTIVITY_RECORD, false);
		ShowPanel(eFirendPanelTitleMenueType.E_BLACK_FRIEND, false);
		ShowPanel(eFirendPanelTitleMenueType.E_FRIEND_LIST, false);
		ShowPanel(eFirendPanelTitleMenueType.E_SEARCH_FRIEND, false);
		UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelType");
		if(uiLabelType != null)
		{
			// The tab comes from the button's LabelType text, parsed as an integer and cast to the
			// panel type. A button whose label text is "0" opens the panel of value 0; int.Parse
			// throws if the text is not a number.
			ShowPanel((eFirendPanelTitleMenueType)(byte)int.Parse(uiLabelType.text), true);
		}
		m_objLastClickTitleBtn          = obj;
	}

	//显示子界面
	public void ShowPanel(eFirendPanelTitleMenueType type, bool bShow)
	{
		// Toggles one sub-panel. When showing, it records that panel as current and rebuilds its
		// content. The friend list and requests are rebuilt on every show; the activity record and
		// blacklist rebuild only while their flag in m_bAreadyInitPanel is clear.
		if(type == eFirendPanelTitleMenueType.E_FRIEND_LIST)
		{
			m_objFriendListPanel.SetActive(bShow);
			if(bShow)
			{
				itfFirstShowPlaneType = eFirendPanelTitleMenueType.E_FRIEND_LIST;
				UpdateFriendsListPanel();

				if(sysFriend.itfListTagOwnFriendInfor.Count > 0)
				{
					// The send-all button is enabled if any friend has a last send time of zero.
					// It is disabled when every friend has a non-zero time or the list is empty.
					bool bhas = sysFriend.itfListTagOwnFriendInfor.Exists((tagOwnFriendInfor child)=> 
					                                               {     
												return child.nLastSendTime == 0;
												});
					if(bhas)
					{
						RefreshSendActivityBtn(true);
					}else
					{
						RefreshSendActivityBtn(false);
					}
				}else
				{
					RefreshSendActivityBtn(false);
				}
			}
		}else if(type == eFirendPanelTitleMenueType.E_SEARCH_FRIEND)
		{
			m_objSearchFriendPanel.SetActive(bShow);
			if(bShow)
			{
				itfFirstShowPlaneType = eFirendPanelTitleMenueType.E_SEARCH_FRIEND;
			}
		}else if(type == eFirendPanelTitleMenueType.E_ADD_FRIEND)
		{
			m_objAddFriendPanel.SetActive(bShow);
			if(bShow)
			{
				itfFirstShowPlaneType = eFirendPanelTitleMenueType.E_ADD_FRIEND;
				UpdateAddFriendsListPanel();
			}
		}else if(type == eFirendPanelTitleMenueType.E_ACTIVITY_RECORD)
		{
			m_objActivityRecordPanel.SetActive(bShow);
			// This branch never sets its own flag, so the record is rebuilt on every show.
			if(bShow && !m_bAreadyInitPanel[(byte)type])
			{
				itfFirstShowPlaneType = eFirendPanelTitleMenueType.E_ACTIVITY_RECORD;
				UpdateActivityRecordePanel();
			}
		}else if(type == eFirendPanelTitleMenueType.E_BLACK_FRIEND)
		{
			m_objBlackFriendPanel.SetActive(bShow);
			if(bShow && !m_bAreadyInitPanel[(byte)type])
			{
				itfFirstShowPlaneType = eFirendPanelTitleMenueType.E_BLACK_FRIEND;
				UpdateBlackFriendsListPanel();
				m_bAreadyInitPanel[(byte)type] = true;
			}
		}
	}
	#endregion
	#region 好友页面
	// 刷新好友列表界面 
	public void UpdateFriendsListPanel()
	{
		// Clears delete mode, the old rows and the id-to-label map before rebuilding. The map must
		// be emptied because each new row adds its id with Dictionary.Add, which throws on a key
		// that is already present.
		ReFreshBtnDel();
		m_uiFriendListScrollView.ClearAllItem();
		m_dicRefreshFriendItemCounstDown.Clear();
		int nIndex = 1;
		if(sysFriend.itfListTagOwnFriendInfor.Count > 0)
		{
			foreach(tagOwnFriendInfor tagItem in sysFriend.itfListTagOwnFriendInfor)
			{
				CreateFriendListItem(nIndex, m_uiAddFriendScrollView, tagItem, m_objFriendItemTemp);
				nIndex++;
			}
		}
	}

	//创建好友项脚本
	public void CreateFriendListItem(int nIndex, UIScorllViewEx uiscroll, tagOwnFriendInfor tagItem, GameObject itemTemp)
	{
		// The delegate is handed to AddItemDelayEx with the template; it fills one created row
		// from the captured tagItem. A missing child ends filling at that point, so later fields
		// keep the template's values and the countdown label is not registered.
		OnItemUpdateFucAutoInit itemInitDelegate = (GameObject objItem) => 
		{ 
			UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
			if(uiGuid == null)
				return;
			UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelName");
			if(uiName == null)
				return;
			UISprite uiSpriteIcon = GuiManager.GetComponentOnParent<UISprite>(objItem, "PlayerPic");
			if(uiSpriteIcon == null)
				return;
			UILabel uiPlayLv = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLv");
			if(uiPlayLv == null)
				return;
			UILabel uiBattleValue = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelBattleValue");
			if(uiBattleValue == null)
				return;
			UILabel uiRoletypeName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelRoleType");
			if(uiRoletypeName == null)
				return;
			UILabel uiOffLineTip = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelNotUnLine");
			if(uiOffLineTip == null)
				return;
			GameObject objBtnOffLine= GuiManager.GetPanelObj(objItem, "objOnLineTip"); 
			if(objBtnOffLine == null)
				return;
			objBtnOffLine.SetActive(tagItem.bLink);
			uiOffLineTip.gameObject.SetActive(!tagItem.bLink);
			uiPlayLv.text = "Lv" + tagItem.nLv.ToString();
			// Role types 0 to 4 each pick their own language string; any other value leaves the
			// template's text in place.
			if(tagItem.nRoleType == 0)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28231);
			}else if(tagItem.nRoleType == 1)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28232);
			}else if(tagItem.nRoleType == 2)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28233);
			}else if(tagItem.nRoleType == 3)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28234);
			}else if(tagItem.nRoleType == 4)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28235);
			}
			uiBattleValue.text = tagItem.nBattleVal.ToString();
			uiGuid.text = tagItem.strGuid;
            uiName.text = tagItem.strName;
			uiSpriteIcon.spriteName = GuiManager.GetSingel().GetHeadPic(tagItem.nRoleType, tagItem.nSex);

			UILabel uiStaTime = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelCountTime");
			if(uiStaTime == null)
				return;
			// Registers this row's countdown label under the friend's id so that per-second ticks
			// can update it.
			m_dicRefreshFriendItemCounstDown.Add(uiGuid.text, uiStaTime);
			GameObject objCountTime = GuiManager.GetPanelObj(objItem, "objCountTime"); 
			if(objCountTime == null)
				return;
			// The countdown box is shown only if a countdown entry already exists for this id, so
			// a rebuilt list keeps a cooldown that is still running.
			if(sysFriend.itfListCountTimeInfor.Exists((tagCountTimeInfor child)=>
			                                   {
					return child.stringGuid.CompareTo(uiGuid.text) == 0;
				    }))
			{
				objCountTime.SetActive(true);
			}else
			{
				objCountTime.SetActive(false);
			}
          
        }; 

		m_uiFriendListScrollView.AddItemDelayEx(itemTemp, itemInitDelegate, "Item", null);	
	}


	//点击删除好友列表按钮
	public void OnDeleteBtnClick(GameObject objBtn)
	{
		// Toggles delete mode for the whole list. If LabelDel is visible when clicked, every row's
		// ButtonDEl is shown and the button switches to LabelUnDel. A second click hides the row
		// buttons and switches back.
		GameObject objBtnDel= GuiManager.GetPanelObj(objBtn, "LabelDel");
		GameObject objBtnUnDel = GuiManager.GetPanelObj(objBtn, "LabelUnDel");
		if(objBtnDel == null || objBtnUnDel == null)
			return;
		UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(m_uiFriendListScrollView.gameObject, "Grid"); 
		if(uiGrid == null)
			return;
			
		foreach (Transform child in uiGrid.gameObject.transform)
		{
			GameObject objDelScriprBtn = GuiManager.GetPanelObj(child.gameObject, "ButtonDEl");
			if(objDelScriprBtn != null)
			{
				if(objBtnDel.activeSelf)
				{
					objDelScriprBtn.SetActive(true);
				}else
				{
					objDelScriprBtn.SetActive(false);
				}
			}
		}

		if(objBtnDel.activeSelf)
		{
			objBtnDel.SetActive(false);
			objBtnUnDel.SetActive(true);
		}else
		{
			objBtnDel.SetActive(true);
			objBtnUnDel.SetActive(false);
		}
	}

	//删除按钮模式复位
	public void ReFreshBtnDel()
	{
		// Puts the toolbar delete button back into its normal state by showing LabelDel and hiding
		// LabelUnDel. It does not touch the row delete buttons, which the rebuild that follows
		// recreates.
		GameObject objBtnRef = GuiManager.GetPanelObj(m_objFriendListPanel, "ButtonDel");
		if(objBtnRef != null)
		{
			GameObject objDel = GuiManager.GetPanelObj(objBtnRef, "LabelDel");
			GameObject objNotDel = GuiManager.GetPanelObj(objBtnRef, "LabelUnDel");
			if(objDel == null || objNotDel == null)
				return;
			objDel.SetActive(true);
			objNotDel.SetActive(false);
		}
	}

	//点击好友子项中的删除按钮
	public void OnItemDelBtnClick(GameObject objItem)
	{
		// Asks for confirmation. The row is the clicked button's parent, and it is stored so that
		// the confirm callback knows which friend to delete.
		MessageBoxPanel.GetSingel().Pop(DataManager.GetSingel()._GetLanguageString(28900), eMessageBoxStly.YES_OR_NO, OnOkDelFriendCallBack, null, null, DataManager.GetSingel()._GetLanguageString(28129), DataManager.GetSingel()._GetLanguageString(28039));
		m_objLastClickFriendItem = objItem.transform.parent.gameObject;
	}

	//通知服务器确定删除好友
	public void OnOkDelFriendCallBack(tagBaseEvent baseEvent)
	{
		// Reads the friend id from the row stored by OnItemDelBtnClick and asks the server to
		// delete that friend.
		UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickFriendItem, "LabelGuid");
		if(uiGuid == null)
			return;
		
		sysFriend.SendDelFriendMsg(uiGuid.text);
	}
	
	//服务器通知确定删除成功
	public void OnServerDelFrieneSuccessCallBack(string strGuid)
	{
		// Runs after the server confirms a delete. It drops the friend's countdown label, hides
		// the matching row rather than destroying it, and repositions the grid so that the
		// remaining rows close the gap.
		UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(m_uiFriendListScrollView.gameObject, "Grid");
		if(uiGrid == null)
			return;
		m_dicRefreshFriendItemCounstDown.Remove(strGuid);
		foreach (Transform child in uiGrid.gameObject.transform)
		{
			UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
			if(uiGuid != null)
			{
				if (uiGuid.text.CompareTo(strGuid) == 0)
				{
					child.gameObject.SetActive(false);
					break;
				}
			}
		}
		uiGrid.Reposition();
		// The count is read from the friend system's list, so it only drops if that list has
		// already been updated.
		UpdateFriendsNum();
	}
	
	private IEnumerator WaitRefreshFriendListScrollViewPanel(UIScorllViewEx uiscroll)
	{
		// Waits one frame so the scroll view resets against the layout after this frame's changes.
		yield return null;
		uiscroll.ResetPosition();
	}
	#endregion

	#region 一键赠送

	//一键赠送活力
	public void OnOneKeySendActivityCkick()
	{
		// Sends the send-all activity request; the button state is managed separately through
		// RefreshSendActivityBtn.
		sysFriend.SendOneKeyActivityMsg();
	}

	//刷新一键赠送按钮状态
	public void RefreshSendActivityBtn(bool flag)
	{
		UIButton uiBtn = GuiManager.GetComponentOnParent<UIButton>(m_objFriendListPanel, "ButtonAllSend");
		if(uiBtn != null)
		{
			// Disabling the button with isEnabled keeps it visible but blocks clicks.
			uiBtn.isEnabled = flag;
		}
	}
	#endregion
	#region 刷新
	//刷新已有好友的信息
	public void OnRefreshInforCkick(GameObject objBtn)
	{
		// Only one refresh may be pending at a time. A click is also ignored while that friend
		// still has a running countdown entry.
		if(m_objLastClickFreshItem != null)
			return;
		UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objBtn.transform.parent.gameObject, "LabelGuid");
		if(uiGuid == null)
			return;

		if (sysFriend.itfListCountTimeInfor.Count > 0 && sysFriend.itfListCountTimeInfor.Exists((tagCountTimeInfor child) => child.stringGuid.CompareTo(uiGuid.text) == 0))
		{
			return;
		}

		// Remembers the clicked button so that OnRefreshSuccess can find its row when the reply
		// arrives.
		m_objLastClickFreshItem = objBtn;
        sysFriend.SendRefreshSinglePlayerMsg(uiGuid.text);
	}

	//刷新界面
	public void OnRefreshSuccess(tagOwnFriendInfor tagItem)
	{
		// Updates the row of the button stored at click time with the fresh data. If any lookup
		// returns early, the stored button stays set, and OnRefreshInforCkick keeps ignoring
		// refresh clicks.
		UILabel uiPlayerLv = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickFreshItem.transform.parent.gameObject, "LabelLv");
		if(uiPlayerLv == null)
			return;

		UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickFreshItem.transform.parent.gameObject, "LabelGuid");
		if(uiGuid == null)
			return;

		UILabel uiBtate = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickFreshItem.transform.parent.gameObject, "LabelBattleValue");
		if(uiBtate == null)
			return;

		UILabel uiRoletype = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickFreshItem.transform.parent.gameObject, "LabelRoleType");
		if(uiRoletype == null)
			return;

		UILabel uiOnLine = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickFreshItem.transform.parent.gameObject, "LabelNotUnLine");//不在线变量
		if(uiRoletype == null)
			return;

		GameObject objOnLine= GuiManager.GetPanelObj(m_objLastClickFreshItem.transform.parent.gameObject, "objOnLineTip"); 
		if(objOnLine == null)
			return;

        UISprite uiHeadIcon = GuiManager.GetComponentOnParent<UISprite>(m_objLastClickFreshItem.transform.parent.gameObject, "PlayerPic");
        if (uiHeadIcon == null)
            return;

		objOnLine.SetActive(tagItem.bLink);
		uiOnLine.gameObject.SetActive(!tagItem.bLink);


		uiPlayerLv.text = "Lv" + tagItem.nLv.ToString();
		if(tagItem.nRoleType == 0)
		{
			uiRoletype.text = DataManager.GetSingel()._GetLanguageString(28231);
		}else if(tagItem.nRoleType == 1)
		{
			uiRoletype.text = DataManager.GetSingel()._GetLanguageString(28232);
		}else if(tagItem.nRoleType == 2)
		{
			uiRoletype.text = DataManager.GetSingel()._GetLanguageString(28233);
		}else if(tagItem.nRoleType == 3)
		{
			uiRoletype.text = DataManager.GetSingel()._GetLanguageString(28234);
		}else if(tagItem.nRoleType == 4)
		{
			uiRoletype.text = DataManager.GetSingel()._GetLanguageString(28235);
		}
		uiBtate.text = tagItem.nBattleVal.ToString();
        uiHeadIcon.spriteName = GuiManager.GetSingel().GetHeadPic(tagItem.nRoleType, tagItem.nSex);
		
		
		// Starts a cooldown of 10 for this friend, timed from realtimeSinceStartup and tagged as
		// an own-friend countdown. Its remaining time comes back through OnCountOneSecondOver.
		tagCountTimeInfor countTimeItem = new tagCountTimeInfor();
		countTimeItem.stringGuid = uiGuid.text;
		countTimeItem.fLastTime = Time.realtimeSinceStartup;
		countTimeItem.m_bCountTimr = true;
		countTimeItem.countTyp = eCountTimeType.E_OwnFriend;
		countTimeItem.nTotlalTime = 10;
		sysFriend.itfListCountTimeInfor.Add(countTimeItem);
		
		
		
		GameObject objCountTime = m_objLastClickFreshItem.transform.parent.gameObject;
		//倒计时
		GameObject objTemp = GuiManager.GetPanelObj(objCountTime, "objCountTime"); 
		if(objTemp != null)
		{
			objTemp.SetActive(true);
			UILabel uiStaTime = GuiManager.GetComponentOnParent<UILabel>(objTemp, "LabelCountTime");
			if(uiStaTime != null)
			{
				// The label starts blank and is filled by the first countdown tick.
				uiStaTime.text = string.Empty;
			}
		}
		
		// Clearing the stored button lets the next refresh click through.
		m_objLastClickFreshItem = null;
	}
	#endregion
	#region 倒计时检测

	//秒到信息
	public void OnCountOneSecondOver(List<tagCountTimeInfor> m_ListCountTime)
	{
		// Called by the friend system with its countdown list. Only entries whose id has a
		// registered row label are drawn here.
		foreach(tagCountTimeInfor tagItem in m_ListCountTime)
		{
			if(m_dicRefreshFriendItemCounstDown.ContainsKey(tagItem.stringGuid))
			{
				RefreshCounstDownLabel(tagItem.nTotlalTime, m_dicRefreshFriendItemCounstDown[tagItem.stringGuid]);
			}
		}
	}
	
	/// <summary>
	/// Shows the remaining count, or hides the row's countdown box once it reaches zero. For
	/// example, 3 shows "3", while 0 or less hides the box.
	/// </summary>
	private void RefreshCounstDownLabel(int counstDown, UILabel curLabel)
	{
		if(counstDown <= 0 && curLabel != null)
		{
			// The label sits two levels under the row, inside objCountTime, so the grandparent is
			// the friend row.
			GameObject objFriendItem = curLabel.transform.parent.parent.gameObject;
			GameObject objCountTime = GuiManager.GetPanelObj(objFriendItem, "objCountTime");
			if(objCountTime != null)
			{
				objCountTime.SetActive(false);
			}
		}else
		{
			curLabel.text = counstDown.ToString();
		}
	}
	#endregion
	#region 挑战
	//挑战所点击的按钮所在的子项
	public void OnBattleBtnClick(GameObject objBtn)
	{
		// Reads the target id from the row that holds the clicked button and sends a battle
		// request for that player.
		UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objBtn.transform.parent.gameObject, "LabelGuid");
		if(uiGuid == null)
			return;
		sysFriend.SendBattleMsg(uiGuid.text);
	}
	#endregion

	#region 搜索
	
	//发送邮件给好友
	public void OnSendEmailBtnClick()
	{
	}

	//刷新搜索页面
	public void UpdateSearchFriendsListPanel()
	{
		// Clears the search rows and creates one row per result held by the friend system.
		m_uiSearchFriendScrollView.ClearAllItem();
		int nIndex = 1;
		if(sysFriend.itfListTagSearchFriendInfor.Count > 0)
		{
			foreach(tagSearchFriendInfor tagItem in sysFriend.itfListTagSearchFriendInfor)
			{
				CreateSearchFriendItem(nIndex, m_uiAddFriendScrollView, tagItem, m_objSearchFriendItemTemp);
				nIndex++;
			}
		}
	}

	// 创建搜索项	
	public void CreateSearchFriendItem(int nIndex, UIScorllViewEx uiscroll, tagSearchFriendInfor tagItem, GameObject itemTemp)
	{
		// Fills one search row. The add-friend button is hidden when the result is already one of
		// the player's friends.
		OnItemUpdateFucAutoInit itemInitDelegate = (GameObject objItem) => 
		{ 
			UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
			if(uiGuid == null)
				return;
			UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelName");
			if(uiName == null)
				return;
			UISprite uiSpriteIcon = GuiManager.GetComponentOnParent<UISprite>(objItem, "PlayerPic");
			if(uiSpriteIcon == null)
				return;
			UILabel uiPlayLv = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLv");
			if(uiPlayLv == null)
				return;
			UILabel uiBattleValue = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelBattleValue");
			if(uiBattleValue == null)
				return;
			UILabel uiRoletypeName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelRoleType");
			if(uiRoletypeName == null)
				return;

            UILabel uiLineTip = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelNotUnLine");
            if (uiRoletypeName == null)
                return;

            GameObject objBtnLine= GuiManager.GetPanelObj(objItem, "objOnLineTip"); 
			if(objBtnLine == null)
				return;
			GameObject objAddFriendBtn = GuiManager.GetPanelObj(objItem, "ButtonAddFriend"); 
			if(objAddFriendBtn != null)
			{
				// This check only hides the button. A row built from the template keeps the
				// template's state when the player is not a friend.
				bool bHad = sysFriend.itfListTagOwnFriendInfor.Exists((tagOwnFriendInfor child) => 
				                                                      {
						return child.strGuid.CompareTo(tagItem.strGuid) == 0;
				});
				if(bHad)
				{
					objAddFriendBtn.SetActive(false);
				}
			}
			uiPlayLv.text = "Lv" + tagItem.nLv.ToString();
			if(tagItem.nRoleType == 0)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28231);
			}else if(tagItem.nRoleType == 1)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28232);
			}else if(tagItem.nRoleType == 2)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28233);
			}else if(tagItem.nRoleType == 3)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28234);
			}else if(tagItem.nRoleType == 4)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28235);
			}
			uiBattleValue.text = tagItem.nBattleVal.ToString();
			uiGuid.text = tagItem.strGuid;
            uiName.text = tagItem.strName;
			uiSpriteIcon.spriteName = GuiManager.GetSingel().GetHeadPic(tagItem.nRoleType, tagItem.nSex);
		}; 
		
		m_uiSearchFriendScrollView.AddItemDelayEx(itemTemp, itemInitDelegate, "Item", null);	
	}

	//发送好友申请
	public void OnAddFriendBtnClick(GameObject objBtn)
	{
		// Friend requests go out through the chat system. If that system is missing, the click
		// does nothing.
		ChatEntitySys sysChat = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_CHAT) as ChatEntitySys;
		if (null == sysChat)
			return;
		UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objBtn.transform.parent.gameObject, "LabelGuid");
		if (uiGuid != null)
		{
			bool bHad = sysFriend.itfListTagOwnFriendInfor.Exists((tagOwnFriendInfor child) =>
			{
				return child.strGuid.CompareTo(uiGuid.text) == 0;
			});
			// If the player is already a friend, a notice is shown instead and nothing is sent.
			if (bHad)
			{
				MessageBoxPanel.GetSingel().Pop(DataManager.GetSingel()._GetLanguageString(28901), eMessageBoxStly.YES, null, null, null, DataManager.GetSingel()._GetLanguageString(28129), DataManager.GetSingel()._GetLanguageString(28039));
				return;
			}


			sysChat.SendAddFriendMsg(uiGuid.text);
		}
		
	}

	//搜索
	public void OnSearchClick()
	{
		UIInput uiInput = GuiManager.GetComponentOnParent<UIInput>(m_objSearchFriendPanel, "Input");
		if (uiInput != null)
		{
			// An empty input shows a notice. Input equal to the player's own name is dropped
			// without any message. Anything else is sent as a search.
			if(uiInput.value.CompareTo(string.Empty) == 0)
			{
				MessageBoxPanel.GetSingel().Pop(DataManager.GetSingel()._GetLanguageString(28902), eMessageBoxStly.YES, null, null, null, DataManager.GetSingel()._GetLanguageString(28129), DataManager.GetSingel()._GetLanguageString(28039));
				return;
			}

			if(uiInput.value.CompareTo(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "NAME")) == 0)
			{
				return;
			}
			sysFriend.SendSearchMsg(uiInput.value);

        }
    }

	//发送好友推荐
	public void OnRecommedBtnClick()
	{
		// Blocked while the recommend button's countdown box is visible in the hierarchy.
		GameObject objRecombtn = GuiManager.GetPanelObj(m_objSearchFriendPanel, "ButtonRecommend");
		if(objRecombtn != null)
		{
			GameObject objCountTime = GuiManager.GetPanelObj(objRecombtn, "objCountTime");
			if(objCountTime != null && objCountTime.activeInHierarchy)
			{
				return;
			}
		}
		sysFriend.SendGetRecommedMsg();
	}
	//成功收到好友推荐回復
	public void OnGetRecommednSuccess()
	{
		// Starts a recommend cooldown of 10 with no friend id and swaps the clickable part of the
		// button for the countdown box.
		tagCountTimeInfor tagItem = new tagCountTimeInfor();
		tagItem.fLastTime = Time.realtimeSinceStartup;
		tagItem.m_bCountTimr = true;
		tagItem.countTyp = eCountTimeType.E_RecommendBtn;
		tagItem.nTotlalTime = 10;
		sysFriend.itfListCountTimeInfor.Add(tagItem);
		
		
		
		GameObject objRecombtn = GuiManager.GetPanelObj(m_objSearchFriendPanel, "ButtonRecommend");
		if(objRecombtn != null)
		{
			GameObject objBtnClick = GuiManager.GetPanelObj(objRecombtn, "objClick");
			GameObject objCountTime = GuiManager.GetPanelObj(objRecombtn, "objCountTime");
			if (objBtnClick != null && objCountTime != null)
			{
				objBtnClick.SetActive(false);
				objCountTime.SetActive(true);
			}
		}
		
		
	}
	
	/// <summary>
	/// Called by the friend system with its countdown list; only recommend entries are handled.
	/// While time remains, the countdown box stays up with the number shown, for example "4". At
	/// zero or below, the box is hidden and the clickable part is restored.
	/// </summary>
	public void OnRecommedBtnCountOneSecondOver(List<tagCountTimeInfor> m_ListCountTime)
	{
		foreach(tagCountTimeInfor tagItem in m_ListCountTime)
		{
			if(tagItem.countTyp == eCountTimeType.E_RecommendBtn)
			{
				GameObject objRecombtn = GuiManager.GetPanelObj(m_objSearchFriendPanel, "ButtonRecommend");
				if(objRecombtn != null)
				{
					GameObject objBtnClick = GuiManager.GetPanelObj(objRecombtn, "objClick");
					GameObject objCountTime = GuiManager.GetPanelObj(objRecombtn, "objCountTime");
					if(tagItem.nTotlalTime <= 0)
					{
						if(objCountTime != null)
						{
							objCountTime.SetActive(false);
						}
						if(objBtnClick != null)
						{
							objBtnClick.SetActive(true);
						}
					}else if(tagItem.nTotlalTime > 0)
					{
						if (objBtnClick != null && objBtnClick.activeInHierarchy)
						{
							objBtnClick.SetActive(false);
						}
						if (objCountTime != null && !objCountTime.activeInHierarchy)
						{
							objCountTime.SetActive(true);
						}
						
						
						UILabel uiCountTime = GuiManager.GetComponentOnParent<UILabel>(objRecombtn, "LabelCountTime");
						if(uiCountTime != null)
						{
							uiCountTime.text = tagItem.nTotlalTime.ToString();
						}
					}
				}
			}
		}
	}


	public void OnShareBtnClick()
	{
		// The share action depends on the last account type. A visitor sees a notice, FaceBook
		// shares with an empty title, and Googel shares with a localised title. Any other type
		// does nothing.
		LoginSys mLoginSys = Global.GetSingel().GetSys(GlobalSys.Login) as LoginSys;
		if (null == mLoginSys)
			return;
		if(mLoginSys.m_eLastAccountType == eAccountType.Visitor)     //游客
		{
			MessageBoxPanel.GetSingel().Pop(DataManager.GetSingel()._GetLanguageString(29031), eMessageBoxStly.YES, null, null, null, DataManager.GetSingel()._GetLanguageString(28129), DataManager.GetSingel()._GetLanguageString(28039));
		}else if(mLoginSys.m_eLastAccountType == eAccountType.FaceBook)          // facebook
		{
			mLoginSys.SDKShare(eLoginType.FaceBook, string.Empty);
		}
		else if (mLoginSys.m_eLastAccountType == eAccountType.Googel)           //googel
		{
			string share_Title = DataManager.GetSingel()._GetLanguageString(28989);
			mLoginSys.SDKShare(eLoginType.Googel, share_Title);
		}
	}
	#endregion

	#region 好友请求

	//提示消息
	public void OnRecFriendAddReqOpenTip()
	{
		// Shows the request tip only while there are pending requests. If the request tab is open,
		// its list is rebuilt as well.
		GameObject tipObj = GuiManager.GetPanelObj(this.gameObject, "BackFriendTips");
		if(tipObj == null)
			return;
		if(sysFriend.itfListTagFriendAddInfor.Count > 0)
		{
			tipObj.SetActive(true);
		}else
		{
			tipObj.SetActive(false);
		}

		if(itfFirstShowPlaneType == eFirendPanelTitleMenueType.E_ADD_FRIEND)
		{
			UpdateAddFriendsListPanel();
		}
	}

	// 刷新好友请求界面 
	public void UpdateAddFriendsListPanel()
	{
		// Clears the request rows and creates one row per pending request in the friend system.
		m_uiAddFriendScrollView.ClearAllItem();
		int nIndex = 1;
		if(sysFriend.itfListTagFriendAddInfor.Count > 0)
		{
			foreach(tagFriendAddInfor tagItem in sysFriend.itfListTagFriendAddInfor)
			{
				CreateAddFriendItem(nIndex, m_uiAddFriendScrollView, tagItem, m_objAddFriendItemTemp);
				nIndex++;
			}
		}
	}
	
	// 创建好友请求脚本	
	public void CreateAddFriendItem(int nIndex, UIScorllViewEx uiscroll, tagFriendAddInfor tagItem, GameObject itemTemp)
	{
		// Fills one request row. A missing child ends filling early, leaving the rest of the row
		// as in the template.
		OnItemUpdateFucAutoInit itemInitDelegate = (GameObject objItem) => 
		{ 
			UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
			if(uiGuid == null)
				return;
			UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelName");
			if(uiName == null)
				return;
			UISprite uiSpriteIcon = GuiManager.GetComponentOnParent<UISprite>(objItem, "PlayerPic");
			if(uiSpriteIcon == null)
				return;
			UILabel uiPlayLv = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLv");
			if(uiPlayLv == null)
				return;
			UILabel uiBattleValue = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelBattleValue");
			if(uiBattleValue == null)
				return;
			UILabel uiRoletypeName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelRoleType");
			if(uiRoletypeName == null)
				return;
			
			uiPlayLv.text = "Lv" + tagItem.nLv.ToString();
			if(tagItem.nRoleType == 0)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28231);
			}else if(tagItem.nRoleType == 1)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28232);
			}else if(tagItem.nRoleType == 2)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28233);
			}else if(tagItem.nRoleType == 3)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28234);
			}else if(tagItem.nRoleType == 4)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28235);
			}
			uiBattleValue.text = tagItem.nBattleVal.ToString();
			uiName.text = tagItem.strName;
			uiGuid.text = tagItem.strGuid;
			uiSpriteIcon.spriteName = GuiManager.GetSingel().GetHeadPic(tagItem.nRoleType, tagItem.nSex);

		}; 
		
		m_uiAddFriendScrollView.AddItemDelayEx(itemTemp, itemInitDelegate, "Item", null);	
	}



	//同意按钮
	public void OnAgreeBtnClick(GameObject objItem)
	{
		// Accepts the request from the row that holds the button; OnAnsSuccessCallBack handles the
		// reply.
		UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem.transform.parent.gameObject, "LabelGuid");
		if(uiGuid != null)
		{
			sysFriend.SendAddFriendAnsMsg(uiGuid.text, true, OnAnsSuccessCallBack);
		}
	}
	//不同意按钮
	public void OnDisAgreeBtnClick(GameObject objItem)
	{
		// Rejects the request; the reply goes through the same callback as accepting.
		UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem.transform.parent.gameObject, "LabelGuid");
		if(uiGuid != null)
		{
			sysFriend.SendAddFriendAnsMsg(uiGuid.text, false, OnAnsSuccessCallBack);
		}
	}

	//成功收到服务器的回復
	public void OnAnsSuccessCallBack(string strGuid)
	{
		// Destroys the answered row and removes the first matching request from the friend
		// system's list. It then resets the scroll view and refreshes the tip.
		UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(m_uiAddFriendScrollView.gameObject, "Grid");
		if(uiGrid == null)
			return;
		foreach (Transform child in uiGrid.gameObject.transform)
		{
			UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
			if(uiGuid != null)
			{
				if (uiGuid.text.CompareTo(strGuid) == 0)
				{
					GameObject.Destroy(child.gameObject);
					break;
				}
			}
		}


		// The loop stops right after Remove, because the list has just been changed and the index
		// would no longer match.
		for (int nIndex = 0; nIndex != sysFriend.itfListTagFriendAddInfor.Count; nIndex++)
		{
			if(sysFriend.itfListTagFriendAddInfor[nIndex].strGuid.CompareTo(strGuid) == 0)
			{
				sysFriend.itfListTagFriendAddInfor.Remove(sysFriend.itfListTagFriendAddInfor[nIndex]);
				break;
			}
		}
		// Unity destroys objects at the end of the frame, so the reset waits a frame to measure
		// the grid without the removed row.
		StartCoroutine(WaitRefreshScrollViewGrid(m_uiAddFriendScrollView));
		OnRecFriendAddReqOpenTip();

	}

	/// <summary>
	/// The same one-frame delay before a reset, used for the request list.
	/// </summary>
	private IEnumerator WaitRefreshScrollViewGrid(UIScorllViewEx uiscroll)
	{
		yield return null;
		uiscroll.ResetPosition();
	}

	#endregion

	#region 活力记录界面
	// 刷新活力记录界面 
	public void UpdateActivityRecordePanel()
	{
		// Lists every friend with a non-zero last receive time. Each entry has a highlighted name,
		// a localised line and the formatted time, using NGUI colour markup in which [-] closes
		// the colour.
		if(null == m_uiTextList)
			return;
		m_uiTextList.Clear();
		if(sysFriend.itfListTagOwnFriendInfor.Count > 0)
		{
			foreach(tagOwnFriendInfor tagItem in sysFriend.itfListTagOwnFriendInfor)
			{
				if(tagItem.nLastRecvTime > 0)
				{
					string strRecord = "[FFFC18]" + tagItem.strName + "[-]" + "\n" + DataManager.GetSingel()._GetLanguageString(28612) + "[ffffff]" + "\n" + Global.GetTime(tagItem.nLastRecvTime) + "[-]";
					m_uiTextList.Add(strRecord);
				}
			}
		}

	}
	#endregion

	#region 黑名单界面
	// 刷新黑名单列表界面 
	public void UpdateBlackFriendsListPanel()
	{
		// Clears the blacklist rows and creates one row per entry held by the friend system.
		m_uiBlackFriendScrollView.ClearAllItem();
		int nIndex = 1;
		if(sysFriend.itfListTagBlackFriendInfor.Count > 0)
		{
			foreach(tagBlackFriendInfor tagItem in sysFriend.itfListTagBlackFriendInfor)
			{
				CreateBlackFriendItem(nIndex, m_uiBlackFriendScrollView, tagItem, m_objBlackFriendItemTemp);
				nIndex++;
			}
		}
	}
	
	//创建黑名单项脚本
	public void CreateBlackFriendItem(int nIndex, UIScorllViewEx uiscroll, tagBlackFriendInfor tagItem, GameObject itemTemp)
	{
		OnItemUpdateFucAutoInit itemInitDelegate = (GameObject objItem) => 
		{ 
			UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
			if(uiGuid == null)
				return;
			UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelName");
			if(uiName == null)
				return;
			UISprite uiSpriteIcon = GuiManager.GetComponentOnParent<UISprite>(objItem, "PlayerPic");
			if(uiSpriteIcon == null)
				return;
			UILabel uiPlayLv = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLv");
			if(uiPlayLv == null)
				return;
			UILabel uiBattleValue = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelBattleValue");
			if(uiBattleValue == null)
				return;
			UILabel uiRoletypeName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelRoleType");
			if(uiRoletypeName == null)
				return;
			
			// The level is appended to the label's current text, so the template's text stays in
			// front of the number.
			uiPlayLv.text = uiPlayLv.text + tagItem.nLv.ToString();
			if(tagItem.nRoleType == 0)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28231);
			}else if(tagItem.nRoleType == 1)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28232);
			}else if(tagItem.nRoleType == 2)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28233);
			}else if(tagItem.nRoleType == 3)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28234);
			}else if(tagItem.nRoleType == 4)
			{
				uiRoletypeName.text = DataManager.GetSingel()._GetLanguageString(28235);
			}
			uiBattleValue.text = tagItem.nBattleVal.ToString();
			uiName.text = tagItem.strName;
			uiGuid.text = tagItem.strGuid;
			uiSpriteIcon.spriteName = GuiManager.GetSingel().GetHeadPic(tagItem.nRoleType, tagItem.nSex);
		}; 
		
		m_uiBlackFriendScrollView.AddItemDelayEx(itemTemp, itemInitDelegate, "Item", null);	
	}

	//点击重新加为好友按钮
	public void OnReFriendBtnClick(GameObject objItem)
	{
		// Asks the server to make the listed player a friend again, using the id from the clicked
		// row.
		UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem.transform.parent.gameObject, "LabelGuid");
		if(uiGuid != null)
		{
			sysFriend.SendReFriendMsg(uiGuid.text);
		}
	}

	//收到重新加为好友成功的回复
	public void OnReFriendSuccessCallBack(string strGuid)
	{
		// Hides the matching blacklist row and repositions the grid, just as a friend delete does.
		UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(m_uiBlackFriendScrollView.gameObject, "Grid");
		if(uiGrid == null)
			return;
		foreach (Transform child in uiGrid.gameObject.transform)
		{
			UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
			if(uiGuid != null)
			{
				if (uiGuid.text.CompareTo(strGuid) == 0)
				{
					child.gameObject.SetActive(false);
					break;
				}
			}
		}
		uiGrid.Reposition();
	}

	#endregion

	#region "聊天框"


	/// <summary>
	/// Opens the info menu on the clicked row. Clicking the same row again does nothing. Otherwise
	/// the previous row's menu is closed, this row's menu is opened and the backdrop sprite is
	/// shown so a click elsewhere can dismiss it.
	/// </summary>
	public void FriendItemClick(GameObject objBtn)
	{
		if( m_objLastClickChatPlayer != null && m_objLastClickChatPlayer == objBtn)
			return;
		GameObject objPopMenuBtn;
		objPopMenuBtn = GuiManager.GetPanelObj(m_objLastClickChatPlayer, "LookInforPopMenu");
		if(objPopMenuBtn != null)
		{
			objPopMenuBtn.SetActive(false);
		}
		objPopMenuBtn = GuiManager.GetPanelObj(objBtn, "LookInforPopMenu");
		if(objPopMenuBtn != null)
		{
			objPopMenuBtn.SetActive(true);
		}
		GameObject objbackPop = GuiManager.GetPanelObj(this.gameObject, "PopMenuBackPanel");
		if (objbackPop != null)
		{
			GameObject objBackSp = GuiManager.GetPanelObj(objbackPop, "SpriteBack");
			if (objBackSp != null)
			{
				objBackSp.SetActive(true);
			}
		}


		m_objLastClickChatPlayer = objBtn;
	}




	//凡是点击此按钮都会消息菜单
	public void OnPopupMenuBackClick(GameObject obj)
	{

		// Closes the open row menu, hides the clicked backdrop and forgets the row.
		GameObject objPopMenuBtn;
		objPopMenuBtn = GuiManager.GetPanelObj(m_objLastClickChatPlayer, "LookInforPopMenu");
		if(objPopMenuBtn != null)
		{
			objPopMenuBtn.SetActive(false);
		}

		obj.SetActive(false);
		m_objLastClickChatPlayer = null;
	}
	
	// 发送邮件给好友
	public void SendMail2Friend(GameObject friendItem)
	{
		// Opens the mail input panel aimed at this friend. Nothing happens if the row has no id
		// text.
		UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(friendItem, "LabelGuid");
		if(null == uiGuid || string.IsNullOrEmpty(uiGuid.text))
			return;
		GameObject inputMailObj = GuiManager.GetSingel().ShowPanelObj("InputMailPanel", true);
		if(null == inputMailObj)
			return;
		InputMailPanel inputMailPanel = inputMailObj.GetComponent<InputMailPanel>();
		if(null != inputMailPanel)
		{
            inputMailPanel.itfTargetGuid = uiGuid.text;
		}
	}

	public void OnLookPlayerInforClick()
	{
		// Requests the stored player's info, then closes the menu and backdrop. If no id label is
		// found, the menu stays open.
		UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickChatPlayer, "LabelGuid");
		if(uiGuid != null)
		{
			sysFriend.SendLookTalkPlayerMsg(uiGuid.text);
			GameObject objPopMenuBtn;
			objPopMenuBtn = GuiManager.GetPanelObj(m_objLastClickChatPlayer, "LookInforPopMenu");
			if(objPopMenuBtn != null)
			{
				objPopMenuBtn.SetActive(false);
			}
			GameObject objbackPop = GuiManager.GetPanelObj(this.gameObject, "PopMenuBackPanel");
			if(objbackPop != null)
			{
				GameObject objBackSp = GuiManager.GetPanelObj(objbackPop, "SpriteBack");
				if(objBackSp != null)
				{
					objBackSp.SetActive(false);
				}
			}
			m_objLastClickChatPlayer = null;
		}
	}
	#endregion

	//点击返回按钮
	public void OnCloseFriendPanelBtnClick()
	{
		// Shows the main panel before hiding this one.
		GuiManager.GetSingel().ShowPanelObj("MainPanel", true, false, true);
		GuiManager.GetSingel().ShowPanelObj("FriendPanel", false, true, true);

	}
}
