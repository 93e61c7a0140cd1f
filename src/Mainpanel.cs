/*
 * Runs the main game screen: Start resolves the chat, bag and activity systems, caches widgets,
 * fills the player header and currency labels, replays stored chat, sets notification badges and
 * level-gated button visibility, then subscribes to property, activity-record and mail events that
 * refresh those widgets until OnDestroy unsubscribes. Each chat message goes through Add, which
 * clones an item, deletes the item two places back so the grid keeps the newest two, and assigns
 * the message to the textItem setter. That setter splits the text into name, text and face
 * segments in the static list and lays them out on one row using position fields reset per
 * message. Click handlers switch to other panels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using AnyPlay;
using UnityEngine;

public class MainPanel : BasePanel
{
    /// <summary>
    /// Header button root, found once in InitPanelWidget; RefreshRoleInfor searches under it for
    /// the name, combat value, head picture, title and level widgets.
    /// </summary>
    private GameObject m_objButtonHeadInfor;
    /// <summary>
    /// Parent of the four currency labels; it has to be resolved before them because their lookups
    /// are relative to it.
    /// </summary>
    private GameObject m_objObjPropertyInfor;

    //属性
    private UILabel uiGold;
    private UILabel uiDiamond;
    private UILabel uiAiXin;
    private UILabel uiActivity;

    //聊天
    private UIScorllViewEx m_objChatScrollAreaPanel;
    /// <summary>
    /// Template cloned once per chat message in Add; the clone becomes goItem.
    /// </summary>
    private GameObject m_objChatItemTemp;
    private GameObject m_objChatPanel;
    /// <summary>
    /// Counts every chat item ever added and is never reset here, so item names stay unique: the
    /// fifth message becomes TalkItem5, and Add finds older items by this numbering.
    /// </summary>
    private int m_nChatIndex;
    /// <summary>
    /// Scroll bar that WaitRefreshChatScrollViewPanel moves to 1 after a frame.
    /// </summary>
    private UIScrollBar m_uiScrollBar;
    /// <summary>
    /// Face sprite template; CreateFace clones it once per face segment and copies its local scale
    /// to the clone.
    /// </summary>
    private GameObject FaceTemp;
    /// <summary>
    /// Text label template; CreateTextLabel clones it once per text segment.
    /// </summary>
    private GameObject LabelTemp;
    /// <summary>
    /// Chat item currently being filled; both layout methods parent their clones under its
    /// children, so it must hold the new clone before textItem is assigned. Add and the coroutines
    /// set it back to null after repositioning.
    /// </summary>
    private GameObject goItem;
    private ChatEntitySys sysChat;
    private BagEntitySys sysBag;
    private ActivitySys ActySys;
    /// <summary>
    /// Vertical step applied on a row wrap; starting from 52, one wrap moves positionY to 22.
    /// </summary>
    public int cellHeight = 30;
    /// <summary>
    /// Row width budget: CreateTextLabel wraps its text to MaxLineWidth minus widthLag, and
    /// CreateFace wraps when widthLag plus 32 exceeds it.
    /// </summary>
    private int MaxLineWidth = 347;

    private Color NONE = new Color(1, 1, 1);
    private Color BLACK = new Color(0, 0, 0);
    private Color SYS = new Color(1f, 0.98f, 0.09f);
    private Color WHITE = new Color(0.31f, 0.36f, 1.000f);
    private Color GREEN = new Color(0.02f, 1.000f, 0.84f);
    private Color BLUE = new Color(0.000f, 0.34f, 1.000f);
    private Color PURPLE = new Color(0.21f, 0.13f, 1.00000f);
    private Color GOLD = new Color(1.000f, 0.69f, 1.000f);
    //保存Item
    private List<GameObject> mList;

    //记录位置
    private int positionX = -235;
    /// <summary>
    /// Current row y; starts at 52 and is reset to 52 per message, and both layout methods place
    /// nothing once it is below 52, so each message shows only its first row.
    /// </summary>
    private int positionY = 52;
    //记录名称宽度距123
    private int labelNameWidth = 0;
    /// <summary>
    /// Width used so far on the current row, summed from every placed label and face; reset to 0 on
    /// a wrap and per message.
    /// </summary>
    private int widthLag = 0;

    /// <summary>
    /// Collects each text label and face created by the layout methods.
    /// </summary>
    private List<UILabel> labelCur;
    private List<GameObject> prefabCur;
    /// <summary>
    /// Static segment buffer shared by all instances and by the static ParseSymbol; Start recreates
    /// it and Reset clears it before every message, so segments from different messages never mix.
    /// </summary>
    static List<LabelType> list;
    //记录ui按图标等级，1-搜刮之地 2-背包  3-技能 5-道具篱色 子兵团 9-每日签到 抽卡（当cache没值时 关闭ui，否则判断等级开启ui） 
    //11-商城 转生 12-好友 13-活动 15-地图 18-活动地图 27-交易 35-公会
    private Dictionary<int, string> m_dicCacheIconLock;

    public MainPanel()
    {
    }

    /// <summary>
    /// Runs base initialisation, turns off itfNeedInitEff, then fills the table used by
    /// UpdataIconStuts. Each key is the level at which the comma-separated child object names in
    /// its value are shown.
    /// </summary>
    public override void OnInit()
    {
        base.OnInit();
        this.itfNeedInitEff = false;
        m_dicCacheIconLock = new Dictionary<int, string>();
        m_dicCacheIconLock.Add(1, "ButtonAdventer,ButtonMail,ButtonSetting,ButtonChat");
        m_dicCacheIconLock.Add(2, ",ButtonBag");
        m_dicCacheIconLock.Add(3, "ButtonSkill");
        m_dicCacheIconLock.Add(5, "ButtonDrink,ButtonSolider");
        m_dicCacheIconLock.Add(9, "ButtonDailyCheck,ButtonLuckCard");
        m_dicCacheIconLock.Add(11, "ButtonMarket,ButtonRecAct");
        m_dicCacheIconLock.Add(12, "ButtonFriend");
        m_dicCacheIconLock.Add(13, "ButtonActivity");
        m_dicCacheIconLock.Add(15, "ButtonBattle");
        m_dicCacheIconLock.Add(18, "ButtonActivityBattle");
        m_dicCacheIconLock.Add(27, "ButtonTrade");
        m_dicCacheIconLock.Add(35, "ButtonTeam");
    }
    /// <summary>
    /// Empty Unity callback; all setup is in OnInit and Start.
    /// </summary>
    private void Awake()
    {

    }

    private void Start()
    {
        // These collections are created here, so Add and the layout methods work only after Start
        // has run this far.
        this.labelCur = new List<UILabel>();
        this.prefabCur = new List<GameObject>();
        list = new List<LabelType>();
        this.mList = new List<GameObject>();
        // Each failed lookup returns from Start, skipping every later step, including the event
        // subscriptions at the end.
        sysChat = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_CHAT) as ChatEntitySys;
        if (sysChat == null)
        {
            return;
        }

        sysBag = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        if (sysBag == null)
        {
            return;
        }

        ActySys = Global.GetSingel().GetSys(GlobalSys.Activity) as ActivitySys;
        if (ActySys == null)
        {
            return;
        }
        
        // InitPanelWidget has to run first, because the following calls and the chat replay read
        // the widgets it caches.
        InitPanelWidget();
        OnRecFriendAddReq();
        RefreshRoleInfor();
        RefreshRolePropertyInfor();
        InitChatScrollView();

        GameObject activityObj = GuiManager.GetPanelObj(gameObject, "ButtonActivity");
        if (activityObj == null)
        {
            return;
        }
        GameObject BackFriendTip = GuiManager.GetPanelObj(activityObj, "BackFriendTip");
        if (BackFriendTip == null)
        {
            return;
        }

        // The activity badge is hidden, then shown again if the level, first-recharge or
        // count-recharge activity is active; the record event handler repeats this check.
        BackFriendTip.SetActive(false);

        if (ActySys.IsActivityActive(eActivityType.E_Level))
        {
            BackFriendTip.SetActive(true);
        }
        else if( ActySys.IsActivityActive(eActivityType.E_First_Recharge) )
        {
            BackFriendTip.SetActive(true);
        }
        else if( ActySys.IsActivityActive(eActivityType.E_Count_Recharge) )
        {
            BackFriendTip.SetActive(true);
        }

        GameObject DailyCheckObj = GuiManager.GetPanelObj(gameObject, "ButtonDailyCheck");
        if (DailyCheckObj == null)
        {
            return;
        }
        
        GameObject BackDailyCheckTip = GuiManager.GetPanelObj(DailyCheckObj, "BackDailyCheckTip");
        if (BackDailyCheckTip == null)
        {
            return;
        }
            
        // The daily check badge is shown when either the normal or the high daily check activity
        // is active.
        BackDailyCheckTip.SetActive(false);

        bool DailyState = ActySys.IsActivityActive(eActivityType.E_Daily_Check);
        bool HighDailyState = ActySys.IsActivityActive(eActivityType.E_HighDaily_Check);
        if (DailyState || HighDailyState)
        {
            BackDailyCheckTip.SetActive(true);
        }

        GameObject TaskObj = GuiManager.GetPanelObj(gameObject, "ButtonTask");
        if (TaskObj == null)
        {
            return;
        }
        
        GameObject BackTaskTip = GuiManager.GetPanelObj(TaskObj, "BackTaskTip");
        if (BackTaskTip == null)
        {
            return;
        }
        
        // The task badge simply mirrors whether the hunter activity is active.
        BackTaskTip.SetActive(ActySys.IsActivityActive(eActivityType.E_Hunter));

        GameObject SkillTip = GuiManager.GetPanelObj(gameObject, "BackSkillTip");
        if (SkillTip == null)
        {
            return;
        }
        
        // When the skill system is missing, the skill badge keeps whatever state it already had.
        SkillEntitySys SkillSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
        if (SkillSys != null)
        {
            if (SkillSys.itfListUnlockSkillId.Count > 0)
            {
                SkillTip.SetActive(true);
            }
            else
            {
                SkillTip.SetActive(false);
            }
        }

        GameObject MercyTip = GuiManager.GetPanelObj(gameObject, "BackMercyTip");

        if (MercyTip == null)
        {
            return;
        }
        // The mercenary badge is shown only while the list of new mercenaries is non-empty.
        MercenaryEntitySys MercySys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY) as MercenaryEntitySys;
        if (MercySys != null)
        {
            if (MercySys.itfListNewMercenaryInfor.Count > 0)
            {
                MercyTip.SetActive(true);
            }
            else
            {
                MercyTip.SetActive(false);
            }
        }
        // Runs only after every badge lookup above succeeded, so a missing badge object also skips
        // the button unlocks, the mail tag and the subscriptions.
        UpdataIconStuts();
        RefreshButtonTagStuts();
        // Both subscriptions are removed in OnDestroy.
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, new tagEventData.CallBackFuntion(OnMainPlayerLevelChangedCallBack));
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ACT_ADD_RECROD, new tagEventData.CallBackFuntion(OnReceiveACT_ADD_RECRODChangeEvent));
        MailEntitySys mail = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_Mail) as MailEntitySys;
        if (mail != null)
        {
            // Any mail change refreshes the mail tag through OnMailSystemChangedEvent.
            mail.OnMailSystemChanged += OnMailSystemChangedEvent;
        }
    }

    /// <summary>
    /// Refreshes only the badge tied to the recorded activity type, using the same checks as Start;
    /// any other type changes nothing. Each event's type is logged at error level first.
    /// </summary>
    public void OnReceiveACT_ADD_RECRODChangeEvent(tagBaseEvent baseEvent)
    {
        tagAddActRecord reEvent = baseEvent as tagAddActRecord;
        if (reEvent != null)
        {
            Debug.LogError(reEvent.ActType.ToString());
            if (reEvent.ActType == eActivityType.E_Daily_Check || reEvent.ActType == eActivityType.E_HighDaily_Check)
            {
                GameObject DailyCheckObj = GuiManager.GetPanelObj(gameObject, "ButtonDailyCheck");
                if (DailyCheckObj == null)
                {
                    return;
                }

                GameObject BackDailyCheckTip = GuiManager.GetPanelObj(DailyCheckObj, "BackDailyCheckTip");
                if (BackDailyCheckTip == null)
                {
                    return;
                }

                BackDailyCheckTip.SetActive(false);

                bool DailyState = ActySys.IsActivityActive(eActivityType.E_Daily_Check);
                bool HighDailyState = ActySys.IsActivityActive(eActivityType.E_HighDaily_Check);
                if (DailyState || HighDailyState)
                {
                    BackDailyCheckTip.SetActive(true);
                }

            }
            else if (reEvent.ActType == eActivityType.E_Level)
            {
                // A level record re-evaluates all three activities that drive this badge, so it
                // stays visible while any of them is active.
                GameObject activityObj = GuiManager.GetPanelObj(gameObject, "ButtonActivity");
                if (activityObj == null)
                {
                    return;
                }
                GameObject BackFriendTip = GuiManager.GetPanelObj(activityObj, "BackFriendTip");
                if (BackFriendTip == null)
                {
                    return;
                }

                BackFriendTip.SetActive(false);

                if (ActySys.IsActivityActive(eActivityType.E_Level))
                {
                    BackFriendTip.SetActive(true);
                }
                else if (ActySys.IsActivityActive(eActivityType.E_First_Recharge))
                {
                    BackFriendTip.SetActive(true);
                }
                else if (ActySys.IsActivityActive(eActivityType.E_Count_Recharge))
                {
                    BackFriendTip.SetActive(true);
                }
            }
            else if (reEvent.ActType == eActivityType.E_Hunter)
            {
                GameObject TaskObj = GuiManager.GetPanelObj(gameObject, "ButtonTask");
                if (TaskObj == null)
                {
                    return;
                }

                GameObject BackTaskTip = GuiManager.GetPanelObj(TaskObj, "BackTaskTip");
                if (BackTaskTip == null)
                {
                    return;
                }

                BackTaskTip.SetActive(ActySys.IsActivityActive(eActivityType.E_Hunter));
            }
        }
    }

    /// <summary>
    /// Ignores the change kind and the mail item; every change simply re-evaluates the tag.
    /// </summary>
    private void OnMailSystemChangedEvent(eMailChangedType changeType, tagMailItem mailItem)
    {
        RefreshButtonTagStuts();
    }

    /// <summary>
    /// Shows the mail tag while the system or friend unread list is non-empty, and hides it when
    /// the mail system is missing; it does nothing if the tag sprite is not found.
    /// </summary>
    private void RefreshButtonTagStuts()
    {
        UISprite tag = GuiManager.GetComponentOnParent<UISprite>(gameObject, "SpriteMailTag");
        if( tag != null )
        {
            MailEntitySys mail = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_Mail) as MailEntitySys;
            tag.gameObject.SetActive(mail != null && (mail.itfSystemUnRead.Count > 0 || mail.itfFriendUnRead.Count > 0));
        }
    }

    /// <summary>
    /// Level changes reapply button unlocks only for the main player and only while locked entries
    /// remain. Currency changes refresh the labels whatever the event's target entity is, because
    /// that branch does not check it.
    /// </summary>
    private void OnMainPlayerLevelChangedCallBack(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange changeEvent = baseEvent as tagEntityDynPropertChange;
        if (changeEvent != null)
        {
            Player player = Global.GetSingel().itfMianPlayer;
            
            if (m_dicCacheIconLock.Count > 0 && changeEvent.entityTarget == player && changeEvent.eType.Equals(ePlayerDynPropert.Level))
            {
                UpdataIconStuts();
            }

            if (changeEvent.eType.Equals(ePlayerDynPropert.Gold) ||
                changeEvent.eType.Equals(ePlayerDynPropert.Diamond) ||
                changeEvent.eType.Equals(ePlayerDynPropert.Love) ||
                changeEvent.eType.Equals(ePlayerDynPropert.Mobility))
            {
                RefreshRolePropertyInfor();
            }
        }
    }

    /// <summary>
    /// Shows the buttons for every key from 0 to the profession max level and removes those keys,
    /// so each unlock happens once, then hides the buttons of all keys left. Example: at level 12
    /// keys 1, 2, 3, 5, 9, 11 and 12 are shown and removed, and ButtonActivity, ButtonBattle,
    /// ButtonActivityBattle, ButtonTrade and ButtonTeam are hidden.
    /// </summary>
    private void UpdataIconStuts()
    {
        int lv = EntityManager.GetSingel().GetMainPlayerProfessionMaxLv();
        for (int i = 0; i <= lv; i++)
        {
            string val;
            m_dicCacheIconLock.TryGetValue(i, out val);

            if (!string.IsNullOrEmpty(val))
            {
                string[] strs = val.Split(new string[] { "," }, StringSplitOptions.None);
                if (strs != null && strs.Length > 0)
                {
                    foreach (string items in strs)
                    {
                        GameObject button = GuiManager.GetPanelObj(gameObject, items);
                        if (button != null)
                        {
                            button.SetActive(true);
                        }
                    }
                }
                // Removing here is allowed because this loop steps through integers, not the
                // dictionary itself.
                m_dicCacheIconLock.Remove(i);
            }
        }

        // This loop only reads the dictionary, so nothing changes during enumeration; the
        // remaining buttons are hidden again on every call.
        foreach (int i in m_dicCacheIconLock.Keys)
        {
            string val;
            m_dicCacheIconLock.TryGetValue(i, out val);

            if (!string.IsNullOrEmpty(val))
            {
                string[] strs = val.Split(new string[] { "," }, StringSplitOptions.None);
                if (strs != null && strs.Length > 0)
                {
                    foreach (string items in strs)
                    {
                        GameObject button = GuiManager.GetPanelObj(gameObject, items);
                        if (button != null)
                        {
                            button.SetActive(false);
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Caches widget references, skipping any field already set, so repeated calls only retry
    /// lookups that failed. Chat children are searched under ChatScrollPanel and currency labels
    /// under ObjPropertyInfor, so those parents must be found first.
    /// </summary>
    public void InitPanelWidget()
    {
        if (m_objButtonHeadInfor == null)
        {
            m_objButtonHeadInfor = GuiManager.GetPanelObj(gameObject, "ButtonHeadInfor");
        }

        if (m_objObjPropertyInfor == null)
        {
            m_objObjPropertyInfor = GuiManager.GetPanelObj(gameObject, "ObjPropertyInfor");
        }

        if (uiGold == null)
        {
            uiGold = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelGold");
        }

        if (uiDiamond == null)
        {
            uiDiamond = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelDiamond");
        }

        if (uiAiXin == null)
        {
            uiAiXin = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelAiXin");
        }

        if (uiActivity == null)
        {
            uiActivity = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelActivity");
        }

        if (m_objChatPanel == null)
        {
            m_objChatPanel = GuiManager.GetPanelObj(gameObject, "ChatScrollPanel");
        }

        if (m_objChatScrollAreaPanel == null)
        {
            m_objChatScrollAreaPanel = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objChatPanel, "ChatScrollArea");
        }

        if (m_uiScrollBar == null)
        {
            m_uiScrollBar = GuiManager.GetComponentOnParent<UIScrollBar>(m_objChatPanel, "Scroll Bar");
        }

        if (m_objChatItemTemp == null)
        {
            m_objChatItemTemp = GuiManager.GetPanelObj(m_objChatPanel, "ChatItem");
        }

        if (LabelTemp == null)
        {
            LabelTemp = GuiManager.GetPanelObj(m_objChatPanel, "LabelTalkTextTemp");
        }

        if (FaceTemp == null)
        {
            FaceTemp = GuiManager.GetPanelObj(m_objChatPanel, "FacePicTemp");
        }
    }

    /// <summary>
    /// Fills the header from the main player's dynamic properties. int.Parse throws FormatException
    /// if the profession, sex or title value is not an integer string.
    /// </summary>
    public void RefreshRoleInfor()
    {
        UILabel nameLabel = GuiManager.GetComponentOnParent<UILabel>(m_objButtonHeadInfor, "LabelName");
        if (nameLabel != null)
        {
            nameLabel.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer,
                "NAME");
        }

        UILabel battleValue = GuiManager.GetComponentOnParent<UILabel>(m_objButtonHeadInfor, "LabelBattleValue");
        if (battleValue != null)
        {
            battleValue.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer,
                "Combat");
        }

        UISprite iconSprite = GuiManager.GetComponentOnParent<UISprite>(m_objButtonHeadInfor, "SpriteHeadPic");
        if (iconSprite != null)
        {
            iconSprite.spriteName = GuiManager.GetSingel().GetHeadPic(int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer,
                "Profession")), int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer,
                "SEX")));
        }

        UILabel title = GuiManager.GetComponentOnParent<UILabel>(m_objButtonHeadInfor, "LabelTitle");

        UILabel level = GuiManager.GetComponentOnParent<UILabel>(m_objButtonHeadInfor, "LabelLv");
        if (level != null)
        {
            level.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer,
                ePlayerDynPropert.Level.ToString());
        }

        // The title text is set only for a non-zero title id that exists in the title table;
        // otherwise the label keeps its previous text.
        if (title != null)
        {
            int titleValue = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer,
                "Title"));
            if (titleValue != 0)
            {
                Property<eTitleDataPropert> pt = DataManager.GetSingel().itfTitleDataPropert.GetProperty(titleValue);
                if (pt != null)
                {
                    // Builds the text from a fixed token followed by the title's name id, both in
                    // the same *<id>* form.
                    title.text = "*<28016>* [ *<" + pt.ToString(eTitleDataPropert.Title_NameId) + ">* ]";
                }
            }
        }
    }

    /// <summary>
    /// Requires all four labels from InitPanelWidget; any missing one throws
    /// NullReferenceException. Love and mobility are shown against fixed maxima, for example 35/999
    /// and 12/20.
    /// </summary>
    public void RefreshRolePropertyInfor()
    {
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer,
            ePlayerDynPropert.Gold.ToString());
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer,
            ePlayerDynPropert.Diamond.ToString());
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer,
            ePlayerDynPropert.Love.ToString()) + "/999";
        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer,
            ePlayerDynPropert.Mobility.ToString()) + "/20";
    }

    /// <summary>
    /// Replays the stored main-panel messages through Add, so only the last two remain in the grid.
    /// A coroutine then fixes the scroll position one frame later.
    /// </summary>
    public  void InitChatScrollView()
    {
        if (sysChat.itfListTagMainPanelTalkInfor.Count > 0)
        {
            foreach( tagTalkInfor child in sysChat.itfListTagMainPanelTalkInfor )
            {
                Add(child);
            }
            StartCoroutine(WaitRefresh(sysChat.itfListTagMainPanelTalkInfor));
        }
    }

    /// <summary>
    /// Resumes on the next frame, after the items added this frame, and resets the scroll view;
    /// with two or more messages it resets a second time when the grid has a UIGrid and clears
    /// goItem.
    /// </summary>
    IEnumerator WaitRefresh(List<tagTalkInfor> list)
    {
        yield return null;

        m_objChatScrollAreaPanel.ResetPosition();

        if (list.Count >= 2)
        {
            GameObject objGrid = GuiManager.GetPanelObj(m_objChatScrollAreaPanel.gameObject, "Grid");
            if (objGrid != null)
            {

                UIGrid uiGrid = objGrid.GetComponent<UIGrid>();
                if (uiGrid != null)
                {
                    m_objChatScrollAreaPanel.ResetPosition();
                    goItem = null;
                }
            }
        }
    }

    /// <summary>
    /// After one frame it pins the scroll bar at value 1 and clears goItem.
    /// </summary>
    IEnumerator WaitRefreshChatScrollViewPanel()
    {
        yield return null;

        m_uiScrollBar.value = 1.0f;

        goItem = null;
    }

    /// <summary>
    /// Entry point for each new message; the same path as the replay in InitChatScrollView.
    /// </summary>
    public void OnRecTalkMsgUpdateChat(tagTalkInfor talkInfor)
    {
        Add(talkInfor);
    }

    /// <summary>
    /// Clones a chat item, drops the item two places back, names and registers the clone, then
    /// renders the message into it through textItem. The text read into the local variable is not
    /// used further.
    /// </summary>
    private void Add(tagTalkInfor talkInfo)
    {
        string text = talkInfo.strText;

        goItem = (GameObject)GameObject.Instantiate((UnityEngine.Object)m_objChatItemTemp);

        ++m_nChatIndex;
        // Example: the third message gets index 3 and destroys TalkItem1, leaving TalkItem2 and
        // TalkItem3; the first two messages delete nothing.
        if (m_nChatIndex > 2)
        {
            GameObject objGrid = GuiManager.GetPanelObj(m_objChatScrollAreaPanel.gameObject, "Grid");

            if (objGrid != null)
            {

                GameObject objItem = GuiManager.GetPanelObj(objGrid, "TalkItem" + (m_nChatIndex - 2).ToString());

                if (objItem != null)
                {
                    GameObject.Destroy((UnityEngine.Object)objItem);
                }
            }
        }
        goItem.name = "TalkItem" + m_nChatIndex.ToString();

        if (talkInfo.chatType == ChatTextType.E_CHAT_LINK)
        {
            // Link messages store their guid in a hidden label on the item.
            UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(goItem, "LabelGuid");

            if (uiGuid != null)
            {
                uiGuid.text = talkInfo.strGuid;
            }
        }

        m_objChatScrollAreaPanel.AddItem(goItem);
        // Assigning textItem lays out the message into goItem, so goItem must already be the new
        // clone and be added to the scroll view.
        textItem = talkInfo;

        mList.Add(goItem);

        // Repositions the scroll view from the second message on, once the grid has a UIGrid.
        if (m_nChatIndex >= 2)
        {
            GameObject objGrid = GuiManager.GetPanelObj(m_objChatScrollAreaPanel.gameObject, "Grid");

            if (objGrid != null)
            {

                UIGrid uiGrid =  objGrid.GetComponent<UIGrid>();
                if (uiGrid != null)
                {
                    m_objChatScrollAreaPanel.ResetPosition();
                    goItem = null;
                }

            }    
        }
    }
    /// <summary>
    /// Write-only property that renders one message: it resets the layout, queues a green
    /// channel-tagged name segment, colours system text yellow or link text by item quality, splits
    /// the text into segments and lays them out.
    /// </summary>
    public tagTalkInfor textItem
    {
        set
        {
            Reset();

            // Channel 1 gets one channel token, every other channel the other; both are followed
            // by the player name and a colon.
            if (value.nChanel == 1)
            {
                string PlayerName = "[00ff00][*<28953>*][-]" + value.strPlayerName + ":";
                list.Add(new LabelType(PlayerName, InfoType.Text, value.chatType));
            }
            else
            {
                string PlayerName = "[00ff00][*<28954>*][-]" + value.strPlayerName + ":";
                list.Add(new LabelType(PlayerName, InfoType.Text, value.chatType));
            }

            string text = value.strText;
            if (value.chatType == ChatTextType.E_CHAT_SYS)
            {
                text = "[ffff00]" + text + "[-]";
            }
            else if (value.chatType == ChatTextType.E_CHAT_LINK)
            {
                AnyPlay.Item item = null;

                // The shown item comes from the world chat entry with the same guid; if there is
                // none, or it carries no item, the method returns before ShowSymbol and the chat
                // item stays empty.
                tagTalkInfor talkInfor = sysChat.itfListTagWorldTalkInfor.Find(child => child.strGuid == value.strGuid);
                if (talkInfor != null)
                {
                    item = talkInfor.showItem;
                }

                if (item == null)
                {
                    return;
                }

				// Equips, gems and goods are coloured by their quality field.
				if (item.itfItemType.Equals(eItemType.Equip))
				{
					// Item types other than equip, gem and goods leave the link text uncoloured.
					Property<eEquipDataPropert> equipDataPropert = DataManager.GetSingel().itfEquipDataPropert.GetProperty(((Equip)item).itfDataPropert.ToInt((eEquipDataPropert.Index)));
					SetNameColor(ref text, (eItemQuality)equipDataPropert.ToInt(eEquipDataPropert.Quality));
				}
				else if (item.itfItemType.Equals(eItemType.Gem))
				{
					Property<eGemDataPropert> gemDataProperty = DataManager.GetSingel().itfGemDataPropert.GetProperty(((Gem)item).itfDataPropert.ToInt(eGemDataPropert.Index));
					SetNameColor(ref text, (eItemQuality)gemDataProperty.ToInt(eGemDataPropert.Quality));
				}
				else if (item.itfItemType.Equals(eItemType.Goods))
				{
					Property<eGoodsDataPropert> goodsDataPropert = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(((Goods)item).itfDataPropert.ToInt(eGoodsDataPropert.Index));
					SetNameColor(ref text, (eItemQuality)goodsDataPropert.ToInt(eGoodsDataPropert.Quality));
				}
            }

            // Appends the message's segments after the name segment already in the shared list.
            ParseSymbol(value, text);

            // Lays out the whole list, name first, in the order the segments were queued.
            ShowSymbol(list);

        }
    }

    /// <summary>
    /// Splits text on face codes into alternating text and face segments. Example:
    /// "hi&amp;12&amp;yo" gives Text "hi", Face "&amp;12&amp;", Text "yo". For normal chat, only
    /// the trailing text, or the whole text when there are no codes, gets white for channel 1 or
    /// green otherwise.
    /// </summary>
    private static void ParseSymbol(tagTalkInfor value, string strText)
    {
        if (string.IsNullOrEmpty(strText))
        {
            return;
        }
        int PosIndex = 0;
        int PosEnd = 0;

        string info;
        string leftInfo = strText;
        // Matches an ampersand, one or more digits and a closing ampersand, such as &7& or &123&.
        string pattern = @"\&\d\d*\&"; //转换字符串

        MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(strText, pattern);
        string temptext;

        if (matches.Count > 0)
        {
            foreach (Capture capture in matches)
            {
                temptext = capture.Value;

                // leftInfo is cut after each face, so IndexOf only searches text after the
                // previous match.
                PosIndex = leftInfo.IndexOf(temptext);//设置INDEX
                PosEnd = PosIndex + temptext.Length;//设置结束节点

                if (PosIndex > -1)
                {
                    info = leftInfo.Substring(0, PosIndex);

                    if (!string.IsNullOrEmpty(info))
                    {
                        list.Add(new LabelType(info, InfoType.Text, value.chatType));
                    }
                    if (!string.IsNullOrEmpty(temptext))
                    {
                        list.Add(new LabelType(temptext, InfoType.Face, value.chatType));
                    }
                    leftInfo = leftInfo.Substring(PosEnd);
                }
            }
            // Text before a face is queued uncoloured; only this trailing part gets the normal
            // chat colour.
            if (!string.IsNullOrEmpty(leftInfo))
            {
                if (value.chatType == ChatTextType.E_CHAT_NORMAL)
                {
                    if (value.nChanel == 1)
                    {
                        leftInfo = "[ffffff]" + leftInfo + "[-]";
                    }
                    else
                    {
                        leftInfo = "[00ff00]" + leftInfo + "[-]";
                    }
                }
                list.Add(new LabelType(leftInfo, InfoType.Text, value.chatType));
            }
        }
        else
        {
            // No face codes: the whole text becomes a single text segment.
            if (value.chatType == ChatTextType.E_CHAT_NORMAL)
            {
                if (value.nChanel == 1)
                {
                    leftInfo = "[ffffff]" + leftInfo + "[-]";
                }
                else
                {
                    leftInfo = "[00ff00]" + leftInfo + "[-]";
                }
            }
            list.Add(new LabelType(leftInfo, InfoType.Text, value.chatType));
        }
    }

    /// <summary>
    /// Creates a label for each text segment and a sprite for each face segment, in list order,
    /// sharing the row position fields.
    /// </summary>
    private void ShowSymbol(List<LabelType> list)
    {
        foreach (LabelType info in list)
        {
            switch (info.type)
            {
                case InfoType.Text:
                    {
                        CreateTextLabel(info.info, info.ctype);
                        break;
                    }
                case InfoType.Face:
                    {
                        CreateFace(info.info);
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Places one text segment on the current row under the item child matching the chat type. Only
    /// the first wrapped line is shown; any remainder just moves the row down, which then blocks
    /// later segments.
    /// </summary>
    private void CreateTextLabel(string value, ChatTextType type)
    {
        // positionY below 52 means a wrap already happened for this message, so nothing further is
        // placed.
        if (positionY < 52)
        {
            return;
        }
        UILabel label;
        GameObject go = GameObject.Instantiate(LabelTemp) as GameObject;
        GameObject objMormal = GuiManager.GetPanelObj(goItem, "MormalTalkType");
        if (objMormal == null)
        {
            return;
        }

        GameObject objSys = GuiManager.GetPanelObj(goItem, "SysTemTalkType");
        if (objSys == null)
        {
            return;
        }

        GameObject objLink = GuiManager.GetPanelObj(goItem, "LinkTalkType");
        if (objLink == null)
        {
            return;
        }

        // Exactly one of the three type children is made active and receives the label; other chat
        // types give the label no parent.
        if (type == ChatTextType.E_CHAT_NORMAL)
        {
            objMormal.SetActive(true);
            objSys.SetActive(false);
            objLink.SetActive(false);
            go.transform.parent = objMormal.transform;
        }
        else if (type == ChatTextType.E_CHAT_SYS)
        {
            objMormal.SetActive(false);
            objSys.SetActive(true);
            objLink.SetActive(false);
            go.transform.parent = objSys.transform;
        }
        else if (type == ChatTextType.E_CHAT_LINK)
        {
            objLink.SetActive(true);
            objMormal.SetActive(false);
            objSys.SetActive(false);
            go.transform.parent = objLink.transform;
        }
        label = go.GetComponent<UILabel>();
        go.transform.localScale = Vector3.one;
        go.SetActive(true);

        string strFormatResult = string.Empty;
        string strResult = string.Empty;

        // Configures the static NGUIText wrapper from this label's font and wraps to the width
        // still free on the row; e.g. with 100 used, the text wraps at 247.
        NGUIText.fontSize = label.fontSize;
        NGUIText.finalSize = label.fontSize;
        NGUIText.dynamicFont = label.trueTypeFont;
        NGUIText.rectWidth = MaxLineWidth - widthLag;
        NGUIText.maxLines = 10000;
        NGUIText.rectHeight = 10000;
        NGUIText.WrapText(value, out strFormatResult);

        //换行符前面的内容
        int TempIndex = strFormatResult.IndexOf("\n");
        // Keeps only the text before the first line break; everything after it is dropped.
        if (TempIndex > -1)
        {
            strResult = strFormatResult.Substring(0, TempIndex);
        }
        else
        {
            strResult = strFormatResult;
        }
        label.text = strResult;

        go.transform.localPosition = new Vector3(positionX, positionY, 0);
        // The next segment starts where this label ends, and widthLag grows by the same width.
        positionX += label.width;

        //一行中当前标签的宽度（用来判断是否要换行）
        widthLag += label.width;
        labelCur.Add(label);

        strFormatResult = strFormatResult.Remove(0, strResult.Length);

        //第一次说话记录“名字:”的宽度，用作换行时候的偏移位置
        if (labelNameWidth == 0)
        {
            // Set only for the first label of a message, which is the name segment.
            labelNameWidth = label.width;
        }

        //换行符后面的内容
        if (strFormatResult.Length > 0)
        {
            // Something was cut off, so the row resets to x -235 and moves down by cellHeight.
            positionX = -235;
            positionY -= cellHeight;
            widthLag = 0;
            strFormatResult = strFormatResult.Replace("\n", string.Empty);
        }
    }

    /// <summary>
    /// Places one face sprite on the current row. It is always parented under the normal chat
    /// child, whatever the message type.
    /// </summary>
    private void CreateFace(string value)
    {
        //显示不下表情

        if (positionY < 52)
        {
            // A previous wrap moved positionY below 52, so this face is not shown.
            return;
        }
        //当前行宽度超过最大行宽度
        if (MaxLineWidth < widthLag + 32)
        {

            // 32 is the room reserved for a face; e.g. with widthLag 320 the sum 352 exceeds 347,
            // so the row wraps and this face is dropped.
            positionX = -235;
            positionY -= cellHeight;
            widthLag = 0;

            return;
        }

        GameObject face = GameObject.Instantiate(FaceTemp) as GameObject;
        UIWidget widget;
        GameObject objMormal = GuiManager.GetPanelObj(goItem, "MormalTalkType");
        if (objMormal == null)
        {
            return;
        }


        objMormal.SetActive(true);
        face.transform.parent = objMormal.transform;
        face.transform.localScale = FaceTemp.transform.localScale;
        face.SetActive(true);

        UISprite textureFace = face.GetComponent<UISprite>();
        // The sprite name is the matched code itself, ampersands included.
        textureFace.spriteName = value;

        widget = face.GetComponent<UIWidget>();
        // Top-left pivot puts the face's corner at the row position, the same origin point used
        // for labels.
        widget.pivot = UIWidget.Pivot.TopLeft;
        face.transform.localPosition = new Vector3(positionX, positionY, 0);
        //一行中当前标签的宽度（用来判断是否要换行）
        positionX += widget.width;
        // The face's width advances the row exactly as a label's does.
        widthLag += widget.width;
        prefabCur.Add(face);
    }

    /// <summary>
    /// Restores the row origin and width counters and clears the shared segment list; textItem
    /// calls it before every message.
    /// </summary>
    private void Reset()
    {
        positionX = -235;
        positionY = 52;
        labelNameWidth = 0;
        widthLag = 0;
        list.Clear();
    }

    /// <summary>
    /// Wraps the text in an NGUI colour tag for its quality; any other quality leaves the text
    /// unchanged.
    /// </summary>
    public void SetNameColor(ref string strtext, eItemQuality type)
    {
        if( type == eItemQuality.White )
        {
            strtext = "[ffffff]" + strtext + "[-]";
        }
        else if (type == eItemQuality.Green)
        {
            strtext = "[00ff00]" + strtext + "[-]";
        }
        else if (type == eItemQuality.Blue)
        {
            strtext = "[0066ff]" + strtext + "[-]";
        }
        else if (type == eItemQuality.Purple)
        {
            strtext = "[ff00ff]" + strtext + "[-]";
        }
        else if (type == eItemQuality.Unique)
        {
            strtext = "[ff6600]" + strtext + "[-]";
        }
    }
    
    /// <summary>
    /// Sets a label's colour for its quality; any other quality keeps the existing colour.
    /// </summary>
    public void SetNameColor(UILabel uiName, eItemQuality type)
    {
        if (type == eItemQuality.White)
        {
            uiName.color = new Color(1F, 1F, 1F);
        }
        else if (type == eItemQuality.Green)
        {
            uiName.color = new Color(0.0F, 1F, 0.0F);
        }
        else if (type == eItemQuality.Blue)
        {
            uiName.color = new Color(0.0F, 0.47F, 1F);
        }
        else if (type == eItemQuality.Purple)
        {
            uiName.color = new Color(1F, 0.0F, 1F);
        }
        else if (type == eItemQuality.Unique)
        {
            uiName.color = new Color(1F, 0.47F, 0F);
        }
    }

    /// <summary>
    /// Hides this panel, then shows the bag panel; the other panel buttons below follow the same
    /// two-call pattern.
    /// </summary>
    public void OnBagBtnClick()
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel",false,true,true);

        GuiManager.GetSingel().ShowPanelObj("BagPanel", true, false, true);
        
    }

    public void OnBattleBtnClick(GameObject obj)
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GuiManager.GetSingel().ShowPanelObj("SelectChapterPanel", true, false, true);
    }

    /// <summary>
    /// Opens the PVP interface through its system without hiding this panel.
    /// </summary>
    public void OnPVPBtnClick()
    {
        PVPSys sys = Global.GetSingel().GetSys(GlobalSys.PVP) as PVPSys;
        if (sys != null)
        {
            sys.OpenPVPUI();
        }
    }

    /// <summary>
    /// Opens the activity dungeon through its system, also without hiding this panel.
    /// </summary>
    public void OnActivityDungeonClick()
    {
        ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (sys != null)
        {
            sys.OpenUIPanel();
        }
    }

    public void OnSkillBtnClick(GameObject obj)
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GuiManager.GetSingel().ShowPanelObj("SkillPanel", true, false, true);
    }

    public void OnSettingBtnClick(GameObject obj)
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GuiManager.GetSingel().ShowPanelObj("SettingPanel", true);
    }

    public void OnEmailBtnClick(GameObject obj)
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GuiManager.GetSingel().ShowPanelObj("MailPanel", true, false, true);
    }

    public void OnChatBtnClick(GameObject obj)
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GuiManager.GetSingel().ShowPanelObj("ChatPanel", true, false, true);
    }

    public void OnFriendBtnClick(GameObject obj)
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GuiManager.GetSingel().ShowPanelObj("FriendPanel", true, false, true);
    }

    /// <summary>
    /// Selects the activity tab only after ShowPanelObj has returned the panel object.
    /// </summary>
    public void OnActivityBtnClick(GameObject obj)
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GameObject panel = GuiManager.GetSingel().ShowPanelObj("ActivityPanel", true, false, true);

        if (panel != null)
        {
            ActivityPanel ap = panel.GetComponent<ActivityPanel>();
            if (ap != null)
            {
                ap.itfFirstDisplayType = eActivityDisplayType.E_Display_Activity;
            }
        }
    }

    /// <summary>
    /// Opens the activity panel without setting a first display type.
    /// </summary>
    public void OnDailyCheckBtnClick()
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GuiManager.GetSingel().ShowPanelObj("ActivityPanel", true, false, true);
    }

    /// <summary>
    /// Same panel as the activity button, but preset to the task tab.
    /// </summary>
    public void OnTaskBtnClick()
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GameObject panel = GuiManager.GetSingel().ShowPanelObj("ActivityPanel", true, false, true);

        if (panel != null)
        {
            ActivityPanel ap = panel.GetComponent<ActivityPanel>();
            if (ap != null)
            {
                ap.itfFirstDisplayType = eActivityDisplayType.E_Display_Task;
            }
        }
    }

    /// <summary>
    /// The returned guild panel object is kept in a local and not used further.
    /// </summary>
    public void OnGuildClick()
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GameObject objGuild = GuiManager.GetSingel().ShowPanelObj("GuildPanel", true);
    }

    public void OnMercenaryBtnClick(GameObject obj)
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GuiManager.GetSingel().ShowPanelObj("MercenaryPanel", true, false, true);
    }

    public void OnAcHouseBtnClick(GameObject obj)
    {

        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GuiManager.GetSingel().ShowPanelObj("ActionHousePanel", true, false, true);

    }

    /// <summary>
    /// Opens the shop panel preset to the tavern sub-panel.
    /// </summary>
    public void OnTavernClick()
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GameObject objShop = GuiManager.GetSingel().ShowPanelObj("ShopPanel", true);

        if (objShop != null)
        {
            ShopPanel shopPanel = objShop.GetComponent<ShopPanel>();
            if (shopPanel != null)
            {
                shopPanel.itfShopChildPanelType = eShopChildPanelType.E_TavernShop;
            }
        }
    }

    /// <summary>
    /// Shows the friend badge while the friend system has pending add requests; it does nothing if
    /// the system, button or badge is missing.
    /// </summary>
    public void OnRecFriendAddReq()
    {
        FriendEntitySys sys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;

        if (sys == null)
        {
            return;
        }

        GameObject friendBtn = GuiManager.GetPanelObj(gameObject, "ButtonFriend");
        if (friendBtn != null)
        {
            GameObject objTip = GuiManager.GetPanelObj(friendBtn, "BackFriendTip");
            if (objTip == null)
            {
                return;
            }

            if (sys.itfListTagFriendAddInfor.Count > 0)
            {
                objTip.SetActive(true);
            }
            else
            {
                objTip.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens the shop panel preset to the recharge sub-panel.
    /// </summary>
    public void OnSameShopClick()
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GameObject objShop = GuiManager.GetSingel().ShowPanelObj("ShopPanel", true);

        if (objShop != null)
        {
            ShopPanel shopPanel = objShop.GetComponent<ShopPanel>();
            if (shopPanel != null)
            {
                shopPanel.itfShopChildPanelType = eShopChildPanelType.E_SameShop_Recharge;
            }
        }
    }

    /// <summary>
    /// Opens lucky cards through its system without hiding this panel.
    /// </summary>
    public void OnLuckCardsClick()
    {
        LuckCardsSys sys = Global.GetSingel().GetSys(GlobalSys.LuckCards) as LuckCardsSys;
        if (sys != null)
        {
            sys.OpenLuckCardsPanel();
        }
    }

    public void OnRecActClick()
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);

        GuiManager.GetSingel().ShowPanelObj("RechargeActPanel", true, false, true);
    }

    /// <summary>
    /// Detaches every handler attached in Start, checking first that the global and event
    /// singletons still exist, since OnDestroy can run while they are being torn down.
    /// </summary>
    void OnDestroy()
    {
        if (Global.IsExits() && Global.GetSingel().itfMianPlayer != null && 
            Global.GetSingel().itfMianPlayer.itfSysMgr != null)
        {
            MailEntitySys mail = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_Mail) as MailEntitySys;
            if (mail != null)
            {
                mail.OnMailSystemChanged -= OnMailSystemChangedEvent;
            }
        }

        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, new tagEventData.CallBackFuntion(OnMainPlayerLevelChangedCallBack));
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ACT_ADD_RECROD, new tagEventData.CallBackFuntion(OnReceiveACT_ADD_RECRODChangeEvent));
        }

        // Stops any pending scroll refresh coroutine so it cannot touch widgets after destruction.
        StopAllCoroutines();
    }
}
