/*
 * Shows a two-channel chat window (world and guild). Each channel has a message list and a list of
 * recent talkers, both filled from the chat entity system's stored lists. Start caches the
 * widgets, then clicks the channel's title button in code, so ShowPanel and InitChatScrollView
 * rebuild that channel. Add clones a chat item into goItem and assigns textItem, which resets the
 * layout cursor, splits the text into text and face runs in the static list, and places them under
 * goItem. Coroutines scroll the views to the end a frame later, and the talker buttons open a
 * pop-up menu whose target is held in m_objLastClickChatPlayer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using AnyPlay;
using UnityEngine;

public class ChatPanel : BasePanel
{
    private GameObject m_objLeftBeforeTalkPlayerPanel;                 // 左边玩家选项
    private GameObject m_objEmoticonsSelectPanel;                      // 表情选择面板
    private GameObject m_objWorldChatPanel;                            // 世界聊天面板
    private GameObject m_objGuildChatPanel;                            // 公会聊天面板
    private GameObject m_objWorldTalkPlayerPanel;                      // 玩家选择世界聊天面板
    private GameObject m_objGuildTalkPlayerPanel;                      // 玩家选择公会聊天面板
    private UIScorllViewEx m_objWorldChatScrollAreaPanel;              // 世界聊天
    private UIScorllViewEx m_objGuildChatScrollAreaPanel;              // 公会聊天
    private GameObject m_objChatItemTemp;                              // 聊天模板
    private UIScorllViewEx m_objWorldChatPlayerScrollAreaPanel;        // 世界聊天玩家
    private UIScorllViewEx m_objGuildChatPlayerScrollAreaPanel;        // 公会聊天玩家
    private GameObject m_objChatPlayerItemTemp;                        // 聊天玩家模板
    /// <summary>
    /// Talker button whose pop-up menu is open. OnTalkPlayerClick sets it. The popup-back, look,
    /// add-friend and blacklist handlers clear it after acting, and every menu action reads its
    /// LabelGuid child to find the target player.
    /// </summary>
    private GameObject m_objLastClickChatPlayer;                       // 最近一次点击像附近
    private GameObject m_objEquipAreaPanel;                            // 装备面板
    private GameObject m_objPropertyPanel;                             // 属性面板
    private GameObject m_objBasePropertyPanel;                         // 基础属性
    private GameObject m_objDetailPropertyPanel;                       // 详细属性
    /// <summary>
    /// Allocated in InitPanelWidget as three flags, all false.
    /// </summary>
    private bool[] m_bInitRestryPropertyPanel;                         // 玩家属性是否初始化
    private GameObject m_objLastClicPropertyTitleBtn;                  // 最近一次点击标题按钮
    private bool m_bIsPlayerInforPanelOpen = false;                    // 显示玩家信息面板
    private UIScrollBar m_uiWorldChatPlayerScrollBar;                  // 世界聊天玩家滚动条
    private UIScrollBar m_uiGuildChatPlayerScrollBar;                  // 公会聊天玩家滚动条
    private GameObject m_objPlayerInforPanel;                          // 玩家查看
    /// <summary>
    /// Counts talker items added and names each one PlayerItem plus the count. Once it passes 30,
    /// the item named with the count minus 30 is destroyed. For example, adding PlayerItem31
    /// removes PlayerItem1, so at most 30 of these names stay in a grid.
    /// </summary>
    private int m_nChatPlayerIndex = 0;                                // 聊天玩家
    private GameObject FaceTemp;
    private GameObject LabelTemp;
    private UIInput m_uiInputArea;                                     // 输入框
    /// <summary>
    /// Counts chat items since the last InitChatScrollView, which sets it back to 0. Add names
    /// items TalkItem plus the enum name plus the count, and destroys the one 40 back. For example,
    /// the 41st world message destroys TalkItemE_CHAT_WORLD1.
    /// </summary>
    private int m_nChatIndex = 0;                                      // 聊天
    private UIScrollBar m_uiWorldScrollBar;                            // 世界聊天滚动条
    private UIScrollBar m_uiGuildScrollBar;                            // 公会聊天滚动条

    public UISprite textSprite;
    public UILabel textLabel;
    /// <summary>
    /// CreateTextLabel uses NONE for system text and BLACK for normal text. Link text takes its
    /// colour from SetNameColor instead.
    /// </summary>
    Color NONE = new Color(1, 1, 1);
    Color BLACK = new Color(0, 0, 0);
    Color SYS = new Color(1, 0.98f, 0.09f);
    Color WHITE = new Color(0.31f, 0.36f, 1);
    Color GREEN = new Color(0.02f, 1, 0.84f);
    Color BLUE = new Color(0, 0.34f, 1);
    Color PURPLE = new Color(0.21f, 0.13f, 1);
    Color GOLD = new Color(1, 0.69f, 1);

    /// <summary>
    /// Collects each chat item object that Add creates.
    /// </summary>
    List<UnityEngine.GameObject> mList;
    UIGrid m_uiGrid;
    /// <summary>
    /// Pixels already used on the current row. CreateTextLabel wraps text to MaxLineWidth minus
    /// this, and CreateFace starts a new row when fewer than 48 pixels remain.
    /// </summary>
    int widthLag;
    /// <summary>
    /// Vertical step subtracted from positionY each time text or a face moves to a new row.
    /// </summary>
    int cellHeight = 30;
    int MaxLineWidth = 607;
    UISprite back;
    /// <summary>
    /// Width of the first label placed after Reset. It is set once per message, while it is still
    /// 0.
    /// </summary>
    int labelNameWidth;
    /// <summary>
    /// Layout cursor x. Every row starts at -300, and the link collider's centre is computed from
    /// the same left edge.
    /// </summary>
    int positionX = -300;
    /// <summary>
    /// Layout cursor y. It starts at 10 and drops by cellHeight per new row, and nothing is placed
    /// once it falls below -20. With a step of 30, rows sit at 10 and -20, so a message shows at
    /// most two rows.
    /// </summary>
    int positionY = 10;
    List<UILabel> labelCaches;
    /// <summary>
    /// labelCur and prefabCur collect every text label and face sprite created. The cache lists are
    /// only created in Start.
    /// </summary>
    List<UILabel> labelCur;
    List<GameObject> prefabCeches;
    List<GameObject> prefabCur;
    /// <summary>
    /// Runs parsed from the current message. The list is static because the static ParseSymbol
    /// fills it, so all ChatPanel instances share it. Reset clears it before each message.
    /// </summary>
    static List<LabelType> list;

    string m_text;
    /// <summary>
    /// Chat item being filled. Add sets it before assigning textItem, because CreateTextLabel and
    /// CreateFace look up their parent containers under it. WaitRefreshChatScrollViewPanel sets it
    /// to null a frame later.
    /// </summary>
    GameObject goItem;

    private ChatEntitySys sysChat;
    BagEntitySys sysBag;

    private GameObject m_objLastClickTitleBtn;                         // 最近一次点击的频道标题按钮

    eChatChanel m_ShowPlaneType = eChatChanel.E_CHAT_WORLD; // 默认显示世界聊天面板

    /// <summary>
    /// Channel currently shown. A caller may set it before Start to choose the opening channel, and
    /// ShowPanel updates it. OnSubmitClick reads it to decide which channel to send to.
    /// </summary>
    public eChatChanel itfShowChatPlaneType
    {
        get { return m_ShowPlaneType; }
        set { m_ShowPlaneType = value; }
    }


    void Start()
    {
        // These lists must exist before any Add, because Start's title click rebuilds a channel,
        // and that layout writes into them.
        labelCur = new List<UILabel>();
        prefabCur = new List<GameObject>();
        labelCaches = new List<UILabel>();
        prefabCeches = new List<GameObject>();
        // Because list is static, each Start replaces the one instance shared by every ChatPanel.
        list = new List<LabelType>();
        mList = new List<GameObject>();

        // 聊天
        sysChat = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_CHAT) as ChatEntitySys;
        // If the chat or bag system is missing, Start returns before any widget lookup, and no
        // channel is built.
        if (sysChat == null)
        {
            return;
        }

        // 背包
        sysBag = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        if (sysBag == null)
        {
            return;
        }

        // Widgets must be cached before the title click, because ShowPanel activates them and
        // fills their scroll views.
        InitPanelWidget();
        GameObject objTitleButton = null;
        // Only world and guild have title buttons. For any other value no button is found and
        // nothing is shown.
        if (itfShowChatPlaneType == eChatChanel.E_CHAT_WORLD)
        {
            // 世界
            objTitleButton = GuiManager.GetPanelObj(this.gameObject, "ButtonWordChat");
        }
        else if (itfShowChatPlaneType == eChatChanel.E_CHAT_GUILD)
        {
            // 公会
            objTitleButton = GuiManager.GetPanelObj(this.gameObject, "ButtonGangChat");
        }
        if (objTitleButton != null)
        {
            // Goes through the click handler, so the guild-membership check, the highlight and the
            // rebuild run exactly as for a user click.
            OnTitleClick(objTitleButton);
        }
    }

    public void OnDestroy() 
    {
        // Stops any pending scroll-refresh coroutines on this behaviour, so none runs after the
        // panel is destroyed.
        base.StopAllCoroutines();
    }

    // 初始化面板部件
    public void InitPanelWidget()
    {
        // Each lookup runs only while its field is null, so a second call finds only the widgets
        // still missing.
        if (m_objLeftBeforeTalkPlayerPanel == null)
        {
            m_objLeftBeforeTalkPlayerPanel = GuiManager.GetPanelObj(this.gameObject, "LeftBeforeTalkPlayerPanel");
        }

        if (m_objWorldChatPanel == null)
        {
            m_objWorldChatPanel = GuiManager.GetPanelObj(this.gameObject, "WorldScrollPanel");
        }

        if (m_objGuildChatPanel == null)
        {
            m_objGuildChatPanel = GuiManager.GetPanelObj(this.gameObject, "GuildScrollPanel");
        }

        if (m_objWorldTalkPlayerPanel == null)
        {
            m_objWorldTalkPlayerPanel = GuiManager.GetPanelObj(this.gameObject, "WorldBeforePanel");
        }

        if (m_objGuildTalkPlayerPanel == null)
        {
            m_objGuildTalkPlayerPanel = GuiManager.GetPanelObj(this.gameObject, "GuildBeforePanel");
        }

        if (m_objEmoticonsSelectPanel == null)
        {
            m_objEmoticonsSelectPanel = GuiManager.GetPanelObj(this.gameObject, "EmoticonsSelectPanel");
        }

        if (m_objWorldChatScrollAreaPanel == null)
        {
            m_objWorldChatScrollAreaPanel = GuiManager.GetComponentOnParent<UIScorllViewEx>(this.gameObject, "WorldChatScrollArea");
        }

        if (m_objGuildChatScrollAreaPanel == null)
        {
            m_objGuildChatScrollAreaPanel = GuiManager.GetComponentOnParent<UIScorllViewEx>(this.gameObject, "GuildChatScrollArea");
        }

        if (m_objWorldChatPlayerScrollAreaPanel == null)
        {
            // The talker scroll views and the talker template are found under
            // LeftBeforeTalkPlayerPanel, so that panel must be looked up first.
            m_objWorldChatPlayerScrollAreaPanel = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objLeftBeforeTalkPlayerPanel, "WorldTalkPlayerScrollView");
        }

        if (m_objGuildChatPlayerScrollAreaPanel == null)
        {
            m_objGuildChatPlayerScrollAreaPanel = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objLeftBeforeTalkPlayerPanel, "GuildTalkPlayerScrollView");
        }

        if (m_objChatPlayerItemTemp == null)
        {
            m_objChatPlayerItemTemp = GuiManager.GetPanelObj(m_objLeftBeforeTalkPlayerPanel, "ButtonPlayerTemp");
        }

        if (m_objChatItemTemp == null)
        {
            m_objChatItemTemp = GuiManager.GetPanelObj(this.gameObject, "ChatItem");
        }


        if (m_uiInputArea == null)
        {
            m_uiInputArea = GuiManager.GetComponentOnParent<UIInput>(this.gameObject, "Input");
        }

        if (m_uiWorldScrollBar == null)
        {
            m_uiWorldScrollBar = GuiManager.GetComponentOnParent<UIScrollBar>(this.gameObject, "WorldScroll Bar");
        }

        if (m_uiGuildScrollBar == null)
        {
            m_uiGuildScrollBar = GuiManager.GetComponentOnParent<UIScrollBar>(this.gameObject, "GuildScroll Bar");
        }

        if (m_uiWorldChatPlayerScrollBar == null)
        {
            m_uiWorldChatPlayerScrollBar = GuiManager.GetComponentOnParent<UIScrollBar>(this.gameObject, "WorldScroll BarTalkPlayer");
        }

        if (m_uiGuildChatPlayerScrollBar == null)
        {
            m_uiGuildChatPlayerScrollBar = GuiManager.GetComponentOnParent<UIScrollBar>(this.gameObject, "GuildScroll BarTalkPlayer");
        }

        if (m_objPlayerInforPanel == null)
        {
            m_objPlayerInforPanel = GuiManager.GetPanelObj(this.gameObject, "PlayerInforPanel");
        }

        if (m_objEquipAreaPanel == null)
        {
            m_objEquipAreaPanel = GuiManager.GetPanelObj(this.gameObject, "EquipArea");
        }

        if (m_objPropertyPanel == null)
        {
            m_objPropertyPanel = GuiManager.GetPanelObj(this.gameObject, "PropertyInforPanel");
        }

        if (m_objBasePropertyPanel == null)
        {
            // Both property sub-panels are searched under PropertyInforPanel, which is found just
            // above.
            m_objBasePropertyPanel = GuiManager.GetPanelObj(m_objPropertyPanel, "PropertyBaseInforPanel");
        }

        if (m_objDetailPropertyPanel == null)
        {
            m_objDetailPropertyPanel = GuiManager.GetPanelObj(m_objPropertyPanel, "PropertyDetailInforPanel");
        }

        if (m_uiGrid == null)
        {
            // Takes the grid from the world chat scroll area, so that scroll area must already be
            // cached. If it is null, this dereference throws.
            m_uiGrid = GuiManager.GetComponentOnParent<UIGrid>(m_objWorldChatScrollAreaPanel.gameObject, "Grid");
        }

        if (LabelTemp == null)
        {
            LabelTemp = GuiManager.GetPanelObj(this.gameObject, "LabelTalkTextTemp");
        }

        if (FaceTemp == null)
        {
            FaceTemp = GuiManager.GetPanelObj(this.gameObject, "FacePicTemp");
        }


        if( m_bInitRestryPropertyPanel == null )
        {
            m_bInitRestryPropertyPanel = new bool[3];
            Array.Clear( m_bInitRestryPropertyPanel, 0, m_bInitRestryPropertyPanel.Length );
        }
    }

    // 初始化聊天滚轮面板
    public void InitChatScrollView(eChatChanel type)
    {
        // talkfreenum is read as a string and parsed. It is the same value OnSubmitClick checks
        // before a free world message, and a non-numeric value makes int.Parse throw.
        int nFreeChatNum = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "talkfreenum"));

        UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelTipCount");
        if (uiLabel != null)
        {
            // Shows the remaining count over sysChat.nFreeChatNum, for example (3/5), inside an
            // NGUI colour tag. The tag changes once the count reaches zero or below.
            if (nFreeChatNum > 0)
            {
                uiLabel.text = "([e7d885]" + nFreeChatNum + "/" + sysChat.nFreeChatNum.ToString() + "[-])";
            }
            else
            {
                // RedWord
                uiLabel.text = "([ff0000]" + nFreeChatNum + "/" + sysChat.nFreeChatNum.ToString() + "[-])";
            }
        }


        List<tagTalkInfor> m_ListTagTalkInfor = null;
        List<tagTalkPlayerInfor> m_ListTagTalkPlayerInfor = null;
        // Picks the channel's stored lists and clears both of its scroll views. Any other channel
        // leaves both lists null.
        if (type == eChatChanel.E_CHAT_WORLD)
        {
            m_ListTagTalkInfor = sysChat.itfListTagWorldTalkInfor;
            m_ListTagTalkPlayerInfor = sysChat.itfListWordTalkPlayerInfor;
			
			m_objWorldChatScrollAreaPanel.ClearAllItem();
            m_objWorldChatPlayerScrollAreaPanel.ClearAllItem();
        }
        else if (type == eChatChanel.E_CHAT_GUILD)
        {
            m_ListTagTalkInfor = sysChat.itfListTagGuildTalkInfor;
            m_ListTagTalkPlayerInfor = sysChat.itfListGuildTalkPlayerInfor;

			m_objGuildChatScrollAreaPanel.ClearAllItem();
            m_objGuildChatPlayerScrollAreaPanel.ClearAllItem();
        }

        // Restarting the counter keeps item names at 1 to N, matching the cleared view, so the
        // 40-item window in Add finds the right names.
        m_nChatIndex = 0;

        // With no stored messages the method returns here. Talkers are then not added, and
        // WaitRefresh does not run, even if the talker list has entries.
        if( m_ListTagTalkInfor.Count == 0 )
        {
            return;
        }

        // 显示聊天
        foreach (tagTalkInfor tagInfor in m_ListTagTalkInfor)
        {
            // Each Add lays out one message. Once the counter passes 4, Add also starts its own
            // scroll-to-end coroutine.
            this.Add(tagInfor, type);
        }

        // 显示玩家信息
        foreach (tagTalkPlayerInfor tagInfor in m_ListTagTalkPlayerInfor)
        {
            this.AddTalkPlayer(tagInfor, type);
        }
        // The scroll views are adjusted a frame later, in WaitRefresh.
        StartCoroutine( WaitRefresh(type) );
    }

    IEnumerator WaitRefresh(eChatChanel type)
    {
        // Yields once, so the adjustments below happen in the frame after the items were added.
        yield return null;

        List<tagTalkInfor> m_ListTagTalkInfor = null;
        List<tagTalkPlayerInfor> m_ListTagTalkPlayerInfor = null;
        UIScorllViewEx m_objChatScrollAreaPanel = null;
        UIScorllViewEx m_objChatPlayerScrollAreaPanel = null;
        if (type == eChatChanel.E_CHAT_WORLD)
        {
            m_ListTagTalkInfor = sysChat.itfListTagWorldTalkInfor;
            m_ListTagTalkPlayerInfor = sysChat.itfListWordTalkPlayerInfor;
            m_objChatScrollAreaPanel = m_objWorldChatScrollAreaPanel;
            m_objChatPlayerScrollAreaPanel = m_objWorldChatPlayerScrollAreaPanel;
        }
        else if (type == eChatChanel.E_CHAT_GUILD)
        {
            m_ListTagTalkInfor = sysChat.itfListTagGuildTalkInfor;
            m_ListTagTalkPlayerInfor = sysChat.itfListGuildTalkPlayerInfor;
            m_objChatScrollAreaPanel = m_objGuildChatScrollAreaPanel;
            m_objChatPlayerScrollAreaPanel = m_objGuildChatPlayerScrollAreaPanel;
        }

        // With more than 4 messages, the view is reset and the bar is set to 1 a frame later. With
        // 4 or fewer, the bar is set to 0 now. For example, 5 messages leave the bar at 1 two
        // frames after the rebuild.
        if( m_ListTagTalkInfor.Count > 4 )
        {
            GameObject objGrid = GuiManager.GetPanelObj(m_objChatScrollAreaPanel.gameObject, "Grid");
            if( objGrid != null )
            {
                UIGrid uiGrid = objGrid.GetComponent<UIGrid>();
                if (uiGrid != null)
                {
                    m_objChatScrollAreaPanel.ResetPosition();
                    StartCoroutine(WaitRefreshChatScrollViewPanel(type));
                }
            }
        }

        if( m_ListTagTalkInfor.Count <= 4 )
        {
            if( type == eChatChanel.E_CHAT_WORLD )
            {
                m_uiWorldScrollBar.value = 0.0f;
            }
            else if( type == eChatChanel.E_CHAT_GUILD )
            {
                m_uiGuildScrollBar.value = 0.0f;
            }
        }

        // The talker list uses 6 as its threshold. At 6 or fewer, the view is reset and its bar
        // set to 0 immediately.
        if(m_ListTagTalkPlayerInfor.Count > 6 )
        {
            GameObject objGrid = GuiManager.GetPanelObj(m_objChatPlayerScrollAreaPanel.gameObject, "Grid");
            if (objGrid != null)
            {
                UIGrid uiGrid = objGrid.GetComponent<UIGrid>();
                if( uiGrid != null )
                {
                    m_objChatPlayerScrollAreaPanel.ResetPosition();
                    StartCoroutine(WaitRefreshChatPlayerScrollViewPanel(type));
                }
            }
        }

        if( m_ListTagTalkPlayerInfor.Count <= 6 )
        {
            m_objChatPlayerScrollAreaPanel.ResetPosition();
            if (type == eChatChanel.E_CHAT_WORLD)
            {
                m_uiWorldChatPlayerScrollBar.value = 0.0f;
            }
            else if (type == eChatChanel.E_CHAT_GUILD)
            {
                m_uiGuildChatPlayerScrollBar.value = 0.0f;
            }
        }
    }

    // 标题按钮点击
    public void OnTitleClick(GameObject obj)
    {
        // The hidden LabelType child holds the channel as an integer, which is parsed and cast to
        // eChatChanel.
        UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelType");
        if (uiLabel != null)
        {
            // Switching to guild needs guild membership. A non-member gets a message box, and the
            // current channel stays. If GuildSys is not found, the switch goes ahead.
            if( int.Parse( uiLabel.text ) == (int)eChatChanel.E_CHAT_GUILD )
            {
                GuildSys _GuildSys = Global.GetSingel().itfSystem.GetSystem(GlobalSys.Guild) as GuildSys;
                if( _GuildSys != null )
                {
                    if( !_GuildSys.itfSelfInfo.IsGuilder )
                    {
                        // 玩家未加入公会
                        MessageBoxPanel.GetSingel().Pop("*<28955>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                        return;
                    }
                }
            }
        }

        // Hides both channels, then shows the chosen one. Showing a channel rebuilds its lists
        // from the chat system.
        ShowPanel(eChatChanel.E_CHAT_WORLD, false);
        ShowPanel(eChatChanel.E_CHAT_GUILD, false);
        ShowPanel((eChatChanel)(int.Parse(uiLabel.text)), true);

        // Moves the BackgroundLight highlight from the previously clicked title button to this
        // one.
        if (m_objLastClickTitleBtn != null)
        {
            GameObject objBackLight = GuiManager.GetPanelObj(m_objLastClickTitleBtn, "BackgroundLight");
            if( objBackLight != null )
            {
                objBackLight.SetActive(false);
            }
        }

        GameObject panelObj = GuiManager.GetPanelObj(obj, "BackgroundLight");
        if (panelObj != null)
        {
            panelObj.SetActive(true);
        }
        m_objLastClickTitleBtn = obj;
    }

    // 显示聊天面板
    public void ShowPanel(eChatChanel type, bool bShow)
    {
        // Showing a channel rebuilds its views and then records it as current, so later sends go
        // to it. Hiding only deactivates the channel's panels.
        if (type == eChatChanel.E_CHAT_WORLD)
        {
            m_objWorldChatPanel.SetActive(bShow);
            m_objWorldTalkPlayerPanel.SetActive(bShow);
            if (bShow)
            {
                this.InitChatScrollView(type);
                itfShowChatPlaneType = type;
            }
        }
        else if (type == eChatChanel.E_CHAT_GUILD)
        {
            m_objGuildChatPanel.SetActive(bShow);
            m_objGuildTalkPlayerPanel.SetActive(bShow);
            if (bShow)
            {
                InitChatScrollView(type);
                itfShowChatPlaneType = type;
            }
        }
    }

    /// <summary>
    /// Write-only. Assigning a message lays it out inside goItem: reset the cursor, split the text
    /// into runs, then create the labels and faces. goItem must be set first.
    /// </summary>
    public tagTalkInfor textItem
    {
        set
        {
            Reset();
            ParseSymbol(value);
            ShowSymbol(list);
        }
    }

    // 打开表情选择面板
    public void OnOpenEmoticonsPanelClick()
    {
        m_objEmoticonsSelectPanel.SetActive(true);
    }

    // 关闭表情选择面板
    public void OnCloseEmoticonsPanelClick()
    {
        m_objEmoticonsSelectPanel.SetActive(false);
    }

    // 表情选择项点击
    public void OnEmoticonsItemClick(GameObject obj)
    {
        // Appends the chosen entry's LabelName text to the end of the input, then closes the
        // picker.
        UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelName");
        string text = uiLabel.text;

        m_uiInputArea.value += text;
        OnCloseEmoticonsPanelClick();
    }

    // 发送按钮
    public void OnSubmitClick()
    {
        if (itfShowChatPlaneType == eChatChanel.E_CHAT_WORLD)
        {
            // World chat needs Level 10 or higher. The message key is localised by ref, then used
            // as a format string with 10 as its argument.
            int nRoleLevel = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Level"));

            if( nRoleLevel < 10 )
            {
                string strChangeLabel = "*<28659>*";
                DataManager.GetSingel().AdaptationLabelLanguage(ref strChangeLabel);

                string strLabel = string.Format(strChangeLabel, 10);
                MessageBoxPanel.GetSingel().Pop(strLabel, eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                return;
            }

            // With no free messages left, a confirm box quotes a cost of 5, and tempCB is given to
            // it. Without free messages nothing is sent directly.
            int nFreeChatNum = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "talkfreenum"));
            if (nFreeChatNum <= 0)
            {
                OnMessageBoxCallBack tempCB = delegate(tagBaseEvent baseEvent)
                {
                    // 需要消耗钻石
                    int nDiamond = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond"));
                    // The diamond balance is read when the callback runs, not when the box opens.
                    // The callback only checks the balance and deducts nothing itself.
                    if (nDiamond < 5)
                    {
                        // 不够消耗
                        MessageBoxPanel.GetSingel().Pop("*<28552>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                        return;
                    }

                    // The input is read inside the callback, so text edited while the box was open
                    // is what gets sent.
                    string strSendChatContent = m_uiInputArea.value;
                    if( strSendChatContent.CompareTo( string.Empty ) == 0 )
                    {
                        return;
                    }
                    sysChat.SendTalkMsg((byte)eChatChanel.E_CHAT_WORLD, strSendChatContent);
                    m_uiInputArea.value = string.Empty;
                };

                string strChangeLabel = "*<28658>*";
                DataManager.GetSingel().AdaptationLabelLanguage(ref strChangeLabel);

                string strLabel = string.Format(strChangeLabel, 5);
                // 弹出消耗框
                MessageBoxPanel.GetSingel().Pop(strLabel, eMessageBoxStly.YES_OR_NO, tempCB, null, null, "*<28129>*", "*<28039>*");
            }
            else
            {
                // Free path. Empty input sends nothing. After a send the input is cleared, so the
                // same text is not sent twice.
                string strSendChatContent = m_uiInputArea.value;
                if (strSendChatContent.CompareTo(string.Empty) == 0)
                {
                    return;
                }
                sysChat.SendTalkMsg((byte)eChatChanel.E_CHAT_WORLD, strSendChatContent);
                m_uiInputArea.value = string.Empty;
            }

        }
        else // 公会聊天
        {
            // Guild messages skip the level and free-count checks.
            string strSendChatContent = m_uiInputArea.value;
            if (strSendChatContent.CompareTo(string.Empty) == 0)
            {
                return;
            }
            sysChat.SendTalkMsg((byte)eChatChanel.E_CHAT_GUILD, strSendChatContent);
            m_uiInputArea.value = string.Empty;
        }
    }
    
    // 新聊天被添加
    public void OnRecTalkMsgCallBack(tagTalkInfor talkInfor, eChatChanel type)
    {
        // Appends the message to the live view. For world chat, the free-count label is refreshed
        // when the sender is the local player.
        Add(talkInfor, type);

        if (type == eChatChanel.E_CHAT_WORLD)
        {
            UpDataSelfChatCount(talkInfor.strPlayerName);
        }
    }

    // 聊天玩家被添加
    public void OnRecTalkMsgCallBackRefreshPlayer(tagTalkPlayerInfor talkInfor, eChatChanel type)
    {
        AddTalkPlayer(talkInfor, type);

        if (type == eChatChanel.E_CHAT_WORLD)
        {
            UpDataSelfChatCount(talkInfor.strPlayerName);
        }
    }

    // 刷新自己免费次数
    private void UpDataSelfChatCount(string talkInfoName)
    {
        // CompareTo returns 0 only when the sender name matches the main player's NAME property.
        // Other players' messages leave the label as it is.
        if (talkInfoName.CompareTo(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.NAME)) == 0)
        {
            int nFreeChatNum = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "talkfreenum"));
            UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelTipCount");
            if (uiLabel != null)
            {
                if (nFreeChatNum > 0)
                {
                    uiLabel.text = "([e7d885]" + nFreeChatNum + "/" + sysChat.nFreeChatNum.ToString() + "[-])";
                }
                else
                {
                    // RedWord
                    uiLabel.text = "([ff0000]" + nFreeChatNum + "/" + sysChat.nFreeChatNum.ToString() + "[-])";
                }
            }
        }
    }


    private void AddTalkPlayer(tagTalkPlayerInfor talkInfo, eChatChanel type)
    {
        // Any channel other than world or guild leaves objSVIEx null.
        UIScorllViewEx objSVIEx = null;
        if (type == eChatChanel.E_CHAT_WORLD)
        {
            objSVIEx = m_objWorldChatPlayerScrollAreaPanel;
        }
        else if (type == eChatChanel.E_CHAT_GUILD)
        {
            objSVIEx = m_objGuildChatPlayerScrollAreaPanel;
        }

        GameObject goItemTemp = (GameObject)GameObject.Instantiate(m_objChatPlayerItemTemp);
        if (goItemTemp == null)
        {
            return;
        }

        // Rolling window of 30 names. For example, creating PlayerItem31 destroys PlayerItem1 if
        // it is still in the grid.
        m_nChatPlayerIndex++;
        if ( m_nChatPlayerIndex > 30 )
        {
            GameObject objGridTemp = GuiManager.GetPanelObj(objSVIEx.gameObject, "Grid");
            if ( objGridTemp != null )
            {
                GameObject objItemTemp = GuiManager.GetPanelObj(objGridTemp, "PlayerItem" + (m_nChatPlayerIndex - 30).ToString());
                if( objItemTemp != null )
                {
                    GameObject.Destroy(objItemTemp);
                }
            }
        }
        goItemTemp.name = "PlayerItem" + m_nChatPlayerIndex.ToString();

        UILabel uiLable = GuiManager.GetComponentOnParent<UILabel>(goItemTemp, "LabelName");
        if (uiLable != null)
        {
            uiLable.text = talkInfo.strPlayerName;
        }

        UILabel uiTitle = GuiManager.GetComponentOnParent<UILabel>(goItemTemp, "LabelTitle");
        if (uiTitle != null)
        {
            uiTitle.text = talkInfo.strPlayerTitle;
        }

        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(goItemTemp, "LabelGuid");
        if (uiGuid != null)
        {
            // The talker's guid is kept in a hidden label. The pop-up menu handlers read it back
            // from m_objLastClickChatPlayer.
            uiGuid.text = talkInfo.strPlayerGuid;
        }

        UISprite uiSprite = GuiManager.GetComponentOnParent<UISprite>(goItemTemp, "PlayerPic");
        if (uiSprite != null)
        {
            uiSprite.spriteName = GuiManager.GetSingel().GetHeadPic(talkInfo.nRoleType, talkInfo.nSex);
        }

        objSVIEx.AddItem(goItemTemp);

        // Once more than 6 talkers have been counted, the view is reset and scrolled to the end a
        // frame later, as WaitRefresh does.
        if( m_nChatPlayerIndex > 6 )
        {
            GameObject objGrid = GuiManager.GetPanelObj(m_objWorldChatPlayerScrollAreaPanel.gameObject, "Grid");
            if (objGrid != null)
            {
                UIGrid uiGrid = objGrid.GetComponent<UIGrid>();
                if (uiGrid != null)
                {
                    objSVIEx.ResetPosition();
                    StartCoroutine(WaitRefreshChatPlayerScrollViewPanel(type));
                }
            }
        }
    }

    private void Add(tagTalkInfor talkInfo, eChatChanel type)
    {
        UIScorllViewEx objSVIEx = null;
        if (type == eChatChanel.E_CHAT_WORLD)
        {
            objSVIEx = m_objWorldChatScrollAreaPanel;
        }
        else if (type == eChatChanel.E_CHAT_GUILD)
        {
            objSVIEx = m_objGuildChatScrollAreaPanel;
        }

        string strLabel = talkInfo.strText;
        // The clone is kept in the goItem field, because the textItem layout below finds its
        // containers under it.
        goItem = (GameObject)GameObject.Instantiate(m_objChatItemTemp);
        
        m_nChatIndex++;
        if ( m_nChatIndex > 40 )
        {
            GameObject objGridTemp = GuiManager.GetPanelObj(objSVIEx.gameObject, "Grid");
            if( objGridTemp != null )
            {
                // Names carry the channel, so world and guild items never collide. The item 40
                // numbers back is destroyed to keep the list bounded.
                GameObject objItemTemp = GuiManager.GetPanelObj(objGridTemp, "TalkItem" + type.ToString() + (m_nChatIndex - 40).ToString());
                if( objItemTemp != null )
                {
                    GameObject.Destroy(objItemTemp);
                }
            }
        }
        goItem.name = "TalkItem" + type.ToString() + m_nChatIndex.ToString();

        UILabel uiLable = GuiManager.GetComponentOnParent<UILabel>(goItem, "LabelName");
        if (uiLable != null)
        {
            uiLable.text = talkInfo.strPlayerName;
        }

        UILabel uiTitle = GuiManager.GetComponentOnParent<UILabel>(goItem, "LabelTitle");
        if (uiTitle != null)
        {
            uiTitle.text = talkInfo.strPlayerTitle;
        }

        UISprite uiSprite = GuiManager.GetComponentOnParent<UISprite>(goItem, "PlayerPic");
        if (uiSprite != null)
        {
            uiSprite.spriteName = GuiManager.GetSingel().GetHeadPic(talkInfo.nRoleType, talkInfo.nSex);
        }

        // Link messages copy strGuid into LabelGuid, so CreateTextLabel and OnItemLinkClick can
        // find the linked item. System messages hide the portrait and name.
        if (talkInfo.chatType == ChatTextType.E_CHAT_LINK)
        {
            UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(goItem, "LabelGuid");
            if (uiGuid != null)
            {
                uiGuid.text = talkInfo.strGuid;
            }
            uiSprite.gameObject.SetActive(true);
        }
        else if (talkInfo.chatType == ChatTextType.E_CHAT_NORMAL)
        {
            uiSprite.gameObject.SetActive(true);
        }
        else if (talkInfo.chatType == ChatTextType.E_CHAT_SYS)
        {
            uiSprite.gameObject.SetActive(false);
            uiLable.gameObject.SetActive(false);
        }

        // The item joins the scroll view before its text is laid out.
        objSVIEx.AddItem(goItem);

        // Runs the layout through the textItem setter: Reset, ParseSymbol, then ShowSymbol.
        textItem = talkInfo;

        mList.Add(goItem);

        // Past 4 messages, the view is reset and its bar set to 1 a frame later, showing the
        // newest item.
        if( m_nChatIndex > 4 )
        {
            GameObject objGrid = GuiManager.GetPanelObj(objSVIEx.gameObject, "Grid");
            if ( objGrid != null )
            {
                UIGrid uiGrid = objGrid.GetComponent<UIGrid>();
                if (uiGrid != null)
                {
                    objSVIEx.ResetPosition();
                    StartCoroutine(WaitRefreshChatScrollViewPanel(type));
                }
            }
        }
    }

    /// <summary>
    /// Splits the message into ordered runs in the static list. Each run is text before a face
    /// code, the code itself, or the remaining tail. For example, "hi&amp;12&amp;yo" becomes Text
    /// "hi", Face "&amp;12&amp;", Text "yo".
    /// </summary>
    static void ParseSymbol(tagTalkInfor value)
    {
        if (string.IsNullOrEmpty(value.strText))
        {
            return;
        }

        int start = 0;
        int end = 0;
        string labelStr;
        string str = value.strText;
        // Matches an ampersand, one or more digits, then an ampersand.
        string special = @"\&\d\d*\&";
        MatchCollection matches = Regex.Matches(value.strText, special);
        if (matches.Count > 0)
        {
            string match;
            foreach (Match m in matches)
            {
                match = m.Value;
                // Searched in the remainder str, which is cut after each match, so start and end
                // are offsets into what is left.
                start = str.IndexOf(match);
                end = start + match.Length;
                if (start > -1)
                {
                    // Stripping the ampersands leaves only digits (the pattern allows nothing
                    // else), so parsing fails only when the number overflows int or its digits
                    // are not ASCII, which is treated like a number above 70.
                    string strCheck = match.Replace("&", string.Empty);
                    int nCheck;
                    if ( !int.TryParse(strCheck, out nCheck) || nCheck > 70)
                    {
                        list.Add(new LabelType(match, InfoType.Text, value.chatType));
                        return;
                    }
                    // A leading zero, as in &07&, is handled like an out-of-range code. Only the
                    // match itself is added as text, and the method returns, so the text before
                    // and after it is not added. The same happens for "a&99&b", which shows only
                    // "&99&".
                    string numberSub = strCheck.Substring(0, 1);
                    int comCheck = int.Parse(numberSub);
                    if (comCheck == 0)
                    {
                        list.Add(new LabelType(match, InfoType.Text, value.chatType));
                        return;
                    }
                    labelStr = str.Substring(0, start);

                    if (!string.IsNullOrEmpty(labelStr))
                    {
                        list.Add(new LabelType(labelStr, InfoType.Text, value.chatType));
                    }

                    if (!string.IsNullOrEmpty(match))
                    {
                        list.Add(new LabelType(match, InfoType.Face, value.chatType));
                    }

                    // Keeps only the text after this code for the next match.
                    str = str.Substring(end);
                }
            }

            // Whatever follows the last face code becomes a final text run.
            if (!string.IsNullOrEmpty(str))
            {
                list.Add(new LabelType(str, InfoType.Text, value.chatType));
            }
        }
        else
        {
            // Text with no face codes becomes a single text run.
            list.Add(new LabelType(str, InfoType.Text, value.chatType));
        }
    }

    void ShowSymbol(List<LabelType> list)
    {
        // Runs are placed in order, moving one shared cursor. A Face run's text, ampersands
        // included, becomes the sprite name.
        foreach (LabelType lt in list)
        {
            switch (lt.type)
            {
                case InfoType.Text:
                    CreateTextLabel(lt.info, lt.ctype);
                    break;
                case InfoType.Face:
                    CreateFace(lt.info);
                    break;
            }
        }
    }

    void CreateTextLabel(string value, ChatTextType type)
    {
        // Once the cursor has dropped below -20, the rest of the message is not placed.
        if (positionY < -20)
        {
            return;
        }

        UILabel label;
        GameObject go = (GameObject)GameObject.Instantiate(LabelTemp);
        // goItem has three containers: normal, system and link. The chat type decides which one is
        // active and which one parents the label. Link labels go under its ButtonLink child.
        GameObject objMormal = GuiManager.GetPanelObj(goItem, "MormalTalkType");
        if( objMormal == null )
        {
            return;
        }
        GameObject objSysTem = GuiManager.GetPanelObj(goItem, "SysTemTalkType");
        if (objSysTem == null)
        {
            return;
        }
        GameObject objLinkTemp = GuiManager.GetPanelObj(goItem, "LinkTalkType");
        if (objSysTem == null)
        {
            return;
        }
        if (type == ChatTextType.E_CHAT_NORMAL)
        {
            objMormal.SetActive(true);
            objSysTem.SetActive(false);
            objLinkTemp.SetActive(false);
            go.transform.parent = objMormal.transform;
        }
        else if (type == ChatTextType.E_CHAT_SYS)
        {
            objMormal.SetActive(false);
            objSysTem.SetActive(true);
            objLinkTemp.SetActive(false);
            go.transform.parent = objSysTem.transform;
        }
        else if( type == ChatTextType.E_CHAT_LINK )
        {
            objLinkTemp.SetActive(true);
            objMormal.SetActive(false);
            objSysTem.SetActive(false);
            GameObject objTemp = GuiManager.GetPanelObj(objLinkTemp, "ButtonLink");
            if( objTemp == null )
            {
                return;
            }
            go.transform.parent = objTemp.transform;
        }

        label = go.GetComponent<UILabel>();
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        string chr = string.Empty;
        string real = string.Empty;
        // Sets NGUIText's static wrap settings from this label's font and the width left on the
        // current row. Lines and height are effectively unlimited, and WrapText returns the text
        // with line breaks inserted.
        NGUIText.fontSize = label.fontSize;
        NGUIText.finalSize = label.fontSize;
        NGUIText.dynamicFont = label.trueTypeFont;
        NGUIText.rectWidth = MaxLineWidth - widthLag;
        NGUIText.maxLines = 10000;
        NGUIText.rectHeight = 10000;
        NGUIText.WrapText(value, out chr);
        // Only the first wrapped line is placed by this call. For example, if chr is "abc\ndef",
        // real is "abc".
        int n = chr.IndexOf("\n");
        if (n > -1)
        {
            real = chr.Substring(0, n);
        }
        else
        {
            real = chr;
        }

        if (type == ChatTextType.E_CHAT_NORMAL)
        {
            label.text = real;
            label.color = BLACK;
        }
        else if (type == ChatTextType.E_CHAT_SYS)
        {
            label.text = real;
            label.color = NONE;
        }
        else if ( type == ChatTextType.E_CHAT_LINK )
        {
            label.text = real;
            UIButton buttonTemp = GuiManager.GetComponentOnParent<UIButton>(objLinkTemp, "ButtonLink");
            if (buttonTemp == null)
            {
                return;
            }
            BoxCollider boxCol = buttonTemp.gameObject.GetComponent<BoxCollider>();
            if( boxCol != null )
            {
                // Sizes the link collider to the label, 30 high, and centres it at -300 plus half
                // the width, matching the row's left edge. For example, a 120-wide label centres
                // at x -240.
                boxCol.size = new Vector3(label.width, 30);
                boxCol.center = new Vector3(-300 + label.width / 2, -10, -10);
            }

            UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(buttonTemp.gameObject, "LabelGuid");
            if (uiGuid == null)
            {
                return;
            }

            AnyPlay.Item cItem = null;
            // Only the world message list is searched by guid, to find the linked item.
            tagTalkInfor tagInfor = sysChat.itfListTagWorldTalkInfor.Find(delegate(tagTalkInfor child)
            {
                return (child.strGuid == uiGuid.text);
            });

            if (tagInfor != null)
            {
                cItem = tagInfor.showItem;
            }

            if (cItem == null)
            {
                return;
            }

            // Link text is coloured by the item's quality, looked up in the data table for its
            // type. Types other than these three keep the label's existing colour.
            if (cItem.itfItemType.Equals(eItemType.Equip))
            {
                Property<eEquipDataPropert> baseProperty = DataManager.GetSingel().itfEquipDataPropert.GetProperty(((Equip)cItem).itfDataPropert.ToInt(eEquipDataPropert.Index));
                this.SetNameColor(label, (eItemQuality)baseProperty.ToInt(eEquipDataPropert.Quality));
            }
            else if( cItem.itfItemType.Equals( eItemType.Gem ) )
            {
                Property<eGemDataPropert> baseProperty = DataManager.GetSingel().itfGemDataPropert.GetProperty(((Gem)cItem).itfDataPropert.ToInt(eGemDataPropert.Index));
                this.SetNameColor(label, (eItemQuality)baseProperty.ToInt(eGemDataPropert.Quality));
            }
            else if( cItem.itfItemType.Equals( eItemType.Goods ) )
            {
                Property<eGoodsDataPropert> baseProperty = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(((Goods)cItem).itfDataPropert.ToInt(eGoodsDataPropert.Index));
                this.SetNameColor(label, (eItemQuality)baseProperty.ToInt(eGoodsDataPropert.Quality));
            }
        }

        // Places the label at the cursor. Rows below the first are lowered a further 5.
        label.gameObject.transform.localPosition = new Vector3(positionX, positionY, 0);
        if (positionY < 10)
        {
            label.gameObject.transform.localPosition = new Vector3(positionX, positionY - 5, 0);
        }


        // Moves the cursor right, and adds to the used width, so the next run continues on the
        // same row.
        this.positionX += label.width;
        this.widthLag += label.width;
        labelCur.Add(label);

        // Removes the placed line from chr. In the example "abc\ndef", "\ndef" remains.
        chr = chr.Remove(0, real.Length);

        if (labelNameWidth == 0)
        {
            labelNameWidth = label.width;
        }

        // Any remaining text moves to a new row, and the method recurses with the newlines
        // removed, for example with "def". The positionY check at the top limits the recursion to
        // the two rows.
        if (chr.Length > 0)
        {
            positionX = -300;
            positionY -= cellHeight;
            widthLag = 0;
            chr = chr.Replace("\n", string.Empty);
            CreateTextLabel(chr, type);
        }
    }

    void CreateFace(string value)
    {
        if (positionY < -20)
        {
            return;
        }

        // A face needs 48 pixels left on the row, or it moves to a new row. For example, widthLag
        // 570 gives 618, which is at least 607, so it wraps.
        if (MaxLineWidth <= widthLag + 48)
        {
            positionX = -300;
            positionY -= cellHeight;
            widthLag = 0;
        }

        // Rechecked because the wrap above may have pushed the cursor past the bottom row.
        if (positionY < -20)
        {
            return;
        }

        GameObject go = (GameObject)GameObject.Instantiate(FaceTemp);
        UIWidget uiWidget;
        GameObject objMormal = GuiManager.GetPanelObj(goItem, "MormalTalkType");
        if ( objMormal == null )
        {
            return;
        }
        objMormal.SetActive(true);
        go.transform.parent = objMormal.transform;
        go.transform.localScale = FaceTemp.transform.localScale;
        go.SetActive(true);

        UISprite sprite = go.GetComponent<UISprite>();
        sprite.spriteName = value;
        uiWidget = go.GetComponent<UIWidget>();
        // The sprite is anchored at its top-left corner and placed 10 above the row's y, then the
        // cursor advances by its width.
        uiWidget.pivot = UIWidget.Pivot.TopLeft;
        go.transform.localPosition = new Vector3(positionX, positionY + 10, 0);

        this.positionX += uiWidget.width;
        this.widthLag += uiWidget.width;
        prefabCur.Add(go);
    }

    // 等待刷新聊天滚轮面板
    IEnumerator WaitRefreshChatScrollViewPanel(eChatChanel type)
    {
        // Runs a frame after the item was added, then sets the channel's bar to 1, the end of the
        // list.
        yield return null;

        if (type == eChatChanel.E_CHAT_WORLD)
        {
            m_uiWorldScrollBar.value = 1.0f;
        }
        else if (type == eChatChanel.E_CHAT_GUILD)
        {
            m_uiGuildScrollBar.value = 1.0f;
        }

        // Clears the layout target, so goItem refers to a chat item only while Add is filling it.
        goItem = null;
    }

    // 等待刷新聊天玩家滚轮面板
    IEnumerator WaitRefreshChatPlayerScrollViewPanel(eChatChanel type)
    {
        yield return null;

        if (type == eChatChanel.E_CHAT_WORLD)
        {
            m_uiWorldChatPlayerScrollBar.value = 1.0f;
        }
        else if (type == eChatChanel.E_CHAT_GUILD)
        {
            m_uiGuildChatPlayerScrollBar.value = 1.0f;
        }
    }

    // 聊天Link点击
    public void OnItemLinkClick(GameObject objBtn)
    {
        // The guid comes from the clicked link button. The item is taken from the matching world
        // message, and the tip type is chosen by item type. Other types show nothing.
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelGuid");
        if (uiGuid == null)
        {
            return;
        }

        AnyPlay.Item cItem = null;
        tagTalkInfor tagInfor = sysChat.itfListTagWorldTalkInfor.Find(delegate(tagTalkInfor child)
        {
            return (child.strGuid == uiGuid.text);
        });

        if (tagInfor != null)
        {
            cItem = tagInfor.showItem;
        }

        if (cItem == null)
        {
            return;
        }

        if (cItem.itfItemType.Equals(eItemType.Equip))
        {
            TipsPanel.GetSingel().Show(cItem, null, ShowTipSourcePanelType.E_CHAT, ShowTipPanelType.E_TIP_EQUIP);
        }
        else if (cItem.itfItemType.Equals(eItemType.Gem))
        {
            TipsPanel.GetSingel().Show(cItem, null, ShowTipSourcePanelType.E_CHAT, ShowTipPanelType.E_TIP_DIAMOND);
        }
        else if (cItem.itfItemType.Equals( eItemType.Goods))
        {
            TipsPanel.GetSingel().Show(cItem, null, ShowTipSourcePanelType.E_CHAT, ShowTipPanelType.E_TIP_ITEM);
        }
    }

    // 关闭聊天面板
    public void OnCloseChatPanelBtnClick()
    {
        // Shows MainPanel, then hides ChatPanel, through GuiManager.
        GuiManager.GetSingel().ShowPanelObj("MainPanel", true, false, true);
        GuiManager.GetSingel().ShowPanelObj("ChatPanel", false, true, true);
    }

    private void Reset()
    {
        // Puts the cursor back at the top-left (-300, 10) and empties the run list. Without this,
        // the next message would continue from where the previous one ended.
        positionX = -300;
        positionY = 10;
        labelNameWidth = 0;
        widthLag = 0;
        list.Clear();
    }

    public void SetNameColor(UILabel uiName, eItemQuality type)
    {
        // Maps item quality to a name colour. Qualities not listed leave the label colour
        // unchanged.
        if (type == eItemQuality.White)
        {
            uiName.color = new Color(1, 1, 1);
        }
        else if (type == eItemQuality.Green)
        {
            uiName.color = new Color(0, 1, 0);
        }
        else if (type == eItemQuality.Blue)
        {
            uiName.color = new Color(0, 0.47f, 1);
        }
        else if (type == eItemQuality.Purple)
        {
            uiName.color = new Color(1, 0, 1);
        }
        else if (type == eItemQuality.Unique)
        {
            uiName.color = new Color(1, 0.47f, 0);
        }
    }


    // 玩家聊天点击
    public void OnTalkPlayerClick(GameObject objBtn)
    {
        // Clicking the button whose menu is already open does nothing, so its menu stays open.
        if( m_objLastClickChatPlayer != null )
        {
            if (m_objLastClickChatPlayer == objBtn)
            {
                return;
            }
        }

        // Closes the previous talker's menu, then opens this talker's menu.
        GameObject objLastMenuPanel = GuiManager.GetPanelObj(m_objLastClickChatPlayer, "NotFriendPopMenu");
        if( objLastMenuPanel != null )
        {
            objLastMenuPanel.SetActive(false);
        }

        GameObject objMenuPanel = GuiManager.GetPanelObj(objBtn, "NotFriendPopMenu");
        if( objMenuPanel != null )
        {
            objMenuPanel.SetActive(true);
        }

        FriendEntitySys entitySys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
        if (entitySys == null)
        {
            return;
        }

        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelGuid");
        if( uiGuid == null )
        {
            return;
        }

        GameObject objTempAdd = GuiManager.GetPanelObj(objMenuPanel, "ButtonAddFriend");
        if (objTempAdd == null)
        {
            return;
        }

        GameObject objTempFight = GuiManager.GetPanelObj(objMenuPanel, "ButtonBattle");
        if (objTempFight == null)
        {
            return;
        }

        // If the talker's guid is in the friend list, Battle is shown instead of Add Friend.
        // Otherwise Add Friend is shown.
        if (entitySys.itfListTagOwnFriendInfor.Count > 0)
        {
            if (entitySys.itfListTagOwnFriendInfor.Exists(delegate(tagOwnFriendInfor child)
            {
                return (child.strGuid.CompareTo(uiGuid.text) == 0);
            }))
            {
                objTempAdd.SetActive(false);
                objTempFight.SetActive(true);
            }
            else
            {
                objTempAdd.SetActive(true);
                objTempFight.SetActive(false);
            }
        }
        else
        {
            objTempAdd.SetActive(true);
            objTempFight.SetActive(false);
        }

        // If the button's world y is below 0, the menu is raised to local y 170. Otherwise it is
        // placed at -105.
        float localY = objBtn.transform.position.y;
        if (localY < 0)
        {
            objMenuPanel.transform.localPosition = new Vector3(objMenuPanel.transform.localPosition.x, 170.0f, 0.0f);
        }
        else
        {
            objMenuPanel.transform.localPosition = new Vector3(objMenuPanel.transform.localPosition.x, -105.0f, 0.0f);
        }

        // Shows the SpriteBack backdrop. OnPopupMenuBackClick hides the object it is given and
        // clears the selection.
        GameObject objPopBackTemp = GuiManager.GetPanelObj(this.gameObject, "PopMenuBackPanel");
        if (objPopBackTemp != null)
        {
            GameObject objSpriteBackTemp = GuiManager.GetPanelObj(objPopBackTemp, "SpriteBack");
            if( objSpriteBackTemp != null )
            {
                objSpriteBackTemp.SetActive(true);
            }
        }

        // Remembered, so the menu action handlers know which player to act on.
        m_objLastClickChatPlayer = objBtn;
    }

    public void OnPopupMenuBackClick(GameObject obj)
    {
        // Closes the open menu, hides the clicked backdrop and forgets the selected talker.
        GameObject objLastMenuPanel = GuiManager.GetPanelObj(m_objLastClickChatPlayer, "NotFriendPopMenu");
        if( objLastMenuPanel != null )
        {
            objLastMenuPanel.SetActive(false);
        }
        obj.SetActive(false);

        m_objLastClickChatPlayer = null;
    }

    // 查看玩家点击
    public void OnLookPlayerInforClick()
    {
        // Sends a view request for the selected talker's guid, then closes the menu and backdrop.
        // If the talker has no guid label, nothing is sent and the menu stays open.
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickChatPlayer, "LabelGuid");
        if( uiGuid != null )
        {
            sysChat.SendLookTalkPlayerMsg(uiGuid.text);

            GameObject objLastMenuPanel = GuiManager.GetPanelObj(m_objLastClickChatPlayer, "NotFriendPopMenu");
            if (objLastMenuPanel != null)
            {
                objLastMenuPanel.SetActive(false);
            }

            GameObject objPopBackTemp = GuiManager.GetPanelObj(this.gameObject, "PopMenuBackPanel");
            if (objPopBackTemp != null)
            {
                GameObject objSpriteBackTemp = GuiManager.GetPanelObj(objPopBackTemp, "SpriteBack");
                if (objSpriteBackTemp != null)
                {
                    objSpriteBackTemp.SetActive(false);
                }
            }
            m_objLastClickChatPlayer = null;
        }
    }

    // 添加玩家好友
    public void OnAddPlayerFriendClick()
    {
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickChatPlayer, "LabelGuid");
        if( uiGuid != null )
        {
            // Sends the friend request for the selected talker, then closes the menu and clears
            // the selection, as the view handler does.
            sysChat.SendAddFriendMsg(uiGuid.text);

            GameObject objLastMenuPanel = GuiManager.GetPanelObj(m_objLastClickChatPlayer, "NotFriendPopMenu");
            if( objLastMenuPanel != null )
            {
                objLastMenuPanel.SetActive(false);
            }

            GameObject objPopBackTemp = GuiManager.GetPanelObj(this.gameObject, "PopMenuBackPanel");
            if( objPopBackTemp != null )
            {
                GameObject objSpriteBackTemp = GuiManager.GetPanelObj(objPopBackTemp, "SpriteBack");
                if( objSpriteBackTemp != null )
                {
                    objSpriteBackTemp.SetActive(false);
                }
            }

            m_objLastClickChatPlayer = null;
        }
    }

    // 加入玩家黑名单
    public void OnBlackPlayerFriendClick()
    {
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickChatPlayer, "LabelGuid");
        if( uiGuid != null )
        {
             FriendEntitySys entySys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
             if (entySys == null)
             {
                 return;
             }

             // A talker already on the blacklist gets a message box instead. The menu stays open,
             // and no request is sent.
             if (entySys.itfListTagBlackFriendInfor.Count > 0 && 
                entySys.itfListTagBlackFriendInfor.Exists(delegate(tagBlackFriendInfor child)
                {
                    return (child.strGuid.CompareTo(uiGuid.text) == 0);
                }))
             {
                 MessageBoxPanel.GetSingel().Pop("*<28899>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                 return;
             }

            sysChat.SendBlackFriendMsg(uiGuid.text);

            GameObject objLastMenuPanel = GuiManager.GetPanelObj(m_objLastClickChatPlayer, "NotFriendPopMenu");
            if( objLastMenuPanel != null )
            {
                objLastMenuPanel.SetActive(false);
            }

            GameObject objPopBackTemp = GuiManager.GetPanelObj(this.gameObject, "PopMenuBackPanel");
            if( objPopBackTemp != null )
            {
                GameObject objSpriteBackTemp = GuiManager.GetPanelObj(objPopBackTemp, "SpriteBack");
                if( objSpriteBackTemp != null )
                {
                    objSpriteBackTemp.SetActive(false);
                }
            }

            m_objLastClickChatPlayer = null;
        }
    }

    // 挑战
    public void OnBattleBtnClick()
    {
        // Sends a battle request for the selected talker. Unlike the other menu actions, it leaves
        // the menu open and keeps the selection.
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickChatPlayer, "LabelGuid");
        if (uiGuid == null)
        {
            return;
        }

        FriendEntitySys entySys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
        if (entySys == null)
        {
            return;
        }
        entySys.SendBattleMsg(uiGuid.text);
    }

    // 玩家信息面板添加好友
    public void OnInforPanelAddPlayerFriendClick()
    {
        // The guid comes from the player info panel's LabelFriendGuid, not from the selected
        // talker.
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objPlayerInforPanel, "LabelFriendGuid");
        if( uiGuid != null )
        {
            sysChat.SendAddFriendMsg(uiGuid.text);
        }
    }

}
