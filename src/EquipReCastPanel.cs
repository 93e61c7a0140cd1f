/*
 * Runs an equipment recast screen. The player picks a worn or bagged piece of equipment, which is
 * copied into a recast slot and fills up to five property reels, one per random added property.
 * The player then asks the recast system for either an all-properties recast, paid in gold, or a
 * single-property recast, paid in diamonds. The result comes back as an item dynamic-property
 * event, which stores the new property list and arms flags that LateUpdate plays as a timed
 * spin-and-settle animation; while those flags are set, the click handlers ignore input. Start
 * must fetch both entity systems, cache the UI through InitPanel and subscribe to events before
 * anything else works, and OnDestroy undoes the subscriptions.
 */
using UnityEngine;
using System.Collections;
using AnyPlay;
using System.Collections.Generic;
using AnyPlay;

//装备重铸主面板
public class EquipReCastPanel : BasePanel
{
    /// <summary>
    /// One-based reel number (1..5), read from the clicked field's LabelId in
    /// OnPropertyFieldsClick. The single recast request sends nScrollIndex - 1, and the result
    /// handler uses the same number to pick which bRoundScroll_n flag to arm.
    /// </summary>
    int nScrollIndex;
    /// <summary>
    /// Set when an all-properties recast result arrives. LateUpdate then plays the staggered
    /// eight-second animation on all five reels, and every guarded click handler returns early
    /// until it clears.
    /// </summary>
    bool bRoundScroll_All;
    /// <summary>
    /// Master flag for a single-property recast animation. Whichever per-reel flag is running
    /// clears it when its 4.5-second run ends.
    /// </summary>
    bool bRoundScroll_Single;
    /// <summary>
    /// Per-reel flags for single recast, one per reel 1..5. The result handler sets one of them
    /// from nScrollIndex, and each shares the m_fPlaySingleReCastBeginTime timer in LateUpdate.
    /// </summary>
    bool bRoundScroll_1;
    bool bRoundScroll_2;
    bool bRoundScroll_3;
    bool bRoundScroll_4;
    bool bRoundScroll_5;
    //属性面板
    GameObject m_objPropertyScrollPanel;
    /// <summary>
    /// The five property reels. Reel n lists every recastable property of the equipment and is tied
    /// to entry n - 1 of the equipment's random property list, both when it is built in
    /// WaitCreatReCastScroll and when it is animated in LateUpdate.
    /// </summary>
    UIScorllViewEx scroll_1;
    UIScorllViewEx scroll_2;
    UIScorllViewEx scroll_3;
    UIScorllViewEx scroll_4;
    UIScorllViewEx scroll_5;
    /// <summary>
    /// Row prefab that CreatReCastScroll instantiates once per recastable property of the selected
    /// equipment.
    /// </summary>
    GameObject m_objItemTemp;
    /// <summary>
    /// Seconds elapsed in the all-properties animation, built up from Time.deltaTime and reset to 0
    /// once it reaches 8.
    /// </summary>
    float m_fPlayAllReCastBeginTime = 0.0f;
    /// <summary>
    /// Seconds elapsed in the single-property animation. All five reels share this one timer
    /// because only one reel flag is armed per result.
    /// </summary>
    float m_fPlaySingleReCastBeginTime = 0.0f;
    /// <summary>
    /// Cached in Start. Most handlers use it without a null check, so Start has to have succeeded
    /// before they run.
    /// </summary>
    BagEntitySys sysBag;
    EuipReCastEntitySys sysReCast;
    //选择要重铸的装备面板
    GameObject m_objEquipAreaPanel;//主角装备区
    /// <summary>
    /// Bag equipment list. UpdateEquipScrollview rebuilds it, and OnTakeDownReCastEquip scans its
    /// Grid children by GUID to clear the selection highlight.
    /// </summary>
    UIScorllViewEx m_uiScorllViewEquip;//背包装备区
    GameObject m_objScrollViewItemTemp;
    /// <summary>
    /// The item that was clicked last, either a worn-slot cell or a bag row. The tip callback,
    /// UpdateToReCastArea and WaitCreatReCastScroll read its LabelGuid, LabelSid and SpritePic
    /// children to find the equipment being recast.
    /// </summary>
    GameObject m_objLastSelectEquipItem;//选择的装备
    /// <summary>
    /// Recast slot. Its LabelGuid text holds the GUID of the equipment in the slot, and an empty
    /// string means the slot is empty, which is what BtnBaseSort and OnTakeDownReCastEquip test.
    /// </summary>
    GameObject m_objEquipToReCastFields;//基础属性区
    /// <summary>
    /// Each recast button has an active object and a "Not" twin. UpdateAllReCastBtnState and
    /// UpdateSingleReCastBtnState always show exactly one of each pair, so a disabled button is
    /// really the twin object being shown.
    /// </summary>
    GameObject m_objAllReCastBtn;
    GameObject m_objSingleReCastBtn;
    GameObject m_objAllReCastBtnNot;
    GameObject m_objSingleReCastBtnNot;
    /// <summary>
    /// Background tints for item quality. White, Green, Blue and Purple tint the normal background
    /// sprite; Unique items switch to a separate gold sprite instead of a tint. NONE has the same
    /// RGB as WHITE.
    /// </summary>
    Color NONE = new Color(1.0f, 1.0f, 1.0f);
    Color WHITE = new Color(1.0f, 1.0f, 1.0f);
    Color GREEN = new Color(0.415f, 0.78f, 0.0f);
    Color BLUE = new Color(0.0f, 0.38f, 1.0f);
    Color PURPLE = new Color(0.403f, 0.129f, 0.976f);
    Color GOLD = new Color(1.0f, 0.725f, 0.0f);
    Color YELLOW = new Color(1.0f, 0.98f, 0.09f);
    //属性拉动关键面板
    GameObject m_objLastSelectReCastFields;//上次选择的要重铸属性栏
    /// <summary>
    /// Cell that the single-recast reel settles on. It is looked up again on every frame of the
    /// 0.5-second settle window.
    /// </summary>
    GameObject m_objSingleFieldsTarget;//目标属性
    /// <summary>
    /// Result cells for reels 1..5 in the all-properties animation. Each is found once, reused on
    /// later frames, and set back to null when the animation ends so the next run searches again.
    /// </summary>
    GameObject m_objFieldsTarget_1;
    GameObject m_objFieldsTarget_2;
    GameObject m_objFieldsTarget_3;
    GameObject m_objFieldsTarget_4;
    GameObject m_objFieldsTarget_5;
    /// <summary>
    /// Latest random property list from the recast result event, replaced as a whole each time.
    /// Entry k is the new value for reel k + 1, in both animation modes.
    /// </summary>
    List<tagItemAddPropert> m_ListRandAllProperty;//全部属性
    tagItemAddPropert m_SingleRandProperty;//单个属性
    /// <summary>
    /// Grid and centering component of reel 1 only, cached by InitPanel. The other reels look
    /// theirs up again on every animation frame.
    /// </summary>
    UIGrid objGrid1;
    UICenterOnChild center1;

    //属性值
    GameObject m_objObjPropertyInfor;//属性值面板
    /// <summary>
    /// Wallet labels that InitPanel caches and RefreshRolePropertyInfor fills.
    /// OnReCastPanelOpenSuccess declares locals with the same names that point at button cost
    /// labels, not at these fields.
    /// </summary>
    UILabel uiGold;    //主角游戏币数量
    UILabel uiDiamond;   //主角钻石数量
    UILabel uiAiXin;   //主角爱心数量
    UILabel uiActivity;  //主角活跃点数量

    /// <summary>
    /// Writes the number of equipment entries in the bag next to the fixed text "80". The count
    /// covers every bag equipment item, including those CreateItem leaves out of the list for their
    /// quality; for example, 12 items gives "12/80".
    /// </summary>
    private void RefreshScrollItemNumTip()
    {
        UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelItemNumTip");
        if (uiLabel == null)
        {
            return;
        }
        uiLabel.text = sysBag.itfItemMgr.GetListData(eItemType.Equip).Count.ToString() + "/" + 80;
    }

