/*
 * Drives the guild window. Players outside a guild see a guild browser, and members see a tabbed
 * set of guild sub-panels. Button presses become requests on the guild system object taken from
 * the global singleton. Start caches widgets, subscribes to three guild-system events and to the
 * player property-change event, then calls InitLockGuildStuta. Each sub-panel adds its refresh
 * method by name to baseDelegates or selfDelegates the first time it opens, and the guild-system
 * base and self change events replay those lists, so a server reply redraws every panel opened so
 * far. Countdown labels run through callbacks assigned onto the guild system, press-and-hold
 * counters run on TimerMgr timers, and OnDestroy clears the guild-system events this panel used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AnyPlay;
using System;
using AldaLio;

/// <summary>
/// Lives on the guild panel's root GameObject. Widgets are found by child object name under it, and
/// most lookups are null-checked, so a renamed child in the prefab usually just leaves its part of
/// the panel un-updated instead of throwing.
/// </summary>
public class GuildPanel : BasePanel
{
	//公会页面
	private GameObject m_objGuilded;			//已拥有公会,查询Panel
	private GameObject m_objUnGuild;			//未拥有公会,公会列表

	/// <summary>
	/// Start finds these four labels under the Public child, and RefreshMainProperty rewrites them.
	/// RefreshMainProperty writes them without null checks, so all four must exist before any
	/// player property change arrives.
	/// </summary>
	private UILabel m_uiGoldLabel;				//金币
	private UILabel m_uiDiamondLabel;			//钻石
	private UILabel m_uiFrindlysLabel;			//友情点
	private UILabel m_uiEnergyLabel;			//精力值

    /// <summary>
    /// Indexed directly by a person's profession value wherever a profession label is drawn. The
    /// array has five entries, so profession must be 0 to 4.
    /// </summary>
    private readonly string[] professions = { "*<28231>*", "*<28232>*", "*<28233>*", "*<28234>*", "*<28235>*" };
    /// <summary>
    /// Capacity of the free-level list in RefreshPosition, which starts with the eleven position
    /// levels 0 through 10.
    /// </summary>
    private readonly int Postion_Max_Count = 11;

    /// <summary>
    /// Each entry wraps a {0} placeholder in an NGUI colour tag, ready for string.Format.
    /// </summary>
    string[] m_arrayColor = { "[000000]{0}[-]", "[ffffff]{0}[-]", "[85e787]{0}[-]", "[85cfe7]{0}[-]", "[e485e7]{0}[-]", "[f1a521]{0}[-]" };

    Color NONE = new Color(1.0f, 1.0f, 1.0f);		//白色
    Color WHITE = new Color(1.0f, 1.0f, 1.0f);		//白色
    Color GREEN = new Color(0.415f, 0.78f, 0.0f);	//绿色
    Color BLUE = new Color(0.0f, 0.38f, 1.0f);		//蓝色
    Color PURPLE = new Color(0.403f, 0.129f, 0.976f);//紫色
    Color GOLD = new Color(1.0f, 0.725f, 0.0f);		//橙色
    Color YELLOW = new Color(1.0f, 0.98f, 0.09f);	//黄色

    /// <summary>
    /// Indexed by the activity's curtype in UpdatatActivityPanel. Entry 0 is the literal text None
    /// and the other three are language keys, so curtype must be 0 to 3.
    /// </summary>
    String[] m_MonsterTypes = new string[] { "None", "*<28885>*", "*<28886>*", "*<28887>*" };

    /// <summary>
    /// Frame sprite names indexed by an item's quality value in OnRefreshActivityShop. There are
    /// five entries, so quality must be 0 to 4.
    /// </summary>
    private string[] m_arrayQuality = { "base_frame64", "base_frame63", "base_frame62", "base_frame61", "base_frame60" };//装备品质颜色
    /// <summary>
    /// Step added or subtracted per tick by all four press-and-hold timers; the donation and skill
    /// counters share it. It starts at 1, becomes 101 after the first half-second of holding, then
    /// doubles every further half-second (202, 404, ...). OnReleaseDonatons sets it back to 1.
    /// </summary>
    private int m_nDonatonsRate = 1;

    /// <summary>
    /// The six permission toggles of SetPositionPanel, found once and cached by RefreshSetPosition.
    /// OnSettingPosition refuses to send while this is still null.
    /// </summary>
    private UIToggle[] weightes;
    /// <summary>
    /// Unscaled time of the press, or of the last step increase. The hold timers compare against it
    /// to decide when 0.5 s has passed.
    /// </summary>
    private float m_fDonatonsTimeTag = 0.0f;	//记录时间

    /// <summary>
    /// Carries the typed guild name from OnSubmitCreateGuild to the confirm callback
    /// OnCreateMessageCallBack, which sends it and then empties it.
    /// </summary>
    private string m_strUserInputName;          //玩家输入名字
    /// <summary>
    /// GUIDs of the members picked for the group activity. The select buttons in
    /// RefreshGroupActivity cap it at three, and it is passed as is to OnStartActivityBattle.
    /// </summary>
    private List<string> m_CacheGroupIds;       //选中小队
    /// <summary>
    /// The shop cell clicked last. Its LabelGUID child supplies the drop id for the countdown,
    /// bidding and mailing, and OnActivityClose clears it.
    /// </summary>
    private GameObject m_objCacheLastSelect;    //选中的兑换物品
    private GameDef.PublicRewardData m_Adventdata;//献祭的奖品数据
    /// <summary>
    /// Both flags must be true before the sacrifice reward is shown. Index 0 is set when the server
    /// reward arrives (OnServReward) and index 1 when the end clip finishes (OnAnimationEnd);
    /// whichever comes second shows the reward using m_Adventdata.
    /// </summary>
    bool[] m_bAdventReward = new bool[2];       //献祭奖品数据结束
    /// <summary>
    /// Set when activity data is requested. OnExiteGuildActivity sends the exit request only while
    /// this is true and then clears it, so the exit goes out at most once per entry.
    /// </summary>
    private bool bInActivity = false;           //正在公会活动中
    /// <summary>
    /// Makes RefreshUnOrLock run the member request, the summary initialization and the default-tab
    /// selection only on the first refresh that finds the player in a guild after Start.
    /// </summary>
    private bool m_bFristOpen = true;           //第一次打开界面

    /// <summary>
    /// Refresh methods registered by name and replayed together by OnBaseInfoChanged. Each
    /// registering method first searches by methodName, so a method appears at most once. Because
    /// entries hold a method name string, renaming a refresh method breaks its replay.
    /// </summary>
    List<EventDelegate> baseDelegates = new List<EventDelegate>();
    /// <summary>
    /// Same pattern as baseDelegates, replayed by OnSelfInfoChanged when the player's own guild
    /// data changes.
    /// </summary>
    List<EventDelegate> selfDelegates = new List<EventDelegate>();

    /// <summary>
    /// Tab index requested through OpenTitel; -1 means no request. LateSeleted consumes it and sets
    /// it back to -1.
    /// </summary>
    private int m_nDefultIndex = -1;
    /// <summary>
    /// The six tab toggles Background1 to Background6 under the guilded view, at indices 0 to 5 to
    /// match m_nDefultIndex.
    /// </summary>
    private UIToggle[] toggles;                 //标签
    private GameObject m_objButtonGuildShare;
    /// <summary>
    /// Countdown label of the candidate currently set as the transfer target. RefreshTransferPanel
    /// sets it and OnTransferSurplus writes it each tick; OnTransferSurplus does nothing while it
    /// is null.
    /// </summary>
    private UILabel m_uiTransferLabel;

    public GuildPanel()
    {

    }

    /// <summary>
    /// Handler for the guild system's shop-item countdown event, subscribed in OnInitActivityShop.
    /// It finds the drop whose dropid equals the selected cell's LabelGUID text and writes that
    /// drop's remaining time. With no selected cell, no shop data or no matching drop, the label
    /// keeps its text.
    /// </summary>
    private void OnLastItemSurplusTime(List<GameDef.GuildActivityDropDataForClient> shopData)
    {
        GameObject objShop = GuiManager.GetPanelObj(gameObject, "ActiveShopPanel");
        if (objShop != null && m_objCacheLastSelect != null && shopData != null)
        {
            UILabel surplusTile = GuiManager.GetComponentOnParent<UILabel>(objShop, "LabelSurplusTime");
            UILabel uiTargetId = GuiManager.GetComponentOnParent<UILabel>(m_objCacheLastSelect, "LabelGUID");
            if (surplusTile != null && uiTargetId != null)
            {
                GameDef.GuildActivityDropDataForClient dropData = shopData.Find(temp => temp.dropid.CompareTo(uiTargetId.text) == 0);
                if (dropData != null)
                {
                    string surplusFormat = "*<28960>*";
                    int nDay = 0;
                    int nHour = 0;
                    int nMin = 0;
                    int nSecond = 0;
                    // A zero or negative endpricetime leaves all four parts at 0. Example: 93784 s
                    // gives 1 day, 7384 s left over gives 2 hours, 93784 % 3600 = 184 gives 3
                    // minutes, and 93784 % 60 gives 4 seconds.
                    if (dropData.endpricetime > 0)
                    {
                        nDay = dropData.endpricetime / (1 * 24 * 60 * 60);
                        nHour = (dropData.endpricetime % (1 * 24 * 60 * 60)) / (1 * 60 * 60);
                        nMin = (dropData.endpricetime % (1 * 60 * 60)) / (1 * 60);
                        nSecond = dropData.endpricetime % (1 * 60);
                    }
                    // The language key is first resolved to its format text; string.Format then
                    // fills it with day, hour, minute and second in that order.
                    DataManager.GetSingel().AdaptationLabelLanguage(ref surplusFormat);
                    surplusFormat = string.Format(surplusFormat, nDay, nHour, nMin, nSecond);
                    surplusTile.text = surplusFormat;
                }
            }
        }
    }

	/// <summary>
	/// Unity start hook. Each widget field is looked up only while still null, so earlier values
	/// are kept. Order matters: m_objGuilded has to be found before the share button and tab
	/// toggles under it, and the property labels before RefreshMainProperty writes them.
	/// InitLockGuildStuta then chooses the visible view before the event subscriptions are made.
	/// </summary>
	void Start()
	{
        // Reset on every Start so the first in-guild refresh runs the one-time initialization in
        // RefreshUnOrLock again.
        m_bFristOpen = true;
        // Created here rather than at the field, so OnInitActivityData and RefreshGroupActivity
        // depend on Start having run.
        m_CacheGroupIds = new List<string>();
		if(m_objGuilded == null)
		{
			m_objGuilded = GuiManager.GetPanelObj( gameObject, "Guilded");
		}
		
		if(m_objUnGuild == null)
		{
			m_objUnGuild = GuiManager.GetPanelObj( gameObject, "UnGuild");
		}
        GameObject objPublic = GuiManager.GetPanelObj(gameObject, "Public");
		
		if(m_uiGoldLabel == null)
		{
            m_uiGoldLabel = GuiManager.GetComponentOnParent<UILabel>(objPublic, "LabelGold");
		}
		
		if(m_uiDiamondLabel == null)
		{
            m_uiDiamondLabel = GuiManager.GetComponentOnParent<UILabel>(objPublic, "LabelDiamond");
		}
		
		if(m_uiFrindlysLabel == null)
		{
            m_uiFrindlysLabel = GuiManager.GetComponentOnParent<UILabel>(objPublic, "LabelAiXin");
		}
		
		if(m_uiEnergyLabel == null)
		{
            m_uiEnergyLabel = GuiManager.GetComponentOnParent<UILabel>(objPublic, "LabelActivity");
		}

        if (m_objButtonGuildShare == null)
        {
            m_objButtonGuildShare = GuiManager.GetPanelObj(m_objGuilded, "ButtonGuildShare");
        }

        // Built once, and only when the guilded view exists. LateSeleted indexes this array
        // directly.
        if (toggles == null && m_objGuilded != null)
        {
            toggles = new UIToggle[6];
            toggles[0] = GuiManager.GetComponentOnParent<UIToggle>(m_objGuilded, "Background1");
            toggles[1] = GuiManager.GetComponentOnParent<UIToggle>(m_objGuilded, "Background2");
            toggles[2] = GuiManager.GetComponentOnParent<UIToggle>(m_objGuilded, "Background3");
            toggles[3] = GuiManager.GetComponentOnParent<UIToggle>(m_objGuilded, "Background4");
            toggles[4] = GuiManager.GetComponentOnParent<UIToggle>(m_objGuilded, "Background5");
            toggles[5] = GuiManager.GetComponentOnParent<UIToggle>(m_objGuilded, "Background6");
        }
		
		RefreshMainProperty();

		//状态监控
		InitLockGuildStuta();

		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null)
		{
			// These += subscriptions are cleared in OnDestroy by assigning null, not by -=.
			sys.OnQueryGuildResoultEvent += OnRefreshQueryGuildResould;
			sys.OnGuildBaseDataChangedEvent += OnBaseInfoChanged;
			sys.OnGuildSelfDataChangedEvent += OnSelfInfoChanged;
		}

        // Receives property changes for any entity; OnMainPlayerPropertyChangedCallBack filters
        // them down to the main player and four property types.
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack);

        if (m_objButtonGuildShare != null )
        {
            m_objButtonGuildShare.SetActive(true);
        }
	}

    /// <summary>
    /// Redraws the currency labels only when the event's entity is the main player object
    /// (reference comparison) and the changed property is gold, diamond, love or mobility. Any
    /// other event is ignored.
    /// </summary>
    private void OnMainPlayerPropertyChangedCallBack(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange eventData = baseEvent as tagEntityDynPropertChange;
        if (eventData != null)
        {
            Player player = Global.GetSingel().itfMianPlayer;
            if (eventData.entityTarget == player)
            {
                if (eventData.eType.Equals(ePlayerDynPropert.Gold) || eventData.eType.Equals(ePlayerDynPropert.Diamond)
                    || eventData.eType.Equals(ePlayerDynPropert.Love) || eventData.eType.Equals(ePlayerDynPropert.Mobility))
                {
                    RefreshMainProperty();
                }
            }
        }
    }

	/// <summary>
	/// Refreshes the view from the guild system's self info, then adds itself to baseDelegates
	/// once. Every later base-data change reruns it and can switch between the guilded and
	/// unguilded views. Without a guild system it does nothing.
	/// </summary>
	private void InitLockGuildStuta()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null)
		{
			RefreshUnOrLock(sys.itfSelfInfo);
			// The name lookup keeps the registration single even though this method runs again on
			// every base-data change.
			EventDelegate temp = baseDelegates.Find(temp1 =>temp1.methodName.CompareTo("InitLockGuildStuta") == 0);
			
			if(temp == null)
			{
				temp = new EventDelegate(this, "InitLockGuildStuta");
				
				baseDelegates.Add(temp);
			}
		}
	}

	/// <summary>
	/// Guild base-data change handler. It runs every method registered in baseDelegates, which
	/// redraws each panel opened so far; every replayed refresh rereads the guild system rather
	/// than taking data from the event.
	/// </summary>
	private void OnBaseInfoChanged(tagSelfGuildInfo info)
	{
		EventDelegate.Execute(baseDelegates);
	}

	/// <summary>
	/// Guild self-data change handler; it replays selfDelegates in the same way.
	/// </summary>
	private void OnSelfInfoChanged(tagPersonInfo info)
	{
		EventDelegate.Execute(selfDelegates);
	}

	/// <summary>
	/// Shows exactly one of the two root views, based on IsGuilder. In a guild it drops the
	/// guild-list refresher and, on first open only, requests members, initializes the summary and
	/// schedules the default tab. Outside a guild it registers RefreshUnGuildsListCallBack once,
	/// requests guild data on that first registration, and redraws the list on every call. selfInfo
	/// is dereferenced at once, so it must not be null.
	/// </summary>
	private void RefreshUnOrLock(tagSelfGuildInfo selfInfo)
	{		
		m_objGuilded.gameObject.SetActive(selfInfo.IsGuilder);
		m_objUnGuild.gameObject.SetActive(!selfInfo.IsGuilder);
		
		// The guild list sub-panel is forced visible on each refresh, whichever unguilded
		// sub-panel was shown last.
		GameObject objUnGuilds = GuiManager.GetPanelObj(m_objUnGuild ,"GuildListPanel");
		
		if(objUnGuilds != null)
		{
			objUnGuilds.SetActive(true);
		}
		
		EventDelegate temp = baseDelegates.Find(temp1 =>temp1.methodName.CompareTo("RefreshUnGuildsListCallBack") == 0);
		
		// After joining a guild the list refresher is removed, so later base-data changes stop
		// redrawing the hidden guild list.
		if(selfInfo.IsGuilder)
		{
			if(temp != null)
			{
				baseDelegates.Remove(temp);
			}

            if (m_bFristOpen)
            {
                InitPersion();
                InitConclusion();
                // The tab switch is deferred by a coroutine on the global GameMainObj so it runs
                // at end of frame. It needs the toggles array built in Start.
                if (m_nDefultIndex >= 0)
                {
                    GameMainObj.GetSingel().StartCoroutine(LateSeleted());
                }
                m_bFristOpen = false;
            }
            
		}
		else
		{
			// A null temp means the list refresher is not registered yet: this is the first
			// unguilded refresh, or the first one since leaving a guild. Guild data is requested
			// from the server only then.
			if(temp == null)
			{
				temp = new EventDelegate(this, "RefreshUnGuildsListCallBack");
				
				baseDelegates.Add(temp);
				
				OnInitGuildList();
			}
			
			// Runs on every call, so the list matches the current selfInfo even when no request
			// was sent.
			RefreshUnGuildsList(selfInfo);
		}
	}

    /// <summary>
    /// Waits until end of frame, checks the requested tab toggle and fires its UIEventTrigger
    /// onClick delegates, so the tab opens as if clicked. m_nDefultIndex must be 0 to 5 here; it is
    /// reset to -1 afterwards so the tab is not forced again.
    /// </summary>
    IEnumerator LateSeleted()
    {
        yield return new WaitForEndOfFrame();
        toggles[m_nDefultIndex].value = true;
        UIEventTrigger trigger = toggles[m_nDefultIndex].GetComponent<UIEventTrigger>();
        if (trigger != null)
        {
            EventDelegate.Execute(trigger.onClick);
        }
        m_nDefultIndex = -1;
    }

	/// <summary>
	/// Handler for guild search results. It hides the template, clears the search scroll view and
	/// adds one delayed item per result. A null or empty result shows the no-result label instead.
	/// If any of the three widgets is missing, nothing changes.
	/// </summary>
	private void OnRefreshQueryGuildResould(List<tagOtherGuildInfo> resoult)
	{
		UIScorllViewEx scrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objUnGuild,"GuildQueryScrollView");
		GameObject guildInfoTemp = GuiManager.GetPanelObj(m_objUnGuild,"GuildQueryInfoTemp");
		GameObject uiLableUnReousult = GuiManager.GetPanelObj(m_objUnGuild,"LabelQueryUnresoult");
		
		if(scrollView != null && guildInfoTemp != null && uiLableUnReousult != null)
		{
			guildInfoTemp.SetActive(false);
			scrollView.ClearAllItem();
			
			if(resoult != null && resoult.Count > 0)
			{
				uiLableUnReousult.SetActive(false);
				
				for(int i = 0; i < resoult.Count; i ++)
				{
					// Copied into a loop-local variable so each lambda captures its own entry; the
					// scroll view runs the delegate later, when it builds the item.
					tagOtherGuildInfo guildInfo = resoult[i];
					
					OnItemUpdateFucAutoInit updateDelegate = objItem => 
					{
						if(guildInfo != null && objItem != null)
						{
							UpdataGuildInfo(scrollView, guildInfo, objItem);
						}
					};

                    scrollView.AddItemDelayEx(guildInfoTemp, updateDelegate, "DefaultItem", null);
				}
			}
			else
			{
				uiLableUnReousult.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Fills one guild row with the VIP sprite, the name, the president line, the member count as
	/// cur/max, and the guild GUID in a label the row's handlers can read. It shows either the
	/// apply button or the cancel button. The scale reset and ResetPosition run even when a widget
	/// is missing.
	/// </summary>
	private void UpdataGuildInfo(UIScorllViewEx scrollView , tagOtherGuildInfo guildInfo, GameObject objItem)
	{
		UISprite spriteVip = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteVipIcon");
		UILabel uiGuildName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuildName");
		UILabel uiPresidentName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelPresidentName");
		UILabel uiPersionNums = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelMemberInfo");
		UILabel uiGuildGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuildGUID");
		GameObject objApply = GuiManager.GetPanelObj(objItem,"ButtonToApply");
		GameObject objCanel = GuiManager.GetPanelObj(objItem,"ButtonToCancel");
		
		if(spriteVip != null && uiGuildName != null && uiPresidentName != null && uiPersionNums != null && objApply != null && objCanel != null && uiGuildGuid != null)
		{
			// Example: a VIP guild gets base_AssocVIP and any other guild gets icon_AssocVIP.
			spriteVip.spriteName = guildInfo.bVip ? "base_AssocVIP" : "icon_AssocVIP";
			uiGuildName.text = guildInfo.guildName;
            uiPresidentName.text = "*<28792>*:  " + guildInfo.president;
            uiPersionNums.text = guildInfo.curCount + "/" + guildInfo.maxCount;
			// Exactly one of the two buttons is active: a guild already applied to shows cancel,
			// and any other guild shows apply.
			objApply.SetActive(!guildInfo.bToApply);
			objCanel.SetActive(guildInfo.bToApply );
			// The GUID is stored in a label so a handler taking a UILabel, such as OnToApplyGuild
			// or OnCanelGuid, can read which guild the row is for.
			uiGuildGuid.text = guildInfo.guid;
		}

		// Scale and scroll position are reset after every row fill.
		objItem.transform.localScale = Vector3.one;
		scrollView.ResetPosition();
	}

	/// <summary>
	/// Redraws the recommended guild list from selfInfo.otheies and the create-cost label. It first
	/// clears the in-guild countdown callbacks through UnAbelHasGuildEvent; in this panel it is
	/// reached only from the unguilded branch of RefreshUnOrLock.
	/// </summary>
	private void RefreshUnGuildsList(tagSelfGuildInfo selfInfo)
	{
        UnAbelHasGuildEvent();
		UIScorllViewEx scrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objUnGuild,"GuildScrollView");
		GameObject guildInfoTemp = GuiManager.GetPanelObj(m_objUnGuild,"GuildInfoTemp");
		
		if(scrollView != null && guildInfoTemp != null )
		{
			guildInfoTemp.SetActive(false);
			scrollView.ClearAllItem();
			
			if(selfInfo.otheies != null && selfInfo.otheies.Count >= 0)
			{
				for(int i = 0; i < selfInfo.otheies.Count; i ++)
				{
					// Per-iteration copy for the delayed delegate, as in
					// OnRefreshQueryGuildResould.
					tagOtherGuildInfo guildInfo = selfInfo.otheies[i];

					OnItemUpdateFucAutoInit updateDelegate = objItem => 
					{
						if(guildInfo != null && objItem != null)
						{
							UpdataGuildInfo(scrollView, guildInfo, objItem);
						}
					};

                    scrollView.AddItemDelayEx(guildInfoTemp, updateDelegate, "DefaultItem", null);
				}
			}
			
			GameObject objCreatePanel = GuiManager.GetPanelObj(m_objUnGuild, "GuildCreatePanel");
			
			if(objCreatePanel != null)
			{
				UILabel uiCounstLabel = GuiManager.GetComponentOnParent<UILabel>(objCreatePanel, "LabelCounst");
				if(uiCounstLabel != null)
				{
					// creatGuild is the same gold cost that OnSubmitCreateGuild checks; the
					// language key is appended after the number.
					uiCounstLabel.text = selfInfo.creatGuild + "*<28796>*";
				}
			}
		}
	}

	/// <summary>
	/// Registered in baseDelegates while the player is outside a guild. It reruns RefreshUnOrLock,
	/// so a base-data change that puts the player into a guild swaps the views.
	/// </summary>
	private void RefreshUnGuildsListCallBack()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null)
		{
			RefreshUnOrLock(sys.itfSelfInfo);
		}
	}

	/// <summary>
	/// Writes gold, diamond, love and mobility from the main player's dynamic properties. Love is
	/// shown against a fixed 999 and mobility against 20, for example 35/999 and 12/20. The labels
	/// are not null-checked, so Start must have found all four.
	/// </summary>
	private void RefreshMainProperty()
	{
        Player player = Global.GetSingel().itfMianPlayer;
		
		if(player != null)
		{
            m_uiGoldLabel.text = player.itfDynPropert.ToString(ePlayerDynPropert.Gold);
            m_uiDiamondLabel.text = player.itfDynPropert.ToString(ePlayerDynPropert.Diamond);
            m_uiFrindlysLabel.text = player.itfDynPropert.ToString(ePlayerDynPropert.Love) + "/999";
            m_uiEnergyLabel.text = player.itfDynPropert.ToString(ePlayerDynPropert.Mobility) + "/20";
		}
	}

	/// <summary>
	/// Opens the member list. It requests the members and registers UpdataPersionList, so the list
	/// is drawn when the resulting base-data change arrives.
	/// </summary>
	public void InitPersionListPanel()
	{
		InitPersion();
		EventDelegate temp = baseDelegates.Find(temp1 =>temp1.methodName.CompareTo("UpdataPersionList") == 0);
		
		if(temp == null)
		{
			temp = new EventDelegate(this, "UpdataPersionList");
			
			baseDelegates.Add(temp);
		}
	}

	/// <summary>
	/// Defers the redraw to end of frame through a coroutine on GameMainObj rather than on this
	/// panel.
	/// </summary>
	private void UpdataPersionList()
	{
        GameMainObj.GetSingel().StartCoroutine(LataUpdataPersionList());
	}

	/// <summary>
	/// The guild system is read after the wait, so the redraw uses whatever data is current at that
	/// point.
	/// </summary>
	IEnumerator LataUpdataPersionList()
    {
        yield return new WaitForEndOfFrame();
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;

		if(sys != null && sys.itfSelfInfo != null)
		{
			RefreshPersonList(sys.itfSelfInfo);
		}
	}

	/// <summary>
	/// Opens the guild summary. It draws it now from cached data, which also registers
	/// UpdataConclusion for replay, then requests the guild log and, for non-presidents only,
	/// permission data. sys.itfSelfInfo is read without a null check here, so it must be set.
	/// </summary>
	public void InitConclusion()
	{
		UpdataConclusion();
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null)
		{
			sys.OnC2SInitGuildLog();
			// OnClickMoreOperat and RefreshSelfPositionAgin make the same president check before
			// OnC2SInitWeight.
			if(!sys.itfSelfInfo.IsPresident)
			{
				sys.OnC2SInitWeight();
			}
		}
	}

	/// <summary>
	/// Registers itself before drawing, so it is replayed on every base-data change even when self
	/// info is not available on the first call.
	/// </summary>
	private void UpdataConclusion()
	{
		EventDelegate temp = baseDelegates.Find(temp1 =>temp1.methodName.CompareTo("UpdataConclusion") == 0);
		
		if(temp == null)
		{
			temp = new EventDelegate(this, "UpdataConclusion");
			
			baseDelegates.Add(temp);
		}

		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null && sys.itfSelfInfo != null)
		{
			RefreshConclusion(sys.itfSelfInfo);
		}
	}

	/// <summary>
	/// Draws the fight tab from cached data, registers UpdataFight for replay, then asks the guild
	/// system to initialize fight data; the next base-data change reruns UpdataFight.
	/// </summary>
	public void InitGuildFight()
	{
		UpdataFight();
		
		EventDelegate temp = baseDelegates.Find(temp1 =>temp1.methodName.CompareTo("UpdataFight") == 0);
		
		if(temp == null)
		{
			temp = new EventDelegate(this, "UpdataFight");
			
			baseDelegates.Add(temp);
		}
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null)
		{
			sys.OnInitGuildFight();
		}
	}

	private void UpdataFight()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null && sys.itfSelfInfo != null)
		{
			RefreshGuildFight(sys.itfSelfInfo);
		}
	}

	/// <summary>
	/// Requests skill data first, then draws from the cache. UpdataGuildSkill registers itself, so
	/// the next base-data change redraws the list.
	/// </summary>
	public void InitGuildSkill()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null)
		{
			sys.OnC2SInitGuildSkill();
		}

		UpdataGuildSkill();
	}

	private void UpdataGuildSkill()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null && sys.itfSelfInfo != null)
		{
			RefreshGuildSkill(sys.itfSelfInfo);
		}

		EventDelegate temp = baseDelegates.Find(temp1 =>temp1.methodName.CompareTo("UpdataGuildSkill") == 0);
		
		if(temp == null)
		{
			temp = new EventDelegate(this, "UpdataGuildSkill");
			
			baseDelegates.Add(temp);
		}
	}

	/// <summary>
	/// Draws the skill tab: the shared guild header (name, VIP marker, guild honour, own honour,
	/// member count) followed by one delayed item per entry in selfInfo.skillList. An item's
	/// training button is enabled only if the player's position holds E_Upgrade_Skill, and it is
	/// hidden once the skill is maxed.
	/// </summary>
	private void RefreshGuildSkill(tagSelfGuildInfo selfInfo)
	{
		GameObject objGuildSkill = GuiManager.GetPanelObj(gameObject, "SkillListPanel");
		if(objGuildSkill != null)
		{
			UILabel uiGuildName = GuiManager.GetComponentOnParent<UILabel>(objGuildSkill,"LabelGuildName");
			BoxCollider vipSprite = GuiManager.GetComponentOnParent<BoxCollider>(objGuildSkill,"SpriteUnVip");
			UILabel uiGuildHonor = GuiManager.GetComponentOnParent<UILabel>(objGuildSkill,"LabelGuildHonorVal");
			UILabel uiSelfHonor = GuiManager.GetComponentOnParent<UILabel>(objGuildSkill,"LabelSelfHonorVal");
			UILabel uiGuildersNum = GuiManager.GetComponentOnParent<UILabel>(objGuildSkill,"LabelCurMax");

            // This header block repeats in RefreshGuildFight, RefreshPersonList,
            // RefreshConclusion, UpdatatActivityPanel and RefreshAdventPanel. The SpriteUnVip
            // object is active while the guild is not VIP, but its collider is enabled only for
            // the president, so only the president can click it.
            if (uiGuildName != null && vipSprite != null && uiGuildersNum != null && uiGuildHonor != null && uiSelfHonor != null && selfInfo.selfGuild != null)
            {
                uiGuildName.text = selfInfo.selfGuild.guildName;
                vipSprite.gameObject.SetActive(!selfInfo.selfGuild.bVip);
                vipSprite.enabled = selfInfo.IsPresident && !selfInfo.selfGuild.bVip;
                uiGuildHonor.text = selfInfo.selfGuild.guildHonor + "";
                uiSelfHonor.text = selfInfo.selfPersionInfo.selfHonor + "";
                uiGuildersNum.text = selfInfo.selfGuild.curCount + "/" + selfInfo.selfGuild.maxCount;
            }

			UIScorllViewEx scrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(objGuildSkill, "ScrollViewSkillList");
			GameObject objItemTemp = GuiManager.GetPanelObj(objGuildSkill, "SkillTemp");

			if(objItemTemp != null)
			{
				objItemTemp.SetActive(false);
			}

			// The skill list needs only the scroll view and template; selfGuild and its members are not read here.
			if(scrollView != null && objItemTemp != null)
			{
				scrollView.ClearAllItem();

				if(selfInfo.skillList != null && selfInfo.skillList.Count > 0)
				{
					for(int i = 0 ; i < selfInfo.skillList.Count; i ++)
					{
						tagGuildSkillInfo skillInfo = selfInfo.skillList[i];

						OnItemUpdateFucAutoInit updateDelegate = (objItem) => 
						{
							if(skillInfo != null && objItem != null)
							{
								UISprite spriteSkillIcon = GuiManager.GetComponentOnParent<UISprite>(objItem, "UITextureIcon");
								UILabel uiSkillName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSkillName");
								UILabel uiCurSkillLevel = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLevel");
								UILabel uiSkillExpPec = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelExpPerc");
								UISlider uiSkillExpBar = GuiManager.GetComponentOnParent<UISlider>(objItem, "ExpBar");
								UILabel uiSkillDescription = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelDescription");
								UIButton uiButtonSkillUp = GuiManager.GetComponentOnParent<UIButton>(objItem, "ButtonTraining");
								UILabel uiSkillId = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSkillId");

								if(spriteSkillIcon != null && uiSkillName != null && uiCurSkillLevel != null && uiSkillExpPec != null && uiSkillExpBar != null && uiSkillDescription != null && uiButtonSkillUp != null && uiSkillId != null)
								{
									spriteSkillIcon.spriteName = skillInfo.skillIcon;
									// Skill name and description are wrapped in the same *<...>*
									// form used by the literal text keys in this file.
									uiSkillName.text = "*<" + skillInfo.skillName + ">*";
									uiCurSkillLevel.text = "Lv." + skillInfo.level;
                                    // A maxed skill, or one with maxExp 0, shows 100% and a full
                                    // bar, which also avoids dividing by zero. Otherwise the ratio
                                    // is rounded to two places and scaled. Example: curExp 30 of
                                    // maxExp 120 gives 0.25, shown as 25%.
                                    uiSkillExpPec.text = skillInfo.bMax || skillInfo.maxExp == 0 ? "100%" : Math.Round(skillInfo.curExp / skillInfo.maxExp, 2) * 100 + "%";
									
                                    uiSkillExpBar.value = skillInfo.bMax || skillInfo.maxExp == 0 ? 1 : skillInfo.curExp / skillInfo.maxExp;
									uiSkillDescription.text = "*<" + skillInfo.description + ">*";
									// The hidden id label holds nextId, not skillId; the item name
									// below carries skillId.
									uiSkillId.text = skillInfo.nextId + "";
                                    uiButtonSkillUp.isEnabled = (selfInfo.selfPersionInfo != null && selfInfo.selfPersionInfo.selfPosition != null && selfInfo.selfPersionInfo.selfPosition.wightes.Contains(eWeightInfo.E_Upgrade_Skill));
                                    bool temp = skillInfo.bMax || skillInfo.maxExp == 0;
                                    uiButtonSkillUp.gameObject.SetActive(!temp);
                                    objItem.name = "Skill-" + skillInfo.skillId;
								}
							}
						};

                        scrollView.AddItemDelayEx(objItemTemp, updateDelegate, "DefaultItem", null);
					}
				}
			}
		}
	}

	/// <summary>
	/// Requests position and member data, then registers RefreshPositionDelegate so the position
	/// editor is drawn on the next base-data change. It draws nothing itself.
	/// </summary>
	public void InitPositionPanel()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null)
		{
			sys.OnC2SInitPosition();
			sys.OnC2SInitGuildMember();
		}

		EventDelegate temp = baseDelegates.Find(temp1 =>temp1.methodName.CompareTo("RefreshPositionDelegate") == 0);
		
		if(temp == null)
		{
			temp = new EventDelegate(this, "RefreshPositionDelegate");
			
			baseDelegates.Add(temp);
		}
	}

	private void RefreshPositionDelegate()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null)
		{
			RefreshPosition(sys.itfSelfInfo);
		}
	}

	/// <summary>
	/// Fills one position row: the delete button is shown for any level above 0, the open button is
	/// hidden, and the name, child count and six permission toggles are set. If any of
	/// ToggleWeight1 to ToggleWeight6 is missing, it returns before writing the name or count.
	/// </summary>
	private void OnRefreshPositionItem(tagGuildPosition info, GameObject positionTemp)
	{
		//职位名称
		//职位等级
		//孩子数
		//拥有权限
		if(info != null)
		{
			UILabel uiPositionName = GuiManager.GetComponentOnParent<UILabel>( positionTemp,"LabelWeightName");
			UILabel uiChildCount = GuiManager.GetComponentOnParent<UILabel>(positionTemp, "LabelChildCount"); 
			GameObject objOpenWeight = GuiManager.GetPanelObj(positionTemp, "ButtonOpenWeight");
			GameObject objDeleteWeight = GuiManager.GetPanelObj(positionTemp, "ButtonDeleteWeight");
			GameObject objToEidtWeight = GuiManager.GetPanelObj(positionTemp, "ButtonToEidt");

			if(info.positionLevel > 0)
			{
				objDeleteWeight.SetActive(true);
			}

			objOpenWeight.SetActive(false);

            UIToggle[] pweightes = new UIToggle[6];
            // Toggle i (1-based in the child name) goes to slot i-1, and RefreshWeightGroup maps
            // slot i-1 to permission value i-1.
            for (int i = 1; i <= pweightes.Length; i++)
            {
                UIToggle toggle = GuiManager.GetComponentOnParent<UIToggle>(positionTemp, "ToggleWeight" + i);
                if (toggle == null)
                {
                    pweightes = null;
                    return;
                }
                pweightes[i - 1] = toggle;
            }

			if(uiPositionName != null && uiChildCount != null && pweightes != null&& objToEidtWeight != null)
			{
				uiPositionName.text = info.positionName;
                uiChildCount.text = info.curChildCount + "";
				RefreshWeightGroup(pweightes, info.wightes);
				objToEidtWeight.SetActive(true);
			}
		}
	}

	//刷新公会职位Panel
	public void RefreshPosition(tagSelfGuildInfo selfInfo)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		GameObject positionPanel = GuiManager.GetPanelObj(gameObject, "EditWeightPanel");

		if( positionPanel != null && sys != null && sys.itfSelfInfo != null && sys.itfSelfInfo.positionList != null)
		{
			UIScorllViewEx scrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(positionPanel, "ScrollViewEditWeight");
			GameObject objItemTemp = GuiManager.GetPanelObj(positionPanel ,"SpriteWeightTemp");

			if(scrollView != null && objItemTemp != null)
			{
				objItemTemp.SetActive(false);
				scrollView.ClearAllItem();

				// Starts with all eleven levels 0 to 10; each existing position removes its own
				// level, so the free levels remain. Example: positions at levels 0, 1 and 4 leave
				// 2, 3 and 5 to 10, which is eight free rows.
				List<int> leftPostions = new List<int>(Postion_Max_Count);
				leftPostions.Add(0);
				leftPostions.Add(1);
				leftPostions.Add(2);
				leftPostions.Add(3);
				leftPostions.Add(4);
				leftPostions.Add(5);
				leftPostions.Add(6);
				leftPostions.Add(7);
				leftPostions.Add(8);
				leftPostions.Add(9);
				leftPostions.Add(10);
				foreach(tagGuildPosition info in sys.itfSelfInfo.positionList)
				{
					GameObject positionTemp = Instantiate(objItemTemp) as GameObject;

					if(positionTemp != null)
					{
						UILabel uiPositionLevel = GuiManager.GetComponentOnParent<UILabel>(positionTemp, "LabelPositionLevel");

						if(uiPositionLevel != null)
						{
                            uiPositionLevel.text = info.positionLevel + "";
						}

						positionTemp.name = "Position-" + info.positionLevel;//保存对应职位Id
						positionTemp.SetActive(true);
						scrollView.AddItem(positionTemp);
						OnRefreshPositionItem(info, positionTemp);
						// List.Remove removes the first matching value. A level outside 0 to 10,
						// or a level already removed, is simply not found and leaves the list
						// unchanged.
						leftPostions.Remove(info.positionLevel);
					}
				}

                // Free-level rows get only their level label, with no name or permissions, so they
                // appear as empty slots.
                for (int i = 0; i < leftPostions.Count; i++)
				{
					GameObject positionTemp = Instantiate(objItemTemp) as GameObject;
					
					if(positionTemp != null)
					{
						UILabel uiPositionLevel = GuiManager.GetComponentOnParent<UILabel>(positionTemp, "LabelPositionLevel");
						
						if(uiPositionLevel != null)
						{
                            uiPositionLevel.text = leftPostions[i] + "";
						}
						
						positionTemp.name = "Position-" + leftPostions[i];//保存对应职位Id
						positionTemp.SetActive(true);
						scrollView.AddItem(positionTemp);
					}

                    // With no free levels (all eleven used), the scroll view is not reset here.
                    scrollView.ResetPosition();
				}
			}
		}
	}

	/// <summary>
	/// Draws the fight tab in four blocks: the header, last week's rank row, the fight history
	/// list, and the player's own fight card with the remaining fight count. The blocks after the
	/// header assume fightPanel and the guild system exist.
	/// </summary>
	private void RefreshGuildFight(tagSelfGuildInfo selfInfo)
	{
		GuildSys guildSys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		GameObject fightPanel = GuiManager.GetPanelObj(gameObject, "FightPanel");

		if(fightPanel != null && guildSys != null && guildSys.itfSelfInfo != null)
		{
			UILabel uiGuildName = GuiManager.GetComponentOnParent<UILabel>( fightPanel,"LabelGuildName");
			BoxCollider vipSprite = GuiManager.GetComponentOnParent<BoxCollider>(fightPanel,"SpriteUnVip");
			UILabel uiGuildHonor = GuiManager.GetComponentOnParent<UILabel>(fightPanel,"LabelGuildHonorVal");
			UILabel uiSelfHonor = GuiManager.GetComponentOnParent<UILabel>(fightPanel,"LabelSelfHonorVal");
			UILabel uiGuildersNum = GuiManager.GetComponentOnParent<UILabel>(fightPanel,"LabelCurMax");

            if (uiGuildName != null && vipSprite != null && uiGuildersNum != null && uiGuildHonor != null && uiSelfHonor != null && selfInfo.selfGuild != null)
            {
                uiGuildName.text = selfInfo.selfGuild.guildName;
                vipSprite.gameObject.SetActive(!selfInfo.selfGuild.bVip);
                vipSprite.enabled = selfInfo.IsPresident && !selfInfo.selfGuild.bVip;
                uiGuildHonor.text = selfInfo.selfGuild.guildHonor + "";
                uiSelfHonor.text = selfInfo.selfPersionInfo.selfHonor + "";
                uiGuildersNum.text = selfInfo.selfGuild.curCount + "/" + selfInfo.selfGuild.maxCount;
            }
		}

		UILabel uiRankValue = GuiManager.GetComponentOnParent<UILabel>(fightPanel, "LabelRankVal");
		UILabel uiBaseValue = GuiManager.GetComponentOnParent<UILabel>(fightPanel, "LabelBaseNum");
		UILabel uiLightValue = GuiManager.GetComponentOnParent<UILabel>(fightPanel, "LabelLightNum");
		UILabel uiDarkValue = GuiManager.GetComponentOnParent<UILabel>(fightPanel, "LabelDarkNum");

		if(uiRankValue != null && uiBaseValue != null && uiLightValue != null && uiDarkValue != null && guildSys.itfCacheFightInfos != null)
		{

			// Picks the cached ranking entry whose rank equals the guild's lastWeekRank. If none
			// matches, the four labels keep their old text.
			GameDef.GuildPvpRankInfoForClient info = guildSys.itfCacheFightInfos.Find(temp => temp.rank == guildSys.itfSelfInfo.lastWeekRank);

			if(info != null)
			{
				uiRankValue.text = "NO." + info.rank;
                uiBaseValue.text = info.ldbadge + ""; ;//临时公会勋章(为公会勋章转换)
                uiLightValue.text = info.lightbadge + "";
                uiDarkValue.text = info.darkbadge + "";
			}
		}

		UITextList labelHistory = GuiManager.GetComponentOnParent<UITextList>(fightPanel, "LabelHistory");

		if(labelHistory != null)
		{
			// The list is cleared first so it shows exactly the current cache. Each line is the
			// formatted fight time in the ff1212 colour, followed by the info text in 000000.
			labelHistory.Clear();
			List<GameDef.PlayerGuildPvpInfo> cacheHistory = guildSys.itfCacheHistory;

			if(cacheHistory != null)
			{
				for(int i = 0; i < cacheHistory.Count; i ++)
				{
					GameDef.PlayerGuildPvpInfo info = cacheHistory[i];
					
					string context = string.Empty;
					context += "[ff1212]" + Global.GetTime(info.fighttime) + "[-]" + "[000000] " + info.info + "[-]";
					labelHistory.Add(context);
				}
			}
		}

		UISprite spriteHead = GuiManager.GetComponentOnParent<UISprite>( fightPanel,"SpriteHeadIcon");
		UILabel uiPosName = GuiManager.GetComponentOnParent<UILabel>(fightPanel,"LabelPosName");
		UILabel uiUserName = GuiManager.GetComponentOnParent<UILabel>(fightPanel,"LabelPlayerName");
		UILabel uiUserLevel = GuiManager.GetComponentOnParent<UILabel>(fightPanel,"LabelPlayerLv");
		UILabel uiUserProfession = GuiManager.GetComponentOnParent<UILabel>(fightPanel,"LabelPlayerProfession");
		UILabel uiBaseToatleCount = GuiManager.GetComponentOnParent<UILabel>(fightPanel,"LabelLightCount");
		UILabel uiLightToatlCount = GuiManager.GetComponentOnParent<UILabel>(fightPanel,"LabelDarkCount");
		UILabel uiUserHasFightCount = GuiManager.GetComponentOnParent<UILabel>(fightPanel,"LabelHasedCount");
		UIButton buttonFight = GuiManager.GetComponentOnParent<UIButton>(fightPanel,"ButtonStartFight");

		if(spriteHead != null && uiPosName != null && uiUserName != null && uiUserLevel != null && uiUserProfession != null && uiBaseToatleCount != null && uiLightToatlCount != null && uiUserHasFightCount != null && buttonFight != null)
		{
            tagPersonInfo selfPersion = guildSys.itfSelfInfo.selfPersionInfo;
            spriteHead.spriteName = GuiManager.GetSingel().GetHeadPic(selfPersion.profession, selfPersion.sex);
            uiPosName.text = selfPersion.positionName;
			uiUserLevel.text = "LV" + selfPersion.level;
			uiUserName.text = selfPersion.userName;
            // The professions lookup needs profession in the range 0 to 4.
            uiUserProfession.text = professions[selfPersion.profession];
            // The widget names decide the mapping: LabelDarkCount receives darkVal and
            // LabelLightCount receives lightVal, whatever the local variable names say.
            uiLightToatlCount.text = selfPersion.darkVal + "";
            uiBaseToatleCount.text = selfPersion.lightVal + "";
            uiUserHasFightCount.text = guildSys.itfFightSurplusCount + "";
            // The fight button can be used only while at least one fight remains.
            buttonFight.isEnabled = guildSys.itfFightSurplusCount > 0;
		}
	}

	/// <summary>
	/// Draws the rank list one second later through Unity's Invoke. Invoke looks the method up by
	/// its name string, so renaming LataRefreshFightRank breaks this call.
	/// </summary>
	public void OnRefreshFightRank()
	{
		Invoke("LataRefreshFightRank", 1.0f);
	}

    /// <summary>
    /// Ascending comparer on rank: rank 1 sorts before rank 2, and equal ranks compare as 0.
    /// </summary>
    private int SortFightRank(GameDef.GuildPvpRankInfoForClient aItem, GameDef.GuildPvpRankInfoForClient bItem)
    {
        int nResoult = 0;
        if (aItem.rank > bItem.rank)
        {
            nResoult = 1;
        }
        else if (aItem.rank < bItem.rank)
        {
            nResoult = -1;
        }
        return nResoult;
    }

	/// <summary>
	/// Sorts the guild system's cached ranking list in place, so later readers of that list also
	/// see it sorted, then adds one delayed item per entry. Each item is named by its rank, which
	/// is what OnSelfFightRank searches for.
	/// </summary>
	private void LataRefreshFightRank()
	{
		GuildSys guildSys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		GameObject fightRankPanel = GuiManager.GetPanelObj(gameObject, "FightRankPanel");
		
		if(fightRankPanel != null && guildSys != null && guildSys.itfSelfInfo != null)
		{
			GameObject objItemTemp = GuiManager.GetPanelObj(fightRankPanel ,"FightRankTemp");
			UIScorllViewEx scrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(fightRankPanel, "ScrollViewRank");

			if(objItemTemp != null && scrollView != null)
			{
				objItemTemp.SetActive(false);
				scrollView.ClearAllItem();
				List<GameDef.GuildPvpRankInfoForClient> cacheFightInfos = guildSys.itfCacheFightInfos;
				if(cacheFightInfos != null)
				{
                    cacheFightInfos.Sort(SortFightRank);
					for(int i = 0; i < cacheFightInfos.Count; i ++)
					{
						GameDef.GuildPvpRankInfoForClient rankInfo = cacheFightInfos[i];

						OnItemUpdateFucAutoInit updateDelegate = objItem => 
						{
							if(rankInfo != null && objItem != null)
							{
								GameObject objRank1 = GuiManager.GetPanelObj(objItem, "LabelRankNum1");
								GameObject objRank2 = GuiManager.GetPanelObj(objItem, "LabelRankNum2");
								GameObject objRank3 = GuiManager.GetPanelObj(objItem, "LabelRankNum3");
								GameObject objRankNum = GuiManager.GetPanelObj(objItem, "SpriteUnVip");
								UILabel uiRankVal = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelRankNumVal");
								UILabel uiGuildName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuildName");
								UILabel uiBaseCount = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelBaseNum");
								UILabel uiLightCount = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLightNum");
								UILabel uiDarkCount = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelDarkNum");

								if(objRank1 != null && objRank2 != null && objRank3 != null && objRankNum != null
						   			&& uiRankVal != null && uiGuildName != null && uiBaseCount != null && uiLightCount != null && uiDarkCount != null)
								{
									// Example: rank 2 activates only LabelRankNum2 and hides the
									// numeric label; rank 7 hides all three medal objects and
									// shows NO.7.
									objRank1.SetActive(rankInfo.rank == 1);
									objRank2.SetActive(rankInfo.rank == 2);
									objRank3.SetActive(rankInfo.rank == 3);
									uiRankVal.gameObject.SetActive(rankInfo.rank != 1 && rankInfo.rank != 2 && rankInfo.rank != 3);
									uiRankVal.text = "NO." + rankInfo.rank;
                                    uiGuildName.text = rankInfo.guildname;
                                    uiBaseCount.text = rankInfo.ldbadge + "";
                                    uiLightCount.text = rankInfo.lightbadge + "";
                                    uiDarkCount.text = rankInfo.darkbadge + "";
								}

								objItem.name = rankInfo.rank + "";
							}
						};

                        scrollView.AddItemDelayEx(objItemTemp, updateDelegate, "DefaultItem", null);
					}
				}
			}
		}
	}

	/// <summary>
	/// Scrolls the rank list to the guild's own row. It finds the child named by lastWeekRank and
	/// springs the enclosing UIPanel toward that row, keeping the current coordinate on any axis
	/// the view cannot scroll. Nothing happens if the row is not built yet, or if the content fits
	/// and dragging is disabled for that case.
	/// </summary>
	public void OnSelfFightRank(UIScorllViewEx scrollview)
	{
		GuildSys guildSys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(scrollview != null && guildSys != null)
		{
			int rank = guildSys.itfSelfInfo.lastWeekRank;
			GameObject targetItem = GuiManager.GetPanelObj(scrollview.gameObject, rank + "");
			UIPanel targetPanel = NGUITools.FindInParents<UIPanel>(scrollview.gameObject);

			if(targetItem != null && targetPanel != null)
			{
				if (scrollview.disableDragIfFits && !scrollview.itfShouldMove) return;

				// Negating the row's position in the panel's local space gives the offset that
				// brings the row to the panel origin.
				Vector3 pos = -targetPanel.cachedTransform.InverseTransformPoint(targetItem.transform.position);
				
				if (!scrollview.canMoveHorizontally) pos.x = targetPanel.cachedTransform.localPosition.x;
				if (!scrollview.canMoveVertically) pos.y = targetPanel.cachedTransform.localPosition.y;

                // Animates the panel to pos with strength 6; the returned component is not kept.
                SpringPanel spring = SpringPanel.Begin(targetPanel.cachedGameObject, pos, 6f);
			}
		}
	}

	//公会职位人物列表
	private void InitPersion()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null)
		{
			sys.OnC2SInitGuildMember();
		}
	}

	/// <summary>
	/// Draws the member tab: a header with the online count, then one delayed item per member. On
	/// another member's row exactly one of mail (already a friend) or add-friend (not a friend) is
	/// shown, and both are hidden on the player's own row. The row name Persion- plus the GUID is
	/// what OnClickMoreOperat parses back.
	/// </summary>
	private void RefreshPersonList(tagSelfGuildInfo selfInfo)
	{
		GameObject objPersonList = GuiManager.GetPanelObj(gameObject, "PersonListPanel");
		if(objPersonList != null)
		{
			UILabel uiGuildName = GuiManager.GetComponentOnParent<UILabel>(objPersonList,"LabelGuildName");
			BoxCollider vipSprite = GuiManager.GetComponentOnParent<BoxCollider>(objPersonList,"SpriteUnVip");
			UILabel uiGuildHonor = GuiManager.GetComponentOnParent<UILabel>(objPersonList,"LabelGuildHonorVal");
			UILabel uiSelfHonor = GuiManager.GetComponentOnParent<UILabel>(objPersonList,"LabelSelfHonorVal");
			UILabel uiOnlieCount = GuiManager.GetComponentOnParent<UILabel>(objPersonList,"LabelCurOnlieVal");
			UILabel uiGuildersNum = GuiManager.GetComponentOnParent<UILabel>(objPersonList,"LabelCurMax");

            if (uiGuildName != null && vipSprite != null && uiGuildersNum != null && uiGuildHonor != null && uiSelfHonor != null && uiOnlieCount != null && selfInfo.selfGuild != null)
            {
                uiGuildName.text = selfInfo.selfGuild.guildName;
                vipSprite.gameObject.SetActive(!selfInfo.selfGuild.bVip);
                vipSprite.enabled = selfInfo.IsPresident && !selfInfo.selfGuild.bVip;
                uiGuildHonor.text = selfInfo.selfGuild.guildHonor + "";
                uiSelfHonor.text = selfInfo.selfPersionInfo.selfHonor + "";
                uiOnlieCount.text = selfInfo.selfGuild.onlineCount + "*<28924>*";
                uiGuildersNum.text = selfInfo.selfGuild.curCount + "/" + selfInfo.selfGuild.maxCount;
            }

			UIScorllViewEx scrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(objPersonList, "ScrollViewPersonList");
			GameObject objItemTemp = GuiManager.GetPanelObj(objPersonList, "PersonTemp");
			
			if(objItemTemp != null)
			{
				objItemTemp.SetActive(false);
			}

			if(scrollView != null && objItemTemp != null && selfInfo.selfGuild != null && selfInfo.selfGuild.membeies != null)
			{
				scrollView.ClearAllItem();
				for(int i = 0 ; i < selfInfo.selfGuild.membeies.Count; i ++)
				{
					tagPersonInfo personInfo = selfInfo.selfGuild.membeies[i];

					OnItemUpdateFucAutoInit updateDelegate = (objItem) => 
					{
						if(personInfo != null && objItem != null)
						{
							UISprite spriteHead = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteHead");
							UILabel uiPositionName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelPositionName");
							UILabel uiUserLevel = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLevel");
							UILabel uiUserProfession = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelProfession");
							UILabel uiUserName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelPersonName");
							UILabel uiIsOnline = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelCurOnline");
							UILabel uiNotOnline = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelNotOnline");

							GameObject objEmail= GuiManager.GetPanelObj(objItem, "ButtonEmail");

							GameObject objAddFriend = GuiManager.GetPanelObj(objItem, "ButtonFriend");
							// The friend system is fetched inside the delegate, so it is resolved
							// when the item is built. Without it the whole item stays unfilled.
							FriendEntitySys sysFriend = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
							UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem,"LabelGuid");
							
							if(spriteHead != null && uiPositionName != null && uiUserLevel != null && uiUserProfession != null && uiUserName != null 
						   		 && uiIsOnline != null && uiNotOnline != null && objEmail != null && objAddFriend != null  && sysFriend != null  && uiGuid != null)
							{
								spriteHead.spriteName = GuiManager.GetSingel().GetHeadPic(personInfo.profession, personInfo.sex);
								uiPositionName.text = personInfo.positionName;
								uiUserLevel.text = "LV" + personInfo.level;
								uiUserName.text = personInfo.userName;
								uiUserProfession.text = professions[personInfo.profession];//职业
								uiGuid.text = personInfo.userGuid;
								uiIsOnline.gameObject.SetActive(personInfo.bOnline);
								uiNotOnline.gameObject.SetActive(!personInfo.bOnline);
                                if (personInfo.userGuid.CompareTo(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID)) == 0)
                                {
                                    objEmail.SetActive(false);
                                    objAddFriend.SetActive(false);
                                }
                                else
                                {
                                    tagOwnFriendInfor friend = sysFriend.IsOwnFriend(personInfo.userGuid);
                                    objEmail.SetActive(friend != null);
                                    objAddFriend.SetActive(friend == null);
                                }
								objItem.name = "Persion-" + personInfo.userGuid;
							}
						}
					};

                    scrollView.AddItemDelayEx(objItemTemp, updateDelegate, "DefaultItem", null);
				}
			}
		}
	}

	//公会总结
	private void RefreshConclusion(tagSelfGuildInfo selfInfo)
	{
		GameObject objConclusion = GuiManager.GetPanelObj(gameObject, "ConclusionPanel");
		
		if(objConclusion != null)
		{
			UILabel uiGuildName = GuiManager.GetComponentOnParent<UILabel>(objConclusion,"LabelGuildName");
			BoxCollider vipSprite = GuiManager.GetComponentOnParent<BoxCollider>(objConclusion,"SpriteUnVip");
			UILabel uiGuildHonor = GuiManager.GetComponentOnParent<UILabel>(objConclusion,"LabelGuildHonorVal");
			UILabel uiSelfHonor = GuiManager.GetComponentOnParent<UILabel>(objConclusion,"LabelSelfHonorVal");
			UILabel uiGuildersNum = GuiManager.GetComponentOnParent<UILabel>(objConclusion,"LabelCurMax");
			UILabel uiAnnoInfo = GuiManager.GetComponentOnParent<UILabel>(objConclusion, "LabelAnnoContext");
			GameObject newApply = GuiManager.GetPanelObj(objConclusion, "SpriteTipsIcon");

            if (uiGuildName != null && vipSprite != null && uiGuildersNum != null && uiGuildHonor != null && uiSelfHonor != null && uiAnnoInfo != null && newApply != null && selfInfo.selfGuild != null)
            {
                uiGuildName.text = selfInfo.selfGuild.guildName;
                vipSprite.gameObject.SetActive(!selfInfo.selfGuild.bVip);
                vipSprite.enabled = selfInfo.IsPresident && !selfInfo.selfGuild.bVip;
                uiGuildHonor.text = selfInfo.selfGuild.guildHonor + "";
                uiSelfHonor.text = selfInfo.selfPersionInfo.selfHonor + "";
                uiGuildersNum.text = selfInfo.selfGuild.curCount + "/" + selfInfo.selfGuild.maxCount;
                uiAnnoInfo.text = selfInfo.selfGuild.annoInfo;
                newApply.SetActive(selfInfo.itfHasNewApply);
            }

			GameObject objEditWeightButton = GuiManager.GetPanelObj(objConclusion,"ButtonEditWeight");
			GameObject objMyPositonButton = GuiManager.GetPanelObj(objConclusion,"ButtonMyWeight");
			GameObject objExitButton = GuiManager.GetPanelObj(objConclusion,"ButtonExitGuild");
			GameObject objUnabelButton = GuiManager.GetPanelObj(objConclusion,"ButtonUnabelGuild");
			GameObject objCanelButton = GuiManager.GetPanelObj(objConclusion,"ButtonCanelGuild");
            GameObject objApplyListButton = GuiManager.GetPanelObj(objConclusion, "ButtonApplyList");
            GameObject objGuildTransfer = GuiManager.GetPanelObj(objConclusion, "ButtonTransferGuild");
            GameObject objGuildVote = GuiManager.GetPanelObj(objConclusion, "ButtonVoteGuild");
            UIButton buttonToEidtAnno = GuiManager.GetComponentOnParent<UIButton>(objConclusion, "LabelAnnoContext");

			if(objEditWeightButton != null && objMyPositonButton != null && objApplyListButton != null
			   && objExitButton != null && objUnabelButton != null && objGuildTransfer != null && objGuildVote != null && objCanelButton != null)
			{
				// True only for the president; the president and other members get opposite sets
				// of buttons.
				bool isGuild = selfInfo.IsPresident;

				objEditWeightButton.SetActive(isGuild);
				objMyPositonButton.SetActive(!isGuild);
				objExitButton.SetActive(!isGuild);
                // itfDeleteTime 0 means no disband is pending, so the disband button shows. A
                // positive value shows the cancel button instead and starts the countdown below.
                objUnabelButton.SetActive(isGuild && selfInfo.itfDeleteTime == 0);
                objCanelButton.SetActive(isGuild && selfInfo.itfDeleteTime > 0);
                if (isGuild && selfInfo.itfDeleteTime > 0)
                {
                    // OnDeleteGuildSurplus is added with += each time this runs in the pending
                    // state; it removes itself once the time reaches 0.
                    selfInfo.OnTransferSurplus += OnDeleteGuildSurplus;
                }

                objGuildTransfer.SetActive(isGuild);
                // The vote button also needs voting open on the guild and E_Vote_President among
                // the player's position permissions.
                objGuildVote.SetActive(!isGuild && selfInfo.selfGuild.bVote && selfInfo.selfPersionInfo.selfPosition.wightes.Contains(eWeightInfo.E_Vote_President));

                bool bCanApply = selfInfo.selfPersionInfo != null && selfInfo.selfPersionInfo.selfPosition != null && selfInfo.selfPersionInfo.selfPosition.wightes.Contains(eWeightInfo.E_Agree_Apply);
				objApplyListButton.SetActive(bCanApply);

                buttonToEidtAnno.isEnabled = selfInfo.selfPersionInfo != null && selfInfo.selfPersionInfo.selfPosition != null && selfInfo.selfPersionInfo.selfPosition.wightes.Contains(eWeightInfo.E_Edit_Anno);
			}

			UITextList labelLog = GuiManager.GetComponentOnParent<UITextList>(objConclusion, "LabeGuildLogContext");

			// When the log list is empty, the displayed log is left as it was, not cleared.
			if(selfInfo.logList != null && selfInfo.logList.Count > 0 && labelLog != null)
			{
				labelLog.Clear();
                // Sorted on a copy, so the guild system's own logList keeps its order.
                List<GameDef.GuildLog> logList = new List<GameDef.GuildLog>();
                logList.AddRange(selfInfo.logList);
                logList.Sort(SortGuildLog);
                foreach (GameDef.GuildLog info in logList)
                {
                    labelLog.Add(Global.GetTime(info.createtime) + info.log);
                }
                
			}
		}
	}

    /// <summary>
    /// Tick of the pending-disband countdown, attached to OnTransferSurplus. It shows only the
    /// largest whole unit: 7300 s gives 2:00:00, 125 s gives 00:2:00, and 45 s gives 00:00:45. At 0
    /// or below it removes itself and leaves the label as it is.
    /// </summary>
    private void OnDeleteGuildSurplus()
    {
        GameObject objConclusion = GuiManager.GetPanelObj(gameObject, "ConclusionPanel");
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (objConclusion != null && sys != null)
        {
            int surplusTime = sys.itfSelfInfo.itfDeleteTime;
            if (surplusTime <= 0)
            {
                sys.itfSelfInfo.OnTransferSurplus -= OnDeleteGuildSurplus;
                return;
            }
            UILabel surplus = GuiManager.GetComponentOnParent<UILabel>(objConclusion, "LabelDeleteSurplus");
            if (surplus != null)
            {
                if (surplusTime >= 3600)
                {
                    surplus.text = surplusTime / 3600 + ":00:00";
                }
                else if (surplusTime < 3600 && surplusTime >= 60)
                {
                    surplus.text = "00:" + (surplusTime / 60) + ":00";
                }
                else if (surplusTime > 0)
                {
                    surplus.text = "00:00:" + surplusTime;
                }
            }
        }
    }

    /// <summary>
    /// Ascending by createtime, so RefreshConclusion lists the oldest log entry first.
    /// </summary>
    public int SortGuildLog(GameDef.GuildLog aItem, GameDef.GuildLog bItem)
    {
        int nResoult = 0;
        if (aItem.createtime > bItem.createtime)
        {
            nResoult = 1;
        }
        else if (aItem.createtime < bItem.createtime)
        {
            nResoult = -1;
        }
        return nResoult;
    }

    //会长转让
    public void OnInitTransferData()
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null)
        {
            sys.OnC2SInitPresidentApply();
            sys.OnRecveChangePresidentInfoEvent += OnRecevTransferData;

        }

        EventDelegate temp = baseDelegates.Find(temp1 => temp1.methodName.CompareTo("OnInitTransfer") == 0);

        if (temp == null)
        {
            temp = new EventDelegate(this, "OnInitTransfer");

            baseDelegates.Add(temp);
        }
    }

    /// <summary>
    /// Replayed from baseDelegates; it sends the candidate request again.
    /// </summary>
    private void OnInitTransfer()
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null)
        {
            sys.OnC2SInitPresidentApply();
        }
    }

    /// <summary>
    /// Redraws from the guild system's transferList and itfSelfInfo rather than from the event
    /// arguments.
    /// </summary>
    private void OnRecevTransferData(List<tagPersonInfo> candidates, tagSelfGuildInfo info)
    {
        RefreshTransferPanel();
        
    }

    /// <summary>
    /// Closing assigns null to the president-change event and to the countdown callback. That drops
    /// every handler on them, including a vote or disband countdown.
    /// </summary>
    public void OnTransferClose()
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null)
        {
            sys.OnRecveChangePresidentInfoEvent = null;
            sys.itfSelfInfo.OnTransferSurplus = null;
        }
    }

    /// <summary>
    /// Per-tick countdown for a pending transfer. If the player is no longer president, it clears
    /// the callback and hides the panel. Otherwise it splits changePresident into hours, minutes
    /// and seconds; 3725 s gives 1, 2 and 5. At 0 or below the callback is cleared, but the label
    /// still receives this last value. It needs m_uiTransferLabel from RefreshTransferPanel.
    /// </summary>
    private void OnTransferSurplus()
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        GameObject objTransPanel = GuiManager.GetPanelObj(gameObject, "TransferPanel");
        if (m_uiTransferLabel != null && sys != null && objTransPanel != null)
        {
            tagSelfGuildInfo info = sys.itfSelfInfo;
            if (!info.IsPresident)
            {
                sys.itfSelfInfo.OnTransferSurplus = null;
                objTransPanel.SetActive(false);                
                return;
            }
            int surplusTime = info.changePresident;
            if (surplusTime <= 0 && sys.itfSelfInfo.OnTransferSurplus != null)
            {
                sys.itfSelfInfo.OnTransferSurplus = null;
            }
            string surplusTimeDes = "*<28962>*";
            int hour = 0;
            int min = 0;
            int seconds = 0;
            hour = surplusTime / 3600;
            min = (surplusTime % 3600) / 60;
            seconds = surplusTime % 60;
            DataManager.GetSingel().AdaptationLabelLanguage(ref surplusTimeDes);
            surplusTimeDes = string.Format(surplusTimeDes, hour, min, seconds);
            m_uiTransferLabel.text = surplusTimeDes;
        }
    }

    /// <summary>
    /// Rebuilds the candidate list for the president. It hides every existing row, then reuses or
    /// creates one row per candidate, named by GUID, skipping null entries and the player. The
    /// candidate matching setTargetPresident gets the countdown and a cancel button. Every other
    /// row gets a transfer button, enabled only while no target is set. For a non-president the
    /// panel is hidden.
    /// </summary>
    public void RefreshTransferPanel()
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        GameObject objTransPanel = GuiManager.GetPanelObj(gameObject, "TransferPanel");
        if (objTransPanel != null && sys != null && sys.itfSelfInfo != null)
        {
            UIScorllViewEx scrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(objTransPanel, "ScrollViewTransfer");
            GameObject objTransferTemp = GuiManager.GetPanelObj(objTransPanel, "TransferTemp");
            if (objTransferTemp != null)
            {
                objTransferTemp.SetActive(false);
            }
            // Returns before the president check, so a missing list only hides the template.
            if (sys.transferList == null)
            {
                return;
            }
            tagSelfGuildInfo info = sys.itfSelfInfo;
            if (!info.IsPresident)
            {
                objTransPanel.SetActive(false);
                return;
            }
            int surplusTime = info.changePresident;
            // The countdown is attached only when no callback is attached, so repeated refreshes
            // do not stack it. A callback attached for another countdown also prevents this one
            // from being added.
            if (surplusTime > 0 && sys.itfSelfInfo.OnTransferSurplus == null)
            {
                sys.itfSelfInfo.OnTransferSurplus += OnTransferSurplus;
            }
            string selfGuid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
            GameObject objItem = null;
            if (scrollView != null)
            {
                // Rows are hidden rather than destroyed and are shown again by GUID, so a
                // candidate who left the list stays hidden.
                foreach (Transform children in scrollView.ObjGrid.transform)
                {
                    if (children != null && children.gameObject != null)
                    {
                        children.gameObject.SetActive(false);
                    }
                }                
                for (int i = 0; i < sys.transferList.Count; i++)
                {
                    tagPersonInfo personInfo = sys.transferList[i];
                    if (personInfo == null || personInfo.userGuid.CompareTo(selfGuid) == 0)
                    {
                        continue;
                    }
                    objItem = GuiManager.GetPanelObj(scrollView.gameObject, personInfo.userGuid);
                    if (objItem == null)
                    {
                        objItem = Instantiate(objTransferTemp) as GameObject;
                        objItem.name = personInfo.userGuid;
                        scrollView.AddItem(objItem);
                    }
                    objItem.SetActive(true);
                    UISprite spriteHead = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteHeadIcon");
                    UILabel uiPosName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelPosName");
                    UILabel uiPersionName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelUserName");
                    UILabel uiUserLevel = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLevel");
                    UILabel uiUserProfession = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelProfession");
                    GameObject objOnlie = GuiManager.GetPanelObj(objItem, "SpriteOnlie");
                    GameObject objNotOnlie = GuiManager.GetPanelObj(objItem, "LabelNotOnlie");
                    UILabel surplusTime2T = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSurplusTime");
                    UIButton buttonTransferT = GuiManager.GetComponentOnParent<UIButton>(objItem, "ButtonTransfer");
                    UIButton buttonCanelTransferT = GuiManager.GetComponentOnParent<UIButton>(objItem, "ButtonCanelTransfer");
                    if (spriteHead != null && uiPosName != null && uiPersionName != null && uiUserLevel != null
                        && uiUserProfession != null && objOnlie != null && objNotOnlie != null && surplusTime2T != null &&
                        buttonTransferT != null && buttonCanelTransferT != null)
                    {
                        spriteHead.spriteName = GuiManager.GetSingel().GetHeadPic(personInfo.profession, personInfo.sex);
                        uiPosName.text = personInfo.positionName;
                        uiPersionName.text = personInfo.userName;
                        uiUserLevel.text = "LV." + personInfo.level;
                        uiUserProfession.text = professions[personInfo.profession];
                        objOnlie.SetActive(personInfo.bOnline);
                        objNotOnlie.SetActive(!personInfo.bOnline);
                        // setTargetPresident is compared with each candidate's GUID, so it must
                        // not be null; an empty value matches no candidate.
                        bool temp = info.setTargetPresident.CompareTo(personInfo.userGuid) == 0;
                        if (temp)
                        {
                            string surplusTimeDes = "*<28962>*";
                            int hour = 0;
                            int min = 0;
                            int seconds = 0;
                            hour = surplusTime / 3600;
                            min = (surplusTime % 3600) / 60;
                            seconds = surplusTime % 60;
                            
                            DataManager.GetSingel().AdaptationLabelLanguage(ref surplusTimeDes);
                            surplusTimeDes = string.Format(surplusTimeDes, hour, min, seconds);

                            surplusTime2T.text = surplusTimeDes;
                            // Remembers this row's label so OnTransferSurplus updates the right
                            // row on each tick.
                            m_uiTransferLabel = surplusTime2T;
                        }
                        surplusTime2T.gameObject.SetActive(temp);
                        buttonTransferT.gameObject.SetActive(!temp);
                        buttonCanelTransferT.gameObject.SetActive(temp);
                        // Once a target is set, every transfer button is disabled, so only one
                        // transfer can be pending from this list.
                        buttonTransferT.isEnabled = string.IsNullOrEmpty(info.setTargetPresident);                 
                    }
                }
                scrollView.ResetPosition();
            }
        }        
    }

    /// <summary>
    /// Copies the clicked row's name, which is the candidate's GUID, into the confirm panel's
    /// LabelTargetId for OnTransfer to read.
    /// </summary>
    public void ConfirmTransfer(GameObject confirPanel, GameObject target)
    {
        if (confirPanel != null && target != null)
        {
            UILabel targetId = GuiManager.GetComponentOnParent<UILabel>(confirPanel, "LabelTargetId");
            if (targetId != null)
            {
                targetId.text = target.name;
            }
        }
    }

    /// <summary>
    /// Sends the transfer request for the GUID in the label; an empty label sends nothing.
    /// </summary>
    public void OnTransfer(UILabel targetId)
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null && targetId != null && !string.IsNullOrEmpty(targetId.text))
        {
            sys.OnC2SSetPresidentApply(targetId.text);
        }
    }

    /// <summary>
    /// The target object only has to be non-null with a non-empty name; the cancel request itself
    /// carries no GUID.
    /// </summary>
    public void OnCanelTransfer(GameObject targetId)
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null && targetId != null && !string.IsNullOrEmpty(targetId.name))
        {
            sys.OnC2SSetPresidentCanel();
        }
    }

    //会长选举
    public void InitVotePanel()
    {
        // Requests vote data and subscribes OnRecevVoteData to the same president-change event the
        // transfer panel uses; OnVoteClose clears it.
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null)
        {
            sys.OnC2SInitVote();
            sys.OnRecveChangePresidentInfoEvent += OnRecevVoteData;
        }
    }

    private void OnRecevVoteData(List<tagPersonInfo> candidates, tagSelfGuildInfo info)
    {
        OnRefreshVotePanel();
    }

    /// <summary>
    /// Assigning null drops every handler on both fields. Clearing m_uiTransferLabel makes
    /// OnTransferSurplus do nothing until RefreshTransferPanel sets it again.
    /// </summary>
    public void OnVoteClose()
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null)
        {
            sys.OnRecveChangePresidentInfoEvent = null;
            sys.itfSelfInfo.OnTransferSurplus = null;
            m_uiTransferLabel = null;//判断依据
        }
    }

    /// <summary>
    /// Per-tick vote countdown. It does anything only while voting is open and the player may vote.
    /// At 0 or below it hides the vote panel and clears the callback, but still writes the time to
    /// the label; -5 s, for example, gives 0, 0 and -5.
    /// </summary>
    private void OnVoteSurplus()
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        GameObject objVotePanel = GuiManager.GetPanelObj(gameObject, "VotePanel");
        if (sys == null || objVotePanel == null)
        {
            return;
        }
        tagSelfGuildInfo info = sys.itfSelfInfo;

        if (info != null && info.selfGuild.bVote && info.selfPersionInfo.selfPosition.wightes.Contains(eWeightInfo.E_Vote_President))
        {
            int surplusTime = info.changePresident;
            if (surplusTime <= 0)
            {
                objVotePanel.SetActive(false);
                if (sys.itfSelfInfo.OnTransferSurplus != null)
                {
                    sys.itfSelfInfo.OnTransferSurplus = null;
                }                
            }
            UILabel uiSurplusTime = GuiManager.GetComponentOnParent<UILabel>(objVotePanel, "LabelSuplusTime");
            if (uiSurplusTime != null)
            {
                if (uiSurplusTime != null)
                {
                    string surplusTimeDes = "*<28962>*";
                    int hour = 0;
                    int min = 0;
                    int seconds = 0;
                    hour = surplusTime / 3600;
                    min = (surplusTime % 3600) / 60;
                    // (x % 3600) % 60 equals x % 60; 3725 gives 5.
                    seconds = (surplusTime % 3600) % 60;
                    DataManager.GetSingel().AdaptationLabelLanguage(ref surplusTimeDes);
                    surplusTimeDes = string.Format(surplusTimeDes, hour, min, seconds);

                    uiSurplusTime.text = surplusTimeDes;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the candidate list for a non-president who may vote while voting is open. It hides
    /// old rows, reuses or creates one row per candidate by GUID, and shows each candidate's vote
    /// count. The vote buttons, including vote-for-self, are enabled only while the player has not
    /// voted. Unlike the transfer list, the player's own entry is not skipped.
    /// </summary>
    public void OnRefreshVotePanel()
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        GameObject objVotePanel = GuiManager.GetPanelObj(gameObject, "VotePanel");
        if (sys == null || objVotePanel == null)
        {
            return;
        }
        tagSelfGuildInfo info = sys.itfSelfInfo;
        if (info == null || info.IsPresident || !info.selfGuild.bVote || !info.selfPersionInfo.selfPosition.wightes.Contains(eWeightInfo.E_Vote_President))
        {
            return;
        }
        
        UIScorllViewEx scrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(objVotePanel, "ScrollViewVote");
        GameObject objVoteTemp = GuiManager.GetPanelObj(objVotePanel, "VoteTemp");

        int surplusTime = info.changePresident;
        // Same attach-once rule as in RefreshTransferPanel: the vote countdown is added only when
        // no countdown callback is attached.
        if (surplusTime > 0 && sys.itfSelfInfo.OnTransferSurplus == null)
        {
            sys.itfSelfInfo.OnTransferSurplus += OnVoteSurplus;
        }
        string selfGuid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
        GameObject objItem = null;
        if (scrollView != null && objVoteTemp != null)
        {
            objVoteTemp.SetActive(false);
            foreach (Transform children in scrollView.ObjGrid.transform)
            {
                if (children != null && children.gameObject != null)
                {
                    children.gameObject.SetActive(false);
                }
            }
            // Example: the permission is held and targetVoted is empty, so the result is true. Any
            // recorded vote target gives false and disables every vote button.
            bool bCanVoteAgin = info.selfPersionInfo.selfPosition.wightes.Contains(eWeightInfo.E_Vote_President);
            if (bCanVoteAgin)
            {
                //如果能再投票,还需要为投过
                bCanVoteAgin = string.IsNullOrEmpty(info.selfPersionInfo.targetVoted);
            }
            // Candidates come from the same sys.transferList that the transfer panel uses.
            for (int i = 0; i < sys.transferList.Count; i++)
            {
                tagPersonInfo personInfo = sys.transferList[i];
                objItem = GuiManager.GetPanelObj(scrollView.gameObject, personInfo.userGuid);
                if (objItem == null)
                {
                    objItem = Instantiate(objVoteTemp) as GameObject;
                    objItem.name = personInfo.userGuid;
                    scrollView.AddItem(objItem);
                }
                objItem.SetActive(true);
                UISprite spriteHead = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteHeadIcon");
                UILabel uiPosName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelPosName");
                UILabel uiPersionName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelUserName");
                UILabel uiUserLevel = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLevel");
                UILabel uiUserProfession = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelProfession");
                GameObject objOnlie = GuiManager.GetPanelObj(objItem, "SpriteOnlie");
                GameObject objNotOnlie = GuiManager.GetPanelObj(objItem, "LabelNotOnlie");
                UIButton buttonVote = GuiManager.GetComponentOnParent<UIButton>(objItem, "ButtonVote");
                UILabel uiVoteCount = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelVoteCount");
                if (spriteHead != null && uiPosName != null && uiPersionName != null && uiUserLevel != null
                    && uiUserProfession != null && objOnlie != null && objNotOnlie != null && buttonVote != null && uiVoteCount != null)
                {
                    spriteHead.spriteName = GuiManager.GetSingel().GetHeadPic(personInfo.profession, personInfo.sex);
                    uiPosName.text = personInfo.positionName;
                    uiPersionName.text = personInfo.userName;
                    uiUserLevel.text = "LV." + personInfo.level;
                    uiUserProfession.text = professions[personInfo.profession];
                    string voteeCount = DataManager.GetSingel().GetLanguageString(28993);
                    DataManager.GetSingel().AdaptationLabelLanguage(ref voteeCount);
                    voteeCount = string.Format(voteeCount, personInfo.voteCount);
                    uiVoteCount.text = voteeCount;
                    objOnlie.SetActive(personInfo.bOnline);
                    objNotOnlie.SetActive(!personInfo.bOnline);
                    buttonVote.isEnabled = bCanVoteAgin;
                }
            }
            scrollView.ResetPosition();

            UILabel uiSurplusTime = GuiManager.GetComponentOnParent<UILabel>(objVotePanel, "LabelSuplusTime");
            UIButton buttonVoteSelf = GuiManager.GetComponentOnParent<UIButton>(objVotePanel, "ButtonSelfVote");

            if (uiSurplusTime != null && buttonVoteSelf != null)
            {
                string surplusTimeDes = "*<28962>*";
                int hour = 0;
                int min = 0;
                int seconds = 0;
                hour = surplusTime / 3600;
                min = (surplusTime % 3600) / 60;
                seconds = (surplusTime % 3600) % 60;
                DataManager.GetSingel().AdaptationLabelLanguage(ref surplusTimeDes);
                surplusTimeDes = string.Format(surplusTimeDes, hour, min, seconds);
                uiSurplusTime.text = surplusTimeDes;                
                buttonVoteSelf.isEnabled = bCanVoteAgin;
            }
        }
    }

    /// <summary>
    /// The clicked row's name is the candidate GUID set in OnRefreshVotePanel.
    /// </summary>
    public void OnVoteTarget(GameObject target)
    {
        OnVote(target.name);
    }

    private void OnVote(string targetId)
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null)
        {
            sys.OnC2SVotePresident(targetId);
        }
    }

    /// <summary>
    /// Votes with the player's own GUID as the target.
    /// </summary>
    public void OnVoteSelf()
    {
        string guid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
        OnVote(guid);
    }

	/// <summary>
	/// Unity destroy hook. It assigns null to each guild-system event this panel used, which also
	/// drops handlers that other objects added. It then clears the in-guild countdown callbacks
	/// through UnAbelHasGuildEvent and unsubscribes from property changes.
	/// </summary>
	void OnDestroy()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null)
		{
			sys.OnQueryGuildResoultEvent = null;
			sys.OnGuildBaseDataChangedEvent = null;
			sys.OnGuildSelfDataChangedEvent = null;
			sys.OnRecveChangePresidentInfoEvent = null;
            sys.itfSelfInfo.OnTransferSurplus = null;
            m_uiTransferLabel = null;//判断依据
		}
        UnAbelHasGuildEvent();

        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack);
	}

    /// <summary>
    /// Clears the three countdown callbacks used while in a guild: the DKP time, the shared
    /// OnTransferSurplus slot and the shop item countdown. It runs on destroy and on every
    /// unguilded list redraw.
    /// </summary>
    private void UnAbelHasGuildEvent()
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;

        if (sys != null)
        {
            sys.OnDKPSurplusTime = null;
            sys.itfSelfInfo.OnTransferSurplus = null;
            sys.OnShopItemCounstDownEvent = null;
        }
    }

	/// <summary>
	/// Empty search text sends no query; results come back through OnRefreshQueryGuildResould.
	/// </summary>
	public void OnSubmitQueryGuild(UILabel guildKeyWord)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;

		if(sys != null && guildKeyWord != null && !string.IsNullOrEmpty(guildKeyWord.text))
		{
			sys.OnSubmitQueryGuild(guildKeyWord.text);
		}
	}

	public void OnCreateGuild()
	{

	}

	/// <summary>
	/// Checks the player's gold against creatGuild. With enough gold, a yes/no box shows the cost,
	/// and yes runs OnCreateMessageCallBack. Otherwise a single-button box with no callback is
	/// shown. Example: 800 gold against a cost of 1000 gives the not-enough message.
	/// </summary>
	public void OnSubmitCreateGuild(UILabel targetName)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && sys.itfSelfInfo != null && targetName != null && !string.IsNullOrEmpty(targetName.text))
		{
			int playerGold = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Gold);
			int needGold = sys.itfSelfInfo.creatGuild;
			bool bCanCreat = playerGold >= needGold;
			// Stored before the box opens because the confirm callback has no access to the label.
			m_strUserInputName = targetName.text;
            string messageDescrip = "*<28862>*";
            DataManager.GetSingel().AdaptationLabelLanguage(ref messageDescrip);
            messageDescrip = string.Format(messageDescrip, needGold);
			string message = bCanCreat ?  messageDescrip : "*<28863>*";
			eMessageBoxStly styly = bCanCreat ? eMessageBoxStly.YES_OR_NO : eMessageBoxStly.YES;
			OnMessageBoxCallBack back = null;

			if(bCanCreat)
			{
				back = new OnMessageBoxCallBack(OnCreateMessageCallBack);
			}

            MessageBoxPanel.GetSingel().Pop(message, styly, back, null, null, "*<28129>*", "*<28039>*");
		}
	}

    /// <summary>
    /// Pre-fills the rename panel with the current name and level of the position whose level is in
    /// posLevel. Unparseable text gives level 0, because TryParse sets the output to 0 on failure.
    /// </summary>
    public void OnEditPositionName(UILabel posLevel)
    {
        GameObject objEditPanel = GuiManager.GetPanelObj(gameObject, "EditPositonName");
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null && posLevel != null && objEditPanel != null)
        {
            int nLevel;

            int.TryParse(posLevel.text, out nLevel);

            tagGuildPosition info = sys.FindPosition(nLevel);

            UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objEditPanel, "LabelPositionName");
            UILabel uiLevel = GuiManager.GetComponentOnParent<UILabel>(objEditPanel, "LabelPositionLevel");

            if (info != null && uiName != null && uiLevel != null)
            {
                uiName.text = info.positionName;
                uiLevel.text = info.positionLevel + "";
            }
        }
    }

    /// <summary>
    /// Copies the current announcement into the edit panel.
    /// </summary>
    public void OnEditAnnoInfo()
    {
        GameObject objEditPanel = GuiManager.GetPanelObj(gameObject, "EditGuildAnnoInfo");
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (objEditPanel != null && sys != null )
        {
            UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objEditPanel, "LabelAnnoVal");

            if (uiName != null)
            {
                uiName.text = sys.itfSelfInfo.selfGuild.annoInfo;
            }
        }
    }

    /// <summary>
    /// Sends a rename only when the new name is non-empty and differs from the current one. The
    /// local position object is updated first. Level 0 goes through OnC2SUpDataPriedentName with
    /// just the name; every other level sends the whole position.
    /// </summary>
    public void OnSubmitPositionName(UILabel posLevel)
    {
        GameObject objEditPanel = GuiManager.GetPanelObj(gameObject, "EditPositonName");
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null && posLevel != null && objEditPanel != null)
        {
            int nLevel;

            int.TryParse(posLevel.text, out nLevel);

            tagGuildPosition info = sys.FindPosition(nLevel);

            UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objEditPanel, "LabelPositionName");
            if (info != null && uiName != null && !string.IsNullOrEmpty(uiName.text) && uiName.text.CompareTo(info.positionName) != 0)
            {
                info.positionName = uiName.text;
                if (info.positionLevel == 0)
                {
                    sys.OnC2SUpDataPriedentName(info.positionName);
                }
                else
                {
                    sys.OnC2SUpDataPosition(info);
                }
            }
        }
    }
    /// <summary>
    /// Fills the permission editor for the position at posLevel: six toggles Position1 to
    /// Position6, the level, the name in two labels, and the edit mask, which is enabled only for
    /// level 0. It returns early if any toggle is missing.
    /// </summary>
    public void OnEditPosition(UILabel posLevel)
    {
        GameObject objEditPanel = GuiManager.GetPanelObj(gameObject, "EditPositonWeight");
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null && posLevel != null && objEditPanel != null)
        {
            int nLevel;

            int.TryParse(posLevel.text, out nLevel);

            tagGuildPosition info = sys.FindPosition(nLevel);
            if (info != null)
            {
                UIToggle[] pweightes = new UIToggle[6];
                for (int i = 1; i <= pweightes.Length; i++)
                {
                    UIToggle toggle = GuiManager.GetComponentOnParent<UIToggle>(objEditPanel, "Position" + i);
                    if (toggle == null)
                    {
                        pweightes = null;
                        return;
                    }
                    pweightes[i - 1] = toggle;
                }
                if (pweightes != null)
                {
                    RefreshWeightGroup(pweightes, info.wightes);
                }

                UILabel uiLevel = GuiManager.GetComponentOnParent<UILabel>(objEditPanel, "LabelPositionLevel");

                UILabel uiTitleName = GuiManager.GetComponentOnParent<UILabel>(objEditPanel, "LabelTitlePosName");
                UILabel uiCurName = GuiManager.GetComponentOnParent<UILabel>(objEditPanel, "LabelCurPosName");
                UISprite uiEditMask = GuiManager.GetComponentOnParent<UISprite>(objEditPanel, "SpriteEidtMask");
                if (uiLevel != null && uiTitleName != null && uiCurName != null && uiEditMask != null)
                {
                    uiLevel.text = info.positionLevel + "";
                    uiTitleName.text = info.positionName;
                    uiCurName.text = info.positionName;
                    uiEditMask.enabled = info.positionLevel == 0;
                }
            }
        }
    }
    /// <summary>
    /// Reads the six toggles into a permission list and compares it, and the name, with the stored
    /// position. An update is sent only if something changed. The stored position is overwritten
    /// before sending, and level 0 again takes the name-only request.
    /// </summary>
    public void OnSubmiteEditPosition(UILabel posLevel, UILabel posName)
    {
        GameObject objEditPanel = GuiManager.GetPanelObj(gameObject, "EditPositonWeight");
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null && posLevel != null && objEditPanel != null && posName != null && !string.IsNullOrEmpty(posName.text))
        {
            int nLevel;
            int.TryParse(posLevel.text, out nLevel);
            tagGuildPosition info = sys.FindPosition(nLevel);
            if (info != null)
            {
                UIToggle[] pweightes = new UIToggle[6];
                for (int i = 1; i <= pweightes.Length; i++)
                {
                    UIToggle toggle = GuiManager.GetComponentOnParent<UIToggle>(objEditPanel, "Position" + i);
                    if (toggle == null)
                    {
                        pweightes = null;
                        return;
                    }
                    pweightes[i - 1] = toggle;
                }
                if (pweightes != null)
                {
                    List<eWeightInfo> curWeightes = new List<eWeightInfo>();
                    UIToggle2Position(pweightes, curWeightes);
                    // Set comparison: every entry of the longer list must appear in the shorter
                    // one. Example: stored {0,2} against toggles {0,2,3} differs because 3 is
                    // missing; same-size lists with the same members are equal in any order.
                    int maxCount = (info.wightes.Count > curWeightes.Count ? info.wightes.Count : curWeightes.Count);
                    List<eWeightInfo> big = (info.wightes.Count > curWeightes.Count ? info.wightes : curWeightes);
                    List<eWeightInfo> other = (big == info.wightes ? curWeightes : info.wightes);
                    bool bdifent = false;
                    for (int i = 0; i < maxCount; i ++)
                    {
                        if (!other.Contains(big[i]))
                        {
                            bdifent = true;
                            // Setting i to maxCount ends the loop after the first difference.
                            i = maxCount;
                        }
                    }
                        
                    if (info.positionName.CompareTo(posName.text) != 0)
                    {
                        bdifent = true;
                    }
                        
                    if (bdifent)
                    {
                        info.wightes = curWeightes;
                        info.positionName = posName.text;
                        if (info.positionLevel == 0)
                        {
                            sys.OnC2SUpDataPriedentName(info.positionName);
                        }
                        else
                        {
                            sys.OnC2SUpDataPosition(info);
                        }
                    }
                }
            }
        }
    }

	/// <summary>
	/// Yes-callback of the create box. It sends the stored name once and then empties it, so a
	/// repeated callback sends nothing.
	/// </summary>
	public void OnCreateMessageCallBack(tagBaseEvent baseEvent)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && !string.IsNullOrEmpty(m_strUserInputName))
		{
			sys.OnC2SCreateGuild(m_strUserInputName);
            m_strUserInputName = string.Empty;
		}
	}

	//申请加入
	public void OnToApplyGuild(UILabel guildGuid)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(guildGuid != null && sys != null && !string.IsNullOrEmpty(guildGuid.text))
		{
			sys.OnC2SApplyGuild(guildGuid.text);
		}
	}

	//取消申请
	public void OnCanelApplyGuild(UILabel guildGuid)
	{
		
	}

	/// <summary>
	/// Sends the VIP upgrade only when the player's diamonds cover toVip; otherwise a single-button
	/// message is shown.
	/// </summary>
	public void OnToBeVipGuild()
	{
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null && sys.itfSelfInfo != null)
        {
            int playerDiamond = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Diamond);
            int needDiamond = sys.itfSelfInfo.toVip;
            if (playerDiamond >= needDiamond)
            {
                sys.OnC2S2BeVipGuild();
            }
            else
            {
                MessageBoxPanel.GetSingel().Pop("*<28941>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            }
            
        }
	}

	//捐献金币
	public void OnDonation(UILabel inputText)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && inputText != null)
		{
			int nGold;
		
			int.TryParse(inputText.text, out nGold);

			if(nGold > 0 && nGold <= sys.itfSelfInfo.selfPersionInfo.selfMaxDonations - sys.itfSelfInfo.selfPersionInfo.todayDonationed)
			{
				sys.OnC2SDonations(nGold);
			}
		}
	}

	//军团长设置别人的权限
	public void OnSettingPosition(UILabel guild , UILabel selectVal)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;

		if(selectVal != null  && sys != null && guild != null)
		{
			string strTemp = selectVal.text;	
			
			int nTempLevel = 0;
			
			int.TryParse(strTemp , out nTempLevel);
			
			if(nTempLevel != 0 && weightes != null)
			{
				sys.OnC2SSetPosition(guild.text, nTempLevel);
			}
		}
	}

	//军团长新增职位权限
	public void OnCreatePosition(UILabel levelLabel)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(levelLabel != null && sys != null)
		{
			int newLevel;
			int.TryParse(levelLabel.text ,out newLevel);

            if (newLevel > 0)
			{
				tagGuildPosition info = new tagGuildPosition();
				info.positionLevel = newLevel;
                string newPosition = "*<28788>*" + newLevel;
                DataManager.GetSingel().AdaptationLabelLanguage(ref newPosition);
				info.positionName = newPosition;
				sys.OnC2SAddPosition(info);
			}
		}
	}

	//军团长删除职位权限
	public void OnDeletePosition(UILabel posId)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && posId != null)
		{
			int nLevel;
			int.TryParse(posId.text, out nLevel);

			tagGuildPosition info = sys.FindPosition(nLevel);

			if(info != null)
			{
				sys.OnC2SDeletePosition(nLevel);
			}
		}
	}

	//退出公会
	public void OnExitGuildConfirm()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null)
		{
			sys.OnC2SExitGuild();
		}
	}

	//军团长同意别人加入军团
	public void OnApplyOtherPerson(UILabel personId , UILabel targetName)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;

		if(sys != null)
		{
			sys.OnC2SSetApplyPersion(personId.text , targetName.text ,true);
		}
	}

	//军团长拒绝别人加入军团，发送信件
	public void OnRefusedOtherPerson(UILabel personId , UILabel targetName)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null)
		{
			sys.OnC2SSetApplyPersion(personId.text, targetName.text ,false);
		}
    }

    /// <summary>
    /// Handles a click on a member row named Persion- plus the GUID. The player's own row opens the
    /// self-position panel. Another member's row requests position data (and permissions for
    /// non-presidents), registers RefreshSetPositionDelegate for self-data replays, opens the
    /// set-position panel and draws it for that member.
    /// </summary>
    public void OnClickMoreOperat(GameObject persion)
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;

        if (persion != null && sys != null)
        {
            // Replace strips the prefix added in RefreshPersonList; a name without the prefix is
            // used whole.
            string userGuid = persion.name.Replace("Persion-", string.Empty);//Name规则定义          
            if (userGuid.CompareTo(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID)) == 0)//自己
            {
                GameObject objSelfPositon = GuiManager.GetPanelObj(gameObject, "SelfPositionPanel");
                if (objSelfPositon != null)
                {
                    objSelfPositon.SetActive(true);
                    RefreshSelfPositionAgin(objSelfPositon);
                }
            }
            else//他人
            {
                if (sys.itfSelfInfo != null)
                {
                    sys.OnC2SInitPosition();
                    if (!sys.itfSelfInfo.IsPresident)       //若为会长不需去获取权限数据
                    {
                        sys.OnC2SInitWeight();
                    }
                }

                EventDelegate temp = selfDelegates.Find(temp1 => temp1.methodName.CompareTo("RefreshSetPositionDelegate") == 0);
                if (temp == null)
                {
                    temp = new EventDelegate(this, "RefreshSetPositionDelegate");
                    selfDelegates.Add(temp);
                }

                GameObject objSetPosition = GuiManager.GetPanelObj(gameObject, "SetPositionPanel");
                if (objSetPosition != null)
                {
                    objSetPosition.SetActive(true);
                }
                
                tagPersonInfo personInfo = sys.FindPersion(userGuid);
                RefreshSetPosition(personInfo);
            }
        }
    }

    /// <summary>
    /// Replayed on self-data changes. It recovers the member from the GUID label written by
    /// RefreshSetPosition, so the panel keeps following the member shown last.
    /// </summary>
    private void RefreshSetPositionDelegate()
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        GameObject objVotePanel = GuiManager.GetPanelObj(gameObject, "SetPositionPanel");
        if (sys != null && objVotePanel != null)
        {
            UILabel targetGuid = GuiManager.GetComponentOnParent<UILabel>(objVotePanel, "LabelGuid");
            if (targetGuid != null)
            {
                tagPersonInfo persionInfo = sys.FindPersion(targetGuid.text);
                RefreshSetPosition(persionInfo);
            }
        }
    }

    /// <summary>
    /// Draws the set-position panel for one member and decides which controls the viewer may use.
    /// Up, down and submit need a smaller level number than the target's plus E_Set_Position.
    /// Delete needs the same level rule plus E_Delete_Persion. A null member draws nothing.
    /// </summary>
    private void RefreshSetPosition(tagPersonInfo persionInfo)
    {
        if (persionInfo != null)
        {
            GameObject objSetPosition = GuiManager.GetPanelObj(gameObject, "SetPositionPanel");
            GuildSys guildSys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
            if (objSetPosition != null && guildSys != null && guildSys.itfSelfInfo != null && guildSys.itfSelfInfo.selfPersionInfo != null)
            {
                UISprite spriteHead = GuiManager.GetComponentOnParent<UISprite>(objSetPosition, "SpriteHead");
                UILabel uiLevel = GuiManager.GetComponentOnParent<UILabel>(objSetPosition, "LabelLevel");
                UILabel uiProfession = GuiManager.GetComponentOnParent<UILabel>(objSetPosition, "LabelProfession");
                UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objSetPosition, "LabelName");
                UILabel uiPosition = GuiManager.GetComponentOnParent<UILabel>(objSetPosition, "LabelPositionValue");
                UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objSetPosition, "LabelGuid");
                UILabel uiPosLevel = GuiManager.GetComponentOnParent<UILabel>(objSetPosition, "LabelPositionLevel");
                // The toggles are cached in weightes on first use. If one is missing, the field
                // goes back to null and the method returns, and OnSettingPosition then refuses to
                // send.
                if (weightes == null)
                {
                    weightes = new UIToggle[6];
                    for (int i = 1; i <= weightes.Length; i++)
                    {
                        UIToggle toggle = GuiManager.GetComponentOnParent<UIToggle>(objSetPosition, "Position" + i);
                        if (toggle == null)
                        {
                            weightes = null;
                            return;
                        }
                        weightes[i - 1] = toggle;
                    }
                }

                UIButton buttonDelete = GuiManager.GetComponentOnParent<UIButton>(objSetPosition, "ButtonDelete");
                UIButton buttonSubmite = GuiManager.GetComponentOnParent<UIButton>(objSetPosition, "ButtonSubmit");
                UIButton buttonUp = GuiManager.GetComponentOnParent<UIButton>(objSetPosition, "ButtonUp");
                UIButton buttonDown = GuiManager.GetComponentOnParent<UIButton>(objSetPosition, "ButtonDown");

                if (spriteHead != null && buttonUp != null && uiLevel != null && uiProfession != null && uiName != null
                    && buttonDelete != null && buttonSubmite != null && uiPosition != null
                    && uiGuid != null && buttonDown != null && uiPosLevel != null )
                {
                    spriteHead.spriteName = GuiManager.GetSingel().GetHeadPic(persionInfo.profession, persionInfo.sex);
                    uiLevel.text = "LV" + persionInfo.level;
                    uiName.text = persionInfo.userName;
                    uiProfession.text = professions[persionInfo.profession];
                    uiPosition.text = persionInfo.selfPosition.positionName;
                    uiGuid.text = persionInfo.userGuid;
                    uiPosLevel.text = persionInfo.selfPosition.positionLevel + "";

                    // A smaller level number ranks higher, and the viewer may adjust only members
                    // with a greater level number. Example: a viewer at level 1 with
                    // E_Set_Position may edit a level-3 member but not another level-1 member.
                    if (guildSys.itfSelfInfo.selfPersionInfo.selfPosition.positionLevel < persionInfo.selfPosition.positionLevel       //调整自己(职位)比目标高
                        && guildSys.itfSelfInfo.selfPersionInfo.selfPosition.wightes.Contains(eWeightInfo.E_Set_Position))     //可调整权限
                    {
                        List<tagGuildPosition> infos = guildSys.itfSelfInfo.positionList;

                        tagGuildPosition selfPostion = infos.Find(temp3 => temp3.positionLevel == guildSys.itfSelfInfo.selfPersionInfo.selfPosition.positionLevel); 
                        tagGuildPosition otherPostion = infos.Find(temp4 => temp4.positionLevel == persionInfo.selfPosition.positionLevel);//目标职位

                        // Indices in positionList decide up and down. Example: viewer at index 1
                        // and target at index 4 in a list of six: up is enabled since 2 < 4, and
                        // down is enabled since 4 < 5. With the target at index 2, up is disabled.
                        int selfPostionIndx = infos.IndexOf(selfPostion);
                        int otherPostionIndx = infos.IndexOf(otherPostion);
                        selfPostionIndx++;
                        buttonUp.isEnabled = selfPostionIndx < otherPostionIndx;
                        buttonDown.isEnabled = otherPostionIndx < infos.Count - 1;

                        buttonSubmite.isEnabled = true;
                    }
                    else
                    {
                        buttonUp.isEnabled = false;
                        buttonDown.isEnabled = false;
                        buttonSubmite.isEnabled = false;
                    }
                    
                    if (guildSys.itfSelfInfo.selfPersionInfo.selfPosition.positionLevel < persionInfo.selfPosition.positionLevel       //调整自己(职位)比目标高
                        && guildSys.itfSelfInfo.selfPersionInfo.selfPosition.wightes.Contains(eWeightInfo.E_Delete_Persion))     //可调整权限
                    {
                        buttonDelete.isEnabled = true;
                    }
                    else
                    {
                        buttonDelete.isEnabled = false;
                    }
                    // The toggles show the target member's permissions, not the viewer's.
                    RefreshWeightGroup(weightes, persionInfo.selfPosition.wightes);
                }                
            }
        }
    }

    /// <summary>
    /// Previews the position with a level one less than the shown level, without sending anything.
    /// It updates the shown level and name, recomputes up and down as RefreshSetPosition does, and
    /// shows that position's permissions.
    /// </summary>
    public void OnSetPositionUp(UILabel select)
    {
        GuildSys guildSys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (select != null && guildSys != null)
        {
            int tempLevel;

            string str = select.text;
            int.TryParse(str, out tempLevel);
            List<tagGuildPosition> infos = guildSys.itfSelfInfo.positionList;

            tagGuildPosition selfPostion = infos.Find(temp => temp.positionLevel == guildSys.itfSelfInfo.selfPersionInfo.selfPosition.positionLevel);

            // Example: shown level 3 looks up level 2. If no position has level 2, nothing
            // changes, so a gap in the levels stops the stepping.
            tagGuildPosition otherPostion = infos.Find(temp => temp.positionLevel == tempLevel -1);
            GameObject objSetPosition = GuiManager.GetPanelObj(gameObject, "SetPositionPanel");
            if (otherPostion != null && weightes != null && objSetPosition != null && selfPostion != null)
            {
                //显示切换
                UILabel uiPosLevel = GuiManager.GetComponentOnParent<UILabel>(objSetPosition, "LabelPositionLevel");
                UIButton buttonUp = GuiManager.GetComponentOnParent<UIButton>(objSetPosition, "ButtonUp");
                UIButton buttonDown = GuiManager.GetComponentOnParent<UIButton>(objSetPosition, "ButtonDown");
                UILabel uiPositionName = GuiManager.GetComponentOnParent<UILabel>(objSetPosition, "LabelPositionValue");
                if (uiPosLevel != null && buttonUp != null && buttonDown != null && uiPositionName != null)
                {
                    int index = infos.IndexOf(selfPostion);
                    int index2 = infos.IndexOf(otherPostion);
                    uiPosLevel.text = otherPostion.positionLevel + "";
                    index ++;

                    buttonUp.isEnabled = index < index2;
                    buttonDown.isEnabled = index2 < infos.Count - 1;
                    uiPositionName.text = otherPostion.positionName;
                }
                RefreshWeightGroup(weightes, otherPostion.wightes);//权限
            }
        }
    }

    /// <summary>
    /// Mirror of OnSetPositionUp that looks up the shown level plus one.
    /// </summary>
    public void OnSetPositionDown(UILabel select)
    {
        GuildSys guildSys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (select != null && guildSys != null)
        {
            int tempLevel;

            string str = select.text;
            int.TryParse(str, out tempLevel);
            List<tagGuildPosition> infos = guildSys.itfSelfInfo.positionList;

            tagGuildPosition selfPostion = infos.Find(temp => temp.positionLevel == guildSys.itfSelfInfo.selfPersionInfo.selfPosition.positionLevel);

            tagGuildPosition otherPostion = infos.Find(temp => temp.positionLevel == tempLevel +1);
            GameObject objSetPosition = GuiManager.GetPanelObj(gameObject, "SetPositionPanel");
            if (otherPostion != null && weightes != null && objSetPosition != null && selfPostion != null)
            {
                //显示切换
                UILabel uiPosLevel = GuiManager.GetComponentOnParent<UILabel>(objSetPosition, "LabelPositionLevel");
                UIButton buttonUp = GuiManager.GetComponentOnParent<UIButton>(objSetPosition, "ButtonUp");
                UIButton buttonDown = GuiManager.GetComponentOnParent<UIButton>(objSetPosition, "ButtonDown");
                UILabel uiPositionName = GuiManager.GetComponentOnParent<UILabel>(objSetPosition, "LabelPositionValue");
                if (uiPosLevel != null && buttonUp != null && buttonDown != null && uiPositionName != null)
                {
                    int index = infos.IndexOf(selfPostion);
                    int index2 = infos.IndexOf(otherPostion);
                    uiPosLevel.text = otherPostion.positionLevel + "";
                    index++;

                    buttonUp.isEnabled = index < index2;
                    buttonDown.isEnabled = index2 < infos.Count - 1;
                    uiPositionName.text = otherPostion.positionName;
                }
                RefreshWeightGroup(weightes, otherPostion.wightes);//权限
            }
        }
    }

    /// <summary>
    /// Sets toggle i on when the list holds the eWeightInfo value i (through a byte cast), so the
    /// toggle order must match enum values 0 to 5. Example: the list {0, 3} checks toggles 0 and 3
    /// and clears the other four.
    /// </summary>
    private void RefreshWeightGroup(UIToggle[] pweightes, List<eWeightInfo> curPosition)
    {
        if (pweightes != null && curPosition != null)
        {
            for (int i = 0; i < pweightes.Length; i++)
            {
                UIToggle temp = pweightes[i];

                if (temp != null)
                {
                    temp.value = curPosition.Contains((eWeightInfo)(byte)i);
                }
            }
        }
    }

    /// <summary>
    /// Inverse of RefreshWeightGroup. It clears the list and adds value i for each checked toggle
    /// i, so the list comes out in ascending order.
    /// </summary>
    private void UIToggle2Position(UIToggle[] pweightes, List<eWeightInfo> curPosition)
    {
        if (pweightes != null && curPosition != null)
        {
            curPosition.Clear();
            for (int i = 0; i < pweightes.Length; i++)
            {
                UIToggle temp = pweightes[i];

                if (temp != null && temp.value)
                {
                    curPosition.Add((eWeightInfo)(byte)i);
                }
            }
        }
    }
    //自己权限面板
    private void RefreshSelfPositionDelegate()
    {
        GameObject objSelfPosition = GuiManager.GetPanelObj(gameObject, "SelfPositionPanel");
        if (objSelfPosition != null)
        {
            RefreshSelfPosition(objSelfPosition);
        }
    }

    /// <summary>
    /// Requests permission data for non-presidents, registers RefreshSelfPositionDelegate once, and
    /// draws the panel from current data.
    /// </summary>
    public void RefreshSelfPositionAgin(GameObject targetPanel)
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (targetPanel != null && sys != null && sys.itfSelfInfo != null && sys.itfSelfInfo.selfPersionInfo != null)
        {
            if (sys.itfSelfInfo != null && !sys.itfSelfInfo.IsPresident)       //若为会长不需去获取权限数据
            {
                sys.OnC2SInitWeight();
            }
            EventDelegate temp = selfDelegates.Find(temp1 => temp1.methodName.CompareTo("RefreshSelfPositionDelegate") == 0);
            if (temp == null)
            {
                temp = new EventDelegate(this, "RefreshSelfPositionDelegate");
                selfDelegates.Add(temp);
            }
            RefreshSelfPosition(targetPanel);
        }
    }

    /// <summary>
    /// Shows the player's head, level, name, profession, position name and permission toggles
    /// Position1 to Position6. It returns early if any toggle is missing.
    /// </summary>
    public void RefreshSelfPosition(GameObject targetPanel)
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (targetPanel != null && sys != null && sys.itfSelfInfo != null && sys.itfSelfInfo.selfPersionInfo != null)
        {
            tagPersonInfo info = sys.itfSelfInfo.selfPersionInfo;

            UISprite spriteHead = GuiManager.GetComponentOnParent<UISprite>(targetPanel, "SpriteHead");
            UILabel uiLevel = GuiManager.GetComponentOnParent<UILabel>(targetPanel, "LabelLevel");
            UILabel uiProfession = GuiManager.GetComponentOnParent<UILabel>(targetPanel, "LabelProfession");
            UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(targetPanel, "LabelName");
            UILabel uiPosition = GuiManager.GetComponentOnParent<UILabel>(targetPanel, "LabelPosition");
            UIToggle[] pweightes = new UIToggle[6];
            for (int i = 1; i <= pweightes.Length; i++)
            {
                UIToggle toggle = GuiManager.GetComponentOnParent<UIToggle>(targetPanel, "Position" + i);
                if (toggle == null)
                {
                    pweightes = null;
                    return;
                }
                pweightes[i - 1] = toggle;
            }
            if (spriteHead != null && uiLevel != null && uiProfession != null && uiName != null && uiPosition != null && pweightes != null)
            {
                spriteHead.spriteName = GuiManager.GetSingel().GetHeadPic(info.profession, info.sex);
                uiLevel.text = "LV" + info.level;
                uiName.text = info.userName;
                uiProfession.text = professions[info.profession];
                uiPosition.text = info.selfPosition.positionName;
                RefreshWeightGroup(pweightes, info.selfPosition.wightes);
            }
        }
    }

	//三、刷新捐献Panel
	public void RefreshDonations(GameObject targetPanel)
	{
		//先显示自己当前
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		// The counter opens at 0, with selfDonations passed as the today value.
		if(sys != null && sys.itfSelfInfo != null && sys.itfSelfInfo.selfGuild != null && targetPanel != null)
		{
			SetDonationsVal(targetPanel , sys.itfSelfInfo.selfPersionInfo.selfDonations ,0);
		}
	}
	//设置当前捐献数量并设置各个按钮状态
	private void SetDonationsVal(GameObject targetPanel , int ptodayVal , int pinputVal)
	{	
		// A negative today value skips the whole redraw.
		if(targetPanel != null && ptodayVal >= 0)
		{
			UILabel uiDonationsToday = GuiManager.GetComponentOnParent<UILabel>(targetPanel,"LabelDonationsToday");
			UILabel uiInputVal = GuiManager.GetComponentOnParent<UILabel>(targetPanel,"LabelInputVal");
			UILabel uiCanVal = GuiManager.GetComponentOnParent<UILabel>(targetPanel,"LabelCanVal");
			UILabel uiCanGuildVal = GuiManager.GetComponentOnParent<UILabel>(targetPanel,"LabelCanGuildVal");
			UIButton buttonSumit = GuiManager.GetComponentOnParent<UIButton>(targetPanel,"ButtonSubmit");
			UIButton buttonCut = GuiManager.GetComponentOnParent<UIButton>(targetPanel,"ButtonCut");
			UIButton buttonAdd = GuiManager.GetComponentOnParent<UIButton>(targetPanel,"ButtonAdd");
			UIButton buttonMax = GuiManager.GetComponentOnParent<UIButton>(targetPanel,"ButtonMax");

			if( uiDonationsToday != null && uiInputVal != null && uiCanVal != null && uiCanGuildVal != null && buttonSumit != null)
			{
				int playerVal = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Gold);

				// Only the upper bound is applied here. A negative value from the hold-cut timer
				// is handled below, where stopping that timer resets it to 0.
				pinputVal = pinputVal <= playerVal ? pinputVal : playerVal;

                uiDonationsToday.text = ptodayVal + "";

				buttonSumit.isEnabled = pinputVal > 0;

				bool cutButtonState = pinputVal > 0;
				
				buttonCut.isEnabled = cutButtonState;

				bool addButtonState = ptodayVal > pinputVal && playerVal > pinputVal;

				buttonAdd.isEnabled = addButtonState;

				buttonMax.isEnabled = ptodayVal > pinputVal && playerVal > pinputVal;
				
				// When the value can no longer decrease, a running cut timer is stopped and the
				// value is snapped to 0.
				if(!cutButtonState && TimerMgr.GetSingel().IsExit(OnPressCutTimer))
				{
					TimerMgr.GetSingel().UnSubscribeTimer(OnPressCutTimer);
					pinputVal = 0;
				}
				
				// When the value can no longer increase, a running add timer is stopped and the
				// value is snapped to the lower of gold and the today value.
				if(!addButtonState && TimerMgr.GetSingel().IsExit(OnPressAddTimer))
				{
					TimerMgr.GetSingel().UnSubscribeTimer(OnPressAddTimer);
					pinputVal = playerVal > ptodayVal ? ptodayVal : playerVal;
				}
                // The same number goes into all three value labels.
                uiInputVal.text = pinputVal + "";
                uiCanVal.text = pinputVal + "";
                uiCanGuildVal.text = pinputVal + "";
			}
		}
	}
	//四、点击set按钮
	public void OnClickDonatonsMax(GameObject targetPanel)
	{
		// Fills the counter with the lower of selfDonations and gold. Example: selfDonations 1000
		// and gold 600 give 600.
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && sys.itfSelfInfo != null && sys.itfSelfInfo.selfGuild != null && targetPanel != null)
		{
			int playerVal = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Gold);
			int pinputVal = sys.itfSelfInfo.selfPersionInfo.selfDonations >= playerVal ? playerVal : sys.itfSelfInfo.selfPersionInfo.selfDonations;
			SetDonationsVal(targetPanel , sys.itfSelfInfo.selfPersionInfo.selfDonations , pinputVal);
		}
	}
	//五、点击加号
	public void OnClickDonatonsAdd(GameObject targetPanel , UILabel inputVal)
	{
		// Adds one to the shown value, capped at gold, and redraws; SetDonationsVal applies the
		// remaining limits.
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && sys.itfSelfInfo != null && sys.itfSelfInfo.selfGuild != null && targetPanel != null
		   && inputVal != null )
		{
			int playerVal = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Gold);
			
			int intVal;
			
			int.TryParse(inputVal.text, out intVal);
			
			intVal++;
		
			int pinputVal = playerVal > intVal ? intVal : playerVal;
			
			SetDonationsVal(targetPanel , sys.itfSelfInfo.selfPersionInfo.selfDonations , pinputVal);
		}
	}
	//六、点击不放
	public void OnPressDonatonsAdd(UILabel inputLabel)
	{
		// Press-and-hold start. It records the press time and, if TimerMgr exists and the add
		// timer is not running, subscribes OnPressAddTimer with a 0.1 s argument.
		m_fDonatonsTimeTag = Time.unscaledTime;	

		if(TimerMgr.IsExits() && !TimerMgr.GetSingel().IsExit(OnPressAddTimer))
		{
			TimerMgr.GetSingel().SubscribeTimer(0.1f,OnPressAddTimer);
		}
	}

	/// <summary>
	/// Tick of the add hold. It first raises the step if more than 0.5 s has passed since the last
	/// raise, then adds the step to the shown value and redraws through SetDonationsVal, which
	/// stops this timer at the limit.
	/// </summary>
	private void OnPressAddTimer()
	{
		float nowTime = Time.unscaledTime;

        if (nowTime - m_fDonatonsTimeTag > 0.5f)        //0.5秒
        {
            if (m_nDonatonsRate < 100)
            {
                m_nDonatonsRate += 100;
            }
            else
            {
                m_nDonatonsRate += m_nDonatonsRate;
            }
            m_fDonatonsTimeTag = nowTime;
        }
		
		GameObject targetPanel = GuiManager.GetPanelObj(gameObject, "DonationsPanel");
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && sys.itfSelfInfo != null && sys.itfSelfInfo.selfGuild != null && targetPanel != null)
		{
			UILabel inputVal = GuiManager.GetComponentOnParent<UILabel>(targetPanel,"LabelInputVal");
			
			int intVal;
			
			int.TryParse(inputVal.text, out intVal);
			
			intVal += m_nDonatonsRate;
			
			SetDonationsVal(targetPanel , sys.itfSelfInfo.selfPersionInfo.selfDonations , intVal);
		}
	}
	//减号点击不放
	private void OnPressCutTimer()
	{
        float nowTime = Time.unscaledTime;

        if (nowTime - m_fDonatonsTimeTag > 0.5f)        //0.5秒
        {
            if (m_nDonatonsRate < 100)
            {
                m_nDonatonsRate += 100;
            }
            else
            {
                m_nDonatonsRate += m_nDonatonsRate;
            }
            m_fDonatonsTimeTag = nowTime;
        }
		
		GameObject targetPanel = GuiManager.GetPanelObj(gameObject, "DonationsPanel");
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && sys.itfSelfInfo != null && sys.itfSelfInfo.selfGuild != null && targetPanel != null)
		{
			UILabel inputVal = GuiManager.GetComponentOnParent<UILabel>(targetPanel,"LabelInputVal");
			
			int intVal;
			
			int.TryParse(inputVal.text, out intVal);
			
			intVal -= m_nDonatonsRate;
			
			SetDonationsVal(targetPanel , sys.itfSelfInfo.selfPersionInfo.selfDonations , intVal);
		}
	}
	//手放开
	public void OnReleaseDonatons()
	{
		if(TimerMgr.IsExits())
		{
			if(TimerMgr.GetSingel().IsExit(OnPressCutTimer))
			{
				TimerMgr.GetSingel().UnSubscribeTimer(OnPressCutTimer);
			}
			
			if(TimerMgr.GetSingel().IsExit(OnPressAddTimer))
			{
				TimerMgr.GetSingel().UnSubscribeTimer(OnPressAddTimer);
			}

            if (TimerMgr.GetSingel().IsExit(OnSkillAddTimer))
            {
                TimerMgr.GetSingel().UnSubscribeTimer(OnSkillAddTimer);
            }

            if (TimerMgr.GetSingel().IsExit(OnSkillCutTimer))
            {
                TimerMgr.GetSingel().UnSubscribeTimer(OnSkillCutTimer);
            }

			m_fDonatonsTimeTag = 0.0f;
			
			m_nDonatonsRate = 1;
		}
	}

	public void OnPressDonatonsCut()
	{
		// Cut counterpart of OnPressDonatonsAdd: it records the press time and subscribes
		// OnPressCutTimer once.
		m_fDonatonsTimeTag = Time.unscaledTime;	
		if(TimerMgr.IsExits() && !TimerMgr.GetSingel().IsExit(OnPressCutTimer))
		{
			TimerMgr.GetSingel().SubscribeTimer(0.1f,OnPressCutTimer);
		}
	}

	public void OnClickDonatonsCut(GameObject targetPanel ,UILabel inputVal)
	{
		// Subtracts one, floored at 0, then redraws.
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && sys.itfSelfInfo != null && sys.itfSelfInfo.selfGuild != null && targetPanel != null
		   && inputVal != null)
		{
			int intVal;
			
			int.TryParse(inputVal.text, out intVal);

			intVal--;
			
			int pinputVal = intVal > 0 ? intVal : 0;
			
			SetDonationsVal(targetPanel , sys.itfSelfInfo.selfPersionInfo.selfDonations , pinputVal);
		}
	}

	/// <summary>
	/// Sends a friend request to the GUID in the label unless that GUID is on the player's
	/// blacklist; a blacklisted GUID shows a message box instead. Both the chat and the friend
	/// systems must be available.
	/// </summary>
	public void OnApplyToFriend(UILabel personId)
	{
		ChatEntitySys chatSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_CHAT) as ChatEntitySys;
		
		if(personId != null && chatSys != null)
		{
			string targetId = personId.text;

            FriendEntitySys fSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
            if (fSys == null)
            {
                return;
            }
            bool bInBlack = false;
            if (fSys.itfListTagBlackFriendInfor.Count > 0)
            {
                bInBlack = fSys.itfListTagBlackFriendInfor.Exists(child => child.strGuid.CompareTo(targetId) == 0);
            }
            if (bInBlack)
            {
                MessageBoxPanel.GetSingel().Pop("*<28942>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                return;
            }
            chatSys.SendAddFriendMsg(targetId);
		}
	}
	//删除人物
	public void OnDeletePerson(UILabel personId)
	{
		// Sends the removal request for the GUID in the label; OnConfirmationDelete is the step
		// that fills the confirmation panel.
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null && personId != null)
		{
			sys.OnC2SDeletePersion(personId.text);
		}
	}
	//点击删除
	public void OnConfirmationDelete(UILabel personId, GameObject confirmationPanel)
	{
		// Fills and opens the delete confirmation with the member's head, level, name, profession
		// and position. An unknown GUID or a missing widget leaves it closed.
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(personId != null && confirmationPanel != null && sys != null)
		{
			tagPersonInfo info = sys.FindPersion(personId.text);

			if(info != null)
			{
				UISprite spriteConfirIcon = GuiManager.GetComponentOnParent<UISprite>(confirmationPanel, "SpriteConfirmationIcon");
				UILabel uiPosName = GuiManager.GetComponentOnParent<UILabel>(confirmationPanel, "LabelConfirmationPosName");
				UILabel uiLevel = GuiManager.GetComponentOnParent<UILabel>(confirmationPanel, "LabelConfirmationLevel");
				UILabel uiUsName = GuiManager.GetComponentOnParent<UILabel>(confirmationPanel, "LabelConfirmationUsName");
				UILabel uiProf = GuiManager.GetComponentOnParent<UILabel>(confirmationPanel, "LabelConfirmationProfession");

				if(spriteConfirIcon != null && uiPosName != null && uiLevel  != null && uiUsName != null && uiProf != null)
				{
					spriteConfirIcon.spriteName = GuiManager.GetSingel().GetHeadPic(info.profession, info.sex);
					uiLevel.text = "LV" + info.level;
					uiUsName.text = info.userName;
					uiProf.text = professions[info.profession];
					uiPosName.text = info.selfPosition.positionName;
					confirmationPanel.SetActive(true);
				}
			}
		}
	}

	public void OnGuildTalk()
	{
		// Calls ShowPanelObj with false for this panel's own object name and true for ChatPanel,
		// then sets the chat panel to the guild channel.
		GuiManager.GetSingel().ShowPanelObj(name,false,true,true);
		
		GameObject obj = GuiManager.GetSingel().ShowPanelObj("ChatPanel",true,false,true);
		
		if(obj != null)
		{
			ChatPanel panel = obj.GetComponent<ChatPanel>();
			
			if(panel != null)
			{
				panel.itfShowChatPlaneType = eChatChanel.E_CHAT_GUILD;
			}
		}
	}

	public void OnBiddingMail(UILabel targetIdLabel)
	{
		// Opens the mail composer addressed to a guild member found by GUID, passing profession,
		// sex, name and level. An unknown GUID opens nothing.
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && targetIdLabel != null)
		{
			string targetID = targetIdLabel.text;

			tagPersonInfo info = sys.FindPersion(targetID);

			if(info != null)
			{
				GameObject obj = GuiManager.GetSingel().ShowPanelObj("InputMailPanel",true);
				
				if(obj != null)
				{
					InputMailPanel panel = obj.GetComponent<InputMailPanel>();
					
					if(panel != null)
					{						
						panel.SendMailAgin(targetID , info.profession, info.sex, info.userName,info.level);
					}
				}
			}
		}
	}

	public void OnApplyGuid(UILabel targetGuildId)
	{
		// Sends the same request as OnToApplyGuild, without the empty-text check.
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && targetGuildId != null)
		{
			sys.OnC2SApplyGuild(targetGuildId.text);
		}
	}

	public void OnSubmitAnnoInfo(UILabel annoInfoText)
	{
		// Sends the new announcement only if it differs from the current one.
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && annoInfoText != null && annoInfoText.text.CompareTo(sys.itfSelfInfo.selfGuild.annoInfo) != 0)
		{
			sys.OnS2CEditAnno(annoInfoText.text);
		}
	}

    public void OnSubmitDeleteGuild()
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;

        if (sys != null )
        {
            sys.OnS2CDeleteGuild();
        }
    }

	public void OnCanelGuid(UILabel targetGuildId)
	{
		// Cancels the application to the guild whose GUID is in the label.
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && targetGuildId != null)
		{
			sys.OnC2SCancelApply(targetGuildId.text);
		}
	}
	//点击公会管理（申请加入）打开界面
	public void InitApplyLsit()
	{
		// Requests the applicant list, clears the new-application flag so the summary marker goes
		// away on its next redraw, and registers RefreshApplyList for replay.
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && sys.itfSelfInfo != null)
		{
			sys.OnC2SInitPersionList();

            sys.itfSelfInfo.bHasNewApply = false;
		}

		EventDelegate temp = baseDelegates.Find(temp1 =>temp1.methodName.CompareTo("RefreshApplyList") == 0);
		
		if(temp == null)
		{
			temp = new EventDelegate(this, "RefreshApplyList");
			
			baseDelegates.Add(temp);
		}
	}
	//初始化技能强化，主界面
	public void InitUpLevelSkill(UILabel skillIdLabel)
	{
		// Opens the skill training panel for the skill id parsed from the label. It sets the title
		// and the hidden id, and starts the counter at 0 with limits of maxExp and guild honour.
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		GameObject objUpSkillPanel = GuiManager.GetPanelObj(gameObject, "UpSkillLevelPanel");
		if(sys != null && skillIdLabel != null && objUpSkillPanel != null)
		{
			int nSkillId;
			
			int.TryParse(skillIdLabel.text, out nSkillId);
			
			tagGuildSkillInfo info = sys.FindGuildSkill(nSkillId);

			UILabel uiSkillId = GuiManager.GetComponentOnParent<UILabel>(objUpSkillPanel ,"LabelSkillId");
			UILabel uiSkillTitle = GuiManager.GetComponentOnParent<UILabel>(objUpSkillPanel ,"LabelTitle");

			if(info != null && uiSkillId != null && uiSkillTitle != null)
			{
				uiSkillTitle.text = "*<"+info.skillName+">*";
				uiSkillId.text = nSkillId + "";
				RefreshSkillUpPanel(objUpSkillPanel, 0, (int)info.maxExp, sys.itfSelfInfo.selfGuild.guildHonor);
			}
		}
	}
	//技能强化升级+1
	public void OnUpSkillAddClick(UILabel inputLabel)
	{
		// Adds one to the shown amount and redraws; RefreshSkillUpPanel clamps it. The skill is
		// found again from the panel's own id label, not from the argument.
		GameObject objUpSkillPanel = GuiManager.GetPanelObj(gameObject, "UpSkillLevelPanel");

		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(objUpSkillPanel != null && sys != null && inputLabel != null)
		{
			int nSkillVal ;
			
			int.TryParse(inputLabel.text, out nSkillVal);
			
			nSkillVal++;

			UILabel objPanelSkillId = GuiManager.GetComponentOnParent<UILabel>(objUpSkillPanel ,"LabelSkillId");

			if(objPanelSkillId != null){

				int nSkillId;
				int.TryParse(objPanelSkillId.text, out nSkillId);

				tagGuildSkillInfo info = sys.FindGuildSkill(nSkillId);

				if(info != null)
				{
					RefreshSkillUpPanel(objUpSkillPanel, nSkillVal, (int)info.maxExp, sys.itfSelfInfo.selfGuild.guildHonor);
				}
			}
		}
	}
	//减号1
	public void OnUpSkillCutClick(UILabel inputLabel)
	{
		// Subtracts one; the redraw floors it at 0.
		GameObject objUpSkillPanel = GuiManager.GetPanelObj(gameObject, "UpSkillLevelPanel");
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(objUpSkillPanel != null && sys != null && inputLabel != null)
		{
			int nSkillVal ;
			
			int.TryParse(inputLabel.text, out nSkillVal);
			
			nSkillVal--;
			
			UILabel objPanelSkillId = GuiManager.GetComponentOnParent<UILabel>(objUpSkillPanel ,"LabelSkillId");
			
			if(objPanelSkillId != null){
				
				int nSkillId;
				int.TryParse(objPanelSkillId.text, out nSkillId);
				tagGuildSkillInfo info = sys.FindGuildSkill(nSkillId);
				
				if(info != null)
				{
					RefreshSkillUpPanel(objUpSkillPanel, nSkillVal, (int)info.maxExp, sys.itfSelfInfo.selfGuild.guildHonor);
				}
			}
		}
	}
	//提交:传当前技能个ID
	public void OnSubmitUpSkill(UILabel skillid, UILabel inputLabel)
	{
		// Sends the amount with the skill's nextId rather than the parsed id. A zero amount is not
		// blocked here; RefreshSkillUpPanel disables submit at 0.
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(skillid != null && inputLabel != null && sys != null)
		{
			int nSkillLevelVal;
			
			int.TryParse(inputLabel.text, out nSkillLevelVal);

			int nSkillId;

			int.TryParse(skillid.text, out nSkillId);

			tagGuildSkillInfo skillInfo = sys.FindGuildSkill(nSkillId);
			
			if(skillInfo != null)
			{
				sys.OnC2SLevelUpSkill(skillInfo.nextId,nSkillLevelVal);
			}
		}
	}
	//技能强化升级--最大值
	public void OnUpSkillMaxClick(UILabel inputLabel)
	{
		// Requests maxExp as the amount; the redraw lowers it to guild honour when that is
		// smaller. Example: maxExp 500 and honour 320 show 320.
		GameObject objUpSkillPanel = GuiManager.GetPanelObj(gameObject, "UpSkillLevelPanel");
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(objUpSkillPanel != null && sys != null && inputLabel != null)
		{
			UILabel objPanelSkillId = GuiManager.GetComponentOnParent<UILabel>(objUpSkillPanel ,"LabelSkillId");
			
			if(objPanelSkillId != null){
				
				int nSkillId;
				int.TryParse(objPanelSkillId.text, out nSkillId);
				
				tagGuildSkillInfo info = sys.FindGuildSkill(nSkillId);
				
				if(info != null)
				{
					RefreshSkillUpPanel(objUpSkillPanel, (int)info.maxExp, (int)info.maxExp, sys.itfSelfInfo.selfGuild.guildHonor);
				}
			}
		}
	}
	//引发面板刷新---技能强化升级
	private void RefreshSkillUpPanel(GameObject upPanel , int inputVal , int maxSkillCount , int guildHonor)
	{
		if(upPanel != null )
		{
			UILabel uiInputVal = GuiManager.GetComponentOnParent<UILabel>(upPanel,"LabelInputVal");
			UILabel uiCurGuildHonor = GuiManager.GetComponentOnParent<UILabel>(upPanel,"LabelCurGuildHonor");
			UIButton buttonCut = GuiManager.GetComponentOnParent<UIButton>(upPanel,"ButtonCut");
			UIButton buttonAdd = GuiManager.GetComponentOnParent<UIButton>(upPanel,"ButtonAdd");
			UIButton buttonMax = GuiManager.GetComponentOnParent<UIButton>(upPanel,"ButtonMax");
			UIButton buttonSubmit = GuiManager.GetComponentOnParent<UIButton>(upPanel,"ButtonSubmit");

			if(uiInputVal != null && buttonCut != null && buttonAdd != null && buttonMax != null && buttonSubmit!=null && uiCurGuildHonor != null)
			{

				int val = maxSkillCount > guildHonor ? guildHonor : maxSkillCount;
				
				inputVal = inputVal > val ? val : inputVal;

				inputVal = inputVal < 0 ? 0 : inputVal;

				uiInputVal.text = inputVal + "";

				uiCurGuildHonor.text = guildHonor + "";//玩家公会贡献不影响
				
				buttonCut.isEnabled = inputVal > 0;

				buttonAdd.isEnabled = inputVal < guildHonor && inputVal < maxSkillCount;
				
				buttonMax.isEnabled = inputVal < guildHonor && inputVal < maxSkillCount;
				
				buttonSubmit.isEnabled = inputVal > 0;

				if(inputVal == val && TimerMgr.GetSingel().IsExit(OnSkillAddTimer))
				{
					TimerMgr.GetSingel().UnSubscribeTimer( OnSkillAddTimer);
				}
				
				if(inputVal == 0 && TimerMgr.GetSingel().IsExit(OnSkillCutTimer))
				{
					TimerMgr.GetSingel().UnSubscribeTimer( OnSkillCutTimer);
				}
			}
		}
	}

	public void OnPressUpSkillCut()
	{
		// Same hold mechanism as the donation buttons, sharing the step and the time tag;
		// OnReleaseDonatons stops it.
		m_fDonatonsTimeTag = Time.unscaledTime;	
		if(TimerMgr.IsExits() && !TimerMgr.GetSingel().IsExit(OnSkillCutTimer))
		{
			TimerMgr.GetSingel().SubscribeTimer(0.1f,OnSkillCutTimer);
		}
	}

	public void OnPressUpSkillAdd()
	{
		m_fDonatonsTimeTag = Time.unscaledTime;	
		if(TimerMgr.IsExits() && !TimerMgr.GetSingel().IsExit(OnSkillAddTimer))
		{
			TimerMgr.GetSingel().SubscribeTimer(0.1f,OnSkillAddTimer);
		}
	}

	/// <summary>
	/// Tick of the skill add hold. It raises the step as OnPressAddTimer does, adds it, and redraws
	/// for the skill named in the panel's id label.
	/// </summary>
	private void OnSkillAddTimer()
	{
        float nowTime = Time.unscaledTime;

        if (nowTime - m_fDonatonsTimeTag > 0.5f)        //0.5秒
        {
            if (m_nDonatonsRate < 100)
            {
                m_nDonatonsRate += 100;
            }
            else
            {
                m_nDonatonsRate += m_nDonatonsRate;
            }
            m_fDonatonsTimeTag = nowTime;
        }
		
		GameObject targetPanel = GuiManager.GetPanelObj(gameObject, "UpSkillLevelPanel");
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && sys.itfSelfInfo != null && sys.itfSelfInfo.selfGuild != null && targetPanel != null)
		{
			UILabel skillIdLabel = GuiManager.GetComponentOnParent<UILabel>(targetPanel,"LabelSkillId");

			UILabel inputVal = GuiManager.GetComponentOnParent<UILabel>(targetPanel,"LabelInputVal");
			
			if(inputVal != null && skillIdLabel != null)
			{
				int intVal;
				
				int.TryParse(inputVal.text, out intVal);
				
				intVal += m_nDonatonsRate;

				int skillId;

				int.TryParse(skillIdLabel.text, out skillId);

				tagGuildSkillInfo info = sys.FindGuildSkill(skillId);

				if(info != null)
				{
					RefreshSkillUpPanel(targetPanel, intVal, (int)info.maxExp, sys.itfSelfInfo.selfGuild.guildHonor);
				}
			}
		}
	}
	//减号不放
	private void OnSkillCutTimer()
	{
        float nowTime = Time.unscaledTime;

        if (nowTime - m_fDonatonsTimeTag > 0.5f)        //0.5秒
        {
            if (m_nDonatonsRate < 100)
            {
                m_nDonatonsRate += 100;
            }
            else
            {
                m_nDonatonsRate += m_nDonatonsRate;
            }
            m_fDonatonsTimeTag = nowTime;
        }
		
		GameObject targetPanel = GuiManager.GetPanelObj(gameObject, "UpSkillLevelPanel");
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && sys.itfSelfInfo != null && sys.itfSelfInfo.selfGuild != null && targetPanel != null)
		{
			UILabel skillIdLabel = GuiManager.GetComponentOnParent<UILabel>(targetPanel,"LabelSkillId");

			UILabel inputVal = GuiManager.GetComponentOnParent<UILabel>(targetPanel,"LabelInputVal");
			
			if(inputVal != null && skillIdLabel != null)
			{
				int intVal;
				
				int.TryParse(inputVal.text, out intVal);
				
				intVal -= m_nDonatonsRate;

				int skillId;
				
				int.TryParse(skillIdLabel.text, out skillId);
				
				tagGuildSkillInfo info = sys.FindGuildSkill(skillId);
				
				if(info != null)
				{
					RefreshSkillUpPanel(targetPanel, intVal, (int)info.maxExp, sys.itfSelfInfo.selfGuild.guildHonor);
				}
			}
		}
	}

	/// <summary>
	/// Redraws the applicant list: the description formatted with the applicant count, then one
	/// delayed row per applicant with head, name, level, profession and a GUID label.
	/// </summary>
	private void RefreshApplyList()
	{
		GameObject pannel = GuiManager.GetPanelObj(gameObject,"ApplyList");

		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;

		if(pannel != null && sys != null)
		{
			UILabel uiLabelDesc = GuiManager.GetComponentOnParent<UILabel>(pannel,"LabelDescription");
			UIScorllViewEx uiScrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(pannel ,"ApplyScrollView");
			GameObject objItemTemp = GuiManager.GetPanelObj(pannel, "ApplyTemp");

			if(uiLabelDesc != null && uiScrollView != null && objItemTemp != null)
			{
				objItemTemp.SetActive(false);
				string sdesc = "*<28943>*";
				DataManager.GetSingel().AdaptationLabelLanguage(ref sdesc);
                uiLabelDesc.text = string.Format(sdesc, sys.itfSelfInfo.applyList.Count);
                uiScrollView.ClearAllItem();
				for(int i = 0 ; i < sys.itfSelfInfo.applyList.Count; i ++)
				{
					tagPersonInfo info = sys.itfSelfInfo.applyList[i];

					OnItemUpdateFucAutoInit updateDelegate = (objItem) => 
					{
						if(info != null && objItem != null)
						{
							UISprite spriteHead = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteHeadIcon");
							UILabel uiUsName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelUserName");
							UILabel uiLevel = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLevel");
							UILabel uiProfession = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelProfession");

							UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem,"LabelGuid");
							
							if(spriteHead != null && uiUsName != null && uiLevel != null &&
							   uiProfession != null && uiGuid != null)
							{
								spriteHead.spriteName = GuiManager.GetSingel().GetHeadPic( info.profession, info.sex);
								uiUsName.text = info.userName;
								uiLevel.text = "LV" + info.level;
								uiProfession.text = professions[info.profession];
								uiGuid.text = info.userGuid;
							}
						}
					};

                    uiScrollView.AddItemDelayEx(objItemTemp, updateDelegate, "DefaultItem", null);
				}
			}
		}
	}

	//关闭界面
	public void OnClose()
	{
		// Calls ShowPanelObj with false for GuildPanel and true for MainPanel.
		GuiManager.GetSingel().ShowPanelObj("GuildPanel",false,true,true);
		GuiManager.GetSingel().ShowPanelObj("MainPanel",true);
	}
	//请求公会信息
	public void OnInitGuildList()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null)
		{
			sys.OnC2SInitGuildData();
		}
	}

	public void OnInitActivityData()
	{
		// Enters the activity tab. It draws from cached data, clears the picked group, shows only
		// BaseGroup, registers UpdatatActivityPanel for replay, requests activity data and marks
		// the activity as entered for OnExiteGuildActivity.
		UpdatatActivityPanel();		//刷新公会活动数据
        // Depends on Start having created the list.
        m_CacheGroupIds.Clear();
		GameObject objBaseGroup = GuiManager.GetPanelObj(gameObject, "BaseGroup");
		GameObject objFightGroup = GuiManager.GetPanelObj(gameObject, "FightGroup");
		GameObject objMoveGroup = GuiManager.GetPanelObj(gameObject, "MoveGroup");

		if(objBaseGroup != null && objFightGroup != null && objMoveGroup != null)
		{
            objBaseGroup.SetActive(true);
            objFightGroup.SetActive(false);
            objMoveGroup.SetActive(false);
		}

        EventDelegate temp = baseDelegates.Find(temp1 => temp1.methodName.CompareTo("UpdatatActivityPanel") == 0);

        if (temp == null)
        {
            temp = new EventDelegate(this, "UpdatatActivityPanel");

            baseDelegates.Add(temp);
        }


        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null)
        {
            sys.OnC2SInitAvtivityData();
            bInActivity = true;
        }
	}

	/// <summary>
	/// Draws the activity tab: the header, then the current target from itfActivityData. If the
	/// monster record is missing, the three labels are blanked and no model is spawned. The old
	/// model is destroyed and a new one placed under AninationRoot. The cached event lines then
	/// replace the log.
	/// </summary>
	private void UpdatatActivityPanel()
	{
		GameObject objActivityPanel = GuiManager.GetPanelObj(gameObject, "ActivePanel");
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;

		if(sys != null && sys.itfSelfInfo != null && objActivityPanel != null )
		{
			UILabel uiGuildName = GuiManager.GetComponentOnParent<UILabel>(objActivityPanel,"LabelGuildName");
			BoxCollider vipSprite = GuiManager.GetComponentOnParent<BoxCollider>(objActivityPanel,"SpriteUnVip");
			UILabel uiGuildHonor = GuiManager.GetComponentOnParent<UILabel>(objActivityPanel,"LabelGuildHonorVal");
			UILabel uiSelfHonor = GuiManager.GetComponentOnParent<UILabel>(objActivityPanel,"LabelSelfHonorVal");
			UILabel uiGuildersNum = GuiManager.GetComponentOnParent<UILabel>(objActivityPanel,"LabelCurMax");
			tagSelfGuildInfo selfInfo = sys.itfSelfInfo;

            if (uiGuildName != null && vipSprite != null && uiGuildersNum != null && uiGuildHonor != null && uiSelfHonor != null && selfInfo.selfGuild != null)
            {
                uiGuildName.text = selfInfo.selfGuild.guildName;
                vipSprite.gameObject.SetActive(!selfInfo.selfGuild.bVip);
                vipSprite.enabled = selfInfo.IsPresident && !selfInfo.selfGuild.bVip;
                uiGuildHonor.text = selfInfo.selfGuild.guildHonor + "";
                uiSelfHonor.text = selfInfo.selfPersionInfo.selfHonor + "";
                uiGuildersNum.text = selfInfo.selfGuild.curCount + "/" + selfInfo.selfGuild.maxCount;
            }			

			GameDef.CellDataForClient actiInfo = sys.itfActivityData;
			if(actiInfo != null)
			{
				UILabel uiTypeVal = GuiManager.GetComponentOnParent<UILabel>(objActivityPanel,"LabelTypeVal");
				UILabel uiNameVal = GuiManager.GetComponentOnParent<UILabel>(objActivityPanel,"LabelNameVal");
				UILabel uiNumVal = GuiManager.GetComponentOnParent<UILabel>(objActivityPanel,"LabelNumVal");
				UITextList labelInfos = GuiManager.GetComponentOnParent<UITextList>(objActivityPanel,"LabelInfos");
				GameObject objGroup = GuiManager.GetPanelObj(objActivityPanel,"AninationRoot");

				if(uiTypeVal != null && uiNameVal != null && uiNumVal != null && objGroup != null && labelInfos != null)
				{
                    Property<eMonsterDataPropert> monsterInfo = DataManager.GetSingel().itfMonsterDataPropert.GetProperty(actiInfo.monsterid);
                    // curtype indexes m_MonsterTypes and must be 0 to 3.
                    uiTypeVal.text = monsterInfo == null ? string.Empty : m_MonsterTypes[actiInfo.curtype];
                    uiNameVal.text = monsterInfo == null ? string.Empty : actiInfo.info;
                    uiNumVal.text = monsterInfo == null ? string.Empty : actiInfo.leftnums + "";
                    
                    GameObject objModel = GuiManager.GetPanelObj(objGroup, "CurMonster");
                    if (objModel != null)
                    {
                        // DestroyImmediate removes the old model at once, before the new one takes
                        // the CurMonster name.
                        objModel.name = "lastDestroy";
                        DestroyImmediate(objModel);
                    }
                    GameObject modelTemp = monsterInfo == null ? null : ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_MONSTER, monsterInfo.ToString(eMonsterDataPropert.ModelID));
                    
                    if (modelTemp != null)
                    {
                        objModel = Instantiate(modelTemp) as GameObject;
                    }
                    
                    if (objModel != null && monsterInfo != null)
                    {
                        // Disabling the agent keeps it from repositioning the model away from the
                        // local origin set below.
                        NavMeshAgent navAgent = objModel.GetComponent<NavMeshAgent>();
                        if (navAgent != null)
                        {
                            navAgent.enabled = false;
                        }
                        objModel.SetActive(true);
                        objModel.name = "CurMonster";
                        objModel.transform.parent = objGroup.transform;
                        objModel.transform.localPosition = Vector3.zero;
                        objModel.transform.localScale = Vector3.one;
                        objModel.transform.localEulerAngles = Vector3.zero;
                        string animationName = monsterInfo.ToString(eMonsterDataPropert.StandAni);
                        objModel.animation.playAutomatically = true;
                        objModel.animation.Play(animationName);
                        // Layer 5 is Unity's built-in UI layer; NGUITools.SetLayer applies it to
                        // the model's children as well.
                        NGUITools.SetLayer(objModel, 5);
                        
                    }

					List<string> cacheActivityEvents = sys.itfCacheAvtivityEvent;

					// A null cache leaves the previous log lines in place.
					if(cacheActivityEvents != null )
					{
						labelInfos.Clear();
						for(int i = 0; i < cacheActivityEvents.Count; i ++)
						{
							labelInfos.Add(cacheActivityEvents[i]);
						}
					}
				}
			}
		}
	}

	public void InitGroupActivity()
	{
		// Registers RefreshGroupActivity and requests members; the list is drawn when the
		// base-data change replays it.
		EventDelegate temp = baseDelegates.Find(temp1 =>temp1.methodName.CompareTo("RefreshGroupActivity") == 0);
		
		if(temp == null)
		{
			temp = new EventDelegate(this, "RefreshGroupActivity");
			
			baseDelegates.Add(temp);
		}
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null)
		{
			sys.OnC2SInitGuildMember();
		}

	}

	/// <summary>
	/// Draws the group picker with one row per guild member except the player. A picked member
	/// shows the deselect button. An unpicked member shows select, enabled only while fewer than
	/// three are picked. The battle button needs at least one pick, and the counter shows n/3.
	/// </summary>
	private void RefreshGroupActivity()
	{
		GameObject friendPanel = GuiManager.GetPanelObj(gameObject,"JoinTeamPanel");

		GuildSys guildSys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;

		if(friendPanel != null && guildSys != null && guildSys.itfSelfInfo != null)
		{
			tagSelfGuildInfo selfInfo = guildSys.itfSelfInfo;

			UIScorllViewEx scrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>( friendPanel ,"Scroll View");

			GameObject objTemp = GuiManager.GetPanelObj(friendPanel ,"FriendTemplate");

			if(scrollView != null && objTemp != null && selfInfo.selfGuild != null)
			{
				objTemp.SetActive(false);
				scrollView.ClearAllItem();

				if(selfInfo.selfGuild.membeies != null)
				{
					for(int i = 0; i < selfInfo.selfGuild.membeies.Count; i ++)
					{
						tagPersonInfo persionInfo = selfInfo.selfGuild.membeies[i];

                        // The player is left out of the rows, so a pick made through them never
                        // adds the player's own GUID.
                        if (persionInfo.userGuid.CompareTo(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID)) == 0)
                        {
                            continue;
                        }

						OnItemUpdateFucAutoInit initFuc = (objItem) =>
						{
							UISprite spriteHead = GuiManager.GetComponentOnParent<UISprite>(objItem ,"icon");
							UILabel persionName = GuiManager.GetComponentOnParent<UILabel>(objItem,"LabelItemName");
							UILabel persionLevel = GuiManager.GetComponentOnParent<UILabel>(objItem,"LabelLevel");
							UILabel persionJob = GuiManager.GetComponentOnParent<UILabel>(objItem,"LabelJob");
							UILabel persionPos = GuiManager.GetComponentOnParent<UILabel>(objItem,"position");
							UILabel persionGuid = GuiManager.GetComponentOnParent<UILabel>(objItem,"LabelGuid");

							if(spriteHead != null && persionName != null && persionLevel != null && persionJob != null && persionPos != null && persionInfo != null)
							{
								spriteHead.spriteName = GuiManager.GetSingel().GetHeadPic(persionInfo.profession, persionInfo.sex);
								persionPos.text = persionInfo.positionName;
								persionLevel.text = "LV" + persionInfo.level;
								persionName.text = persionInfo.userName;
								persionJob.text = professions[persionInfo.profession];
								persionGuid.text = persionInfo.userGuid;
							}

							UIButton buttonSelect = GuiManager.GetComponentOnParent<UIButton>(objItem , "ButtonSelect");
							UIButton buttonDisSelect = GuiManager.GetComponentOnParent<UIButton>(objItem , "ButtonDisSelect");

							if(buttonSelect != null && buttonDisSelect != null && m_CacheGroupIds != null)
							{
								if(m_CacheGroupIds.Contains(persionInfo.userGuid))
								{
									buttonSelect.gameObject.SetActive(false);
									buttonDisSelect.gameObject.SetActive(true);
									buttonDisSelect.isEnabled = true;
								}else{
									buttonSelect.gameObject.SetActive(true);
									buttonDisSelect.gameObject.SetActive(false);
									// Example: with three picked, every unpicked select button is
									// disabled; deselecting one re-enables them on the redraw.
									buttonSelect.isEnabled = m_CacheGroupIds.Count < 3;
								}
							}
						};

                        scrollView.AddItemDelayEx(objTemp, initFuc, "DefaultItem", null);
					}
				}

				UIButton buttonBattle = GuiManager.GetComponentOnParent<UIButton>(friendPanel ,"ButtonBattle");
				UILabel uiSelectCount = GuiManager.GetComponentOnParent<UILabel>(friendPanel ,"join_war_num");

				if(buttonBattle != null && uiSelectCount != null)
				{
					buttonBattle.isEnabled = m_CacheGroupIds.Count > 0;
                    uiSelectCount.text = "*<28944>*：" + m_CacheGroupIds.Count + "/3";
				}
			}
		}
	}

	/// <summary>
	/// Adds the GUID only if it is new, then redraws; empty text and duplicates are ignored. The
	/// three-member cap comes only from the button state.
	/// </summary>
	public void OnSelectGroup(UILabel targetId)
	{
		if(targetId != null && !string.IsNullOrEmpty(targetId.text) && m_CacheGroupIds != null && !m_CacheGroupIds.Contains(targetId.text))
		{
			m_CacheGroupIds.Add(targetId.text);
			
			RefreshGroupActivity();
		}
	}

	/// <summary>
	/// Removes a picked GUID and redraws; unknown or empty text is ignored.
	/// </summary>
	public void OnDisSelectGroup(UILabel targetId)
	{
		if(targetId != null && !string.IsNullOrEmpty(targetId.text) && m_CacheGroupIds != null && m_CacheGroupIds.Contains(targetId.text))
		{
			m_CacheGroupIds.Remove(targetId.text);
			
			RefreshGroupActivity();
		}
	}

	public void OnActivitySelfStart()
	{
		// Passes 1 and the picked GUIDs to OnStartActivityBattle; OnActivityGroupStart passes 0
		// with the same list.
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null)
		{
			sys.OnStartActivityBattle(1,m_CacheGroupIds);
		}
	}

	public void OnActivityGroupStart()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null)
		{
			sys.OnStartActivityBattle(0,m_CacheGroupIds);
		}
	}

	public void OnInitActivityMove()
	{
		// Draws the move buttons from cached directions, registers OnRefreshActivityMove for
		// self-data replays, and requests fresh direction data.
		OnRefreshActivityMove();

		EventDelegate temp = selfDelegates.Find(temp1 =>temp1.methodName.CompareTo("OnRefreshActivityMove") == 0);
		
		if(temp == null)
		{
			temp = new EventDelegate(this, "OnRefreshActivityMove");
			
			selfDelegates.Add(temp);
		}
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null)
		{
			sys.OnC2SInitActivityMove();
		}
	}

	/// <summary>
	/// Enables each direction button only if the cached direction list contains its value: up for
	/// eGMD_Befor, down for eGMD_Back, and left and right for their own values.
	/// </summary>
	private void OnRefreshActivityMove()
	{
		GameObject objMoveGroup = GuiManager.GetPanelObj(gameObject, "MoveGroup");

		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(objMoveGroup != null && sys != null && sys.itfCacheDir != null)
		{
			UIButton buttonUp = GuiManager.GetComponentOnParent<UIButton>(objMoveGroup, "ButtonUp");
			UIButton buttonDown = GuiManager.GetComponentOnParent<UIButton>(objMoveGroup, "ButtonDown");
			UIButton buttonLeft = GuiManager.GetComponentOnParent<UIButton>(objMoveGroup, "ButtonLeft");
			UIButton buttonRight = GuiManager.GetComponentOnParent<UIButton>(objMoveGroup, "ButtonRight");
			if(buttonUp != null && buttonDown != null && buttonLeft != null && buttonRight != null)
			{
				buttonUp.isEnabled = sys.itfCacheDir.Contains(GameDef.eGuildMoveDir.eGMD_Befor);
				buttonDown.isEnabled = sys.itfCacheDir.Contains(GameDef.eGuildMoveDir.eGMD_Back);
				buttonLeft.isEnabled = sys.itfCacheDir.Contains(GameDef.eGuildMoveDir.eGMD_Left);
				buttonRight.isEnabled = sys.itfCacheDir.Contains(GameDef.eGuildMoveDir.eGMD_Right);
			}
		}
	}

	/// <summary>
	/// Maps the clicked object's name to a bit flag by substring, checked in the order Up, Down,
	/// Left, Right: Up 1, Down 2, Left 4, Right 8. A name containing none of them sends 0. The view
	/// then returns to BaseGroup.
	/// </summary>
	public void OnActivityMove(GameObject target)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && target != null)
		{
			int nDir = 0;
			if(target.name.Contains("Up"))
			{
				nDir = 0X1;
			}else if(target.name.Contains("Down"))
			{
				nDir = 0X2;
			}
			else if(target.name.Contains("Left"))
			{
				nDir = 0X4;
			}
			else if(target.name.Contains("Right"))
			{
				nDir = 0X8;
			}

			sys.OnActivityMove2Dir(nDir);

			GameObject objBaseGroup = GuiManager.GetPanelObj(gameObject, "BaseGroup");
			GameObject objFightGroup = GuiManager.GetPanelObj(gameObject, "FightGroup");
			GameObject objMoveGroup = GuiManager.GetPanelObj(gameObject, "MoveGroup");
			
			if(objBaseGroup != null && objFightGroup != null && objMoveGroup != null)
			{
				objBaseGroup.SetActive(true);
				objFightGroup.SetActive(false);
				objMoveGroup.SetActive(false);
			}
		}
	}
	
	public void OnInitActivityShop()
	{
		// Registers OnRefreshActivityShop for self-data replays, requests shop data and subscribes
		// the per-item countdown. Every call adds another countdown handler; OnActivityClose
		// removes one.
		EventDelegate temp = selfDelegates.Find(temp1 =>temp1.methodName.CompareTo("OnRefreshActivityShop") == 0);
		
		if(temp == null)
		{
			temp = new EventDelegate(this, "OnRefreshActivityShop");
			
			selfDelegates.Add(temp);
		}
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null)
		{
			sys.OnInitActivityShopData();
            sys.OnShopItemCounstDownEvent += OnLastItemSurplusTime;
		}
	}

	/// <summary>
	/// Redraws the shop: the DKP value, blank bid details with mail and buy disabled until an item
	/// is clicked, and one directly instantiated cell per drop. Icon and frame come from whichever
	/// of the equipment, goods and gem tables knows the goods id, and a later match overwrites an
	/// earlier one. State 1 shows SpriteNew, 2 SpriteExceed, 3 SpriteLead, 4 SpriteOverdue and 5
	/// SpriteGeted.
	/// </summary>
	private void OnRefreshActivityShop()
	{
		GameObject objShopPanel = GuiManager.GetPanelObj(gameObject,"ActiveShopPanel");
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(objShopPanel != null && sys != null && sys.itfActivityShopData != null)
		{
            // The DKP countdown is attached only when nothing is attached, so repeated refreshes
            // add it once.
            if (sys.OnDKPSurplusTime == null)
            {
                sys.OnDKPSurplusTime += OnDKPSurplus;
            }
			UILabel uiDkpVal = GuiManager.GetComponentOnParent<UILabel>(objShopPanel,"LabelDKPVal");
			UILabel uiMinValLabel = GuiManager.GetComponentOnParent<UILabel>(objShopPanel,"LabelMinPriceVal");
			UILabel uiLastNameLabel = GuiManager.GetComponentOnParent<UILabel>(objShopPanel,"LabelLastName");
			UILabel uiSurplusTime = GuiManager.GetComponentOnParent<UILabel>(objShopPanel,"LabelSurplusTime");
			UILabel uiTargetId = GuiManager.GetComponentOnParent<UILabel>(objShopPanel,"LabelCurSelectGuid");
			UILabel uiCurBid = GuiManager.GetComponentOnParent<UILabel>(objShopPanel,"LabelPriceVal");
			UIButton uiButtonToMail = GuiManager.GetComponentOnParent<UIButton>(objShopPanel,"ButtonMail");
			UIButton uiButtonBuy = GuiManager.GetComponentOnParent<UIButton>(objShopPanel,"ButtonBuy");

            if (uiDkpVal != null && uiMinValLabel != null && uiLastNameLabel != null && uiSurplusTime != null && uiTargetId != null && uiCurBid != null && uiButtonToMail != null && uiButtonBuy != null)
            {
                uiDkpVal.text = sys.itfSelfInfo.dkpVal + "";
                uiMinValLabel.text = "";
                uiLastNameLabel.text = "";
                uiSurplusTime.text = "";
                uiTargetId.text = "";
                uiCurBid.text = "";

                uiButtonToMail.isEnabled = false;
                uiButtonBuy.isEnabled = false;
            }
			
			UIScorllViewEx scrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(objShopPanel ,"ScrollViewShop");

			GameObject objItemTemp = GuiManager.GetPanelObj(objShopPanel ,"DKPShopTemp");

			if(scrollView != null && objItemTemp != null)
			{
				objItemTemp.SetActive(false);
				scrollView.ClearAllItem();
				for(int i = 0; i < sys.itfActivityShopData.Count; i ++)
				{
					GameDef.GuildActivityDropDataForClient dropInfo = sys.itfActivityShopData[i];
					
					GameObject objClone = Instantiate(objItemTemp) as GameObject;

					if(dropInfo != null && objClone != null )
					{
						UISprite uiItemIcon = GuiManager.GetComponentOnParent<UISprite>(objClone,"SpriteIcon");
						UISprite uiItemBackIcon = GuiManager.GetComponentOnParent<UISprite>(objClone,"Spriteback");
						UILabel uiItemGuid = GuiManager.GetComponentOnParent<UILabel>(objClone,"LabelGUID");
						
						UISprite uiSelectedSprite = GuiManager.GetComponentOnParent<UISprite>(objClone ,"SpriteSelected");//选中
						GameObject newSprite = GuiManager.GetPanelObj(objClone ,"SpriteNew");
						GameObject objLearSprite = GuiManager.GetPanelObj(objClone,"SpriteLead");
						GameObject objGetedSprite = GuiManager.GetPanelObj(objClone ,"SpriteGeted");
						GameObject objOverSprite = GuiManager.GetPanelObj(objClone,"SpriteOverdue");
						GameObject objExeedSprite = GuiManager.GetPanelObj(objClone,"SpriteExceed");

						if(uiSelectedSprite != null && uiItemIcon != null && uiItemGuid != null 
						   && newSprite != null && objLearSprite != null && objGetedSprite != null && objOverSprite != null && objExeedSprite != null)
						{
							uiSelectedSprite.gameObject.SetActive(false);
							uiItemGuid.text = dropInfo.dropid;
                            Property<eEquipDataPropert> equiProp = DataManager.GetSingel().itfEquipDataPropert.GetProperty(dropInfo.goodsid);
                            if (equiProp != null)
                            {
                                uiItemIcon.spriteName = equiProp.ToString(eEquipDataPropert.Icon);
                                // Quality indexes m_arrayQuality and must be 0 to 4.
                                uiItemBackIcon.spriteName = m_arrayQuality[equiProp.ToInt(eEquipDataPropert.Quality)];
                            }
                            Property<eGoodsDataPropert> goodProp = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(dropInfo.goodsid);
                            if (goodProp != null)
                            {
                                uiItemIcon.spriteName = goodProp.ToString(eGoodsDataPropert.Icon);
                                uiItemBackIcon.spriteName = m_arrayQuality[goodProp.ToInt(eGoodsDataPropert.Quality)];
                            }
                            Property<eGemDataPropert> gemProp = DataManager.GetSingel().itfGemDataPropert.GetProperty(dropInfo.goodsid);
                            if (gemProp != null)
                            {
                                // Gem icons use the atlas loaded by the name Ui1. If it cannot be
                                // loaded, the method returns mid-list, leaving later drops without
                                // cells and the scroll view not reset.
                                UIAtlas atlas = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS, "Ui1");

                                if (atlas == null)
                                {
                                    return;
                                }
                                uiItemIcon.atlas = atlas;
                                uiItemIcon.spriteName = gemProp.ToString(eGemDataPropert.Icon);
                                uiItemBackIcon.spriteName = m_arrayQuality[gemProp.ToInt(eGemDataPropert.Quality)];
                            }
							newSprite.SetActive(dropInfo.state == 1);
							objLearSprite.SetActive(dropInfo.state == 3);
							objGetedSprite.SetActive(dropInfo.state == 5);
							objOverSprite.SetActive(dropInfo.state == 4);
							objExeedSprite.SetActive(dropInfo.state == 2);
						}
					}

					objClone.SetActive(true);//Clone复制状态为false，
					objClone.transform.parent = scrollView.UIGrid.transform;
					objClone.transform.localScale = Vector3.one;//代码设置为可视
				}
				scrollView.ResetPosition();
			}
		}
	}

    /// <summary>
    /// Moves the selection marker from the previous cell to this one, stores the cell, and fills
    /// the bid details. Mail is enabled for a drop whose bidder exists and is not the player. The
    /// item tip then opens at a fixed position, typed by item kind: gem, goods, or equipment
    /// otherwise.
    /// </summary>
    public void OnActivityShopItemClick(GameObject item)
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;

        GameObject objShopPanel = GuiManager.GetPanelObj(gameObject, "ActiveShopPanel");

        if (item != null && sys != null && objShopPanel != null)
        {
            if (m_objCacheLastSelect != null)
            {
                UISprite uiSpriteSelect = GuiManager.GetComponentOnParent<UISprite>(m_objCacheLastSelect, "SpriteSelected");

                if (uiSpriteSelect != null)
                {
                    uiSpriteSelect.gameObject.SetActive(false);
                }
            }

            m_objCacheLastSelect = item;

            UILabel uiItemGuid = GuiManager.GetComponentOnParent<UILabel>(item, "LabelGUID");
            UISprite uiSpriteSelect2 = GuiManager.GetComponentOnParent<UISprite>(item, "SpriteSelected");

            UILabel uiTargetId = GuiManager.GetComponentOnParent<UILabel>(objShopPanel, "LabelCurSelectGuid");
            UIButton uiButtonToMail = GuiManager.GetComponentOnParent<UIButton>(objShopPanel, "ButtonMail");
            UIButton uiButtonBuy = GuiManager.GetComponentOnParent<UIButton>(objShopPanel, "ButtonBuy");
            if (uiItemGuid != null && uiSpriteSelect2 != null && uiTargetId != null && uiButtonToMail != null && uiButtonBuy != null)
            {
                uiSpriteSelect2.gameObject.SetActive(true);
                string dropGuid = uiItemGuid.text;

                uiTargetId.text = dropGuid;

                //刷新竞拍内容
                GameDef.GuildActivityDropDataForClient dropInfo = sys.itfActivityShopData.Find(temp => temp.dropid.CompareTo(dropGuid) == 0);

                if (dropInfo != null)
                {
                    // Buy is enabled for states 1, 2, 3 and 6; states 4 and 5 leave it disabled.
                    uiButtonBuy.isEnabled = dropInfo.state == 1 || dropInfo.state == 6 || dropInfo.state == 2 || dropInfo.state == 3;

                    UILabel uiMinPriceLabel = GuiManager.GetComponentOnParent<UILabel>(objShopPanel,"LabelMinPriceVal");
                    UILabel uiLastNameLabel = GuiManager.GetComponentOnParent<UILabel>(objShopPanel,"LabelLastName");
                    UILabel uiCurBid = GuiManager.GetComponentOnParent<UILabel>(objShopPanel,"LabelPriceVal");

                    if (uiMinPriceLabel != null && uiLastNameLabel != null && uiCurBid != null)
                    {
                        uiMinPriceLabel.text = dropInfo.startprice + "";
                        uiLastNameLabel.text = dropInfo.pricername;
                        uiButtonToMail.isEnabled = !string.IsNullOrEmpty(dropInfo.pricer) && dropInfo.pricer.CompareTo(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID)) != 0;
                        uiCurBid.text = dropInfo.price + "";
                        eItemType type = ItemManager.GetItemTypeBySid(dropInfo.goodsid);
                        ShowTipPanelType styly = ShowTipPanelType.E_TIP_EQUIP;
                        if (type == eItemType.Gem)
                        {
                            styly = ShowTipPanelType.E_TIP_DIAMOND;
                        }
                        else if (type == eItemType.Goods)
                        {
                            styly = ShowTipPanelType.E_TIP_ITEM;
                        }

                        TipsPanel.GetSingel().Show(dropInfo.goodsid,null,ShowTipSourcePanelType.E_SOURCE_ACTIVITY,styly);
                        TipsPanel.GetSingel().transform.localPosition = new Vector3(-353, -120, 0);
                    }
                }
            }
        }
    }


    //出售结束
    private void OnDKPSurplus()
    {
        GameObject objShopPanel = GuiManager.GetPanelObj(gameObject, "ActiveShopPanel");

        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;

        if (objShopPanel != null && sys != null)
        {
            UILabel uiTime = GuiManager.GetComponentOnParent<UILabel>(objShopPanel ,"LabelDKPTime");
            if (uiTime != null)
            {
                string timeDes = "*<28959>*";
                int count = 0;
                int hour = 0;
                if (sys.itfDKP2ZoreTime > 0)
                {
                    count = sys.itfDKP2ZoreTime / (1 * 24 * 60 * 60);
                    hour = (sys.itfDKP2ZoreTime % (1 * 24 * 60 * 60)) / (1 * 60 * 60);
                    DataManager.GetSingel().AdaptationLabelLanguage(ref timeDes);
                    timeDes = string.Format(timeDes, count, hour);
                }
                else
                {
                    timeDes = "*<28945>*";
                    sys.OnDKPSurplusTime -= OnDKPSurplus;
                }
                uiTime.text = timeDes;
            }
        }
    }

	/// <summary>
	/// Removes one instance of each of the two shop countdown handlers, as -= does, and forgets the
	/// selected cell.
	/// </summary>
	public void OnActivityClose()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null)
		{
            sys.OnShopItemCounstDownEvent -= OnLastItemSurplusTime;
            sys.OnDKPSurplusTime -= OnDKPSurplus;
		}

        m_objCacheLastSelect = null;
	}

    /// <summary>
    /// Opens a mail to the current top bidder of the selected drop if that bidder is a guild
    /// member; otherwise a message box is shown.
    /// </summary>
    public void OnMail2LastGuilder()
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;

        if (sys != null && m_objCacheLastSelect != null)
        {
            UILabel targetId = GuiManager.GetComponentOnParent<UILabel>(m_objCacheLastSelect, "LabelGUID");

            if (sys.itfActivityShopData != null && targetId != null)
            {
                GameDef.GuildActivityDropDataForClient info = sys.itfActivityShopData.Find(temp => temp.dropid.CompareTo(targetId.text) == 0);

                if (info != null)
                {
                    tagPersonInfo personInfo = sys.FindPersion(info.pricer);

                    if (personInfo != null)
                    {

                        GameObject obj = GuiManager.GetSingel().ShowPanelObj("InputMailPanel", true);

                        if (obj != null)
                        {
                            InputMailPanel panel = obj.GetComponent<InputMailPanel>();

                            if (panel != null)
                            {
                                panel.SendMailAgin(info.pricer, personInfo.profession, personInfo.sex, personInfo.userName, personInfo.level);
                            }
                        }
                    }
                    else
                    {
                        MessageBoxPanel.GetSingel().Pop("*<28946>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                    }
                }
            }
        }
    }

	/// <summary>
	/// Opens the bid counter at the current price, or at the start price when the current price is
	/// lower. Cut and submit start disabled, so the starting value itself cannot be submitted; add
	/// is enabled while DKP exceeds it. Example: start 50 and price 0 show 50.
	/// </summary>
	public void OnInitShopBid()
	{
		GameObject objBgPanel = GuiManager.GetPanelObj(gameObject, "ActiveShopPanel");
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(m_objCacheLastSelect != null && objBgPanel != null && sys != null && sys.itfActivityShopData != null)
		{
			GameObject objBidObj = GuiManager.GetPanelObj(objBgPanel, "BidPanel");
			UILabel uiItemGuid = GuiManager.GetComponentOnParent<UILabel>(m_objCacheLastSelect,"LabelGUID");
			if(objBidObj != null && uiItemGuid != null)
			{
				UILabel uiBidLabel = GuiManager.GetComponentOnParent<UILabel>(objBidObj,"LabelInputVal");
				UIButton uiCutButton = GuiManager.GetComponentOnParent<UIButton>(objBidObj,"ButtonCut");
				UIButton uiAddButton = GuiManager.GetComponentOnParent<UIButton>(objBidObj,"ButtonAdd");
				UIButton uiSubmitButton = GuiManager.GetComponentOnParent<UIButton>(objBidObj,"ButtonSubmit");

				GameDef.GuildActivityDropDataForClient info = sys.itfActivityShopData.Find(temp => temp.dropid.CompareTo(uiItemGuid.text) == 0);

				if(uiBidLabel != null && uiCutButton != null && uiAddButton != null && uiSubmitButton != null && info != null)
				{
					int dkp = sys.itfSelfInfo.dkpVal;
					int curBid = info.price < info.startprice ? info.startprice :info.price;
					uiBidLabel.text = curBid + "";
					uiCutButton.isEnabled = false;
					uiAddButton.isEnabled = dkp > curBid;
					uiSubmitButton.isEnabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Lowers the bid by one. Cut and submit stay enabled only while the value is above the current
	/// bid. Example: with a current bid of 50, 52 becomes 51 and both stay enabled; 51 becomes 50
	/// and both disable.
	/// </summary>
	public void OnBidCutClick()
	{
		GameObject objBgPanel = GuiManager.GetPanelObj(gameObject, "ActiveShopPanel");
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(m_objCacheLastSelect != null && objBgPanel != null && sys != null && sys.itfActivityShopData != null)
		{
			GameObject objBidObj = GuiManager.GetPanelObj(objBgPanel, "BidPanel");
			UILabel uiItemGuid = GuiManager.GetComponentOnParent<UILabel>(m_objCacheLastSelect,"LabelGUID");
			if(objBidObj != null && uiItemGuid != null)
			{
				UILabel uiBidLabel = GuiManager.GetComponentOnParent<UILabel>(objBidObj,"LabelInputVal");
				UIButton uiCutButton = GuiManager.GetComponentOnParent<UIButton>(objBidObj,"ButtonCut");
				UIButton uiAddButton = GuiManager.GetComponentOnParent<UIButton>(objBidObj,"ButtonAdd");
				UIButton uiSubmitButton = GuiManager.GetComponentOnParent<UIButton>(objBidObj,"ButtonSubmit");
				
				GameDef.GuildActivityDropDataForClient info = sys.itfActivityShopData.Find(temp => temp.dropid.CompareTo(uiItemGuid.text) == 0);
				
				if(uiBidLabel != null && uiCutButton != null && uiAddButton != null && uiSubmitButton != null && info != null)
				{
					int dkp = sys.itfSelfInfo.dkpVal;
					
					int  val;

					int.TryParse(uiBidLabel.text,out val);

					int curBid = info.price < info.startprice ? info.startprice :info.price;

					val -= 1;
					
					uiBidLabel.text = val + "";
					uiCutButton.isEnabled = val > curBid;
					uiAddButton.isEnabled = dkp > val;
					uiSubmitButton.isEnabled = val > curBid;
				}
			}
		}
	}

	/// <summary>
	/// Raises the bid by one; add stays enabled while DKP exceeds the new value. Example: with DKP
	/// 60, 59 becomes 60 and add disables.
	/// </summary>
	public void OnBidAddClick()
	{
		GameObject objBgPanel = GuiManager.GetPanelObj(gameObject, "ActiveShopPanel");
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(m_objCacheLastSelect != null && objBgPanel != null && sys != null && sys.itfActivityShopData != null)
		{
			GameObject objBidObj = GuiManager.GetPanelObj(objBgPanel, "BidPanel");
			UILabel uiItemGuid = GuiManager.GetComponentOnParent<UILabel>(m_objCacheLastSelect,"LabelGUID");
			if(objBidObj != null && uiItemGuid != null)
			{
				UILabel uiBidLabel = GuiManager.GetComponentOnParent<UILabel>(objBidObj,"LabelInputVal");
				UIButton uiCutButton = GuiManager.GetComponentOnParent<UIButton>(objBidObj,"ButtonCut");
				UIButton uiAddButton = GuiManager.GetComponentOnParent<UIButton>(objBidObj,"ButtonAdd");
				UIButton uiSubmitButton = GuiManager.GetComponentOnParent<UIButton>(objBidObj,"ButtonSubmit");
				
				GameDef.GuildActivityDropDataForClient info = sys.itfActivityShopData.Find(temp => temp.dropid.CompareTo(uiItemGuid.text) == 0);
				
				if(uiBidLabel != null && uiCutButton != null && uiAddButton != null && uiSubmitButton != null && info != null)
				{
					int dkp = sys.itfSelfInfo.dkpVal;
					
					int  val;

					int.TryParse(uiBidLabel.text,out val);

					int curBid = info.price < info.startprice ? info.startprice :info.price;

					val += 1;
					
					uiBidLabel.text = val + "";
					uiCutButton.isEnabled = val > curBid;
					uiAddButton.isEnabled = dkp > val;
					uiSubmitButton.isEnabled = val > curBid;
				}
			}
		}
	}

	/// <summary>
	/// Sends the parsed bid with the selected drop id. Range limits come only from the button
	/// states.
	/// </summary>
	public void SubmitActiviBid(UILabel inputVal)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(inputVal != null && sys != null && m_objCacheLastSelect != null)
		{
			int nVal;
			int.TryParse(inputVal.text, out nVal);

			UILabel uiItemGuid = GuiManager.GetComponentOnParent<UILabel>(m_objCacheLastSelect ,"LabelGUID");
			if(uiItemGuid != null)
			{
				sys.OnBuyShopItem(nVal,uiItemGuid.text);
			}
		}
	}
	//退出公会活动
	public void OnExiteGuildActivity()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null && bInActivity)
		{
			sys.OnActivityExit();
            bInActivity = false;
		}
	}
	//初始化祭献界面
	public void OnInitAdvent()
	{
		RefreshAdventPanel();
	}
    //刷新献祭面板
	private void  RefreshAdventPanel()
	{
		GameObject objAdventPanel = GuiManager.GetPanelObj(gameObject,"AdventPanel");
		
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(objAdventPanel != null && sys != null )
		{
			UILabel uiGuildName = GuiManager.GetComponentOnParent<UILabel>(objAdventPanel,"LabelGuildName");
			BoxCollider vipSprite = GuiManager.GetComponentOnParent<BoxCollider>(objAdventPanel,"SpriteUnVip");
			UILabel uiGuildHonor = GuiManager.GetComponentOnParent<UILabel>(objAdventPanel,"LabelGuildHonorVal");
			UILabel uiSelfHonor = GuiManager.GetComponentOnParent<UILabel>(objAdventPanel,"LabelSelfHonorVal");
			UILabel uiGuildersNum = GuiManager.GetComponentOnParent<UILabel>(objAdventPanel,"LabelCurMax");
			tagSelfGuildInfo selfInfo = sys.itfSelfInfo;
			
			UIButton adventButton = GuiManager.GetComponentOnParent<UIButton>(objAdventPanel,"ButtonAdvent");
			UnityEngine.Animation animation = GuiManager.GetComponentOnParent<UnityEngine.Animation>(objAdventPanel,"kulou");
			
			if(uiGuildName != null && vipSprite != null && uiGuildersNum != null && uiGuildHonor != null && uiSelfHonor != null 
			   && adventButton != null && animation != null && selfInfo.selfGuild != null)
			{
				uiGuildName.text = selfInfo.selfGuild.guildName;
				vipSprite.gameObject.SetActive(!selfInfo.selfGuild.bVip);
				vipSprite.enabled = selfInfo.IsPresident && !selfInfo.selfGuild.bVip;
				uiGuildHonor.text = selfInfo.selfGuild.guildHonor + "";
				uiSelfHonor.text = selfInfo.selfPersionInfo.selfHonor + " ";
				uiGuildersNum.text = selfInfo.selfGuild.curCount + "/" + selfInfo.selfGuild.maxCount;
				adventButton.isEnabled = selfInfo.selfPersionInfo.selfHonor >= selfInfo.advent;
				
				animation.Play("st");
			}
		}
	}

	/// <summary>
	/// Subscribes OnServReward, sends the request, plays the en clip with an end listener, and
	/// resets both reward flags and the stored data. The reward panel appears only after both the
	/// server reply and the clip end.
	/// </summary>
	public void OnStartAdvent()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		GameObject objAdventPanel = GuiManager.GetPanelObj(gameObject,"AdventPanel");
		
		if(sys != null && objAdventPanel != null)
		{
			sys.OnAdventRewardEvnt += OnServReward;

			sys.OnC2SBeginAdvent();
			UnityEngine.Animation animation = GuiManager.GetComponentOnParent<UnityEngine.Animation>(objAdventPanel,"kulou");

			if(animation != null)
			{
				animation.Play("en");
			}
            AnimationListener.Begin(animation.gameObject, "en", new AnimationListener.AnimationEnd(OnAnimationEnd));

			// A fresh array on each start, so flags from an earlier run do not count.
			m_bAdventReward = new bool[]{false,false};
			m_Adventdata = null;
		}
	}

    /// <summary>
    /// Stores the reward, unsubscribes so it handles one reply per start, and marks the server side
    /// done. If the clip has already ended, it redraws and shows the reward now.
    /// </summary>
    private void OnServReward(GameDef.PublicRewardData data)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		
		if(sys != null)
		{
			m_Adventdata = data;
			sys.OnAdventRewardEvnt -= OnServReward;
			m_bAdventReward[0] = true;
			if(m_bAdventReward[0] && m_bAdventReward[1])
			{
				RefreshAdventPanel();
				tagRewardItemInfor rewardInfo = new tagRewardItemInfor();
                rewardInfo.itemType = (eGiftPondType)m_Adventdata.type;
				rewardInfo.nSid = m_Adventdata.id;
				rewardInfo.nNum = m_Adventdata.num;
				ShowRewardPanel.GetSingel().ShowRewardInfo(rewardInfo);
			}
		}
	}

    /// <summary>
    /// Marks the clip side done. If the reward has already arrived, it redraws and shows it;
    /// m_Adventdata is read only once both flags are set.
    /// </summary>
    private void OnAnimationEnd()
    {

        m_bAdventReward[1] = true;  //动画显示

        if (m_bAdventReward[0] && m_bAdventReward[1])
        {

            RefreshAdventPanel();

            tagRewardItemInfor rewardInfo = new tagRewardItemInfor();
            rewardInfo.itemType = (eGiftPondType)m_Adventdata.type;
            rewardInfo.nSid = m_Adventdata.id;
            rewardInfo.nNum = m_Adventdata.num;

            ShowRewardPanel.GetSingel().ShowRewardInfo(rewardInfo);

        }

    }

	/// <summary>
	/// Asks for confirmation, formatted with the cost of one extra fight; yes runs ConfirmAddFight.
	/// </summary>
	public void OnAddFightCount()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null)
		{
            string messageDescrip = "*<28888>*";
            DataManager.GetSingel().AdaptationLabelLanguage(ref messageDescrip);
            messageDescrip = string.Format(messageDescrip, sys.itfOnceFightCost);
			MessageBoxPanel.GetSingel().Pop(messageDescrip, eMessageBoxStly.YES_OR_NO, new OnMessageBoxCallBack(ConfirmAddFight), null, null, "*<28129>*", "*<28039>*");
		}
	}

	private void ConfirmAddFight(tagBaseEvent baseEvent)
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null)
		{
			sys.OnAddFightCount();
		}
	}

	public void OnStartFight()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		if(sys != null)
		{
			sys.OnFightStart();
		}
	}

    public void OnCanelDeleteGuild()
    {
        GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
        if (sys != null)
        {
            sys.CanelDeleteGuild();
        }
    }

	public void RefreshToVip()
	{
		GuildSys sys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
		GameObject objConfirmPanel = GuiManager.GetPanelObj(gameObject, "ConfirmVipPanel");
		if(sys != null && objConfirmPanel != null)
		{
			UILabel uiConfirmCost = GuiManager.GetComponentOnParent<UILabel>(objConfirmPanel, "Label2VipCost");
			if(uiConfirmCost != null && sys.itfSelfInfo != null)
			{
				uiConfirmCost.text = sys.itfSelfInfo.toVip + "";
            }
		}
	}

    /// <summary>
    /// Stores the tab to open. It takes effect through LateSeleted on the first in-guild refresh,
    /// not immediately.
    /// </summary>
    public override void OpenTitel(int nTitelIndex)
    {
        m_nDefultIndex = nTitelIndex;
    }

    /// <summary>
    /// Sharing depends on the last login account type. A visitor gets a message box.
    /// eAccountType.FaceBook shares with empty text, and eAccountType.Googel shares with language
    /// entry 28990. Any other type does nothing.
    /// </summary>
    public void OnShareBtnClick()
    {
        LoginSys lSys = Global.GetSingel().GetSys(GlobalSys.Login) as LoginSys;
        if (lSys == null)
        {
            return;
        }

        if (lSys.m_eLastAccountType == eAccountType.Visitor)
        {
            MessageBoxPanel.GetSingel().Pop("*<29031>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
        }
        else if (lSys.m_eLastAccountType == eAccountType.FaceBook)
        {
            lSys.SDKShare(eLoginType.FaceBook, string.Empty);
        }
        else if (lSys.m_eLastAccountType == eAccountType.Googel)
        {
            string shareInfo = DataManager.GetSingel()._GetLanguageString(28990);
            lSys.SDKShare(eLoginType.Googel, shareInfo);
        }
    }
}
