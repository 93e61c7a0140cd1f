/*
 * Builds an activity window with a left column of title buttons and one right-hand sub-panel per
 * activity type, filled from the Activity system's general activity list and its reward records.
 * Start resolves the widgets, subscribes to the reward, record and player-property events, builds
 * the titles for the chosen display type, then selects the first title. A title click parses the
 * type stored in that title's hidden LabelType text and calls ShowPanel. ShowPanel swaps the
 * visible sub-panel and calls RestActivityPanel to fill it. Each row keeps its sid and claim state
 * in hidden labels, and the click and event handlers read these labels back instead of querying
 * the data again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AnyPlay;
public class ActivityPanel : BasePanel
{
    /// <summary>
    /// Root object that holds the four currency labels below. InitPanelWidget must resolve it
    /// before it looks up those labels.
    /// </summary>
    GameObject m_objObjPropertyInfor = null;
    /// <summary>
    /// Gold, diamond, love and mobility labels. Only RefreshRolePropertyInfor writes to them.
    /// </summary>
    UILabel uiGold = null;
    UILabel uiDiamond = null;
    UILabel uiAiXin = null;
    UILabel uiActivity = null;

    /// <summary>
    /// Left column pieces: the title scroll view, the grid that lays out the titles, and the hidden
    /// button template that each title is cloned from.
    /// </summary>
    private UIScorllViewEx m_uiActivityTitleScorllView = null;
    private UIGrid m_uiActivityTitleGrid = null;
    private GameObject m_objActivityTitleItemTemp = null;

    /// <summary>
    /// Title that was selected last. OnTitleClick uses it to ignore a repeat click and to remove
    /// its highlight. Setting it to null forces the next click to rebuild the panel.
    /// </summary>
    private GameObject m_objLastClickTitleBtn = null;

    /// <summary>
    /// Sub-panel shown before the current one, so ShowPanel can hide it before it activates the
    /// next.
    /// </summary>
    private GameObject m_objLastShowActivityPanel = null;
    private GameObject m_objNowShowActivityPanel = null;

    /// <summary>
    /// Daily check sub-panel and its two shared buttons. RestActivityPanel and the reward handler
    /// switch between these buttons: the first is shown only while a slot can be claimed.
    /// </summary>
    private GameObject m_objDailyCheckActivityPanel = null;
    private GameObject m_objDailyCheckGotBtn = null;
    private GameObject m_objDailyCheckNotGotBtn = null;

    private GameObject m_objCDKeyActivityPanel = null;

    private GameObject m_objLevelActivityPanel = null;
    private UIScorllViewEx m_uiLevelActivityScrollView = null;

    private GameObject m_objCountRechargeActivityPanel = null;
    private UIScorllViewEx m_uiCountRechargeActivityScrollView = null;

    private GameObject m_objFirstRechargeActivityPanel = null;
    private UIScorllViewEx m_uiFirstRechargeActivityScrollView = null;

    private GameObject m_objHunterActivityPanel = null;

    //eActivityType
    private eActivityType m_nowShowPlaneType = eActivityType.E_MAX;
    /// <summary>
    /// Display category chosen by the caller. It decides which activities get a title and which
    /// type Start opens first.
    /// </summary>
    private eActivityDisplayType m_showDisplayType;
    /// <summary>
    /// Starting activity type. For the two known display types, Start overwrites it.
    /// </summary>
    private eActivityType m_firstShowPlaneType;

    /// <summary>
    /// Seven flags, all false once InitPanelWidget has run. The bound of seven matches the type
    /// range that RestActivityPanel accepts.
    /// </summary>
    private bool[] m_bInitRestryPanel = null;


    /// <summary>
    /// Must be set before Start runs. CreateActivityTitleSelectPanel keeps only the entries whose
    /// nDisplay byte equals this value.
    /// </summary>
    public eActivityDisplayType itfFirstDisplayType
    {
        get { return m_showDisplayType; }
        set { m_showDisplayType = value; }
    }

    /// <summary>
    /// Passed to ClickBtnTitel from Start and after each new activity record.
    /// </summary>
    public eActivityType itfFirstShowPlaneType
    {
        get { return m_firstShowPlaneType; }
        set { m_firstShowPlaneType = value; }
    }

    /// <summary>
    /// Unity calls this once before the first frame. Widgets must be resolved before
    /// RefreshRolePropertyInfor writes to the labels. The titles must exist before ClickBtnTitel
    /// searches for ActivityTitle0.
    /// </summary>
    void Start()
    {
        InitPanelWidget();
        RefreshRolePropertyInfor();

        // These three subscriptions are removed in OnDestroy with the same handler references. Any
        // new subscription needs a matching removal there.
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ACT_GET_REWARD, OnReceiveACT_GET_REWARDChangeEvent, false);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ACT_ADD_RECROD, OnReceiveACT_ADD_RECRODChangeEvent, false);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack, false);

        // Maps the display category to a starting type: E_Display_Activity opens E_First_Recharge
        // and E_Display_Task opens E_Hunter. For any other category, the value the caller set is
        // kept.
        if (itfFirstDisplayType == eActivityDisplayType.E_Display_Activity)
        {
            itfFirstShowPlaneType = eActivityType.E_First_Recharge;
        }
        else if (itfFirstDisplayType == eActivityDisplayType.E_Display_Task)
        {
            itfFirstShowPlaneType = eActivityType.E_Hunter;
        }

        // Rebuilds the title list first, so that ActivityTitle0 exists when ClickBtnTitel looks it
        // up by name.
        CreateActivityTitleSelectPanel();
        ClickBtnTitel(itfFirstShowPlaneType);
    }

    /// <summary>
    /// Unsubscribes so that the event server no longer calls handlers on this destroyed panel.
    /// </summary>
    public void OnDestroy()
    {
        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ACT_GET_REWARD, OnReceiveACT_GET_REWARDChangeEvent);
        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ACT_ADD_RECROD, OnReceiveACT_ADD_RECRODChangeEvent);
        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack);
    }

    /// <summary>
    /// Refreshes the currency strip only when the event targets the main player and changes gold,
    /// diamond, love or mobility. Events of any other type or for any other entity are ignored.
    /// </summary>
    void OnMainPlayerPropertyChangedCallBack(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange evt = baseEvent as tagEntityDynPropertChange;
        if (evt != null)
        {
            Player player = Global.GetSingel().itfMianPlayer;
            // Casting both sides to object forces a reference comparison, so any == overload on
            // these types is bypassed.
            if ((object)evt.entityTarget == (object)player)
            {
                if (evt.eType.Equals(ePlayerDynPropert.Gold) || evt.eType.Equals(ePlayerDynPropert.Diamond) 
                    || evt.eType.Equals(ePlayerDynPropert.Love) || evt.eType.Equals(ePlayerDynPropert.Mobility))
                {
                    RefreshRolePropertyInfor();
                }
            }
        }
    }
    /// <summary>
    /// Reads each dynamic property as a string. Love is shown against a fixed 999 and mobility
    /// against a fixed 20, so a love value of 35 displays as "35/999". This requires
    /// InitPanelWidget to have filled the four label fields first.
    /// </summary>
    public void RefreshRolePropertyInfor()
    {
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Gold.ToString());
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Diamond.ToString());
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Love.ToString()) + "/999";
        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Mobility.ToString()) + "/20";
    }
    void Update()
    {
    }

    /// <summary>
    /// Each lookup runs only while its field is still null, so calling this again keeps the earlier
    /// references and costs only the null checks. Panel roots are found before the children looked
    /// up inside them. The daily check buttons and the per-panel scroll views depend on their panel
    /// already being resolved above.
    /// </summary>
    public void InitPanelWidget()
    {
        if (m_uiActivityTitleScorllView == null)
        {
            m_uiActivityTitleScorllView = GuiManager.GetComponentOnParent<UIScorllViewEx>(gameObject, "ActivityMenuScrollView");
        }
        if (m_uiActivityTitleGrid == null)
        {
            m_uiActivityTitleGrid = GuiManager.GetComponentOnParent<UIGrid>(gameObject, "GridTitle");
        }
        if (m_objActivityTitleItemTemp == null)
        {
            m_objActivityTitleItemTemp = GuiManager.GetPanelObj(gameObject,"ButtonMenuTemp");
        }

        if (m_objDailyCheckActivityPanel == null)
        {
            m_objDailyCheckActivityPanel = GuiManager.GetPanelObj(gameObject, "DailyCheckActivityPanel");
        }
        if (m_objDailyCheckGotBtn == null)
        {
            m_objDailyCheckGotBtn = GuiManager.GetPanelObj(m_objDailyCheckActivityPanel, "ButtonGot");
        }
        if (m_objDailyCheckNotGotBtn == null)
        {
            m_objDailyCheckNotGotBtn = GuiManager.GetPanelObj(m_objDailyCheckActivityPanel, "ButtonCanNotGotReward");
        }
        if (m_objCDKeyActivityPanel == null)
        {
            m_objCDKeyActivityPanel = GuiManager.GetPanelObj(gameObject, "CDKeyActivityPanel");
        }
        if (m_objLevelActivityPanel == null)
        {
            m_objLevelActivityPanel = GuiManager.GetPanelObj(gameObject, "LevelActivityPanel");
        }
        if (m_uiLevelActivityScrollView == null)
        {
            m_uiLevelActivityScrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objLevelActivityPanel, "LevelActivityScrollview");
        }
        if (m_objCountRechargeActivityPanel == null)
        {
            m_objCountRechargeActivityPanel = GuiManager.GetPanelObj(gameObject, "CountRechargeActivityPanel");
        }
        if (m_uiCountRechargeActivityScrollView == null)
        {
            m_uiCountRechargeActivityScrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objCountRechargeActivityPanel, "CountRechargeActivityScrollview");
        }
        if (m_objFirstRechargeActivityPanel == null)
        {
            m_objFirstRechargeActivityPanel = GuiManager.GetPanelObj(gameObject, "FirstRechargeActivityPanel");
        }
        if (m_uiFirstRechargeActivityScrollView == null)
        {
            m_uiFirstRechargeActivityScrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objFirstRechargeActivityPanel, "FirstRechargeActivityScrollview");
        }
        if (m_objHunterActivityPanel == null)
        {
            m_objHunterActivityPanel = GuiManager.GetPanelObj(gameObject, "HunterActivityPanel");
        }

        // Allocated only once, so flags set later survive any repeat call to InitPanelWidget.
        if (m_bInitRestryPanel == null)
        {
            m_bInitRestryPanel = new bool[7];
            Array.Clear(m_bInitRestryPanel, 0, m_bInitRestryPanel.Length);
        }
        if (m_objObjPropertyInfor == null)
        {
            m_objObjPropertyInfor = GuiManager.GetPanelObj(gameObject, "ObjPropertyInfor");
        }
        if(uiGold == null)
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
        if(uiActivity == null)
        {
            uiActivity = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelActivity");
        }
    }

    /// <summary>
    /// Clears the grid, then clones the template once for each general entry whose nDisplay matches
    /// itfFirstDisplayType, skipping entries whose nType is 1. The clones are numbered from zero in
    /// build order.
    /// </summary>
    private void CreateActivityTitleSelectPanel()
    {
        // Starts at 1 and each name uses nCount - 1, so the first title is ActivityTitle0. That is
        // the name ClickBtnTitel searches for.
        int nCount = 1;

        if (m_uiActivityTitleGrid != null && m_uiActivityTitleGrid.transform.childCount > 0)
        {
            foreach (Transform child in m_uiActivityTitleGrid.transform)
            {
                if (child != null && child.gameObject != null)
                {
                    // Hiding the child first takes it out of view at once, because Unity's Destroy
                    // removes the object only at the end of the frame.
                    child.gameObject.SetActive(false);
                    GameObject.Destroy(child.gameObject);
                }
            }
        }

        ActivitySys sys = Global.GetSingel().GetSys(GlobalSys.Activity) as ActivitySys;
        // Without the Activity system the grid is left empty. The layout coroutine below is not
        // started in that case either.
        if (sys == null) return;

        for (int nIndex = 0; nIndex < sys.itfListtagActivityGeneral.Count; nIndex++)
        {
            if (sys.itfListtagActivityGeneral[nIndex].nDisplay == (byte)itfFirstDisplayType)
            {
                // Entries of type 1 never get a title button.
                if (sys.itfListtagActivityGeneral[nIndex].nType == 1)
                {
                    continue;
                }
                GameObject objTitle = Instantiate(m_objActivityTitleItemTemp) as GameObject;

                if (objTitle != null)
                {
                    UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(objTitle, "LabelType");
                    if (uiLabelType != null)
                    {
                        // The numeric type is stored as visible text. OnTitleClick and
                        // RefreshLeftTitleTip later parse it back with int.Parse to learn which
                        // activity a button stands for.
                        uiLabelType.text = sys.itfListtagActivityGeneral[nIndex].nType.ToString();
                    }
                    UILabel uiLabelTitle = GuiManager.GetComponentOnParent<UILabel>(objTitle, "LabelName");
                    if (uiLabelTitle != null)
                    {
                        uiLabelTitle.text = sys.itfListtagActivityGeneral[nIndex].strActivityName;
                    }
                    UILabel uiLabelTitleLignt = GuiManager.GetComponentOnParent<UILabel>(objTitle, "LabelNameLight");
                    if (uiLabelTitleLignt != null)
                    {
                        uiLabelTitleLignt.text = sys.itfListtagActivityGeneral[nIndex].strActivityName;
                    }
                    GameObject objTitleTip = GuiManager.GetPanelObj(objTitle, "ActiviteTipPic");
                    if (objTitleTip != null)
                    {
                        // The tip marker shows when the Activity system reports this type as
                        // active. RefreshLeftTitleTip updates the same marker later.
                        objTitleTip.SetActive(sys.IsActivityActive((eActivityType)(byte)sys.itfListtagActivityGeneral[nIndex].nType));
                    }

                    // Skipped entries do not use up a number. If entries 0 and 2 match and entry 1
                    // has type 1, the titles are named ActivityTitle0 and ActivityTitle1.
                    objTitle.name = "ActivityTitle" + (nCount - 1).ToString();
                    objTitle.SetActive(true);
                    // Setting transform.parent keeps the world transform, so the local scale is
                    // reset to one afterwards to undo any scale taken from the grid.
                    objTitle.transform.parent = m_uiActivityTitleGrid.transform;
                    objTitle.transform.localScale = Vector3.one;

                    nCount++;
                }
            }
        }

        // Layout waits a frame, so the destroyed old titles are gone before the grid positions the
        // new ones.
        StartCoroutine(WaitResetLeftPanel(m_uiActivityTitleScorllView));
    }

    /// <summary>
    /// Waits until the end of the current frame, after deferred destroys have run, and then lets
    /// the grid lay out its remaining children.
    /// </summary>
    IEnumerator WaitResetLeftPanel(UIScorllViewEx scroll)
    {
        yield return new WaitForEndOfFrame();

        m_uiActivityTitleGrid.Reposition();
    }

    /// <summary>
    /// Always looks up the title named ActivityTitle0, which is the first one
    /// CreateActivityTitleSelectPanel built, whatever Type is passed. If no titles exist, nothing
    /// happens.
    /// </summary>
    public void ClickBtnTitel(eActivityType Type)
    {
        GameObject obj = GuiManager.GetPanelObj(gameObject, "ActivityTitle0");
        if (obj != null)
        {
            OnTitleClick(obj);
        }
    }

    /// <summary>
    /// Clicking the selected title again returns at once. Otherwise the panel named by the title's
    /// LabelType is shown and filled, and the highlight moves from the old title to this one.
    /// </summary>
    public void OnTitleClick(GameObject obj)
    {
        if (m_objLastClickTitleBtn != null && m_objLastClickTitleBtn == obj)
        {
            return;
        }
        UILabel uiType = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelType");
        if (uiType != null)
        {
            // Parses the type from text and narrows it to a byte before the enum cast. Text that
            // is not a number makes int.Parse throw FormatException before any state changes.
            ShowPanel((eActivityType)(byte)(int.Parse(uiType.text)), true);
            // Records the visible type. The add-record handler compares against it to decide
            // whether the daily check panel needs rebuilding.
            m_nowShowPlaneType = (eActivityType)(byte)(int.Parse(uiType.text));
        }

        // Turns off the previous title's BackgroundLight before lighting the new one, so only one
        // title is highlighted.
        if (m_objLastClickTitleBtn != null)
        {
            GameObject objBackgroundLightLast = GuiManager.GetPanelObj(m_objLastClickTitleBtn, "BackgroundLight");
            if (objBackgroundLightLast != null)
            {
                objBackgroundLightLast.SetActive(false);
            }
        }

        GameObject objBackgroundLight = GuiManager.GetPanelObj(obj, "BackgroundLight");
        if (objBackgroundLight != null)
        {
            objBackgroundLight.SetActive(true);
        }

        m_objLastClickTitleBtn = obj;
    }

    /// <summary>
    /// Hides the previous sub-panel, picks the panel for the type, sets it active according to
    /// bShow, and fills it. Type 0 and E_HighDaily_Check share the daily check panel. For a type
    /// that matches no branch, the current-panel field keeps its previous value, which has just
    /// been hidden.
    /// </summary>
    public void ShowPanel(eActivityType type, bool bShow)
    {
        if (m_objLastShowActivityPanel != null)
        {
            m_objLastShowActivityPanel.SetActive(false);
        }

        if ((byte)type == 0 || type == eActivityType.E_HighDaily_Check)
        {
            m_objNowShowActivityPanel = m_objDailyCheckActivityPanel;
        }
        else if (type == eActivityType.E_CDKey)
        {
            m_objNowShowActivityPanel = m_objCDKeyActivityPanel;
        }
        else if (type == eActivityType.E_Count_Recharge)
        {
            m_objNowShowActivityPanel = m_objCountRechargeActivityPanel;
        }
        else if (type == eActivityType.E_First_Recharge)
        {
            m_objNowShowActivityPanel = m_objFirstRechargeActivityPanel;
        }
        else if (type == eActivityType.E_Level)
        {
            m_objNowShowActivityPanel = m_objLevelActivityPanel;
        }
        else if (type == eActivityType.E_Hunter)
        {
            m_objNowShowActivityPanel = m_objHunterActivityPanel;
        }

        m_objNowShowActivityPanel.SetActive(bShow);
        // The type is narrowed to a byte before the int parameter, matching the 0 to 6 range that
        // RestActivityPanel checks.
        RestActivityPanel(m_objNowShowActivityPanel, (byte)type);
        m_objLastShowActivityPanel = m_objNowShowActivityPanel;
    }

    /// <summary>
    /// Fills one sub-panel from the first general entry whose nType equals nType. It sets the panel
    /// name, then does one of three things: fills the fixed daily check slots, activates the CD-key
    /// panel, or rebuilds the scroll list of rows. It returns at once for a null panel, for a type
    /// outside 0 to 6, or when the Activity system is missing.
    /// </summary>
    public void RestActivityPanel(GameObject objPanel, int nType)
    {
        if (objPanel == null || nType < 0 || nType >= 7) return;

        ActivitySys ActySys = Global.GetSingel().GetSys(GlobalSys.Activity) as ActivitySys;
        if (ActySys == null)
            return;

        for (int nActTypeIndex = 0; nActTypeIndex != ActySys.itfListtagActivityGeneral.Count; ++nActTypeIndex)
        {
            if (ActySys.itfListtagActivityGeneral[nActTypeIndex].nType == nType)
            {
                UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(objPanel, "LabelActivityName");
                if (uiLabel != null)
                {
                    uiLabel.text = ActySys.itfListtagActivityGeneral[nActTypeIndex].strActivityName;
                }
                // Daily check branch. The first pass finds how far the player's records reach. The
                // second pass fills each fixed Check slot and sets its buttons and state code.
                if (nType == 0 || nType == (int)eActivityType.E_HighDaily_Check)
                {
                    // Ends up as the highest show-info index that has a record. With records for
                    // entries 0 and 2, it becomes 2. With no records at all, it stays 0.
                    int nMaxRewardSid = 0;
                    for (int nActTypeShowInfoIndex = 0; nActTypeShowInfoIndex < ActySys.itfListtagActivityGeneral[nActTypeIndex].m_ListTagShowInfo.Count; nActTypeShowInfoIndex++)
                    {
                        if (ActySys.itfListtagActivityRecord.Count > 0)//领取过，更新状态
                        {
                            tagActivityRecord tagRecord = null;
                            tagRecord = ActySys.itfListtagActivityRecord.Find(child => child.id == ActySys.itfListtagActivityGeneral[nActTypeIndex].m_ListTagShowInfo[nActTypeShowInfoIndex].nSid);
                            if (tagRecord != null)
                            {
                                if (nActTypeShowInfoIndex >= nMaxRewardSid)
                                {
                                    nMaxRewardSid = nActTypeShowInfoIndex;
                                }
                            }
                        }
                    }

                    // Becomes true if any slot is claimable right now. It decides which of the two
                    // shared daily check buttons is shown.
                    bool bCheck = false;
                    // Show-info index n is drawn into the child "Check" + (n + 1), so index 0 goes
                    // to Check1. Entries without a matching slot are skipped.
                    for (int nIdIndex = 0; nIdIndex != ActySys.itfListtagActivityGeneral[nActTypeIndex].m_ListTagShowInfo.Count; nIdIndex++)
                    {
                        GameObject objRoot = GuiManager.GetPanelObj(m_objDailyCheckActivityPanel, "Check" + (nIdIndex + 1).ToString());
                        if (objRoot != null)
                        {
                            UILabel uiItemSid = GuiManager.GetComponentOnParent<UILabel>(objRoot, "LabelItemSid");
                            if (uiItemSid == null)
                            {
                                // A slot without its sid label ends the whole method. Later slots
                                // and the shared buttons are then left as they were.
                                return;
                            }
                            // The sid is kept as text. The record lookup below, OnCheckBtnClick
                            // and the reward handler all parse it back with int.Parse.
                            uiItemSid.text = ActySys.itfListtagActivityGeneral[nActTypeIndex].m_ListTagShowInfo[nIdIndex].nSid.ToString();
                            // The variable names do not match the child names: uiNum reads
                            // LabelSid, uiName reads LabelNum and uiRecordState reads
                            // LabelGiftName. Passed in this order to SetGiftItemProperty, LabelSid
                            // gets the sid, LabelNum gets the "x" count and LabelGiftName gets the
                            // gift name.
                            UILabel uiNum = GuiManager.GetComponentOnParent<UILabel>(objRoot, "LabelSid");
                            UILabel uiType = GuiManager.GetComponentOnParent<UILabel>(objRoot, "LabelType");
                            UISprite uiPic = GuiManager.GetComponentOnParent<UISprite>(objRoot, "SpritePic");
                            UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objRoot, "LabelNum");
                            UILabel uiRecordState = GuiManager.GetComponentOnParent<UILabel>(objRoot, "LabelGiftName");
                            if (uiNum == null || uiType == null || uiPic == null || uiName == null || uiRecordState == null)
                            {
                                return;
                            }
                            UILabel uiRewardState = GuiManager.GetComponentOnParent<UILabel>(objRoot, "LabelRecrodeState");
                            if (uiRewardState == null)
                            {
                                return;
                            }

                            // A daily slot shows only its first gift. Slots with no gifts keep
                            // whatever the prefab showed.
                            if (ActySys.itfListtagActivityGeneral[nActTypeIndex].m_ListTagShowInfo[nIdIndex].m_ListTagActivityGift.Count > 0)
                            {
                                SetGiftItemProperty(uiNum, uiType, uiName, uiPic, ActySys.itfListtagActivityGeneral[nActTypeIndex].m_ListTagShowInfo[nIdIndex].m_ListTagActivityGift[0], uiRecordState);
                            }

                            GameObject objAleayGot = GuiManager.GetPanelObj(objRoot, "ButtonAlreadyGot");
                            GameObject objCanGot = GuiManager.GetPanelObj(objRoot, "ButtonCanGot");
                            GameObject objCanNotGot = GuiManager.GetPanelObj(objRoot, "ButtonCanNotGot");
                            GameObject objTimeOut = GuiManager.GetPanelObj(objRoot, "ButtonTimeOut");
                            // Server time is compared directly with reward_timeout below, so both
                            // are expected in the same unit.
                            long nNowTime = Global.GetSingel().GetSrvTime();

                            // Sets the state code in LabelRecrodeState: "0" means claimable, "-1"
                            // timed out, "1" already claimed and "-2" no record. OnCheckBtnClick
                            // looks for "0".
                            if (ActySys.itfListtagActivityRecord.Count > 0)//领取过，更新状态
                            {
                                tagActivityRecord tagRecord = null;
                                tagRecord = ActySys.itfListtagActivityRecord.Find(child => child.id == int.Parse(uiItemSid.text));
                                if (tagRecord != null)
                                {
                                    DateTime defaultDateTime = new DateTime(1970, 1, 1, 8, 0, 0);
                                    DateTime nMaxTimeOut = defaultDateTime.AddSeconds(tagRecord.reward_timeout);
                                    if (tagRecord.reward_state == 0)
                                    {
                                        // Inside this branch reward_state is 0, so the first test
                                        // only needs a non-negative time. The slot is claimable
                                        // while the current time is no later than reward_timeout.
                                        if (nNowTime >= tagRecord.reward_state && nNowTime <= tagRecord.reward_timeout)
                                        {
                                            objCanGot.SetActive(true);
                                            objAleayGot.SetActive(false);
                                            objCanNotGot.SetActive(false);
                                            objTimeOut.SetActive(false);
                                            uiRewardState.text = "0";

                                            // One claimable slot is enough to show the shared
                                            // claim button.
                                            bCheck = true;
                                        }
                                        else if (nNowTime > tagRecord.reward_timeout)
                                        {
                                            objTimeOut.SetActive(true);
                                            objCanGot.SetActive(false);
                                            objAleayGot.SetActive(false);
                                            objCanNotGot.SetActive(false);
                                            uiRewardState.text = "-1";
                                        }
                                    }
                                    else if (tagRecord.reward_state == 1)
                                    {
                                        // State 1 means the reward has been taken. Records with
                                        // any state other than 0 or 1 leave the buttons and state
                                        // label unchanged.
                                        objAleayGot.SetActive(true);
                                        objCanNotGot.SetActive(false);
                                        objCanGot.SetActive(false);
                                        objTimeOut.SetActive(false);
                                        uiRewardState.text = "1";
                                    }
                                }
                                else if (tagRecord == null)
                                {
                                    // A slot with no record while other records exist. Its inner
                                    // label is shown only for slots before the highest recorded
                                    // index. With records for indices 0 and 2, slot index 1 shows
                                    // the label and index 3 does not.
                                    objCanNotGot.SetActive(true);
                                    objCanGot.SetActive(false);
                                    objAleayGot.SetActive(false);
                                    objTimeOut.SetActive(false);
                                    uiRewardState.text = "-2";
                                    UILabel uiCanNotGot = GuiManager.GetComponentOnParent<UILabel>(objCanNotGot, "Label");
                                    if (uiCanNotGot != null)
                                    {
                                        if (nIdIndex < nMaxRewardSid)
                                        {
                                            uiCanNotGot.gameObject.SetActive(true);
                                        }
                                        else
                                        {
                                            uiCanNotGot.gameObject.SetActive(false);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // No records exist at all. nMaxRewardSid is still 0, so the inner
                                // label is always hidden here. ButtonTimeOut is not touched on
                                // this path.
                                objCanNotGot.SetActive(true);
                                objCanGot.SetActive(false);
                                objAleayGot.SetActive(false);
                                uiRewardState.text = "-2";
                                UILabel uiCanNotGot = GuiManager.GetComponentOnParent<UILabel>(objCanNotGot, "Label");
                                if (uiCanNotGot != null)
                                {
                                    if (nIdIndex < nMaxRewardSid)
                                    {
                                        uiCanNotGot.gameObject.SetActive(true);
                                    }
                                    else
                                    {
                                        uiCanNotGot.gameObject.SetActive(false);
                                    }
                                }
                            }
                        }
                    }

                    // Shows either the claim button or the disabled one for the whole panel, based
                    // on whether any slot was claimable.
                    if (bCheck)
                    {
                        m_objDailyCheckGotBtn.SetActive(true);
                        m_objDailyCheckNotGotBtn.SetActive(false);
                    }
                    else
                    {
                        m_objDailyCheckGotBtn.SetActive(false);
                        m_objDailyCheckNotGotBtn.SetActive(true);
                    }
                }
                else if (nType == (int)eActivityType.E_CDKey)
                {
                    // The CD-key panel has no data to fill. It is only activated, even when
                    // ShowPanel passed bShow as false.
                    objPanel.SetActive(true);
                }
                else
                {
                    // List branch for level, recharge and hunter panels. The panel's scroll view
                    // named ActivityScrollview is emptied, then one row is added per show-info
                    // entry from the type's own template.
                    UIScorllViewEx uiScrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(objPanel, "ActivityScrollview");
                    if (uiScrollView != null)
                    {
                        uiScrollView.ClearAllItem();
                    }
                    int nItemIndex = 1;

                    GameObject objItemTemp = null;
                    // Each list type has its own row template inside its panel. A type without
                    // one, or a template that cannot be found, ends the method after the list has
                    // been cleared.
                    if (nType == (int)eActivityType.E_Level)
                    {
                        objItemTemp = GuiManager.GetPanelObj(objPanel, "LevelActivityItemTemp");
                    }
                    else if (nType == (int)eActivityType.E_First_Recharge)
                    {
                        objItemTemp = GuiManager.GetPanelObj(objPanel, "FirstRechargeActivityItemTemp");
                    }
                    else if (nType == (int)eActivityType.E_Count_Recharge)
                    {
                        objItemTemp = GuiManager.GetPanelObj(objPanel, "CountRechargeActivityItemTemp");
                    }
                    else if (nType == (int)eActivityType.E_Hunter)
                    {
                        objItemTemp = GuiManager.GetPanelObj(objPanel, "HunterActivityItemTemp");
                    }
                    if (objItemTemp == null)
                    {
                        return;
                    }

                    // Adds one row per show-info entry. If the scroll view was not found,
                    // AddActivityItem returns false for every entry and no rows appear.
                    for (int nActTypeShowInforIndex = 0; nActTypeShowInforIndex != ActySys.itfListtagActivityGeneral[nActTypeIndex].m_ListTagShowInfo.Count; ++nActTypeShowInforIndex)
                    {
                        if (AddActivityItem(nType, objItemTemp, ActySys.itfListtagActivityGeneral[nActTypeIndex].m_ListTagShowInfo[nActTypeShowInforIndex], uiScrollView))
                        {
                            nItemIndex++;
                        }
                    }
                }
                // Only the first general entry with this type is used. Later entries with the same
                // type are ignored.
                break;
            }
        }
    }

    /// <summary>
    /// Returns false and adds nothing when the template, the data or the scroll view is null.
    /// Otherwise it registers the template with the scroll view, together with a callback that
    /// fills the created row.
    /// </summary>
    public bool AddActivityItem(int nType, GameObject objActivityItem, tagActivityShowItemInfo tagShowItem, UIScorllViewEx uiUIScorllViewTemp)
    {
        bool bRet = true;

        if (objActivityItem == null || tagShowItem == null || uiUIScorllViewTemp == null) { bRet = false; return bRet; }

        // The delegate captures nType and this call's tagShowItem. Each row is filled from its own
        // entry whenever the scroll view invokes the callback.
        OnItemUpdateFucAutoInit fuc = delegate(GameObject objItem)
        {
            UpdateActivityItemProperty(nType, objItem, tagShowItem);
        };

        uiUIScorllViewTemp.AddItemDelayEx(objActivityItem, fuc, "Item", null);

        return bRet;
    }

    /// <summary>
    /// Fills one list row: the sid label, a title line built for the type, hunter progress, gift
    /// slots, and the claim buttons chosen from the player's records. Missing widgets make it
    /// return early, leaving the remaining parts as they were.
    /// </summary>
    public void UpdateActivityItemProperty(int ntype, GameObject objActivityItem, tagActivityShowItemInfo tagShowItem)
    {
        if (objActivityItem == null || tagShowItem == null)
        {
            return;
        }

        ActivitySys ActySys = Global.GetSingel().GetSys(GlobalSys.Activity) as ActivitySys;
        if (ActySys == null)
            return;

        //Left
        UILabel uiItemSid = GuiManager.GetComponentOnParent<UILabel>(objActivityItem, "LabelItemSid");
        if (uiItemSid != null)
        {
            // The sid label is parsed back below to find this row's record. The reward and record
            // handlers match rows by the same label.
            uiItemSid.text = tagShowItem.nSid.ToString();
        }
        UILabel uiTitleTip = GuiManager.GetComponentOnParent<UILabel>(objActivityItem, "LabelItemTitleTip");
        if (uiTitleTip == null)
        {
            return;
        }
        // Title text by type: level rows show nparam1, first-recharge rows show nparam1 between
        // colour-tagged text keys, count-recharge rows show nparam2 followed by text keys, and
        // hunter rows turn nparam2 into a text key of the form *<n>*.
        if (ntype == (int)eActivityType.E_Level)
        {
            uiTitleTip.text = tagShowItem.Target.nparam1.ToString();
        }
        else if (ntype == (int)eActivityType.E_First_Recharge)
        {
            uiTitleTip.text = "[C2AC97]*<28349>*[-]" + tagShowItem.Target.nparam1.ToString() + "[C2AC97]*<28261>**<28311>*[-]";
        }
        else if (ntype == (int)eActivityType.E_Count_Recharge)
        {
            uiTitleTip.text = tagShowItem.Target.nparam2.ToString() + "[C2AC97]*<28261>**<28311>*[-]";
        }
        else if (ntype == (int)eActivityType.E_Hunter)
        {
            uiTitleTip.text = "*<" + tagShowItem.Target.nparam2.ToString() + ">*";

            UILabel uiDownVal = GuiManager.GetComponentOnParent<UILabel>(objActivityItem, "LabelDownVal");
            if (uiDownVal == null)
            {
                return;
            }

            // Hunter progress needs the main player's title system. Without it the method returns
            // before the buttons are set.
            TitleEntitySys sys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_TITLE) as TitleEntitySys;
            if (sys == null)
            {
                return;
            }

            int RetPorVal = 0;
            // UpgradeTitleTimes is capped at the target nparam1. With a target of 5, a value of 3
            // shows "3/5" and a value of 7 shows "5/5".
            RetPorVal = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<int>(ePlayerDynPropert.UpgradeTitleTimes);

            if (RetPorVal >= tagShowItem.Target.nparam1)
            {
                RetPorVal = tagShowItem.Target.nparam1;
            }

            uiDownVal.text = RetPorVal.ToString() + "/" + tagShowItem.Target.nparam1.ToString();
        }

        GameObject objAleayGot = GuiManager.GetPanelObj(objActivityItem, "ButtonAlreadyGot");
        GameObject objCanGot = GuiManager.GetPanelObj(objActivityItem, "ButtonCanGot");
        GameObject objCanNotGot = GuiManager.GetPanelObj(objActivityItem, "ButtonCanNotGot");
        // Without all three state buttons the row keeps its prefab state and its gifts are not
        // filled.
        if (objAleayGot == null || objCanGot == null || objCanNotGot == null)
        {
            return;
        }


        //right
        if (ntype != (int)eActivityType.E_Hunter)
        {
            // Gift n goes into the child "Gift" + (n + 1), which is activated if the prefab had it
            // hidden. Hunter rows skip gifts entirely.
            for (int nGiftIndex = 0; nGiftIndex != tagShowItem.m_ListTagActivityGift.Count; ++nGiftIndex)
            {
                GameObject objRootGift = GuiManager.GetPanelObj(objActivityItem, "Gift" + (nGiftIndex + 1).ToString());
                if (objRootGift.activeSelf != true)
                {
                    objRootGift.SetActive(true);
                }

                UILabel uiNum = GuiManager.GetComponentOnParent<UILabel>(objRootGift, "LabelSid");
                UILabel uiType = GuiManager.GetComponentOnParent<UILabel>(objRootGift, "LabelType");
                UISprite uiPic = GuiManager.GetComponentOnParent<UISprite>(objRootGift, "SpritePic");
                UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objRootGift, "LabelNum");
                if (uiNum == null || uiType == null || uiPic == null || uiName == null)
                {
                    return;
                }

                // Passing null as the name label means only the sid, type, count and icon are
                // written. The LabelNum child receives the "xN" count.
                SetGiftItemProperty(uiNum, uiType, uiName, uiPic, tagShowItem.m_ListTagActivityGift[nGiftIndex], null);
            }
        }

        UILabel uiDoneWidget = GuiManager.GetComponentOnParent<UILabel>(objActivityItem, "LabelDoneTip");

        // With a record in state 0, the claim button shows. In state 1, the already-got button
        // shows. Either way the done tip is visible. With no record, or no records at all, the
        // unavailable button shows and the tip is hidden. Any other state leaves the buttons
        // unchanged.
        if (ActySys.itfListtagActivityRecord.Count > 0)//领取过，更新状态
        {
            tagActivityRecord tagRecord = null;
            tagRecord = ActySys.itfListtagActivityRecord.Find(child => child.id == int.Parse(uiItemSid.text));
            if (tagRecord != null)
            {
                if (tagRecord.reward_state == 0) //领取
                {
                    objCanGot.SetActive(true);
                    objAleayGot.SetActive(false);
                    objCanNotGot.SetActive(false);
                    if (uiDoneWidget != null)
                    {
                        uiDoneWidget.gameObject.SetActive(true);
                    }
                }
                else if (tagRecord.reward_state == 1) //已领取
                {
                    objAleayGot.SetActive(true);
                    objCanNotGot.SetActive(false);
                    objCanGot.SetActive(false);
                    if (uiDoneWidget != null)
                    {
                        uiDoneWidget.gameObject.SetActive(true);
                    }
                }

            }
            else if (tagRecord == null)
            {
                objCanNotGot.SetActive(true);
                objCanGot.SetActive(false);
                objAleayGot.SetActive(false);
                if (uiDoneWidget != null)
                {
                    uiDoneWidget.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            objCanNotGot.SetActive(true);
            objCanGot.SetActive(false);
            objAleayGot.SetActive(false);
            if (uiDoneWidget != null)
            {
                uiDoneWidget.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Opens an item tip for a clicked gift. It reads the sid and type labels that
    /// SetGiftItemProperty wrote.
    /// </summary>
    public void OnGiftItemClick(GameObject obj)
    {
        UILabel uiItemSid = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelSid");
        UILabel uiType = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelType");
        if (uiItemSid == null || uiType == null)
        {
            return;
        }
        // Returns before int.Parse when either label is empty, because parsing empty text throws
        // FormatException.
        if (uiType.text.CompareTo(string.Empty) == 0 || uiItemSid.text.CompareTo(string.Empty) == 0)
        {
            return;
        }
        eGiftPondType nType = (eGiftPondType)int.Parse(uiType.text);
        // Currency-like gifts (active points, diamond, gold, love, money) and types outside the
        // None to Max range open no tip.
        if (nType == eGiftPondType.E_Active || nType == eGiftPondType.E_Diamond || nType == eGiftPondType.E_Gold ||
            nType == eGiftPondType.E_Love || nType == eGiftPondType.E_RMB)
        {
            return;
        }
        if (nType <= eGiftPondType.E_None || nType >= eGiftPondType.E_Max)
        {
            return;
        }

        // Only gem, goods and equip gifts open a tip, each with its own tip kind. Any other type
        // that reaches this point opens nothing.
        if (nType == eGiftPondType.E_Gem)
        {
            TipsPanel.GetSingel().Show(int.Parse(uiItemSid.text), null, ShowTipSourcePanelType.E_SOURCE_ACTIVITY, ShowTipPanelType.E_TIP_DIAMOND);
        }
        else if (nType == eGiftPondType.E_Goods)//道具
        {
            TipsPanel.GetSingel().Show(int.Parse(uiItemSid.text), null, ShowTipSourcePanelType.E_SOURCE_ACTIVITY, ShowTipPanelType.E_TIP_ITEM);
        }
        else if (nType == eGiftPondType.E_Equip)
        {
            TipsPanel.GetSingel().Show(int.Parse(uiItemSid.text), null, ShowTipSourcePanelType.E_SOURCE_ACTIVITY, ShowTipPanelType.E_TIP_EQUIP);
        }
    }

    /// <summary>
    /// Loads both atlases on every call and stops if either is missing. It then writes the gift's
    /// type number, sid, count and icon, plus the name when a name label is given. All four of sid,
    /// type, count and pic must be non-null, or nothing is written.
    /// </summary>
    public void SetGiftItemProperty(UILabel uiSid, UILabel uiType, UILabel uiNum, UISprite uiPic, tagActivityGift tagGift, UILabel uiName = null)
    {
        UIAtlas Icon1Atlas = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS, "Icon1");
        if (Icon1Atlas == null)
        {
            return;
        }
        UIAtlas Ui1Atlas = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS, "Ui1");
        if (Ui1Atlas == null)
        {
            return;
        }

        //icon_item
        if (uiPic != null && uiSid != null && uiType != null && uiNum != null)
        {
            // The numeric gift type is written first for every type. For a type with no branch
            // below, this is the only change.
            uiType.text = ((int)tagGift.eGiftType).ToString();

            // Every branch shows the count as "x" plus the number, visible only above one: a count
            // of 1 hides the label and 3 shows "x3". Currency types use fixed sprites from the Ui1
            // atlas and fixed text keys for their names.
            if (tagGift.eGiftType == eGiftPondType.E_Gold)
            {
                uiSid.text = tagGift.nSid.ToString();
                uiNum.text = "x" + tagGift.nNum.ToString();

                if (tagGift.nNum > 1)
                {
                    uiNum.gameObject.SetActive(true);
                }
                else
                {
                    uiNum.gameObject.SetActive(false);
                }
                uiPic.atlas = Ui1Atlas;
                uiPic.spriteName = "icon_gold";
                if (uiName != null)
                {
                    uiName.text = "*<29000>*";
                }
            }
            else if (tagGift.eGiftType == eGiftPondType.E_Diamond)
            {
                uiSid.text = tagGift.nSid.ToString();
                uiNum.text = "x" + tagGift.nNum.ToString();
                if (tagGift.nNum > 1)
                {
                    uiNum.gameObject.SetActive(true);
                }
                else
                {
                    uiNum.gameObject.SetActive(false);
                }
                uiPic.atlas = Ui1Atlas;
                uiPic.spriteName = "icon_diamond";
                if (uiName != null)
                {
                    uiName.text = "*<28411>*";
                }
            }
            else if (tagGift.eGiftType == eGiftPondType.E_Love)
            {
                uiSid.text = tagGift.nSid.ToString();
                uiNum.text = "x" + tagGift.nNum.ToString();
                if (tagGift.nNum > 1)
                {
                    uiNum.gameObject.SetActive(true);
                }
                else
                {
                    uiNum.gameObject.SetActive(false);
                }
                uiPic.atlas = Ui1Atlas;
                uiPic.spriteName = "icon_heart";
                if (uiName != null)
                {
                    uiName.text = "*<28412>*";
                }
            }
            else if (tagGift.eGiftType == eGiftPondType.E_Tarot)
            {
                uiSid.text = tagGift.nSid.ToString();
                uiNum.text = "x" + tagGift.nNum.ToString();
                if (tagGift.nNum > 1)
                {
                    uiNum.gameObject.SetActive(true);
                }
                else
                {
                    uiNum.gameObject.SetActive(false);
                }
                uiPic.atlas = Ui1Atlas;
                uiPic.spriteName = "icon_LuckCards";
                if (uiName != null)
                {
                    uiName.text = "*<28641>*";
                }
            }
            else if (tagGift.eGiftType == eGiftPondType.E_Mercenary)
            {
                uiSid.text = tagGift.nSid.ToString();
                uiNum.text = "x" + tagGift.nNum.ToString();
                if (tagGift.nNum > 1)
                {
                    uiNum.gameObject.SetActive(true);
                }
                else
                {
                    uiNum.gameObject.SetActive(false);
                }

                // The sid is parsed back from the label just written and looked up in the NPC
                // table. If no row is found, the sprite and name keep their earlier values.
                Property<eNpcDataPropert> property = DataManager.GetSingel().itfNPCDataPropert.GetProperty(int.Parse(uiSid.text));
                if (property != null)
                {
                    uiPic.atlas = Ui1Atlas;
                    uiPic.spriteName = property.ToString(eNpcDataPropert.Icon);
                    if (uiName != null)
                    {
                        uiName.text = "*<" + property.ToString(eNpcDataPropert.Name) + ">*";
                    }
                }
            }
            else if (tagGift.eGiftType == eGiftPondType.E_Goods)
            {
                uiSid.text = tagGift.nSid.ToString();
                uiNum.text = "x" + tagGift.nNum.ToString();
                if (tagGift.nNum > 1)
                {
                    uiNum.gameObject.SetActive(true);
                }
                else
                {
                    uiNum.gameObject.SetActive(false);
                }

                // Goods and equipment icons come from the Icon1 atlas, while gem and mercenary
                // icons come from Ui1. Names are wrapped as *<name>* text keys.
                Property<eGoodsDataPropert> property = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(int.Parse(uiSid.text));
                if (property != null)
                {
                    uiPic.atlas = Icon1Atlas;
                    uiPic.spriteName = property.ToString(eGoodsDataPropert.Icon);
                    if (uiName != null)
                    {
                        uiName.text = "*<" + property.ToString(eGoodsDataPropert.Name) + ">*";
                    }
                }
            }
            else if (tagGift.eGiftType == eGiftPondType.E_Equip)
            {
                uiSid.text = tagGift.nSid.ToString();
                uiNum.text = "x" + tagGift.nNum.ToString();
                if (tagGift.nNum > 1)
                {
                    uiNum.gameObject.SetActive(true);
                }
                else
                {
                    uiNum.gameObject.SetActive(false);
                }

                Property<eEquipDataPropert> property = DataManager.GetSingel().itfEquipDataPropert.GetProperty(int.Parse(uiSid.text));
                if (property != null)
                {
                    uiPic.atlas = Icon1Atlas;
                    uiPic.spriteName = property.ToString(eEquipDataPropert.Icon);
                    if (uiName != null)
                    {
                        uiName.text = "*<" + property.ToString(eEquipDataPropert.Name) + ">*";
                    }
                }
            }
            else if (tagGift.eGiftType == eGiftPondType.E_Gem)
            {
                uiSid.text = tagGift.nSid.ToString();
                uiNum.text = "x" + tagGift.nNum.ToString();
                if (tagGift.nNum > 1)
                {
                    uiNum.gameObject.SetActive(true);
                }
                else
                {
                    uiNum.gameObject.SetActive(false);
                }

                Property<eGemDataPropert> property = DataManager.GetSingel().itfGemDataPropert.GetProperty(int.Parse(uiSid.text));
                if (property != null)
                {
                    uiPic.atlas = Ui1Atlas;
                    uiPic.spriteName = property.ToString(eGemDataPropert.Icon);
                    if (uiName != null)
                    {
                        uiName.text = "*<" + property.ToString(eGemDataPropert.Name) + ">*";
                    }
                }
            }
        }
    }



    /// <summary>
    /// Runs after a reward claim succeeds. It marks the matching row as already got in whichever
    /// panel belongs to the event's type, then refreshes that type's title tip.
    /// </summary>
    public void OnReceiveACT_GET_REWARDChangeEvent(tagBaseEvent baseEvent)
    {
        tagGetActReward tat = baseEvent as tagGetActReward;
        if (tat != null)
        {
            //领奖成功，更改领取按钮状态
            //DailyCheckActivityPanel 根目录没有Label指向活动Type ，需要遍历处理
            //解决新手领取完毕后更新Title状态
            if ((byte)tat.ActType == 0 || tat.ActType == eActivityType.E_HighDaily_Check)
            {
                // The daily check root has no label naming its type, so all seven Check slots are
                // scanned. Setting the state label to "1" stops OnCheckBtnClick from sending this
                // slot again.
                for (int nIndex = 0; nIndex != 7; ++nIndex)
                {
                    GameObject objRoot = GuiManager.GetPanelObj(m_objDailyCheckActivityPanel, "Check" + (nIndex + 1).ToString());
                    if (objRoot != null)
                    {
                        UILabel uiItemSid = GuiManager.GetComponentOnParent<UILabel>(objRoot, "LabelItemSid");
                        if (uiItemSid == null)
                        {
                            // A slot missing its labels ends the whole handler. The shared buttons
                            // and the title tip are then not updated.
                            return;
                        }
                        UILabel uiRewardState = GuiManager.GetComponentOnParent<UILabel>(objRoot, "LabelRecrodeState");
                        if (uiRewardState == null)
                        {
                            return;
                        }

                        GameObject objAleayGot = GuiManager.GetPanelObj(objRoot, "ButtonAlreadyGot");
                        GameObject objCanGot = GuiManager.GetPanelObj(objRoot, "ButtonCanGot");
                        GameObject objCanNotGot = GuiManager.GetPanelObj(objRoot, "ButtonCanNotGot");
                        if (objAleayGot == null || objCanGot == null || objCanNotGot == null)
                        {
                            return;
                        }

                        if (int.Parse(uiItemSid.text) == tat.nActId)
                        {
                            uiRewardState.text = "1";
                            objAleayGot.SetActive(true);
                            objCanGot.SetActive(false);
                            objCanNotGot.SetActive(false);
                        }
                    }
                }
                // After any daily claim the shared button switches to the disabled one, even if
                // another slot could still be claimed.
                m_objDailyCheckGotBtn.SetActive(false);
                m_objDailyCheckNotGotBtn.SetActive(true);
            }
            else if (tat.ActType == eActivityType.E_Level)
            {
                // Rows are looked up among the children of the panel's Grid object and matched by
                // their sid label. Only the first matching row is changed.
                GameObject objItemRoot = GuiManager.GetPanelObj(m_objLevelActivityPanel.gameObject, "Grid");
                if (objItemRoot == null)
                {
                    return;
                }

                foreach (Transform child in objItemRoot.transform)
                {
                    UILabel uiItemSid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelItemSid");
                    if (uiItemSid == null)
                    {
                        return;
                    }
                    if (int.Parse(uiItemSid.text) == tat.nActId)
                    {
                        GameObject objAleayGot = GuiManager.GetPanelObj(child.gameObject, "ButtonAlreadyGot");
                        GameObject objCanGot = GuiManager.GetPanelObj(child.gameObject, "ButtonCanGot");
                        GameObject objCanNotGot = GuiManager.GetPanelObj(child.gameObject, "ButtonCanNotGot");
                        if (objAleayGot == null || objCanGot == null || objCanNotGot == null)
                        {
                            return;
                        }
                        objAleayGot.SetActive(true);
                        objCanGot.SetActive(false);
                        objCanNotGot.SetActive(false);
                        break;
                    }
                }
            }
            else if (tat.ActType == eActivityType.E_First_Recharge)
            {
                GameObject objItemRoot = GuiManager.GetPanelObj(m_objFirstRechargeActivityPanel.gameObject, "Grid");
                if (objItemRoot == null)
                {
                    return;
                }

                foreach (Transform child in objItemRoot.transform)
                {
                    UILabel uiItemSid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelItemSid");
                    if (uiItemSid == null)
                    {
                        return;
                    }
                    if (int.Parse(uiItemSid.text) == tat.nActId)
                    {
                        GameObject objAleayGot = GuiManager.GetPanelObj(child.gameObject, "ButtonAlreadyGot");
                        GameObject objCanGot = GuiManager.GetPanelObj(child.gameObject, "ButtonCanGot");
                        GameObject objCanNotGot = GuiManager.GetPanelObj(child.gameObject, "ButtonCanNotGot");
                        if (objAleayGot == null || objCanGot == null || objCanNotGot == null)
                        {
                            return;
                        }
                        objAleayGot.SetActive(true);
                        objCanGot.SetActive(false);
                        objCanNotGot.SetActive(false);
                        break;
                    }
                }
            }
            else if (tat.ActType == eActivityType.E_Hunter)
            {
                GameObject objItemRoot = GuiManager.GetPanelObj(m_objHunterActivityPanel.gameObject, "Grid");
                if (objItemRoot == null)
                {
                    return;
                }

                foreach (Transform child in objItemRoot.transform)
                {
                    UILabel uiItemSid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelItemSid");
                    if (uiItemSid == null)
                    {
                        return;
                    }
                    if (int.Parse(uiItemSid.text) == tat.nActId)
                    {
                        GameObject objAleayGot = GuiManager.GetPanelObj(child.gameObject, "ButtonAlreadyGot");
                        GameObject objCanGot = GuiManager.GetPanelObj(child.gameObject, "ButtonCanGot");
                        GameObject objCanNotGot = GuiManager.GetPanelObj(child.gameObject, "ButtonCanNotGot");
                        if (objAleayGot == null || objCanGot == null || objCanNotGot == null)
                        {
                            return;
                        }
                        objAleayGot.SetActive(true);
                        objCanGot.SetActive(false);
                        objCanNotGot.SetActive(false);
                        break;
                    }
                }
            }
        }

        // Count-recharge events fall through to here without changing any row. Only their title
        // tip is refreshed.
        RefreshLeftTitleTip(tat.ActType);
    }

    /// <summary>
    /// Finds each title whose stored LabelType byte equals the type, and shows or hides its tip
    /// marker according to IsActivityActive. A title without LabelType ends the scan.
    /// </summary>
    public void RefreshLeftTitleTip(eActivityType type)
    {
        GameObject objActivityTitle = GuiManager.GetPanelObj(gameObject, "GridTitle");
        if (objActivityTitle == null)
        {
            return;
        }
        ActivitySys sys = Global.GetSingel().GetSys(GlobalSys.Activity) as ActivitySys;
        if (sys == null)
            return;
        foreach (Transform child in objActivityTitle.transform)
        {
            UILabel uiTypye = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelType");
            if (uiTypye == null)
            {
                return;
            }

            // Both sides are narrowed to a byte, the same narrowing used when the title was
            // created and when it was clicked.
            if ((byte)type == (byte)int.Parse(uiTypye.text))
            {
                GameObject objTitleTip = GuiManager.GetPanelObj(child.gameObject, "ActiviteTipPic");
                if (objTitleTip != null)
                {
                    objTitleTip.SetActive(sys.IsActivityActive(type));
                }
            }
        }
    }

    /// <summary>
    /// Runs when a new activity record arrives. It updates the matching row for daily check, level
    /// and hunter types, then reselects the first title and refreshes the tip.
    /// </summary>
    public void OnReceiveACT_ADD_RECRODChangeEvent(tagBaseEvent baseEvent)
    {
        tagAddActRecord tat = baseEvent as tagAddActRecord;
        if (tat != null)
        {
            if ((byte)tat.ActType == 0 || tat.ActType == eActivityType.E_HighDaily_Check)
            {
                // The daily check panel is rebuilt only while it is the type being shown.
                // Otherwise it is filled the next time it is opened.
                if (m_nowShowPlaneType == tat.ActType)
                {
                    RestActivityPanel(m_objDailyCheckActivityPanel, (byte)tat.ActType);
                }
            }
            else if (tat.ActType == eActivityType.E_Level)
            {
                GameObject objItemRoot = GuiManager.GetPanelObj(m_objLevelActivityPanel.gameObject, "Grid");
                if (objItemRoot == null)
                {
                    return;
                }

                foreach (Transform child in objItemRoot.transform)
                {
                    UILabel uiItemSid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelItemSid");
                    if (uiItemSid == null)
                    {
                        return;
                    }
                    if (int.Parse(uiItemSid.text) == tat.nActId)
                    {
                        GameObject objAleayGot = GuiManager.GetPanelObj(child.gameObject, "ButtonAlreadyGot");
                        GameObject objCanGot = GuiManager.GetPanelObj(child.gameObject, "ButtonCanGot");
                        GameObject objCanNotGot = GuiManager.GetPanelObj(child.gameObject, "ButtonCanNotGot");
                        if (objAleayGot == null || objCanGot == null || objCanNotGot == null)
                        {
                            return;
                        }

                        // Both state 0 and state 1 set the row to already got. Any other state
                        // leaves the row as it was.
                        if (tat.nRecordState == 0)
                        {
                            objAleayGot.SetActive(true);
                            objCanGot.SetActive(false);
                            objCanNotGot.SetActive(false);
                        }
                        else if (tat.nRecordState == 1)
                        {
                            objAleayGot.SetActive(true);
                            objCanGot.SetActive(false);
                            objCanNotGot.SetActive(false);
                        }
                        break;
                    }
                }
            }
            else if (tat.ActType == eActivityType.E_Hunter)
            {
                GameObject objItemRoot = GuiManager.GetPanelObj(m_objHunterActivityPanel.gameObject, "Grid");
                if (objItemRoot == null)
                {
                    return;
                }

                foreach (Transform child in objItemRoot.transform)
                {
                    UILabel uiItemSid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelItemSid");
                    if (uiItemSid == null)
                    {
                        return;
                    }
                    if (int.Parse(uiItemSid.text) == tat.nActId)
                    {
                        GameObject objAleayGot = GuiManager.GetPanelObj(child.gameObject, "ButtonAlreadyGot");
                        GameObject objCanGot = GuiManager.GetPanelObj(child.gameObject, "ButtonCanGot");
                        GameObject objCanNotGot = GuiManager.GetPanelObj(child.gameObject, "ButtonCanNotGot");
                        if (objAleayGot == null || objCanGot == null || objCanNotGot == null)
                        {
                            return;
                        }

                        if (tat.nRecordState == 0)
                        {
                            objAleayGot.SetActive(true);
                            objCanGot.SetActive(false);
                            objCanNotGot.SetActive(false);
                        }
                        else if (tat.nRecordState == 1)
                        {
                            objAleayGot.SetActive(true);
                            objCanGot.SetActive(false);
                            objCanNotGot.SetActive(false);
                        }
                        break;
                    }
                }
            }
        }

        //累计活动记录变化后，可以更新左侧按钮上的!
        m_objLastClickTitleBtn = null;
        // m_objLastClickTitleBtn is cleared just before this call, which gets past OnTitleClick's
        // repeat guard. The first title's panel is therefore shown and rebuilt, whichever title
        // was selected before.
        ClickBtnTitel(itfFirstShowPlaneType);

        RefreshLeftTitleTip(tat.ActType);
    }


    /// <summary>
    /// Claim button for the daily check panel. It sends one reward request for the first of Check1
    /// to Check7 whose state label is "0". With states "1", "0", "0", only the sid in Check2 is
    /// sent. The rows change only when the reward event arrives.
    /// </summary>
    public void OnCheckBtnClick()
    {
        ActivitySys sys = Global.GetSingel().GetSys(GlobalSys.Activity) as ActivitySys;
        if (sys == null)
            return;

        for (int nCheckIndex = 0; nCheckIndex != 7; ++nCheckIndex)
        {
            GameObject objRoot = GuiManager.GetPanelObj(m_objDailyCheckActivityPanel, "Check" + (nCheckIndex + 1).ToString());
            if (objRoot != null)
            {
                UILabel uiItemSid = GuiManager.GetComponentOnParent<UILabel>(objRoot, "LabelItemSid");
                if (uiItemSid == null)
                {
                    return;
                }
                UILabel uiRecordState = GuiManager.GetComponentOnParent<UILabel>(objRoot, "LabelRecrodeState");
                if (uiRecordState == null)
                {
                    return;
                }
                if (int.Parse(uiRecordState.text) == 0)
                {
                    sys.SendC2S_GameAct_RewardMsg(int.Parse(uiItemSid.text));
                    break;
                }
            }
        }
    }

    public void OnSendCDKeyBtnClick()
    {

    }

    /// <summary>
    /// The clicked button's parent must hold LabelItemSid. That sid is sent as a reward request,
    /// and the row is updated later by OnReceiveACT_GET_REWARDChangeEvent.
    /// </summary>
    public void OnGetLvGiftBtnClick(GameObject objItem)
    {
        ActivitySys sys = Global.GetSingel().GetSys(GlobalSys.Activity) as ActivitySys;
        if (sys == null)
            return;

        UILabel uiItemSid = GuiManager.GetComponentOnParent<UILabel>(objItem.transform.parent.gameObject, "LabelItemSid");
        if (uiItemSid == null)
        {
            return;
        }

        sys.SendC2S_GameAct_RewardMsg(int.Parse(uiItemSid.text));
    }

    public void OnRechargeBtnClick()
    {

    }

    public void OnGetFirstRechargeGiftBtnClick()
    {

    }

    public void OnGetCountRechargeGiftBtnClick()
    {

    }

    /// <summary>
    /// Same flow as the level gift button: the parent row's sid is sent as a reward request, and
    /// the reward event updates the row afterwards.
    /// </summary>
    public void OnGetHunterGiftBtnClick(GameObject objItem)
    {
        ActivitySys sys = Global.GetSingel().GetSys(GlobalSys.Activity) as ActivitySys;
        if (sys == null)
            return;

        UILabel uiItemSid = GuiManager.GetComponentOnParent<UILabel>(objItem.transform.parent.gameObject, "LabelItemSid");
        if (uiItemSid == null)
        {
            return;
        }

        sys.SendC2S_GameAct_RewardMsg(int.Parse(uiItemSid.text));
    }



    /// <summary>
    /// Shows MainPanel before hiding ActivityPanel through the GUI manager, which leaves the main
    /// screen visible once this window closes.
    /// </summary>
    public void OnCloseActivityPanelBtnClick()
    {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", true, false, true);
        GuiManager.GetSingel().ShowPanelObj("ActivityPanel", false, true, true);
    }
}