	// Use this for initialization
	void Start () 
    {
        // If either entity system is missing, Start returns before InitPanel and before the event
        // subscriptions, so the panel is never filled and never gets recast results.
        sysBag = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        if (sysBag == null)
        {
            return;
        }
        sysReCast = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_EQUI_RE_PCAST) as EuipReCastEntitySys;
        if (sysReCast == null)
        {
            return;
        }
        // InitPanel has to run first because every refresh after it uses the UI references it
        // caches, such as m_objEquipAreaPanel, m_uiScorllViewEquip and the wallet labels.
        InitPanel();
        RefreshMainPlayerInforPanel();
        UpdateEquipScrollview();
        RefreshScrollItemNumTip();
        RefreshRolePropertyInfor();
        // Asks for the gold and diamond costs. OnReCastPanelOpenSuccess writes them into the
        // button labels, and the recast click handlers later parse those labels as the required
        // amount.
        sysReCast.SendGetNeddGoldAndDiamondMsg(OnReCastPanelOpenSuccess);
        //注册装备附加属性变化处理
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveItemRoundPropertyChangeEvent, false);
        // OnDestroy removes both of these subscriptions, with the same event ids and handlers.
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack, false);
	}

    /// <summary>
    /// In all mode, reel k (1..5) spins while the timer lies between k - 1 and k + 3 seconds, then
    /// settles on its result cell, and everything ends at 8 seconds. At t = 2.5, reels 1–3 are
    /// spinning and reels 4–5 have not started. At t = 6.5, reels 1–3 are settling and reels 4–5
    /// are still spinning. Single mode spins the one armed reel for 4 seconds, settles it for 0.5
    /// seconds, and then releases the buttons.
    /// </summary>
    void LateUpdate()
    {
        if (bRoundScroll_All)
        {
            m_fPlayAllReCastBeginTime += Time.deltaTime;
            if (m_fPlayAllReCastBeginTime < 4.0f)
            {
                // Scroll is called on each frame the timer is below 4 seconds, so reel 1 moves for
                // the first four seconds of the run.
                scroll_1.Scroll(0.5f);
            }
            else if (m_fPlayAllReCastBeginTime > 4.0f && center1 != null)
            {
                // The Count check stops reel k from indexing past a shorter result list; a reel
                // with no new property simply stops spinning and is not centered. The null check
                // makes the search run only once per animation.
                if (m_ListRandAllProperty.Count > 0 && m_objFieldsTarget_1 == null)
                {
                    m_objFieldsTarget_1 = GetRoundPropertyIndexObj(m_ListRandAllProperty[0], scroll_1);
                }
                if (m_objFieldsTarget_1 != null)
                {
                    // CenterOn is called again on every frame after the spin window, which keeps
                    // reel 1 aimed at the same result cell until the run ends.
                    center1.CenterOn(m_objFieldsTarget_1.transform);
                }
            }

            // Reel 2 starts one second after reel 1 and spins until the five-second mark. Reels
            // 3–5 follow the same pattern, each shifted by one more second.
            if (m_fPlayAllReCastBeginTime > 1.0f && m_fPlayAllReCastBeginTime < 5.0f)
            {
                scroll_2.Scroll(0.5f);
            }
            else if (m_fPlayAllReCastBeginTime > 5.0f)
            {
                // Reels 2–5 find their Grid and UICenterOnChild again on every frame; only reel 1
                // uses the references cached by InitPanel.
                UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(scroll_2.gameObject, "Grid");
                if (uiGrid != null)
                {
                    UICenterOnChild child = uiGrid.gameObject.GetComponent<UICenterOnChild>();
                    if (child != null)
                    {
                        if (m_ListRandAllProperty.Count > 1 && m_objFieldsTarget_2 == null)
                        {
                            m_objFieldsTarget_2 = GetRoundPropertyIndexObj(m_ListRandAllProperty[1], scroll_2);
                        }
                        if (m_objFieldsTarget_2 != null)
                        {
                            child.CenterOn(m_objFieldsTarget_2.transform);
                        }
                    }
                }
            }

            if (m_fPlayAllReCastBeginTime > 2.0f && m_fPlayAllReCastBeginTime < 6.0f)
            {
                scroll_3.Scroll(0.5f);
            }
            else if (m_fPlayAllReCastBeginTime > 6.0f)
            {
                UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(scroll_3.gameObject, "Grid");
                if (uiGrid != null)
                {
                    UICenterOnChild child = uiGrid.gameObject.GetComponent<UICenterOnChild>();
                    if (child != null)
                    {
                        if (m_ListRandAllProperty.Count > 2 && m_objFieldsTarget_3 == null)
                        {
                            m_objFieldsTarget_3 = GetRoundPropertyIndexObj(m_ListRandAllProperty[2], scroll_3);
                        }
                        if (m_objFieldsTarget_3 != null)
                        {
                            child.CenterOn(m_objFieldsTarget_3.transform);
                        }
                    }
                }
            }

            if (m_fPlayAllReCastBeginTime > 3.0f && m_fPlayAllReCastBeginTime < 7.0f)
            {
                scroll_4.Scroll(0.5f);
            }
            else if (m_fPlayAllReCastBeginTime > 7.0f)
            {
                UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(scroll_4.gameObject, "Grid");
                if (uiGrid != null)
                {
                    UICenterOnChild child = uiGrid.gameObject.GetComponent<UICenterOnChild>();
                    if (child != null)
                    {
                        if (m_ListRandAllProperty.Count > 3 && m_objFieldsTarget_4 == null)
                        {
                            m_objFieldsTarget_4 = GetRoundPropertyIndexObj(m_ListRandAllProperty[3], scroll_4);
                        }
                        if (m_objFieldsTarget_4 != null)
                        {
                            child.CenterOn(m_objFieldsTarget_4.transform);
                        }
                    }
                }
            }

            if (m_fPlayAllReCastBeginTime > 4.0f && m_fPlayAllReCastBeginTime < 8.0f)
            {
                scroll_5.Scroll(0.5f);
            }
            else if (m_fPlayAllReCastBeginTime > 8.0f)
            {
                UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(scroll_5.gameObject, "Grid");
                if (uiGrid != null)
                {
                    UICenterOnChild child = uiGrid.gameObject.GetComponent<UICenterOnChild>();
                    if (child != null)
                    {
                        if (m_ListRandAllProperty.Count > 4 && m_objFieldsTarget_5 == null)
                        {
                            m_objFieldsTarget_5 = GetRoundPropertyIndexObj(m_ListRandAllProperty[4], scroll_5);
                        }
                        if (m_objFieldsTarget_5 != null)
                        {
                            child.CenterOn(m_objFieldsTarget_5.transform);
                        }
                    }
                }
            }

            // End of the eight-second run. The all-recast button comes back, but the single button
            // stays disabled because the result handler already cleared the field highlight;
            // clicking a field in OnPropertyFieldsClick enables it again.
            if (m_fPlayAllReCastBeginTime >= 8.0f)
            {
                m_fPlayAllReCastBeginTime = 0.0f;
                bRoundScroll_All = false;
                UpdateAllReCastBtnState(true);
                UpdateSingleReCastBtnState(false);

                // Clearing the cached targets makes the next all-properties run search the rebuilt
                // reels again instead of using cells from this run.
                m_objFieldsTarget_1 = null;
                m_objFieldsTarget_2 = null;
                m_objFieldsTarget_3 = null;
                m_objFieldsTarget_4 = null;
                m_objFieldsTarget_5 = null;
            }
        }

        // Only one reel flag is armed per single result, so only one of the blocks below advances
        // the shared timer. For example, at t = 4.2 the armed reel is in its settle window, and
        // the first frame after 4.5 releases the flags and both buttons.
        if (bRoundScroll_Single)
        {
            // Reel 2 takes its target from entry 1 of the new list; reel n always uses entry n -
            // 1.
            if (bRoundScroll_2)
            {
                m_fPlaySingleReCastBeginTime += Time.deltaTime;
                if (m_fPlaySingleReCastBeginTime < 4.0f)
                {
                    scroll_2.Scroll(0.5f);
                }
                else if (m_fPlaySingleReCastBeginTime >= 4.0f && m_fPlaySingleReCastBeginTime < 4.5f)
                {
                    UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(scroll_2.gameObject, "Grid");
                    if (uiGrid != null)
                    {
                        UICenterOnChild child = uiGrid.gameObject.GetComponent<UICenterOnChild>();
                        if (child != null)
                        {
                            // Unlike the all mode, the target cell is searched again and centered
                            // on every frame of the settle window; GetRoundPropertyIndexObj also
                            // rewrites the cell's value label each time.
                            m_objSingleFieldsTarget = GetRoundPropertyIndexObj(m_ListRandAllProperty[1], scroll_2);
                            if (m_objSingleFieldsTarget != null)
                            {
                                child.CenterOn(m_objSingleFieldsTarget.transform);
                            }
                        }
                    }
                }
                else if (m_fPlaySingleReCastBeginTime > 4.5f)
                {
                    bRoundScroll_2 = false;
                    bRoundScroll_Single = false;
                    m_fPlaySingleReCastBeginTime = 0.0f;

                    // Both buttons are re-enabled because single mode leaves the field selection
                    // in place, so the same reel can be recast again right away.
                    UpdateAllReCastBtnState(true);
                    UpdateSingleReCastBtnState(true);
                }
            }
            if (bRoundScroll_3)
            {
                m_fPlaySingleReCastBeginTime += Time.deltaTime;
                if (m_fPlaySingleReCastBeginTime < 4.0f)
                {
                    scroll_3.Scroll(0.5f);
                }
                else if (m_fPlaySingleReCastBeginTime >= 4.0f && m_fPlaySingleReCastBeginTime < 4.5f)
                {
                    UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(scroll_3.gameObject, "Grid");
                    if (uiGrid != null)
                    {
                        UICenterOnChild child = uiGrid.gameObject.GetComponent<UICenterOnChild>();
                        if (child != null)
                        {
                            m_objSingleFieldsTarget = GetRoundPropertyIndexObj(m_ListRandAllProperty[2], scroll_3);
                            if (m_objSingleFieldsTarget != null)
                            {
                                child.CenterOn(m_objSingleFieldsTarget.transform);
                            }
                        }
                    }
                }
                else if (m_fPlaySingleReCastBeginTime > 4.5f)
                {
                    bRoundScroll_3 = false;
                    bRoundScroll_Single = false;
                    m_fPlaySingleReCastBeginTime = 0.0f;

                    UpdateAllReCastBtnState(true);
                    UpdateSingleReCastBtnState(true);
                }
            }
            if (bRoundScroll_4)
            {
                m_fPlaySingleReCastBeginTime += Time.deltaTime;
                if (m_fPlaySingleReCastBeginTime < 4.0f)
                {
                    scroll_4.Scroll(0.5f);
                }
                else if (m_fPlaySingleReCastBeginTime >= 4.0f && m_fPlaySingleReCastBeginTime < 4.5f)
                {
                    UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(scroll_4.gameObject, "Grid");
                    if (uiGrid != null)
                    {
                        UICenterOnChild child = uiGrid.gameObject.GetComponent<UICenterOnChild>();
                        if (child != null)
                        {
                            m_objSingleFieldsTarget = GetRoundPropertyIndexObj(m_ListRandAllProperty[3], scroll_4);
                            if (m_objSingleFieldsTarget != null)
                            {
                                child.CenterOn(m_objSingleFieldsTarget.transform);
                            }
                        }
                    }
                }
                else if (m_fPlaySingleReCastBeginTime > 4.5f)
                {
                    bRoundScroll_4 = false;
                    bRoundScroll_Single = false;
                    m_fPlaySingleReCastBeginTime = 0.0f; 

                    UpdateAllReCastBtnState(true);
                    UpdateSingleReCastBtnState(true);
                }
            }
            if (bRoundScroll_5)
            {
                m_fPlaySingleReCastBeginTime += Time.deltaTime;
                if (m_fPlaySingleReCastBeginTime < 4.0f)
                {
                    scroll_5.Scroll(0.5f);
                }
                else if (m_fPlaySingleReCastBeginTime >= 4.0f && m_fPlaySingleReCastBeginTime < 4.5f)
                {
                    UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(scroll_5.gameObject, "Grid");
                    if (uiGrid != null)
                    {
                        UICenterOnChild child = uiGrid.gameObject.GetComponent<UICenterOnChild>();
                        if (child != null)
                        {
                            m_objSingleFieldsTarget = GetRoundPropertyIndexObj(m_ListRandAllProperty[4], scroll_5);
                            if (m_objSingleFieldsTarget != null)
                            {
                                child.CenterOn(m_objSingleFieldsTarget.transform);
                            }
                        }
                    }
                }
                else if (m_fPlaySingleReCastBeginTime > 4.5f)
                {
                    bRoundScroll_5 = false;
                    bRoundScroll_Single = false;
                    m_fPlaySingleReCastBeginTime = 0.0f;

                    UpdateAllReCastBtnState(true);
                    UpdateSingleReCastBtnState(true);
                }
            }
            // Reel 1 uses the cached objGrid1 and center1 instead of a per-frame lookup, and the
            // block only runs when both were found by InitPanel.
            if (bRoundScroll_1)
            {
                m_fPlaySingleReCastBeginTime += Time.deltaTime;
                if (m_fPlaySingleReCastBeginTime < 4.0f)
                {
                    scroll_1.Scroll(0.5f);
                }
                else if (m_fPlaySingleReCastBeginTime >= 4.0f && m_fPlaySingleReCastBeginTime < 4.5f)
                {
                    if (objGrid1 != null && center1 != null)
                    {
                        m_objSingleFieldsTarget = GetRoundPropertyIndexObj(m_ListRandAllProperty[0], scroll_1);
                        if (m_objSingleFieldsTarget != null)
                        {
                            center1.CenterOn(m_objSingleFieldsTarget.transform);
                        }
                    }
                }
                else if (m_fPlaySingleReCastBeginTime > 4.5f)
                {
                    bRoundScroll_1 = false;
                    bRoundScroll_Single = false;
                    m_fPlaySingleReCastBeginTime = 0.0f;

                    UpdateAllReCastBtnState(true);
                    UpdateSingleReCastBtnState(true);
                }
            }
        }
    }

    /// <summary>
    /// Unsubscribes only if the event manager still exists. StopAllCoroutines also ends a pending
    /// WaitCreatReCastScroll, so it cannot touch the panel after it is destroyed.
    /// </summary>
    public void OnDestroy()
    {
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveItemRoundPropertyChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack);
        }
        StopAllCoroutines();
    }
    #region 装备重铸属性拉动处理

    /// <summary>
    /// Callback for the cost request sent in Start. The gold cost goes to both all-recast twins and
    /// the diamond cost to both single-recast twins, so whichever twin is visible shows the same
    /// number. If any of the four labels is missing, none of them is written.
    /// </summary>
    public void OnReCastPanelOpenSuccess(int Gold, int Diamond)
    {
        UILabel uiGold = GuiManager.GetComponentOnParent<UILabel>(m_objAllReCastBtn, "LabelGold");
        UILabel uiDiamond = GuiManager.GetComponentOnParent<UILabel>(m_objSingleReCastBtn, "LabelDiamond");
        UILabel uiGoldNot = GuiManager.GetComponentOnParent<UILabel>(m_objAllReCastBtnNot, "LabelGold");
        UILabel uiDiamondNot = GuiManager.GetComponentOnParent<UILabel>(m_objSingleReCastBtnNot, "LabelDiamond");
        if (uiGold != null && uiDiamond != null && uiGoldNot != null && uiDiamondNot != null)
        {
            uiGold.text = Gold.ToString();
            uiDiamond.text = Diamond.ToString();
            uiGoldNot.text = Gold.ToString();
            uiDiamondNot.text = Diamond.ToString();
        }
    }

    /// <summary>
    /// Reads the main player's Gold, Diamond, Love and Mobility values as strings into the cached
    /// wallet labels; the last two get fixed denominators, so Love "35" is shown as "35/999".
    /// </summary>
    public void RefreshRolePropertyInfor()
    {
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold");
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/999";
        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility") + "/20";
    }
    //玩家属性变化
    void OnMainPlayerPropertyChangedCallBack(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange arg = baseEvent as tagEntityDynPropertChange;
        if (arg != null)
        {
            Player player = Global.GetSingel().itfMianPlayer;
            if (arg.entityTarget == player)
            {
                if (arg.eType.Equals(ePlayerDynPropert.Gold) || arg.eType.Equals(ePlayerDynPropert.Diamond) || arg.eType.Equals(ePlayerDynPropert.Love) || arg.eType.Equals(ePlayerDynPropert.Mobility))
                {
                    RefreshRolePropertyInfor();
                }
            }
        }
    }

    /// <summary>
    /// Handles a change to an equipment item's random property list and starts the matching
    /// animation. sysReCast.itfReCastType, set by the button that sent the request, decides which
    /// one: 0 for single, 1 for all.
    /// </summary>
    public void OnReceiveItemRoundPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityItemDynPropertChange arg = baseEvent as tagEntityItemDynPropertChange;
        if (arg != null && arg.entityTarget.itfMianPlayer && arg.itemType == eItemType.Equip && arg.ePptType.Equals(eEquipDynPropert.RandPropertList))
        {
            if (sysReCast.itfReCastType == 0)//单个
            {
                if (m_SingleRandProperty == null)
                {
                    m_SingleRandProperty = new tagItemAddPropert();
                }
                // The whole list is replaced by the event's new value; if that value is not a
                // List<tagItemAddPropert>, the as cast stores null.
                m_ListRandAllProperty = arg.newVal as List<tagItemAddPropert>;
                // Arms the reel that was chosen through OnPropertyFieldsClick, using the same 1..5
                // numbering.
                if (nScrollIndex == 1)
                {
                    bRoundScroll_1 = true;
                }
                else if (nScrollIndex == 2)
                {
                    bRoundScroll_2 = true;
                }
                else if (nScrollIndex == 3)
                {
                    bRoundScroll_3 = true;
                }
                else if (nScrollIndex == 4)
                {
                    bRoundScroll_4 = true;
                }
                else if (nScrollIndex == 5)
                {
                    bRoundScroll_5 = true;
                }
                bRoundScroll_Single = true;
            }
            else if (sysReCast.itfReCastType == 1)//所有
            {
                if (m_ListRandAllProperty == null)
                {
                    m_ListRandAllProperty = new List<tagItemAddPropert>();
                }

                // The all-properties animation reads entries 0..4 of this list for reels 1..5.
                m_ListRandAllProperty = arg.newVal as List<tagItemAddPropert>;
                //全部重铸
                if(!bRoundScroll_All)
                {
                    bRoundScroll_All = true;
                }
                // Turns off the selected field highlight because every reel is about to change.
                UpdateReCastFieldsBackState();
            }
            // Both buttons stay disabled while the animation runs; LateUpdate turns them back on
            // when it finishes.
            UpdateAllReCastBtnState(false);
            UpdateSingleReCastBtnState(false);
            // Resetting to -1 means a later event with no new button click matches neither branch,
            // so it starts no animation.
            sysReCast.itfReCastType = -1;
        }
    }

    /// <summary>
    /// Finds the reel cell whose LabelName equals the property's internal name and rewrites its
    /// value label with the new amount. It returns null when the property is null, when there is no
    /// Grid, when there is no match, or as soon as a child without LabelName is reached. Format
    /// examples: style 0, fVal 12.7 gives "+12"; style 1, fVal 0.0525 gives "+5.25%"; HP_MAX (style
    /// -1), fVal 1.5 gives 150 % 100 = 50, shown as "+50.00%".
    /// </summary>
    public GameObject GetRoundPropertyIndexObj(tagItemAddPropert roundProperty, UIScorllViewEx scroll)
    {
        if (roundProperty == null)
        {
            return null;
        }
        GameObject gridObj = GuiManager.GetPanelObj(scroll.gameObject, "Grid");
        if (gridObj == null)
        {
            return null;
        }

        foreach (Transform item in gridObj.transform)
        {
            UILabel label = GuiManager.GetComponentOnParent<UILabel>(item.gameObject, "LabelName");
            if (label == null)
            {
                return null;
            }
            // The match uses the internal key that CreatReCastScroll stores in LabelName, not the
            // localized display name.
            if (label.text.CompareTo(roundProperty.strPptName) == 0)
            {
                UILabel valLabel = GuiManager.GetComponentOnParent<UILabel>(item.gameObject, "LabelProtyValue");
                if (valLabel != null)
                {
                    if (GetPropertViewStly(roundProperty.strPptName) == 0)
                    {
                        // The int cast drops the fraction before the text is built, so 12.7
                        // becomes 12.
                        valLabel.text = "+" + (int)roundProperty.fVal;
                    }
                    else if (GetPropertViewStly(roundProperty.strPptName) == 1)
                    {
                        valLabel.text = "+" + (roundProperty.fVal * 100.0f).ToString("#0.00") + "%";
                    }
                    else if (GetPropertViewStly(roundProperty.strPptName) == -1)
                    {
                        valLabel.text = "+" + (ChangeHpVal(roundProperty.fVal * 100.0f)).ToString("#0.00") + "%";
                    }
                }
                return item.gameObject;
            }
        }
        return null;
    }

    #endregion

    #region 重铸属性栏

    /// <summary>
    /// Caches every UI reference the panel uses, looking each one up only while it is still null,
    /// so calling it more than once does no extra work. The lookups depend on each other: objGrid1
    /// needs scroll_1, center1 needs objGrid1, and the wallet labels need m_objObjPropertyInfor.
    /// </summary>
    public void InitPanel()
    {
        if (m_objPropertyScrollPanel == null)
        {
            m_objPropertyScrollPanel = GuiManager.GetPanelObj(this.gameObject, "PropertyScrollPanel");
        }
        if (scroll_1 == null)
        {
            scroll_1 = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objPropertyScrollPanel, "ScrollView1");
        }
        if (objGrid1 == null)
        {
            objGrid1 = GuiManager.GetComponentOnParent<UIGrid>(scroll_1.gameObject, "Grid");
        }
        if (center1 == null)
        {
            center1 = objGrid1.gameObject.GetComponent<UICenterOnChild>();
        }

        if (scroll_2 == null)
        {
            scroll_2 = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objPropertyScrollPanel, "ScrollView2");
        }
        if (scroll_3 == null)
        {
            scroll_3 = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objPropertyScrollPanel, "ScrollView3");
        }
        if (scroll_4 == null)
        {
            scroll_4 = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objPropertyScrollPanel, "ScrollView4");
        }
        if (scroll_5 == null)
        {
            scroll_5 = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objPropertyScrollPanel, "ScrollView5");
        }
        if (m_objItemTemp == null)
        {
            m_objItemTemp = GuiManager.GetPanelObj(m_objPropertyScrollPanel, "ItemTemp");
        }

        if (m_objEquipAreaPanel == null)
        {
            m_objEquipAreaPanel = GuiManager.GetPanelObj(this.gameObject, "EquipArea");   
        }
        if (m_objEquipToReCastFields == null)
        {
            m_objEquipToReCastFields = GuiManager.GetPanelObj(this.gameObject, "EquipToReCastFields");
        }
        if (m_uiScorllViewEquip == null)
        {
            m_uiScorllViewEquip = GuiManager.GetComponentOnParent<UIScorllViewEx>(this.gameObject, "Scroll ViewEquip");
        }
        if (m_objScrollViewItemTemp == null)
        {
            m_objScrollViewItemTemp = GuiManager.GetPanelObj(this.gameObject, "BagInforItemTemp");
        }
        if (m_objAllReCastBtn == null)
        {
            m_objAllReCastBtn = GuiManager.GetPanelObj(this.gameObject, "ButtonAllCast");
        }
        if (m_objAllReCastBtnNot == null)
        {
            m_objAllReCastBtnNot = GuiManager.GetPanelObj(this.gameObject, "ButtonAllCastNot");
        }
        if (m_objSingleReCastBtn == null)
        {
            m_objSingleReCastBtn = GuiManager.GetPanelObj(this.gameObject, "ButtonSingleCast");
        }
        if (m_objSingleReCastBtnNot == null)
        {
            m_objSingleReCastBtnNot = GuiManager.GetPanelObj(this.gameObject, "ButtonSingleCastNot");
        }
        //属性值部分
        if (m_objObjPropertyInfor == null)
        {
            m_objObjPropertyInfor = GuiManager.GetPanelObj(this.gameObject, "ObjPropertyInfor");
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
    }

    /// <summary>
    /// Fills the worn-equipment cells "EquipType0" to "EquipType(MAX-1)" with each equipped item's
    /// name token, GUID, icon, table index and quality background. Slots with no equipped item are
    /// left as they are. Uses a local bag reference rather than the cached field.
    /// </summary>
    public void RefreshMainPlayerInforPanel()
    {
        BagEntitySys sysBag = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        if (sysBag == null)
        {
            return;
        }

        for (int i = 0; i != (int)eEquipType.MAX; i++)
        {
            GameObject equipAreaObj = GuiManager.GetPanelObj(m_objEquipAreaPanel, "EquipType" + i.ToString());
            if (equipAreaObj != null)
            {
                eEquipType equipType = (eEquipType)i;
                string strUseEquipId = sysBag.itfItemMgr.GetUseEquipGUID(equipType);
                UISprite uiSprite = GuiManager.GetComponentOnParent<UISprite>(equipAreaObj, "SpritePic");
                UISprite uiSpriteBgDark = GuiManager.GetComponentOnParent<UISprite>(equipAreaObj, "BackgroundDark");
                UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(equipAreaObj, "LabelName");
                UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(equipAreaObj, "LabelGuid");
                UILabel uiLabelSid = GuiManager.GetComponentOnParent<UILabel>(equipAreaObj, "LabelSid");
                UISprite uiBack = GuiManager.GetComponentOnParent<UISprite>(equipAreaObj, "Background");
                UISprite uiBackGold = GuiManager.GetComponentOnParent<UISprite>(equipAreaObj, "BackgroundGold");

                if (uiBack != null && uiSprite != null && uiLabelName != null && uiLabelGuid != null && uiLabelSid != null && uiBackGold != null)
                {
                    Equip equip = sysBag.itfItemMgr.GetUseEquip(strUseEquipId);
                    if (equip != null)
                    {
                        Property<eEquipDataPropert> eSql = DataManager.GetSingel().itfEquipDataPropert.GetProperty(equip.itfDataPropert.ToInt(eEquipDataPropert.Index));
                        // The table Name value is an integer that is wrapped as "*<id>*", the same
                        // form CreatReCastScroll uses for property names.
                        int strNameLanguage = eSql.ToInt(eEquipDataPropert.Name);
                        uiLabelName.text = "*<" + strNameLanguage.ToString() + ">*";
                        uiLabelGuid.text = equip.itfDynPropert.ToString(eEquipDynPropert.GUID);
                        uiSprite.gameObject.SetActive(true);
                        uiSprite.spriteName = equip.itfDataPropert.ToString(eEquipDataPropert.Icon);
                        int eQc = eSql.ToInt(eEquipDataPropert.Quality);
                        // Every quality except Unique and Purple gets the dark overlay, and
                        // OnBodyEquipItemClick ignores clicks on cells whose overlay is active, so
                        // only Unique and Purple worn items can be chosen.
                        if (eQc != (int)(eItemQuality.Unique) && eQc != (int)(eItemQuality.Purple))
                        {
                            uiSpriteBgDark.gameObject.SetActive(true);
                        }
                        uiLabelSid.text = eSql.ToString(eEquipDataPropert.Index);
                        // White, Green, Blue and Purple tint the normal background. Unique hides
                        // it and shows the gold background instead.
                        if (eSql.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.White)
                        {
                            uiBack.gameObject.SetActive(true);
                            uiBackGold.gameObject.SetActive(false);
                            uiBack.color = WHITE;
                        }
                        else if (eSql.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Green)
                        {
                            uiBack.gameObject.SetActive(true);
                            uiBackGold.gameObject.SetActive(false);
                            uiBack.color = GREEN;
                        }
                        else if (eSql.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Blue)
                        {
                            uiBack.gameObject.SetActive(true);
                            uiBackGold.gameObject.SetActive(false);
                            uiBack.color = BLUE;
                        }
                        else if (eSql.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Purple)
                        {
                            uiBack.gameObject.SetActive(true);
                            uiBackGold.gameObject.SetActive(false);
                            uiBack.color = PURPLE;
                        }
                        else if (eSql.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Unique)
                        {
                            uiBack.gameObject.SetActive(false);
                            uiBackGold.gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the bag list from scratch from the bag's equipment list. nIndex goes up only for
    /// items CreateItem accepts.
    /// </summary>
    public void UpdateEquipScrollview()
    {
        List<Item> itemList = sysBag.itfItemMgr.GetListData(eItemType.Equip);
        m_uiScorllViewEquip.ClearAllItem();
        int nIndex = 1;
        if (itemList.Count > 0)
        {
            foreach (var item in itemList)
            {
                if (CreateItem(nIndex, m_uiScorllViewEquip, item, m_objScrollViewItemTemp))
                {
                    nIndex++;
                }
            }
        }
    }

    /// <summary>
    /// Lists only Unique and Purple equipment and returns false for everything else, which keeps
    /// those items off the bag list. For accepted items it adds a row from the template with a fill
    /// delegate that captures child and sets the row's labels, icon and quality background.
    /// </summary>
    public bool CreateItem(int nIndex, UIScorllViewEx uiUIScorllViewTemp, Item child, GameObject itemTemp)
    {
        int eQc = (child as Equip).itfDataPropert.ToInt(eEquipDataPropert.Quality);
        if (eQc != (int)(eItemQuality.Unique) && eQc != (int)(eItemQuality.Purple))
        {
            return false;
        }
        OnItemUpdateFucAutoInit onUpdateFuc = delegate(GameObject objItem)
        {
            // The GUID label is written before it is read back further down, where it is used to
            // look up the Equip instance from the bag.
            UILabel uiLabelSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
            if (uiLabelSid != null)
            {
                uiLabelSid.text = (child as Equip).itfDataPropert.ToString(eEquipDataPropert.Index);
            }
            UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
            if (uiLabelGuid != null)
            {
                uiLabelGuid.text = (child as Equip).itfDynPropert.ToString(eEquipDynPropert.GUID);
            }

            UILabel uiItemName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelItemName");
            if (uiItemName == null)
                return;
            UILabel uiItemSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
            if (uiItemSid == null)
                return;
            UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelType");
            if (uiLabelType == null)
                return;
            UILabel uiLabelReCast = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelType");
            if (uiLabelReCast == null)
                return;
            UISprite uiSpritePic = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpritePic");
            if (uiSpritePic == null)
                return;
            UISprite uiBack = GuiManager.GetComponentOnParent<UISprite>(objItem, "Sprite");
            if (uiBack == null)
                return;
            UISprite uiBackGold = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteGold");
            if (uiBackGold == null)
                return;
            UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
            if (uiGuid == null)
                return;
            // The icon and quality come from the Equip found by GUID in the bag; if the lookup
            // fails, the row keeps only its index and GUID text.
            Equip equip = sysBag.itfItemMgr.GetEquip(uiGuid.text);
            if (equip == null)
                return;
            uiSpritePic.gameObject.SetActive(true);
            uiSpritePic.spriteName = equip.itfDataPropert.ToString(eEquipDataPropert.Icon);
            uiLabelReCast.text = "1";//可以重铸的装备
            // Same quality-to-background mapping as RefreshMainPlayerInforPanel: a tint for the
            // four lower qualities, the gold sprite for Unique.
            if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.White)
            {
                uiBack.gameObject.SetActive(true);
                uiBackGold.gameObject.SetActive(false);
                uiBack.color = WHITE;
            }
            else if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Green)
            {
                uiBack.gameObject.SetActive(true);
                uiBackGold.gameObject.SetActive(false);
                uiBack.color = GREEN;
            }
            else if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Blue)
            {
                uiBack.gameObject.SetActive(true);
                uiBackGold.gameObject.SetActive(false);
                uiBack.color = BLUE;
            }
            else if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Purple)
            {
                uiBack.gameObject.SetActive(true);
                uiBackGold.gameObject.SetActive(false);
                uiBack.color = PURPLE;
            }
            else if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Unique)
            {
                uiBack.gameObject.SetActive(false);
                uiBackGold.gameObject.SetActive(true);
            }
            
        };
        // Adds the row with the fill delegate and the "DefaultItem" name; the scroll view is the
        // one that passes the row object to the delegate.
        uiUIScorllViewTemp.AddItemDelayEx(itemTemp, onUpdateFuc, "DefaultItem");
        return true;
    }

    /// <summary>
    /// Builds one reel for an equipment table index. It finds the first recast table row with that
    /// index and, for every enum value from Strengt to AllResistance with a positive value, adds a
    /// row named Item1, Item2 and so on. The row matching the equipment's current random property
    /// shows its rolled value, and the reel is then centered on it. For example, a table row with
    /// Strengt 20 and Critical 0.05 gives Strengt "20" / "(20)" and Critical "5.00%" / "(5.00%)".
    /// </summary>
    public void CreatReCastScroll(UIScorllViewEx scroll, int nEquipSid, tagItemAddPropert randAddPropert)
    {
        int nIndex = 1;

        Dictionary<int, Property<eEquipReCastDataPropert>> reCastSqlDic = DataManager.GetSingel().itfEquipReCastDataPropert.GetDictionary();
        if (reCastSqlDic != null)
        {
            foreach (var reCastSql in reCastSqlDic)
            {
                if (nEquipSid == reCastSql.Value.ToInt(eEquipReCastDataPropert.Index))//装备SID相同
                {
                    // Walks the enum as a continuous integer range, so every enum value between
                    // Strengt and AllResistance is checked as a property column.
                    for (int i = (int)eEquipReCastDataPropert.Strengt; i <= (int)eEquipReCastDataPropert.AllResistance; i++)
                    {
                        if (reCastSql.Value.ToFloat((eEquipReCastDataPropert)i) > 0)
                        {
                            GameObject itemObj = Instantiate(m_objItemTemp) as GameObject;
                            if (itemObj != null)
                            {
                                itemObj.name = "Item" + nIndex.ToString();
                                UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(itemObj, "LabelProtyName");
                                UILabel uiProtyValue = GuiManager.GetComponentOnParent<UILabel>(itemObj, "LabelProtyValue");
                                UILabel uiProtyTip = GuiManager.GetComponentOnParent<UILabel>(itemObj, "LabelProtyTip");
                                UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(itemObj, "LabelName");

                                if (uiName != null && uiProtyValue != null && uiProtyTip != null && uiLabelName != null)
                                {
                                    // LabelName keeps the internal key that
                                    // GetRoundPropertyIndexObj and the centering loop below
                                    // compare against; uiName gets the localized "*<id>*" token.
                                    uiLabelName.text = GetPropertyName(i);
                                    uiName.text = "*<" + ItemManager.GetPropertLanguageId(GetPropertyName(i)) + ">*";
                                    // The value and the tip in parentheses both start from the
                                    // table value. For HP_MAX only the value goes through
                                    // ChangeHpVal: 1.5 is shown as "50.00%" with the tip
                                    // "(150.00%)".
                                    if (GetPropertViewStly(GetPropertyName(i)) == 0)
                                    {
                                        uiProtyValue.text = reCastSql.Value.ToString((eEquipReCastDataPropert)i);
                                        uiProtyTip.text = "(" + reCastSql.Value.ToString((eEquipReCastDataPropert)i) + ")";
                                    }
                                    else if (GetPropertViewStly(GetPropertyName(i)) == 1)
                                    {
                                        uiProtyValue.text = (reCastSql.Value.ToFloat((eEquipReCastDataPropert)i) * 100.0f).ToString("#0.00") + "%";
                                        uiProtyTip.text = "(" + (reCastSql.Value.ToFloat((eEquipReCastDataPropert)i) * 100.0f).ToString("#0.00") + "%)";
                                    }
                                    else if (GetPropertViewStly(GetPropertyName(i)) == -1)
                                    {
                                        uiProtyValue.text = ChangeHpVal(reCastSql.Value.ToFloat((eEquipReCastDataPropert)i) * 100.0f).ToString("#0.00") + "%";
                                        uiProtyTip.text = "(" + (reCastSql.Value.ToFloat((eEquipReCastDataPropert)i) * 100.0f).ToString("#0.00") + "%)";
                                    }

                                    // On the row for the current property, the value label is
                                    // overwritten with the rolled amount, while the tip keeps the
                                    // table value. Style 0: 15.8 gives "+15" and -2.3 gives "-2".
                                    // Percent style: 0.034 gives "+3.40%" and -0.01 gives
                                    // "-1.00%". HP_MAX skips the sign: 250 gives "50" and 1.2
                                    // gives "20.00%".
                                    if (uiLabelName.text.CompareTo(randAddPropert.strPptName) == 0)
                                    {
                                        string strAddPptVal = string.Empty;
                                        // The style here comes from ItemManager and takes the
                                        // property's eStly, unlike the local GetPropertViewStly
                                        // used for the table values above.
                                        if (ItemManager.GetPropertViewStly(randAddPropert.strPptName, randAddPropert.eStly) == 0)
                                        {
                                            strAddPptVal = randAddPropert.fVal >= 0.0f ? ("+" + ((int)randAddPropert.fVal).ToString()) : ((int)randAddPropert.fVal).ToString();
                                            if (randAddPropert.strPptName.CompareTo("HP_MAX") == 0)
                                            {
                                                strAddPptVal = ((int)ChangeHpVal(randAddPropert.fVal)).ToString();
                                            }
                                        }
                                        else
                                        {
                                            strAddPptVal = randAddPropert.fVal >= 0.0f ? ("+" + ((randAddPropert.fVal * 100.0f).ToString("#0.00")) + "%") : ((randAddPropert.fVal * 100.0f).ToString("#0.00")) + "%";
                                            if (randAddPropert.strPptName.CompareTo("HP_MAX") == 0)
                                            {
                                                strAddPptVal = (ChangeHpVal(randAddPropert.fVal * 100.0f)).ToString("#0.00") + "%";
                                            }
                                        }
                                        uiProtyValue.text = strAddPptVal;
                                    }
                                }
                                scroll.AddItem(itemObj);
                                nIndex++;
                            }
                        }
                    }
                    // Once all rows are added: lay out the grid, sort the rows by name if a
                    // UIWrapContent is present, recenter, then center on the row for the current
                    // property so the reel starts at the equipment's present value.
                    UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(scroll.gameObject, "Grid");
                    if (uiGrid != null)
                    {
                        uiGrid.Reposition();
                        UIWrapContent child = uiGrid.gameObject.GetComponent<UIWrapContent>();
                        if (child != null)
                        {
                            child.SortAlphabetically();
                        }
                        UICenterOnChild comCenter = uiGrid.gameObject.GetComponent<UICenterOnChild>();
                        if (comCenter != null)
                        {
                            comCenter.Recenter();
                            foreach (Transform item in uiGrid.gameObject.transform)
                            {
                                UILabel uiItemLabelName = GuiManager.GetComponentOnParent<UILabel>(item.gameObject, "LabelName");
                                if (uiItemLabelName != null && uiItemLabelName.text.CompareTo(randAddPropert.strPptName) == 0)
                                {
                                    comCenter.CenterOn(item);
                                    break;
                                }
                            }
                        }
                    }
                    // Only the first table row with a matching index is used.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Turns an eEquipReCastDataPropert value into the key string that rows store in LabelName and
    /// that strPptName is compared with; each string is the enum member's name. Values outside the
    /// listed members return an empty string.
    /// </summary>
    public string GetPropertyName(int nPropertyIndex)
    {
        if (nPropertyIndex == (int)eEquipReCastDataPropert.Strengt)
        {
            return "Strengt";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.Dexterity)
        {
            return "Dexterity";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.Intellect)
        {
            return "Intellect";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.Constitution)
        {
            return "Constitution";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.HP_MAX)
        {
            return "HP_MAX";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.PhysicalAttacks)
        {
            return "PhysicalAttacks";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.MagicAttack)
        {
            return "MagicAttack";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.PhysicalDefense)
        {
            return "PhysicalDefense";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.MagicDefense)
        {
            return "MagicDefense";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.Evade)
        {
            return "Evade";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.Critical)
        {
            return "Critical";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.CritDamage)
        {
            return "CritDamage";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.Restore)
        {
            return "Restore";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.PhysicalImmunity)
        {
            return "PhysicalImmunity";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.MagicImmunity)
        {
            return "MagicImmunity";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.HitRate)
        {
            return "HitRate";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.Break)
        {
            return "Break";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.Resilience)
        {
            return "Resilience";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.BlockRate)
        {
            return "BlockRate";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.BlockValue)
        {
            return "BlockValue";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.FireDamage)
        {
            return "FireDamage";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.IceDamage)
        {
            return "IceDamage";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.LightningDamage)
        {
            return "LightningDamage";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.FireResistance)
        {
            return "FireResistance";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.IceResistance)
        {
            return "IceResistance";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.LightningResistance)
        {
            return "LightningResistance";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.CoolDown)
        {
            return "CoolDown";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.AttackSpeed)
        {
            return "AttackSpeed";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.MovingSpeed)
        {
            return "MovingSpeed";
        }
        else if (nPropertyIndex == (int)eEquipReCastDataPropert.AllResistance)
        {
            return "AllResistance";
        }
        return string.Empty;
    }

    /// <summary>
    /// Display style for a property key: 0 means an integer, 1 means a percentage (value × 100 with
    /// two decimals), and -1 is returned only for HP_MAX, a percentage passed through ChangeHpVal.
    /// Unknown names fall back to 0. strName must not be null, because CompareTo is called on it.
    /// </summary>
    public int GetPropertViewStly(string strName)
    {
        if (strName.CompareTo("Strengt") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("Dexterity") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("Intellect") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("Constitution") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("HP_MAX") == 0)
        {
            return -1;
        }
        else if (strName.CompareTo("PhysicalAttacks") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("MagicAttack") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("PhysicalDefense") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("MagicDefense") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("Evade") == 0)
        {
            return 1;
        }
        else if (strName.CompareTo("Critical") == 0)
        {
            return 1;
        }
        else if (strName.CompareTo("Restore") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("PhysicalImmunity") == 0)
        {
            return 1;
        }
        else if (strName.CompareTo("MagicImmunity") == 0)
        {
            return 1;
        }
        else if (strName.CompareTo("HitRate") == 0)
        {
            return 1;
        }
        else if (strName.CompareTo("CritDamage") == 0)
        {
            return 1;
        }
        else if (strName.CompareTo("Break") == 0)
        {
            return 1;
        }
        else if (strName.CompareTo("Resilience") == 0)
        {
            return 1;
        }
        else if (strName.CompareTo("BlockRate") == 0)
        {
            return 1;
        }
        else if (strName.CompareTo("BlockValue") == 0)
        {
            return 1;
        }
        else if (strName.CompareTo("FireDamage") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("IceDamage") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("LightningDamage") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("FireResistance") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("IceResistance") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("LightningResistance") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("CoolDown") == 0)
        {
            return 1;
        }
        else if (strName.CompareTo("AttackSpeed") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("MovingSpeed") == 0)
        {
            return 0;
        }
        else if (strName.CompareTo("AllResistance") == 0)
        {
            return 0;
        }
        return 0;
    }

    /// <summary>
    /// Keeps only the remainder after dividing by 100, with the same sign as the input: 150 gives
    /// 50, 99.5 gives 99.5, 200 gives 0 and -130 gives -30.
    /// </summary>
    public float ChangeHpVal(float fHpMax)
    {
        float fHpMaxVal = fHpMax  % 100.0f;
        return fHpMaxVal;
    }
    #endregion

    /// <summary>
    ///单个重铸，选择已装备的装备
    /// </summary>
    public void OnBodyEquipItemClick(GameObject objItem)
    {
        // Clicks are ignored while either animation is running, so the selected equipment cannot
        // change in the middle of a run.
        if (bRoundScroll_Single || bRoundScroll_All)
        {
            return;
        }
        UILabel uiItemGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
        if (uiItemGuid == null)
        {
            return;
        }
        UISprite uiBackgroundDark = GuiManager.GetComponentOnParent<UISprite>(objItem, "BackgroundDark");
        if (uiBackgroundDark == null)
        {
            return;
        }
        // The dark overlay is active for worn items below Purple quality, as set in
        // RefreshMainPlayerInforPanel, so those cells open no tip.
        if (uiBackgroundDark.gameObject.activeInHierarchy)
        {
            return;
        }
        // An empty GUID label means nothing is worn in that slot.
        if (uiItemGuid.text.CompareTo(string.Empty) == 0)
        {
            return;
        }
        Item item = sysBag.itfItemMgr.GetItem(uiItemGuid.text);
        if (item == null)
        {
            return;
        }
        // The tip panel calls OnReCastBtnClickCallBack when one of its buttons is pressed; that
        // callback reads m_objLastSelectEquipItem, which is stored on the next line.
        TipsPanel.GetSingel().Show(item, OnReCastBtnClickCallBack, ShowTipSourcePanelType.E_SOURCE_EQUIP_RE_CAST, ShowTipPanelType.E_TIP_EQUIP);
        m_objLastSelectEquipItem = objItem;
    }

    /// <summary>
    /// Bag rows skip the dark-overlay check because CreateItem only lists Unique and Purple
    /// equipment.
    /// </summary>
    public void OnEquipItemClick(GameObject objItem)//装备
    {
        if (bRoundScroll_Single || bRoundScroll_All)
        {
            return;
        }
        UILabel uiItemGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
        if (uiItemGuid == null)
        {
            return;
        }
        Item item = sysBag.itfItemMgr.GetItem(uiItemGuid.text);
        if (item == null)
        {
            return;
        }
        TipsPanel.GetSingel().Show(item, OnReCastBtnClickCallBack, ShowTipSourcePanelType.E_SOURCE_EQUIP_RE_CAST, ShowTipPanelType.E_TIP_EQUIP);
        m_objLastSelectEquipItem = objItem;
    }

    public void OnReCastBtnClickCallBack(TipBtnType type)
    {
        // Whatever the button, the previous slot selection and the field highlight are cleared
        // first. A type other than the two handled below does only these two steps.
        OnTakeDownReCastEquip();
        UpdateReCastFieldsBackState();

        if (type == TipBtnType.E_TIPBTN_RE_CAST)//装备到重铸区
        {
            // The buttons stay disabled until the reels are rebuilt: WaitCreatReCastScroll turns
            // the all-recast button back on, and a field click turns on the single one.
            UpdateAllReCastBtnState(false);
            UpdateSingleReCastBtnState(false);

            UISprite bg = GuiManager.GetComponentOnParent<UISprite>(m_objLastSelectEquipItem, "BackgroundChoice");
            if (bg != null)
            {
                bg.gameObject.SetActive(true);
            }

            UpdateToReCastArea(true);
            //清空属性拉栏
            scroll_1.ClearAllItem();
            scroll_2.ClearAllItem();
            scroll_3.ClearAllItem();
            scroll_4.ClearAllItem();
            scroll_5.ClearAllItem();
            StartCoroutine(WaitCreatReCastScroll());
        }
        else if (type == TipBtnType.E_TIPBTN_TAKEDOWN)//重铸区到背包
        {
            UpdateToReCastArea(false);
            //清空属性栏
            scroll_1.ClearAllItem();
            scroll_2.ClearAllItem();
            scroll_3.ClearAllItem();
            scroll_4.ClearAllItem();
            scroll_5.ClearAllItem();
            UpdateAllReCastBtnState(false);
            UpdateSingleReCastBtnState(false);
        }
    }

    /// <summary>
    /// Waits one frame, then fills each reel from the selected equipment's random property list,
    /// mapping entry i to reel i + 1; entries after the fifth are left out. int.Parse throws if
    /// LabelSid text is not an integer. Any early exit leaves the all-recast button disabled.
    /// </summary>
    IEnumerator WaitCreatReCastScroll()
    {
        yield return null;
        int nSid = 0;
        UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectEquipItem, "LabelSid");
        if (uiSid != null)
        {
            nSid = int.Parse(uiSid.text);
        }
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectEquipItem, "LabelGuid");
        if (uiGuid == null)
        {
            yield break;
        }
        Item item = sysBag.itfItemMgr.GetItem(uiGuid.text);
        if (item == null)
        {
            yield break;
        }
        List<tagItemAddPropert> m_ListRandnAddProperty = (item as Equip).itfDynPropert.ToVal<List<tagItemAddPropert>>(eEquipDynPropert.RandPropertList);
        if (m_ListRandnAddProperty == null)
        {
            yield break;
        }

        for (int i = 0; i != m_ListRandnAddProperty.Count; i++)
        {
            if (i == 0)
            {
                CreatReCastScroll(scroll_1, nSid, m_ListRandnAddProperty[i]);
            }
            if (i == 1)
            {
                CreatReCastScroll(scroll_2, nSid, m_ListRandnAddProperty[i]);
            }
            if (i == 2)
            {
                CreatReCastScroll(scroll_3, nSid, m_ListRandnAddProperty[i]);
            }
            if (i == 3)
            {
                CreatReCastScroll(scroll_4, nSid, m_ListRandnAddProperty[i]);
            }
            if (i == 4)
            {
                CreatReCastScroll(scroll_5, nSid, m_ListRandnAddProperty[i]);
            }
        }
        // Only the all-recast button comes back here; the single button needs a field to be chosen
        // first.
        UpdateAllReCastBtnState(true);
    }

    /// <summary>
    /// With flag true, copies the selected item's GUID and icon into the recast slot, hides the
    /// slot's empty "Background" sprite and sets the quality background. With flag false, it clears
    /// the GUID and shows the empty state. If any of the three slot sprites is missing, it returns
    /// without changing anything.
    /// </summary>
    public void UpdateToReCastArea(bool flag)
    {
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectEquipItem, "LabelGuid");
        UILabel uiToReCastFieldsGuid = GuiManager.GetComponentOnParent<UILabel>(m_objEquipToReCastFields, "LabelGuid");
        UISprite uiSpritePic = GuiManager.GetComponentOnParent<UISprite>(m_objLastSelectEquipItem, "SpritePic");
        UISprite uiToReCastFieldsPic = GuiManager.GetComponentOnParent<UISprite>(m_objEquipToReCastFields, "SpritePic");
        UISprite uiBackgroundNotEquiping = GuiManager.GetComponentOnParent<UISprite>(m_objEquipToReCastFields, "Background");
        if (uiBackgroundNotEquiping == null)
        {
            return;
        }
        UISprite uiBackground = GuiManager.GetComponentOnParent<UISprite>(m_objEquipToReCastFields, "SpritePicBack");
        if (uiBackground == null)
        {
            return;
        }
        UISprite uiBackgroundGold = GuiManager.GetComponentOnParent<UISprite>(m_objEquipToReCastFields, "SpritePicBackGold");
        if (uiBackgroundGold == null)
        {
            return;
        }

        if (uiGuid != null && uiToReCastFieldsGuid != null && uiSpritePic != null && uiToReCastFieldsPic != null)
        {
            if (flag)
            {
                uiToReCastFieldsGuid.text = uiGuid.text;
                uiBackgroundNotEquiping.gameObject.SetActive(false);
                Item item = sysBag.itfItemMgr.GetItem(uiGuid.text);
                if (item != null)
                {
                    if ((item as Equip).itfDataPropert.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.White)
                    {
                        uiBackground.gameObject.SetActive(true);
                        uiBackgroundGold.gameObject.SetActive(false);
                        uiBackground.color = WHITE;
                    }
                    else if (((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Green)
                    {
                        uiBackground.gameObject.SetActive(true);
                        uiBackgroundGold.gameObject.SetActive(false);
                        uiBackground.color = GREEN;
                    }
                    else if (((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Blue)
                    {
                        uiBackground.gameObject.SetActive(true);
                        uiBackgroundGold.gameObject.SetActive(false);
                        uiBackground.color = BLUE;
                    }
                    else if (((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Purple)
                    {
                        uiBackground.gameObject.SetActive(true);
                        uiBackgroundGold.gameObject.SetActive(false);
                        uiBackground.color = PURPLE;
                    }
                    else if (((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Unique)
                    {
                        uiBackground.gameObject.SetActive(false);
                        uiBackgroundGold.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                uiToReCastFieldsGuid.text = string.Empty;
                uiBackgroundNotEquiping.gameObject.SetActive(true);
                uiBackground.gameObject.SetActive(false);
                uiBackgroundGold.gameObject.SetActive(false);
            }
            // Hands the slot GUID to the recast system, or an empty string after a take-down;
            // OnPropertyFieldsClick treats an empty value as meaning no equipment is in the slot.
            sysReCast.itfReCastEquuiGuid = uiToReCastFieldsGuid.text;
            uiToReCastFieldsPic.gameObject.SetActive(flag);
            // The icon name is copied in both cases, but when flag is false the sprite has just
            // been hidden.
            uiToReCastFieldsPic.spriteName = uiSpritePic.spriteName;
        }
    }

    /// <summary>
    /// Removes the selection highlight from the item currently in the recast slot and empties both
    /// the slot GUID label and the system GUID. Worn equipment is found by GUID among the EquipType
    /// cells; bag equipment is found among the bag list rows. If nothing matches, both GUIDs are
    /// left as they were.
    /// </summary>
    public void OnTakeDownReCastEquip()//取消重铸装备
    {
        GameObject gridObj = GuiManager.GetPanelObj(m_uiScorllViewEquip.gameObject, "Grid");
        if (gridObj == null)
        {
            return;
        }
        UILabel uiToReCastFieldsGuid = GuiManager.GetComponentOnParent<UILabel>(m_objEquipToReCastFields, "LabelGuid");
        if (uiToReCastFieldsGuid == null)
        {
            return;
        }

        if (sysBag.itfItemMgr.IsUseEquip(uiToReCastFieldsGuid.text))
        {
            for (int i = 0; i != (int)eEquipType.MAX; i++)
            {
                GameObject equipAreaObj = GuiManager.GetPanelObj(m_objEquipAreaPanel, "EquipType" + i.ToString());
                if (equipAreaObj != null)
                {
                    UISprite uiSpriteBackgroundChoice = GuiManager.GetComponentOnParent<UISprite>(equipAreaObj, "BackgroundChoice");
                    UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(equipAreaObj, "LabelGuid");
                    if (uiSpriteBackgroundChoice != null && uiLabelGuid != null && uiToReCastFieldsGuid.text.CompareTo(uiLabelGuid.text) == 0)
                    {
                        uiSpriteBackgroundChoice.gameObject.SetActive(false);
                        sysReCast.itfReCastEquuiGuid = string.Empty;
                        uiToReCastFieldsGuid.text = string.Empty;
                        break;
                    }
                }
            }
        }
        else
        {
            foreach (Transform item in gridObj.transform)
            {
                UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(item.gameObject, "LabelGuid");
                if (uiLabelGuid != null)
                {
                    // A bag row matches on either the system GUID or the slot label's GUID.
                    if (uiLabelGuid.text.CompareTo(sysReCast.itfReCastEquuiGuid) == 0 || uiLabelGuid.text.CompareTo(uiToReCastFieldsGuid.text) == 0)
                    {
                        UISprite uiSpriteBackgroundChoice = GuiManager.GetComponentOnParent<UISprite>(item.gameObject, "BackgroundChoice");
                        if (uiSpriteBackgroundChoice != null)
                        {
                            uiSpriteBackgroundChoice.gameObject.SetActive(false);
                        }
                        sysReCast.itfReCastEquuiGuid = string.Empty;
                        uiToReCastFieldsGuid.text = string.Empty;
                        break;
                    }   
                }
            }
        }
    }

    public void OnPropertyFieldsClick(GameObject objItem)
    {
        // Field clicks do nothing until equipment has been placed in the slot.
        if (sysReCast.itfReCastEquuiGuid.CompareTo(string.Empty) == 0)
        {
            return;
        }
        if (bRoundScroll_Single || bRoundScroll_All)
        {
            return;
        }
        UILabel uiId = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelId");
        if (uiId != null)
        {
            // LabelId holds the reel number 1..5; int.Parse throws if the text is not an integer.
            nScrollIndex = int.Parse(uiId.text);
        }
        // Choosing a field is the step that enables the single-recast button.
        UpdateSingleReCastBtnState(true);

        UISprite uiSprite = GuiManager.GetComponentOnParent<UISprite>(m_objLastSelectReCastFields, "Background");
        if (uiSprite != null)
        {
            uiSprite.gameObject.SetActive(false);
        }
        UISprite uiSpriteBack = GuiManager.GetComponentOnParent<UISprite>(objItem, "Background");
        if (uiSpriteBack != null)
        {
            uiSpriteBack.gameObject.SetActive(true);
        }
        m_objLastSelectReCastFields = objItem;
    }

    /// <summary>
    /// Checks the player's Diamond balance, held in nNeedNum, against the cost shown on the button.
    /// For example, 30 diamonds against a cost of 50 shows a message and sends nothing. Otherwise
    /// it records type 0 so the result handler runs the single-reel animation, and sends the
    /// zero-based reel index: reel 3 is sent as 2.
    /// </summary>
    public void OnSingleReCastBtnClick()
    {
        if (bRoundScroll_Single || bRoundScroll_All)
        {
            return;
        }
        UILabel uiItemGuid = GuiManager.GetComponentOnParent<UILabel>(m_objSingleReCastBtn, "LabelDiamond");
        if (uiItemGuid == null)
        {
            return;
        }
        int nNeedNum = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond"));
        if (nNeedNum < int.Parse(uiItemGuid.text))
        {
            MessageBoxPanel.GetSingel().Pop("*<1000171>*", eMessageBoxStly.YES);
            return;
        }
        sysReCast.itfReCastType = 0;
        sysReCast.SendEquipSingleReCastMsg(nScrollIndex - 1);
    }

    /// <summary>
    /// This handler has no animation check; during an animation the button itself is hidden behind
    /// its "Not" twin. The gold check works like the diamond check in OnSingleReCastBtnClick, and
    /// type 1 selects the all-reels animation.
    /// </summary>
    public void OnAllReCastBtnClick()
    {
        UILabel uiItemGuid = GuiManager.GetComponentOnParent<UILabel>(m_objAllReCastBtn, "LabelGold");
        if (uiItemGuid == null)
        {
            return;
        }
        int nNeedNum = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold"));
        if (nNeedNum < int.Parse(uiItemGuid.text))
        {
            MessageBoxPanel.GetSingel().Pop("*<1000103>*", eMessageBoxStly.YES);
            return;
        }
        sysReCast.itfReCastType = 1;
        sysReCast.SendEquipAllReCastMsg();
    }

    /// <summary>
    /// Centers the clicked row in its parent grid's reel, so the player can browse a reel by hand.
    /// </summary>
    public void OnPropertyItemClick(GameObject objItem)//属性滚动条
    {
        GameObject grid = objItem.transform.parent.gameObject;
        if (grid != null)
        {
            UICenterOnChild child = grid.GetComponent<UICenterOnChild>();
            if (child != null)
            {
                child.CenterOn(objItem.transform);
            }
        }
    }

    /// <summary>
    /// true shows the clickable all-recast button and hides its twin; false does the reverse.
    /// </summary>
    public void UpdateAllReCastBtnState(bool flag)
    {
        if (flag)
        {
            m_objAllReCastBtn.gameObject.SetActive(true);
            m_objAllReCastBtnNot.gameObject.SetActive(false);
        }
        else
        {
            m_objAllReCastBtn.gameObject.SetActive(false);
            m_objAllReCastBtnNot.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Same twin toggle as UpdateAllReCastBtnState, applied to the single-recast buttons.
    /// </summary>
    public void UpdateSingleReCastBtnState(bool flag)
    {
        if (flag)
        {
            m_objSingleReCastBtn.gameObject.SetActive(true);
            m_objSingleReCastBtnNot.gameObject.SetActive(false);
        }
        else
        {
            m_objSingleReCastBtn.gameObject.SetActive(false);
            m_objSingleReCastBtnNot.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Turns off the highlight of the last chosen field but keeps the reference, so
    /// OnPropertyFieldsClick can still switch it off again later.
    /// </summary>
    public void UpdateReCastFieldsBackState()
    {
        if (m_objLastSelectReCastFields != null)
        {    
            UISprite uiSpritePic = GuiManager.GetComponentOnParent<UISprite>(m_objLastSelectReCastFields, "Background");
            if (uiSpritePic != null)
            {
               uiSpritePic.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sorting is blocked during animations and while the slot holds equipment; otherwise it sorts
    /// the bag's equipment and rebuilds the list.
    /// </summary>
    public void BtnBaseSort()
    {
        if (bRoundScroll_Single || bRoundScroll_All)
        {
            return;
        }
        //如果重铸区有装备，则不让排序
        UILabel uiLabelItemGuid = GuiManager.GetComponentOnParent<UILabel>(m_objEquipToReCastFields, "LabelGuid");
        if (uiLabelItemGuid != null && uiLabelItemGuid.text.CompareTo(string.Empty) != 0)
        {
            return;
        }
        if (Global.GetSingel().itfMianPlayer != null && sysBag != null)
        {
            sysBag.itfItemMgr.SortEquipBaseRule();
            UpdateEquipScrollview();
        }
    }

    /// <summary>
    /// Closing is blocked during animations. It clears the system's recast GUID, then hides the
    /// panel by its object name; the slot label text stays as it is.
    /// </summary>
    public void OnCloseBtnClick()
    {
        if (bRoundScroll_Single || bRoundScroll_All)
        {
            return;
        }
        sysReCast.itfReCastEquuiGuid = string.Empty;
        GuiManager.GetSingel().ShowPanelObj("EquipReCastPanel", false);
    }
}
