/*
 * Drives the auction house screen: one tab for browsing and buying gems, one for browsing and
 * buying equipment, and one for listing bag items for sale, plus a strip showing the player's
 * currencies. Start looks up the auction and bag entity systems, caches widgets by child name,
 * opens the gem tab, and hooks server callbacks and player events; OnDestroy removes those hooks.
 * Search filters live in small int arrays that the chooser pop-ups write and the view requests
 * send. Server replies come back through callbacks that rebuild or patch the scroll lists. Rows
 * keep their guid, table id and kind in hidden labels that click handlers read back with
 * int.Parse. Sale listings also register their countdown labels by sell guid, so timer ticks can
 * redraw them and trigger a take-down at zero.
 */
using AnyPlay;
using GameDef;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Uses Unity lifecycle methods and coroutines, and treats its UI as its data store: page numbers,
/// counts and prices are read back from label text, so any such label holding non-numeric text
/// makes the int.Parse calls throw.
/// </summary>
public class ActionHousePanel : BasePanel
{
    /// <summary>
    /// One first-show flag per main tab, indexed by (int)eAcHouseMenueType. ShowPanel sets the flag
    /// the first time a tab opens, and for the sale tab that first opening also selects the bag
    /// equipment list. The array is sized 4, so menu values must stay below 4.
    /// </summary>
    private bool[] m_bInitRestryPanel;
    /// <summary>
    /// Tab button that was activated last. Clicking it again is ignored, and its look is reset when
    /// another tab takes over.
    /// </summary>
    private GameObject m_objLastClickMainTitleBtn;
    /// <summary>
    /// Widget shared by the two buy tabs. ShowPanel turns it on for them and off for the sale tab.
    /// </summary>
    private GameObject m_objNotSalePanelWidget;
    //购买水晶
    private GameObject m_objBuyGemPanel;
    /// <summary>
    /// Gem purchase confirmation pop-up. It holds the quantity input, the unit price, the maximum
    /// count (LabelTotalNum) and the running total.
    /// </summary>
    private GameObject m_objBuyGemPopTipPanel;
    /// <summary>
    /// Scroll view for the gem page rows, filled from the template below by ResetGemListPanel.
    /// </summary>
    private UIScorllViewEx m_uiScorllBuyGem;
    private GameObject m_objScrollBuyGemItemTemp;
    /// <summary>
    /// Gem row whose buy button was pressed last. The pop-up and the confirm handler read its
    /// price, count and sell guid.
    /// </summary>
    private GameObject m_objLastClickGemItem;
    private GameObject m_objGemLevelChosePanel;
    private GameObject m_objSearchGemByLevelBtn;
    private GameObject m_objGemTypeChosePanel;
    private GameObject m_objSearchGemByTypelBtn;
    /// <summary>
    /// Last chosen item in each gem chooser. It is kept so the highlight can move to a new pick and
    /// so the Clean button can clear it.
    /// </summary>
    private GameObject m_objLastClickGemSearchByTypePopItem;
    private GameObject m_objLastClickGemSearchByLvPopItem;
    /// <summary>
    /// Gem search filters: slot 0 is the type and slot 1 is the level, matching the LabelTypeIndex
    /// values of the two choosers. Reach it through itfArraySearGem, which allocates it on first
    /// use.
    /// </summary>
    private int[] m_nArraySearchGem;
    private UILabel m_uiBuyGemPage;
    /// <summary>
    /// Label shown while the gem page has no row from another player.
    /// </summary>
    private GameObject m_objSearchGemNullTip;

    //购买装备
    private GameObject m_objBuyEquipPanel;
    private GameObject m_objBuyEquipPopTipPanel;
    /// <summary>
    /// Equipment row whose buy button was pressed last; the equipment pop-up and confirm handler
    /// read its price, name, id and guid.
    /// </summary>
    private GameObject m_objLastClickEquipItem;
    private UIScorllViewEx m_uiScorllBuyEquip;
    private GameObject m_objScrollBuyEquipItemTemp;
    private GameObject m_objEquipLevelChosePanel;
    private GameObject m_objSearchEquipByLevelBtn;
    private GameObject m_objEquipQuailtyChosePanel;
    private GameObject m_objSearchEquipByQuailtyBtn;
    private GameObject m_objEquipPartChosePanel;
    private GameObject m_objSearchEquipByPartBtn;
    private GameObject m_objEquipRoleTypeChosePanel;
    private GameObject m_objSearchEquipByRoleBtn;
    /// <summary>
    /// Last chosen item in each equipment chooser (part, level, quality, role), kept so the
    /// highlight can move and Clean can clear it.
    /// </summary>
    private GameObject m_objLastClickEquipSearchByTypePopItem;
    private GameObject m_objLastClickEquipSearchByLvPopItem;
    private GameObject m_objLastClickEquipSearchByQAPopItem;
    private GameObject m_objLastClickEquipSearchByRolePopItem;
    /// <summary>
    /// Equipment filters: slot 0 is part, 1 is level, 2 is quality and 3 is role, sent in that
    /// order by SendAcHouseEquipViewMsg.
    /// </summary>
    private int[] m_nArraySearchEquip;
    private UILabel m_uiBuyEquipPage;
    private GameObject m_objSearchEquipNullTip;
    //背包相关
    //出售物品
    private GameObject m_objSaleItemPanel;
    /// <summary>
    /// Panel holding the two bag lists shown beside the sale list; its ButtonBag1 child selects the
    /// equipment list.
    /// </summary>
    private GameObject m_objBagInforPanel;
    private GameObject m_objBagInfor_EquipPanel;
    private GameObject m_objBagInfor_DiamondPanel;
    /// <summary>
    /// Scroll view listing the player's own listings, rebuilt by ResetSaleListScrollView and
    /// patched by take-down, sale and purchase replies.
    /// </summary>
    private UIScorllViewEx m_uiScorllSaleList;
    private UIScorllViewEx m_uiScorllBag_Equip;
    private UIScorllViewEx m_uiScorllBag_Diamond;
    private GameObject m_objScrollSaleListItemTemp;
    private GameObject m_objScrollBag_DiamondTemp;
    private GameObject m_objScrollBag_EquipTemp;
    /// <summary>
    /// First-build flags for the bag lists on the sale tab, indexed by
    /// (int)eSalePanelBagScrollType. A list is built once; after that, item events patch it or
    /// BtnBaseSort rebuilds it.
    /// </summary>
    private bool[] m_bInitBagScrollPanel;
    private GameObject m_objLastClicBagTitleBtn;
    /// <summary>
    /// Bag row clicked last. The tip's sale button and both sale pop-ups act on this row's guid,
    /// id, kind and count.
    /// </summary>
    private GameObject m_objLastClickBagScrollItem;
    private GameObject m_objSaleGemPopTipPanel;
    /// <summary>
    /// Duration button chosen last in the gem sale pop-up; its LabelType text is sent as the
    /// listing duration value.
    /// </summary>
    private GameObject m_objLastClickSaleGemTime;
    private GameObject m_objSaleEquipPopTipPanel;
    private GameObject m_objLastClickSaleEquipTime;
    /// <summary>
    /// Maps a listing's sell guid to its countdown label. Entries are added as sale rows are
    /// initialised and dropped whenever the list is rebuilt, taken down or sold out, so timer ticks
    /// only reach rows that exist.
    /// </summary>
    private Dictionary<string, UILabel> m_dicSaleListCounstDown;
    /// <summary>
    /// Which bag list the sale tab shows; BtnBaseSort uses it to decide what to sort and rebuild.
    /// </summary>
    private eSalePanelBagScrollType m_eShowBagMenueType;

    //物品
    private Color NONE = new Color(1, 1, 1);
    /// <summary>
    /// Name color for White-quality rows; its value is a dark tone rather than white.
    /// </summary>
    private Color WHITE = new Color(0.184f, 0.125f, 0.094f);
    private Color GREEN = new Color(0.415f, 0.78f, 0.0f);
    private Color BLUE = new Color(0.0f, 0.38f, 1);
    private Color PURPLE = new Color(0.403f, 0.129f, 0.976f);
    private Color GOLD = new Color(1, 0.725f, 0.0f);
    /// <summary>
    /// Name colors for the higher qualities, picked by the same quality checks that choose the
    /// frame sprite.
    /// </summary>
    private Color Name_GREEN = new Color(0.0f, 0.471f, 0.247f);
    private Color Name_BLUE = new Color(0.0f, 0.443f, 0.808f);
    private Color Name_PURPLE = new Color(0.38f, 0.153f, 0.62f);
    private Color Name_GOLD = new Color(0.953f, 0.282f, 0.004f);

    //人物属性
    private GameObject m_objObjPropertyInfor;
    /// <summary>
    /// Currency labels filled by RefreshRolePropertyInfor.
    /// </summary>
    private UILabel uiGold;
    private UILabel uiDiamond;
    private UILabel uiAiXin;
    private UILabel uiActivity;

    // 主功能菜单
    private eAcHouseMenueType m_eShowMainMenueType = eAcHouseMenueType.E_BUY_GEM;//正在显示的主菜单类型

    /// <summary>
    /// Auction house system. It holds the page lists, the player's listings and the countdowns,
    /// sends every request here and invokes the reply callbacks passed with them.
    /// </summary>
    private ActionHouseEntitySys sysAcHouse;
    /// <summary>
    /// Bag system, used for the sale tab's bag lists, item lookups by guid and sorting.
    /// </summary>
    private BagEntitySys sysBag;

    /// <summary>
    /// Both systems are required. If either lookup fails, Start returns before InitPanel, so no
    /// widgets are cached, no callbacks attached and no events subscribed.
    /// </summary>
    void Start()
    {
        // 拍卖行数据系统实例
        sysAcHouse = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_AcHouse) as ActionHouseEntitySys;
        if (sysAcHouse == null)
            return;
        sysBag = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        if (sysBag == null)
            return;

        // InitPanel has to run before ClickBtnTitle, because ShowPanel uses the cached panels and
        // the flag arrays that InitPanel creates.
        InitPanel();
        ClickBtnTitle(eAcHouseMenueType.E_BUY_GEM);
        // The three system callbacks are set with = here and removed with -= in OnDestroy. They
        // deliver countdown ticks, replies to automatic take-downs, and purchases other players
        // make from this player's listings.
        sysAcHouse.OnCounstDownUpdataEvent = OnCounstDownUpdataCallBack;
        sysAcHouse.S2CTakeDownCallBack = ReceiveSaleItemTakeDownCallBack;
        sysAcHouse.OtherBuyItemCallBack = ReceiveOtherBuyItemCallBack;
        RefreshRolePropertyInfor();
        if (Global.GetSingel().itfMianPlayer != null)
        {
            // Item destroy events hide bag rows, item property changes refresh gem stack counts,
            // and player property changes redraw the currency strip.
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DESTORY, OnReceiveItemDelChangeEvent);
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveItemNumChangeEvent);
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent);
        }
    }

    void Update()
    {

    }

    public void OnDestroy()
    {
        // Removes each subscription made in Start, using the same handlers, so the event server
        // and the auction system stop calling into this panel. StopAllCoroutines then ends any
        // grid reposition still waiting for its frame.
        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DESTORY, OnReceiveItemDelChangeEvent);
        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveItemNumChangeEvent);
        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent);
        sysAcHouse.OnCounstDownUpdataEvent -= OnCounstDownUpdataCallBack;
        sysAcHouse.S2CTakeDownCallBack -= ReceiveSaleItemTakeDownCallBack;
        sysAcHouse.OtherBuyItemCallBack -= ReceiveOtherBuyItemCallBack;

        StopAllCoroutines();
    }

    // 收到属性改变事件
    public void OnDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange evt = baseEvent as tagEntityDynPropertChange;
        // Only changes to the main player's gold, diamonds, love or mobility redraw the strip;
        // changes on other entities or other properties are ignored.
        if (evt.entityTarget == Global.GetSingel().itfMianPlayer
            && (evt.eType.Equals(ePlayerDynPropert.Gold)
            || evt.eType.Equals(ePlayerDynPropert.Diamond)
            || evt.eType.Equals(ePlayerDynPropert.Love)
            || evt.eType.Equals(ePlayerDynPropert.Mobility)))
        {
            RefreshRolePropertyInfor();
        }
    }

    public void RefreshRolePropertyInfor()
    {
        // 刷新
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Gold.ToString()).ToString();
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Diamond.ToString()).ToString();
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Love.ToString()).ToString() + "/999";
        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Mobility.ToString()).ToString() + "/20";
    }
    #region 属性访问器
    /// <summary>
    /// Menu type of the tab currently shown. ShowPanel writes it when a tab opens, and
    /// ReceiveBuyItemCallBack reads it.
    /// </summary>
    public eAcHouseMenueType itfShowMainMenueType
    {
        set
        {
            m_eShowMainMenueType = value;
        }
        get
        {
            return m_eShowMainMenueType;
        }
    }

    public int[] itfArraySearGem
    {
        get
        {
            // Allocates the two gem filters on first access, so callers can use the array before
            // any chooser has been opened; a new array holds 0 in both slots.
            if (m_nArraySearchGem == null)
            {
                m_nArraySearchGem = new int[2];
                Array.Clear(m_nArraySearchGem, 0, m_nArraySearchGem.Length);
            }
            return m_nArraySearchGem;
        }
    }

    public int[] itfArraySearEquip
    {
        get
        {
            // Same lazy allocation as for gems, with four slots, all starting at 0.
            if (m_nArraySearchEquip == null)
            {
                m_nArraySearchEquip = new int[4];
                Array.Clear(m_nArraySearchEquip, 0, m_nArraySearchEquip.Length);
            }
            return m_nArraySearchEquip;
        }
    }
    #endregion

    private void InitPanel()
    {
        // 通用
        if (m_objNotSalePanelWidget == null)
            m_objNotSalePanelWidget = GuiManager.GetPanelObj(gameObject, "NotSalePanelWidget");
        if (m_objBuyGemPanel == null)
            m_objBuyGemPanel = GuiManager.GetPanelObj(gameObject, "SearchAndBuyGemPanel");
        if (m_objBuyGemPopTipPanel == null)
            m_objBuyGemPopTipPanel = GuiManager.GetPanelObj(gameObject, "BuyGemPopPanel");
        if (m_uiBuyGemPage == null)
            m_uiBuyGemPage = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPanel, "LabelPage");
        if (m_uiScorllBuyGem == null)
            m_uiScorllBuyGem = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objBuyGemPanel, "SearchGemListScrollview");
        if (m_objScrollBuyGemItemTemp == null)
            m_objScrollBuyGemItemTemp = GuiManager.GetPanelObj(m_objBuyGemPanel, "SearchGemItem");
        if (m_objGemLevelChosePanel == null)
            m_objGemLevelChosePanel = GuiManager.GetPanelObj(gameObject, "GemLevelChosePanel");
        if (m_objSearchGemByLevelBtn == null)
            m_objSearchGemByLevelBtn = GuiManager.GetPanelObj(m_objBuyGemPanel, "BtnSearchGemByLevel");
        if (m_objSearchGemByTypelBtn == null)
            m_objSearchGemByTypelBtn = GuiManager.GetPanelObj(m_objBuyGemPanel, "BtnSearchGemByType");
        if (m_objGemTypeChosePanel == null)
            m_objGemTypeChosePanel = GuiManager.GetPanelObj(gameObject, "GemTypeChosePanel");
        if (m_objSearchGemNullTip == null)
            m_objSearchGemNullTip = GuiManager.GetPanelObj(m_objBuyGemPanel, "LabelNullTip");

        //购买装备
        if (m_objBuyEquipPanel == null)
            m_objBuyEquipPanel = GuiManager.GetPanelObj(gameObject, "SearchAndBuyEquipPanel");
        if (m_objBuyEquipPopTipPanel == null)
            m_objBuyEquipPopTipPanel = GuiManager.GetPanelObj(gameObject, "BuyEquipPopPanel");
        // Uses the same child name as the gem page label; the different parent panel keeps the two
        // apart.
        if (m_uiBuyEquipPage == null)
            m_uiBuyEquipPage = GuiManager.GetComponentOnParent<UILabel>(m_objBuyEquipPanel, "LabelPage");
        // The four equipment search buttons are found by position name: ObjectSearchType1 is part,
        // 2 is level, 3 is quality and 4 is role, matching filter slots 0 to 3.
        if (m_objSearchEquipByPartBtn == null)
            m_objSearchEquipByPartBtn = GuiManager.GetPanelObj(m_objBuyEquipPanel, "ObjectSearchType1");
        if (m_objSearchEquipByLevelBtn == null)
            m_objSearchEquipByLevelBtn = GuiManager.GetPanelObj(m_objBuyEquipPanel, "ObjectSearchType2");
        if (m_objSearchEquipByQuailtyBtn == null)
            m_objSearchEquipByQuailtyBtn = GuiManager.GetPanelObj(m_objBuyEquipPanel, "ObjectSearchType3");
        if (m_objSearchEquipByRoleBtn == null)
            m_objSearchEquipByRoleBtn = GuiManager.GetPanelObj(m_objBuyEquipPanel, "ObjectSearchType4");
        if (m_uiScorllBuyEquip == null)
            m_uiScorllBuyEquip = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objBuyEquipPanel, "SearchEquipListScrollview");
        if (m_objScrollBuyEquipItemTemp == null)
            m_objScrollBuyEquipItemTemp = GuiManager.GetPanelObj(m_objBuyEquipPanel, "SearchEquipItem");
        if (m_objEquipLevelChosePanel == null)
            m_objEquipLevelChosePanel = GuiManager.GetPanelObj(gameObject, "EquipLevelChosePanel");
        if (m_objEquipQuailtyChosePanel == null)
            m_objEquipQuailtyChosePanel = GuiManager.GetPanelObj(gameObject, "EquipQuailtyChosePanel");
        if (m_objEquipPartChosePanel == null)
            m_objEquipPartChosePanel = GuiManager.GetPanelObj(gameObject, "EquipPartChosePanel");
        if (m_objEquipRoleTypeChosePanel == null)
            m_objEquipRoleTypeChosePanel = GuiManager.GetPanelObj(gameObject, "EquipRoleTypeChosePanel");
        if (m_objSearchEquipNullTip == null)
            m_objSearchEquipNullTip = GuiManager.GetPanelObj(m_objBuyEquipPanel, "LabelNullTip");

        // 出售物品
        if (m_objSaleItemPanel == null)
            m_objSaleItemPanel = GuiManager.GetPanelObj(gameObject, "SalePanel");
        if (m_objBagInforPanel == null)
            m_objBagInforPanel = GuiManager.GetPanelObj(gameObject, "BagInforPanel");
        if (m_objSaleGemPopTipPanel == null)
            m_objSaleGemPopTipPanel = GuiManager.GetPanelObj(gameObject, "SaleGemPopPanel");
        if (m_objSaleEquipPopTipPanel == null)
            m_objSaleEquipPopTipPanel = GuiManager.GetPanelObj(gameObject, "SaleEquipPopPanel");
        if (m_uiScorllSaleList == null)
            m_uiScorllSaleList = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objSaleItemPanel, "SaleListScrollview");
        if (m_objScrollSaleListItemTemp == null)
            m_objScrollSaleListItemTemp = GuiManager.GetPanelObj(m_objSaleItemPanel, "SaleListItem");
        // 出售包裹相关
        if (m_objBagInfor_EquipPanel == null)
            m_objBagInfor_EquipPanel = GuiManager.GetPanelObj(m_objSaleItemPanel, "ObjBagEquipPanel");
        if (m_uiScorllBag_Equip == null)
            m_uiScorllBag_Equip = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objBagInfor_EquipPanel, "Scroll ViewEquip");
        if (m_objScrollBag_EquipTemp == null)
            m_objScrollBag_EquipTemp = GuiManager.GetPanelObj(m_objBagInfor_EquipPanel, "SpriteBagInforEquipItemTemp");
        if (m_objBagInfor_DiamondPanel == null)
            m_objBagInfor_DiamondPanel = GuiManager.GetPanelObj(m_objSaleItemPanel, "ObjBagDiamondPanel");
        if (m_objScrollBag_DiamondTemp == null)
            m_objScrollBag_DiamondTemp = GuiManager.GetPanelObj(m_objBagInfor_DiamondPanel, "SpriteBagInforItemTemp");
        if (m_uiScorllBag_Diamond == null)
            m_uiScorllBag_Diamond = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objBagInfor_DiamondPanel, "Scroll ViewDiamond");
        if (m_bInitRestryPanel == null)
        {
            // Sized for the menu values used as indexes; all flags start false.
            m_bInitRestryPanel = new bool[4];
            Array.Clear(m_bInitRestryPanel, 0, m_bInitRestryPanel.Length);
        }
        if (m_bInitBagScrollPanel == null)
        {
            m_bInitBagScrollPanel = new bool[3];
            Array.Clear(m_bInitBagScrollPanel, 0, m_bInitBagScrollPanel.Length);
        }
        // Unlike the widget fields, the countdown map is recreated on every call.
        m_dicSaleListCounstDown = new Dictionary<string, UILabel>();
        if (m_objObjPropertyInfor == null)
            m_objObjPropertyInfor = GuiManager.GetPanelObj(gameObject, "ObjPropertyInfor");
        if (uiGold == null)
            uiGold = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelGold");
        if (uiDiamond == null)
            uiDiamond = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelDiamond");
        if (uiAiXin == null)
            uiAiXin = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelAiXin");
        if (uiActivity == null)
            uiActivity = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelActivity");
    }

    /// <summary>
    /// 点击一个菜单按钮；通过代码逻辑触发
    /// </summary>
    /// <param name="menuetype"></param>
    public void ClickBtnTitle(eAcHouseMenueType menuetype)
    {
        // Builds the button name from the enum's byte value, so a menu value of 2 looks up
        // ButtonMenu2. It then runs the same handler as a real click; nothing happens if no such
        // child exists.
        GameObject objBtn = GuiManager.GetPanelObj(gameObject, "ButtonMenu" + (byte)menuetype);
        if (objBtn != null)
        {
            OnBtnTitelClick(objBtn);
        }
    }

    /// <summary>
    /// 点击一个菜单按钮；通过UI触发
    /// </summary>
    /// <param name="objBtn"></param>
    public void OnBtnTitelClick(GameObject objBtn)
    {
        // Clicking the tab already shown does nothing, which also keeps the sale tab from
        // requesting its list again.
        if (!(m_objLastClickMainTitleBtn != null && m_objLastClickMainTitleBtn == objBtn))
        {
            // 删除上一个显示面板
            ShowPanel(eAcHouseMenueType.E_BUY_GEM, false);
            ShowPanel(eAcHouseMenueType.E_BUY_EQUIP, false);
            ShowPanel(eAcHouseMenueType.E_SALE_ITEM, false);
            // 开启新的面板
            UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelType");
            if (uiLabel != null)
            {
                // The button's LabelType text holds the menu value as a number. It is parsed to
                // int and narrowed to byte before the enum cast, so the text has to be numeric.
                ShowPanel((eAcHouseMenueType)(byte)int.Parse(uiLabel.text), true);
            }

            // 设置标签外观
            if (m_objLastClickMainTitleBtn != null)
            {
                // Restores the previous tab's look: light off, plain background on, picture
                // tweened back to scale 1, and caption returned to its idle colors.
                GameObject objLight = GuiManager.GetPanelObj(m_objLastClickMainTitleBtn, "BackgroundLight");
                if (objLight != null)
                    objLight.SetActive(false);
                GameObject objbg = GuiManager.GetPanelObj(m_objLastClickMainTitleBtn, "Background");
                if (objbg != null)
                    objbg.SetActive(true);
                GameObject objpic = GuiManager.GetPanelObj(m_objLastClickMainTitleBtn, "BackgroundPic");
                if (objpic != null)
                {
                    TweenScale twten = TweenScale.Begin(objpic, 0.1f, new Vector3(1, 1, 1));
                    twten.method = UITweener.Method.BounceOut;
                }
                UILabel uilabelname = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickMainTitleBtn, "Label");
                if (uilabelname != null)
                {
                    uilabelname.color = new Color(0.705f, 0.686f, 0.588f);
                    uilabelname.effectColor = new Color(0.313f, 0.16f, 0.109f);
                    uilabelname.effectDistance = new Vector2(3, 3);
                }
            }

            // Gives the new tab the active look: light on, plain background off, picture grown to
            // 1.2 with a short bounce, and caption white.
            GameObject objLightcur = GuiManager.GetPanelObj(objBtn, "BackgroundLight");
            if (objLightcur != null)
                objLightcur.SetActive(true);
            GameObject objbgcour = GuiManager.GetPanelObj(objBtn, "Background");
            if (objbgcour != null)
                objbgcour.SetActive(false);
            GameObject objpiccur = GuiManager.GetPanelObj(objBtn, "BackgroundPic");
            if (objpiccur != null)
            {
                TweenScale twten = TweenScale.Begin(objpiccur, 0.1f, new Vector3(1.2f, 1.2f, 1));
                twten.method = UITweener.Method.BounceOut;
            }
            UILabel uilabelnamecur = GuiManager.GetComponentOnParent<UILabel>(objBtn, "Label");
            if (uilabelnamecur != null)
            {
                uilabelnamecur.color = NONE;
                uilabelnamecur.effectColor = new Color(0.525f, 0.223f, 0.0f);
                uilabelnamecur.effectDistance = new Vector2(3, 3);
            }
            // Recorded only after a real switch, so the repeat-click check compares against the
            // tab actually showing.
            m_objLastClickMainTitleBtn = objBtn;
        }


    }

    /// <summary>
    /// 显示指定面板
    /// </summary>
    /// <param name="type"></param>
    /// <param name="bShow"></param>
    public void ShowPanel(eAcHouseMenueType type, bool bShow)
    {
        // Toggles one tab's panel together with the shared widget, and records the shown tab when
        // bShow is true. For the two buy tabs the first-show flag is only set here; their lists
        // are filled by search replies.
        if (type == eAcHouseMenueType.E_BUY_GEM)
        {
            if (m_objBuyGemPanel != null)
            {
                m_objBuyGemPanel.SetActive(bShow);
                m_objNotSalePanelWidget.SetActive(bShow);
            }

            //第一次显示
            if (bShow && !(m_bInitRestryPanel[(int)type]))
            {
                m_bInitRestryPanel[(int)type] = true;
            }
        }
        else if (type == eAcHouseMenueType.E_BUY_EQUIP)
        {
            if (m_objBuyEquipPanel != null)
            {
                m_objBuyEquipPanel.SetActive(bShow);
            }
            m_objNotSalePanelWidget.SetActive(bShow);
            //第一次显示
            if (bShow && !(m_bInitRestryPanel[(int)type]))
            {
                m_bInitRestryPanel[(int)type] = true;
            }
        }
        else if (type == eAcHouseMenueType.E_SALE_ITEM)
        {
            if (m_objSaleItemPanel != null)
                m_objSaleItemPanel.SetActive(bShow);
            // The sale tab hides the shared widget instead of showing it.
            m_objNotSalePanelWidget.SetActive(!bShow);
            // Each time the sale tab opens, its scroll view is emptied and the player's listings
            // are requested again; ResetSaleListScrollView rebuilds the rows when the reply
            // arrives.
            if (bShow)
            {
                m_uiScorllSaleList.ClearAllItem();
                sysAcHouse.SendAcHouseSaleViewMsg(ResetSaleListScrollView);
            }

            //第一次显示
            if (bShow && !(m_bInitRestryPanel[(int)type]))
            {
                // Only the sale tab does extra first-time work: it opens the bag equipment list,
                // which builds that list once.
                m_bInitRestryPanel[(int)type] = true;
                ClickBagEquipTitle();
            }
        }
        if (bShow)
            itfShowMainMenueType = type;
    }


    #region 通用接口
    IEnumerator WaitResetScrollGrid(UIScorllViewEx uiUIScorllViewTemp)
    {
        // Waits one frame before repositioning, because GameObject.Destroy removes objects only at
        // the end of the current frame. Repositioning immediately would still lay out the
        // destroyed row.
        yield return null;
        UIGrid objGrid = GuiManager.GetComponentOnParent<UIGrid>(uiUIScorllViewTemp.gameObject, "Grid");
        if (objGrid == null)
        {
            yield return null;
        }
        objGrid.Reposition();
    }

    /// <summary>
    /// 重置购买列表页签
    /// </summary>
    public void ReceiveResetBuyScrollPanelCallBack(eAcHouseMenueType type, int nPage)
    {
        // Reply to a view request. It shows the returned page number and rebuilds that tab's list
        // from the system's page data; other menu values are ignored.
        if (type == eAcHouseMenueType.E_BUY_GEM)
        {
            m_uiBuyGemPage.text = nPage.ToString();
            ResetGemListPanel(nPage);
        }
        else if (type == eAcHouseMenueType.E_BUY_EQUIP)
        {
            m_uiBuyEquipPage.text = nPage.ToString();
            ResetBuyEquipListPanel(nPage);
        }
    }

    /// <summary>
    /// 回调购买物品成功后的请求
    /// </summary>
    /// <param name="strGuid"></param>
    public void ReceiveBuyItemCallBack(string strGuid, int num)
    {
        UIScorllViewEx uiUIScorllViewTemp = null;
        // The list to patch is chosen from the tab currently shown; the reply itself carries only
        // the sell guid and the quantity bought.
        if (itfShowMainMenueType == eAcHouseMenueType.E_BUY_GEM)
        {
            uiUIScorllViewTemp = m_uiScorllBuyGem;
            UIGrid objGrid = GuiManager.GetComponentOnParent<UIGrid>(uiUIScorllViewTemp.gameObject, "Grid");
            if (objGrid == null)
                return;
            // Finds the row by its hidden sell guid, since gems can be bought partly. With 5
            // listed and 2 bought, the row shows 3 and its total becomes unit price × 3, so at 40
            // each it shows 120. Buying all 5 drops the count to 0 and removes the row.
            foreach (Transform child in objGrid.gameObject.transform)
            {
                UILabel uilabelGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (uilabelGuid != null && (uilabelGuid.text.CompareTo(strGuid) == 0))
                {
                    UILabel uilabelNum = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelNum");
                    if (uilabelNum == null)
                        return;
                    int nNum = int.Parse(uilabelNum.text);
                    nNum = nNum - num;
                    if (nNum <= 0)
                    {
                        //直接从列表里删除
                        GameObject.Destroy(child.gameObject);
                        break;
                    }
                    else
                    {
                        uilabelNum.text = nNum.ToString();
                        UILabel uilabelsinglePrice = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelSinglePrice");
                        if (uilabelsinglePrice == null)
                            return;
                        UILabel uilabelTotalPrice = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelTotalPrice");
                        if (uilabelTotalPrice == null)
                            return;
                        uilabelTotalPrice.text = (int.Parse(uilabelsinglePrice.text) * nNum).ToString();
                        break;
                    }
                }
            }
            // Closing the pop-up resets its quantity and price fields for the next purchase.
            OnClosePopBuyGemBtnClick();
        }
        else if (itfShowMainMenueType == eAcHouseMenueType.E_BUY_EQUIP)
        {
            // An equipment listing is a single item, so a matching row is always removed.
            uiUIScorllViewTemp = m_uiScorllBuyEquip;
            UIGrid objGrid = GuiManager.GetComponentOnParent<UIGrid>(uiUIScorllViewTemp.gameObject, "Grid");
            if (objGrid == null)
                return;
            foreach (Transform child in objGrid.gameObject.transform)
            {
                UILabel uilabelGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (uilabelGuid != null && (uilabelGuid.text.CompareTo(strGuid) == 0))
                {
                    GameObject.Destroy(child.gameObject);
                    break;
                }
            }
            OnClosePopBuyEquipBtnClick();
        }

        // Lays the grid out a frame later, after the destroyed row is gone. This runs only when no
        // lookup above returned early.
        StartCoroutine(WaitResetScrollGrid(uiUIScorllViewTemp));
    }

    #endregion

    /// <summary>
    /// 打开条件选择面板
    /// </summary>
    /// <param name="obj"></param>
    public void OnSearchListItemClick(GameObject obj)
    {
        // The row's LabelType selects which page list to search: 1 for equipment and 2 for gems,
        // as written by the row builders. The listing whose sell guid matches supplies the goods
        // for a temporary item shown in the tip.
        UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelType");
        UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelGuid");
        if (uiLabelType != null && uiLabelGuid != null)
        {
            // An empty type means the row has not been initialised yet, so there is nothing to
            // show.
            if (uiLabelType.text.CompareTo(string.Empty) == 0)
                return;
            if (int.Parse(uiLabelType.text) == 1)
            {
                AnyPlay.Item item = null;
                for (int i = 0; i != sysAcHouse.itflistPageForEquipInfor.Count; ++i)
                {
                    if (sysAcHouse.itflistPageForEquipInfor[i].sellguid.CompareTo(uiLabelGuid.text) == 0)
                    {
                        item = BagEntitySys.CreateItemTemp(sysAcHouse.itflistPageForEquipInfor[i].goods);
                        break;
                    }
                }
                if (item == null)
                    return;
                // No button callback is passed, so the tip only displays the item.
                TipsPanel.GetSingel().Show(item, null, ShowTipSourcePanelType.E_SOURCE_ACHOUSE_BUY, ShowTipPanelType.E_TIP_EQUIP);
            }
            else if (int.Parse(uiLabelType.text) == 2)
            {
                AnyPlay.Item item = null;
                for (int i = 0; i != sysAcHouse.itflistPageForGemInfor.Count; ++i)
                {
                    if (sysAcHouse.itflistPageForGemInfor[i].sellguid.CompareTo(uiLabelGuid.text) == 0)
                    {
                        item = BagEntitySys.CreateItemTemp(sysAcHouse.itflistPageForGemInfor[i].goods);
                        break;
                    }
                }
                if (item == null)
                    return;
                TipsPanel.GetSingel().Show(item, null, ShowTipSourcePanelType.E_SOURCE_ACHOUSE_BUY, ShowTipPanelType.E_TIP_DIAMOND);
            }
        }
    }
    #region 物品购买

    /// <summary>
    /// 重置物品购买列表
    /// </summary>
    public void ResetGemListPanel(int nPage)
    {
        // Clears the list and shows the empty tip first. The tip is hidden as soon as one listing
        // is accepted, so it stays up when the page is empty or holds only the player's own
        // listings.
        m_uiScorllBuyGem.ClearAllItem();
        int nIndex = 1;
        m_objSearchGemNullTip.SetActive(true);
        if (sysAcHouse.itflistPageForGemInfor.Count > 0)
        {
            List<DBVendueGoods> listTempInfor = sysAcHouse.itflistPageForGemInfor;
            if (listTempInfor != null)
            {
                foreach (DBVendueGoods child in listTempInfor)
                {
                    if (CreateBuyGemListItem(nIndex, m_uiScorllBuyGem, child, m_objScrollBuyGemItemTemp))
                    {
                        if (m_objSearchGemNullTip.activeInHierarchy)
                            m_objSearchGemNullTip.SetActive(false);
                        // The counter advances only for accepted rows, starting at 1.
                        ++nIndex;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 创建购买水晶列表
    /// </summary>
    public bool CreateBuyGemListItem(int nIndex, UIScorllViewEx uiscroll, DBVendueGoods tagItem, GameObject itemTemp)
    {
        //判断如果是自己出售的道具，不显示
        if (tagItem.goods.owner.CompareTo(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.GUID.ToString())) == 0) return false;
        
        // The player's own listings (owner equal to the player's GUID) are refused with false
        // before this point. Otherwise the row is queued with AddItemDelayEx, and this delegate
        // fills it when the scroll view creates it, using the captured listing. If a child widget
        // is not found, the fill stops and that row stays partly blank, while the method still
        // returns true.
        OnItemUpdateFucAutoInit init = (objItem) =>
        {
            UILabel uilabelGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
            if (uilabelGuid == null)
                return;
            UILabel uilabelSID = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
            if (uilabelSID == null)
                return;
            UILabel uilabelName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelName");
            if (uilabelName == null)
                return;
            UISprite uiSpriteIconName = GuiManager.GetComponentOnParent<UISprite>(objItem, "PlayerPic");
            if (uiSpriteIconName == null)
                return;
            UILabel uilabelNum = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelNum");
            if (uilabelNum == null)
                return;
            UILabel uilabelLv = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLv");
            if (uilabelLv == null)
                return;
            UILabel uilabelSinglePrice = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSinglePrice");
            if (uilabelSinglePrice == null)
                return;
            UILabel uilabelPrice = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelPrice");
            if (uilabelPrice == null)
                return;
            UILabel uiLabelTotalPrice = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelTotalPrice");
            if (uiLabelTotalPrice == null)
                return;
            UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelType");
            if (uiLabelType == null)
                return;
            UISprite uiSprite = GuiManager.GetComponentOnParent<UISprite>(objItem, "Sprite");
            if (uiSprite == null)
                return;

            uilabelGuid.text = tagItem.sellguid;
            // Type 2 marks a gem row, which tells OnSearchListItemClick to search the gem page
            // list.
            uiLabelType.text = "2";
            uilabelNum.text = tagItem.goods.num.ToString();
            int nTempId = tagItem.goods.tempid;
            uilabelSID.text = nTempId.ToString();
            // Looks up the gem table by template id. Without a table entry the row keeps only its
            // guid, type, count and id.
            Property<eGemDataPropert> gemDataPptStr = DataManager.GetSingel().itfGemDataPropert.GetProperty(int.Parse(uilabelSID.text));
            if (gemDataPptStr == null)
                return;

            // Quality picks both the name color and the frame sprite; a quality outside these five
            // leaves the template's color and frame.
            if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.White)
            {
                uilabelName.color = WHITE;
                uiSprite.spriteName = "base_frame64";
            }
            else if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.Green)
            {
                uilabelName.color = Name_GREEN;
                uiSprite.spriteName = "base_frame63";
            }
            else if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.Blue)
            {
                uilabelName.color = Name_BLUE;
                uiSprite.spriteName = "base_frame62";
            }
            else if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.Purple)
            {
                uilabelName.color = Name_PURPLE;
                uiSprite.spriteName = "base_frame61";
            }
            else if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.Unique)
            {
                uilabelName.color = Name_GOLD;
                uiSprite.spriteName = "base_frame60";
            }
            // The name column holds a text index, so it is wrapped in the same *<…>* key form used
            // by the literal captions in this class.
            uilabelName.text = "*<" + gemDataPptStr.ToString(eGemDataPropert.Name) + ">*";
            // The level caption key is resolved by AdaptationLabelLanguage into a format string,
            // which is then filled with the gem level.
            string strLv = "*<28384>*";
            DataManager.GetSingel().AdaptationLabelLanguage(ref strLv);
            uilabelLv.text = string.Format(strLv, gemDataPptStr.ToInt(eGemDataPropert.Level));
            uiSpriteIconName.spriteName = gemDataPptStr.ToString(eGemDataPropert.Icon);
            uilabelSinglePrice.text = tagItem.price.ToString();
            uilabelPrice.text = tagItem.price.ToString();
            // The total is count × unit price, so 4 gems at 25 show 100. The purchase pop-up later
            // recomputes it for the chosen count.
            uiLabelTotalPrice.text = (tagItem.goods.num * tagItem.price).ToString();
        };
        uiscroll.AddItemDelayEx(itemTemp, init, "Item", null);
        return true;
    }

    /// <summary>
    /// 打开购物物品购买的查询条件面板
    /// </summary>
    public void OnSearchGemClick(GameObject obj)
    {
        // The search button's LabelType selects the pop-up: 0 opens the type chooser, and any
        // other number opens the level chooser.
        UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelType");
        if (uiLabelType == null)
            return;
        if (int.Parse(uiLabelType.text) == 0)
        {
            m_objGemTypeChosePanel.SetActive(true);
        }
        else
        {
            m_objGemLevelChosePanel.SetActive(true);
        }
    }

    /// <summary>
    /// 选择查询信息
    /// </summary>
    public void OnGemSearchPopPanelItemClick(GameObject obj)
    {
        // The chooser item's parent carries LabelTypeIndex, which names the filter slot to write
        // (0 type, 1 level). The item's own LabelType is stored as the value, so index 1 with type
        // 3 sets the level filter to 3.
        UILabel uiLabelIndex = GuiManager.GetComponentOnParent<UILabel>(obj.transform.parent.gameObject, "LabelTypeIndex");
        if (uiLabelIndex == null)
            return;
        UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelType");
        if (uiLabelType == null)
            return;
        itfArraySearGem[int.Parse(uiLabelIndex.text)] = int.Parse(uiLabelType.text);

        //切换选择标签
        GameObject bgLightObj = null;
        // The previous pick in the same chooser loses its highlight before this one gains it, so
        // each chooser shows a single selection.
        if (int.Parse(uiLabelIndex.text) == 0)
        {
            bgLightObj = m_objLastClickGemSearchByTypePopItem;
        }
        else
        {
            bgLightObj = m_objLastClickGemSearchByLvPopItem;
        }
        if (bgLightObj != null)
        {
            GameObject obbj = GuiManager.GetPanelObj(bgLightObj, "BackgroundLight");
            UILabel uilabel = GuiManager.GetComponentOnParent<UILabel>(bgLightObj, "Label");
            if (obbj != null && uilabel != null)
            {
                obbj.SetActive(false);
                uilabel.color = new Color(0.905f, 0.847f, 0.521f);
                uilabel.effectColor = new Color(0.313f, 0.16f, 0.109f);
            }
        }

        GameObject curBgLightObj = GuiManager.GetPanelObj(obj, "BackgroundLight");
        UILabel curLabel = GuiManager.GetComponentOnParent<UILabel>(obj, "Label");
        if (curBgLightObj != null && curLabel != null)
        {
            curBgLightObj.SetActive(true);
            curLabel.color = new Color(1, 1, 1);
            curLabel.effectColor = new Color(0.525f, 0.223f, 0.0f);
        }

        //关闭选择的面板
        GameObject btnClose = null;
        // Remembers the pick, then closes through the chooser's own close button.
        // OnCloseSearchGemPopPanel reads LabelTypeIndex from that button's parent, so the close
        // button has to sit beside the index label.
        if (int.Parse(uiLabelIndex.text) == 0)
        {
            btnClose = GuiManager.GetPanelObj(m_objGemTypeChosePanel, "ButtonClose");
            m_objLastClickGemSearchByTypePopItem = obj;
        }
        else
        {
            btnClose = GuiManager.GetPanelObj(m_objGemLevelChosePanel, "ButtonClose");
            m_objLastClickGemSearchByLvPopItem = obj;
        }
        if (btnClose != null)
        {
            OnCloseSearchGemPopPanel(btnClose);
        }
    }

    /// <summary>
    /// 关闭条件选择面板
    /// </summary>
    /// <param name="obj"></param>
    public void OnCloseSearchGemPopPanel(GameObject obj)
    {
        // Also wired to the choosers' close buttons. Writes the chosen filter's caption onto the
        // matching search button. The 'all' value shows the plain background and idle colors; any
        // other value shows the chosen background and active colors. Then it hides that chooser.
        UILabel uiLabelIndex = GuiManager.GetComponentOnParent<UILabel>(obj.transform.parent.gameObject, "LabelTypeIndex");
        if (uiLabelIndex == null)
            return;
        if (int.Parse(uiLabelIndex.text) == 0)
        {
            UILabel uilabelType = GuiManager.GetComponentOnParent<UILabel>(m_objSearchGemByTypelBtn, "LabelName");
            if (uilabelType == null)
                return;
            uilabelType.text = GetGemSearchTypeStr((eSearchGemByType)itfArraySearGem[0]);
            GameObject objchoose = GuiManager.GetPanelObj(m_objSearchGemByTypelBtn, "SpriteBackChose");
            GameObject objnone = GuiManager.GetPanelObj(m_objSearchGemByTypelBtn, "SpriteBack");
            if (objchoose != null && objnone != null)
            {
                if ((eSearchGemByType)itfArraySearGem[0] == eSearchGemByType.E_GEM_TYPE_ALL)
                {
                    objnone.SetActive(true);
                    objchoose.SetActive(false);
                    uilabelType.color = new Color(0.905f, 0.847f, 0.521f);
                    uilabelType.effectColor = new Color(0.313f, 0.16f, 0.109f);
                }
                else
                {
                    objnone.SetActive(false);
                    objchoose.SetActive(true);
                    uilabelType.color = new Color(1, 1, 1);
                    uilabelType.effectColor = new Color(0.525f, 0.223f, 0.0f);
                }
            }
            
            m_objGemTypeChosePanel.SetActive(false);
        }
        else
        {
            UILabel uilabelLevel = GuiManager.GetComponentOnParent<UILabel>(m_objSearchGemByLevelBtn, "LabelName");
            if (uilabelLevel == null)
                return;
            uilabelLevel.text = GetGemSearchLevelStr((eSearchGemByLevel)itfArraySearGem[1]);
            GameObject objchoose = GuiManager.GetPanelObj(m_objSearchGemByLevelBtn, "SpriteBackChose");
            GameObject objnone = GuiManager.GetPanelObj(m_objSearchGemByLevelBtn, "SpriteBack");
            if (objchoose != null && objnone != null)
            {
                if ((eSearchGemByLevel)itfArraySearGem[1] == eSearchGemByLevel.E_GEM_LV_All)
                {
                    objnone.SetActive(true);
                    objchoose.SetActive(false);
                    uilabelLevel.color = new Color(0.905f, 0.847f, 0.521f);
                    uilabelLevel.effectColor = new Color(0.313f, 0.16f, 0.109f);
                }
                else
                {
                    objnone.SetActive(false);
                    objchoose.SetActive(true);
                    uilabelLevel.color = new Color(1, 1, 1);
                    uilabelLevel.effectColor = new Color(0.525f, 0.223f, 0.0f);
                }
            }
            m_objGemLevelChosePanel.SetActive(false);
        }
    }

    /// <summary>
    /// 水晶说找类型
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string GetGemSearchTypeStr(eSearchGemByType type)
    {
        // Maps a filter value to its caption key; a value with no case returns an empty string.
        switch (type)
        {
            case eSearchGemByType.E_GEM_TYPE_WHITE:
                return "*<28465>*";
            case eSearchGemByType.E_GEM_TYPE_RED:
                return "*<28462>*";
            case eSearchGemByType.E_GEM_TYPE_PURPLE:
                return "*<28464>*";
            case eSearchGemByType.E_GEM_TYPE_GREEN:
                return "*<28461>*";
            case eSearchGemByType.E_GEM_TYPE_GOLD:
                return "*<28463>*";
            case eSearchGemByType.E_GEM_TYPE_ALL:
                return "*<28429>*";
        }
        return string.Empty;
    }

    /// <summary>
    /// 水晶搜索等级
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string GetGemSearchLevelStr(eSearchGemByLevel type)
    {
        // Maps a level filter to its caption key; unlisted values return an empty string.
        switch (type)
        {
            case eSearchGemByLevel.E_GEM_LV_1:
                return "*<28444>*";
            case eSearchGemByLevel.E_GEM_LV_2:
                return "*<28445>*";
            case eSearchGemByLevel.E_GEM_LV_3:
                return "*<28446>*";
            case eSearchGemByLevel.E_GEM_LV_4:
                return "*<28447>*";
            case eSearchGemByLevel.E_GEM_LV_5:
                return "*<28448>*";
            case eSearchGemByLevel.E_GEM_LV_6:
                return "*<28449>*";
            case eSearchGemByLevel.E_GEM_LV_7:
                return "*<28450>*";
            case eSearchGemByLevel.E_GEM_LV_8:
                return "*<28451>*";
            case eSearchGemByLevel.E_GEM_LV_9:
                return "*<28452>*";
            case eSearchGemByLevel.E_GEM_LV_All:
                return "*<28430>*";
        }
        return string.Empty;
    }

    /// <summary>
    /// 确认搜索
    /// </summary>
    public void OnOkSearchGemBtnClick()
    {
        // A new search always asks for page 1 with both current filters; the reply callback
        // rebuilds the list and the page label.
        sysAcHouse.SendAcHouseGemViewMsg(itfArraySearGem[0], itfArraySearGem[1], ReceiveResetBuyScrollPanelCallBack, 1);
    }

    /// <summary>
    /// 清楚条件
    /// </summary>
    public void OnCleanSearchGemBtnClick()
    {
        //设置条件标签
        UILabel labelTypelSearch = GuiManager.GetComponentOnParent<UILabel>(m_objSearchGemByTypelBtn, "LabelName");
        // All six widgets of both search buttons must exist; otherwise the method returns before
        // changing captions, filters or highlights.
        GameObject objchooseTypelSearch = GuiManager.GetPanelObj(m_objSearchGemByTypelBtn, "SpriteBackChose");
        GameObject objnoneTypelSearch = GuiManager.GetPanelObj(m_objSearchGemByTypelBtn, "SpriteBack");
        if (labelTypelSearch == null || objchooseTypelSearch == null || objnoneTypelSearch == null)
            return;
        UILabel labelLevelSearch = GuiManager.GetComponentOnParent<UILabel>(m_objSearchGemByLevelBtn, "LabelName");
        GameObject objchooseLevelSearch = GuiManager.GetPanelObj(m_objSearchGemByLevelBtn, "SpriteBackChose");
        GameObject objnoneLevelSearch = GuiManager.GetPanelObj(m_objSearchGemByLevelBtn, "SpriteBack");
        if (labelLevelSearch == null || objchooseLevelSearch == null || objnoneLevelSearch == null)
            return;

        // Captions return to the same keys the getters give for the 'all' filters.
        labelTypelSearch.text = "*<28429>*";
        objnoneTypelSearch.SetActive(true);
        objchooseTypelSearch.SetActive(false);
        labelTypelSearch.color = new Color(0.905f, 0.847f, 0.521f);
        labelTypelSearch.effectColor = new Color(0.313f, 0.16f, 0.109f);

        labelLevelSearch.text = "*<28430>*";
        objnoneLevelSearch.SetActive(true);
        objchooseLevelSearch.SetActive(false);
        labelLevelSearch.color = new Color(0.905f, 0.847f, 0.521f);
        labelLevelSearch.effectColor = new Color(0.313f, 0.16f, 0.109f);

        //全部清除
        Array.Clear(itfArraySearGem, 0, m_nArraySearchGem.Length);

        //清楚选择项
        GameObject curTypeBgLightObj = GuiManager.GetPanelObj(m_objLastClickGemSearchByTypePopItem, "BackgroundLight");
        // The remembered chooser picks lose their highlight but stay stored. The filters are
        // zeroed just above without sending a request, so the shown results remain until the next
        // search.
        UILabel curTypeLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickGemSearchByTypePopItem, "Label");
        if (curTypeBgLightObj != null && curTypeLabel != null)
        {
            curTypeBgLightObj.SetActive(false);
            curTypeLabel.color = new Color(0.905f, 0.847f, 0.521f);
            curTypeLabel.effectColor = new Color(0.313f, 0.16f, 0.109f);
        }

        GameObject curLvBgLightObj = GuiManager.GetPanelObj(m_objLastClickGemSearchByLvPopItem, "BackgroundLight");
        UILabel curLvLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickGemSearchByLvPopItem, "Label");
        if (curLvBgLightObj != null && curLvLabel != null)
        {
            curLvBgLightObj.SetActive(false);
            curLvLabel.color = new Color(0.905f, 0.847f, 0.521f);
            curLvLabel.effectColor = new Color(0.313f, 0.16f, 0.109f);
        }
    }

    /// <summary>
    /// 上一页
    /// </summary>
    public void OnBuyGemUpPageBtnClick()
    {
        // The page number comes from the page label, and page 1 has no previous page. The label
        // itself changes only when the reply arrives.
        int nPage = int.Parse(m_uiBuyGemPage.text);
        if (nPage <= 1)
            return;
        sysAcHouse.SendAcHouseGemViewMsg(itfArraySearGem[0], itfArraySearGem[1], ReceiveResetBuyScrollPanelCallBack, nPage - 1);
    }

    /// <summary>
    /// 下一页
    /// </summary>
    public void OnBuyGemDownPageBtnClick()
    {
        // Paging forward stops at page 10, so no request is sent from page 10. The limit is fixed
        // here rather than taken from the reply.
        int nPage = int.Parse(m_uiBuyGemPage.text);
        if (nPage >= 10)
            return;
        sysAcHouse.SendAcHouseGemViewMsg(itfArraySearGem[0], itfArraySearGem[1], ReceiveResetBuyScrollPanelCallBack, nPage + 1);
    }

    /// <summary>
    /// 购买按钮
    /// </summary>
    /// <param name="obj"></param>
    public void OnBuyGemBtnClick(GameObject obj)
    {
        // The buy button sits directly under its row, so its parent is the row that holds the
        // price, count and guid.
        m_objLastClickGemItem = obj.transform.parent.gameObject;
        PopBuyGemTipPanel();
    }

    /// <summary>
    /// 打开购买提示面板
    /// </summary>
    public void PopBuyGemTipPanel()
    {
        // The pop-up is shown before its fields are looked up, so if a label is not found it stays
        // open with its previous values.
        m_objBuyGemPopTipPanel.SetActive(true);

        UILabel uilabelPrice = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickGemItem, "LabelPrice");
        if (uilabelPrice == null)
            return;
        UILabel uilabelNum = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickGemItem, "LabelNum");
        if (uilabelNum == null)
            return;
        UILabel uilabelSinglePrice = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelSinglePrice");
        if (uilabelSinglePrice == null)
            return;
        UILabel uilabelTotalNum = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelTotalNum");
        if (uilabelTotalNum == null)
            return;

        // Hooks the input so the total is recomputed as the player types.
        UIInput uiinputNum = GuiManager.GetComponentOnParent<UIInput>(m_objBuyGemPopTipPanel, "Input");
        if (uiinputNum != null)
        {
            EventDelegate.Add(uiinputNum.onChange, OnBuyGemPanelNumChange);
        }
        // The row's price becomes the unit price, and the row's count becomes the upper bound
        // LabelTotalNum.
        uilabelSinglePrice.text = uilabelPrice.text;
        uilabelTotalNum.text = uilabelNum.text;
    }

    /// <summary>
    /// 输入框增加或者减少
    /// </summary>
    public void OnAddAndDelNumBtnClick(GameObject obj)
    {
        // The stepper's LabelType sets the direction: 0 decreases and anything else increases. The
        // count stays between 0 and LabelTotalNum, and the total follows. With 5 available at 20
        // each, stepping up from 2 gives 3 and a total of 60.
        UILabel uilabelTotalNum = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelTotalNum");
        if (uilabelTotalNum == null)
            return;
        UILabel labelNum = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelNum");
        if (labelNum == null)
            return;
        UILabel uilabelSinglePrice = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelSinglePrice");
        if (uilabelSinglePrice == null)
            return;
        UILabel uilabelTotalPrice = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelTotalPrice");
        if (uilabelTotalPrice == null)
            return;

        UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelType");
        if (uiLabelType == null)
            return;
        if (int.Parse(uiLabelType.text) == 0)
        {
            if (int.Parse(labelNum.text) <= 0)
                return;
            labelNum.text = (int.Parse(labelNum.text) - 1).ToString();
            uilabelTotalPrice.text = (int.Parse(labelNum.text) * int.Parse(uilabelSinglePrice.text)).ToString();

        }
        else
        {
            if (int.Parse(labelNum.text) >= int.Parse(uilabelTotalNum.text))
                return;
            labelNum.text = (int.Parse(labelNum.text) + 1).ToString();
            uilabelTotalPrice.text = (int.Parse(labelNum.text) * int.Parse(uilabelSinglePrice.text)).ToString();
        }
    }

    /// <summary>
    /// 输入信息变化
    /// </summary>
    public void OnBuyGemPanelNumChange()
    {
        UILabel uilabelSinglePrice = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelSinglePrice");
        if (uilabelSinglePrice == null)
            return;
        UILabel uilabelTotalPrice = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelTotalPrice");
        if (uilabelTotalPrice == null)
            return;
        UIInput uiinputNum = GuiManager.GetComponentOnParent<UIInput>(m_objBuyGemPopTipPanel, "Input");
        if (uiinputNum != null)
        {
            // Skips empty text, a single space and a lone minus sign, which are partial inputs
            // int.Parse cannot read. A negative number shows a total of 0.
            if (uiinputNum.value.CompareTo(string.Empty) == 0
                || uiinputNum.value.CompareTo(" ") == 0
                || uiinputNum.value.CompareTo("-") == 0)
                return;
            if (int.Parse(uiinputNum.value) >= 0)
                uilabelTotalPrice.text = (int.Parse(uiinputNum.value) * int.Parse(uilabelSinglePrice.text)).ToString();
            else
                uilabelTotalPrice.text = "0";
        }
    }

    /// <summary>
    /// 确认购买
    /// </summary>
    public void OnOkBuyGemBtnClick()
    {
        // Checks run in order: quantity text '-', quantity outside 1 to the listed maximum, then
        // the player's diamonds against the total shown. Each failure pops a message box and sends
        // nothing.
        UILabel labelGemBuyNum = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelNum");
        if (labelGemBuyNum == null)
            return;
        UILabel labelAllNum = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelTotalNum");
        if (labelAllNum == null)
            return;
        UILabel labelGemGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickGemItem, "LabelGuid");
        if (labelGemGuid == null)
            return;

        //数据合法性
        if (labelGemBuyNum.text.CompareTo("-") == 0)
        {
            MessageBoxPanel.GetSingel().Pop("*<28557>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            return;
        }
        // The quantity must lie between 1 and the maximum copied from the row, so asking for 6 of
        // 5 is refused.
        if (int.Parse(labelGemBuyNum.text) <= 0 || int.Parse(labelGemBuyNum.text) > int.Parse(labelAllNum.text))
        {
            MessageBoxPanel.GetSingel().Pop("*<28557>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            return;
        }

        UILabel uilabelTotalPrice = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelTotalPrice");
        if (uilabelTotalPrice == null)
            return;
        // The diamond balance is parsed from its string form. With 100 diamonds against a total of
        // 120, the shortage message pops.
        int nDiamond = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Diamond.ToString()).ToString());
        if (nDiamond < int.Parse(uilabelTotalPrice.text))
        {
            MessageBoxPanel.GetSingel().Pop("*<1000104>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            return;
        }

        // The reply goes to ReceiveBuyItemCallBack together with the quantity bought.
        sysAcHouse.SendBuyMsg(ReceiveBuyItemCallBack, labelGemGuid.text, int.Parse(labelGemBuyNum.text));
    }

    /// <summary>
    /// 关闭水晶购买面板
    /// </summary>
    public void OnClosePopBuyGemBtnClick()
    {
        // Resets the input, count, maximum and prices. The pop-up is hidden only if all four
        // labels are found.
        UILabel uilabelTotalNum = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelTotalNum");
        if (uilabelTotalNum == null)
            return;
        UILabel labelNum = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelNum");
        if (labelNum == null)
            return;
        UILabel uilabelSinglePrice = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelSinglePrice");
        if (uilabelSinglePrice == null)
            return;
        UILabel uilabelTotalPrice = GuiManager.GetComponentOnParent<UILabel>(m_objBuyGemPopTipPanel, "LabelTotalPrice");
        if (uilabelTotalPrice == null)
            return;

        UIInput uiinputNum = GuiManager.GetComponentOnParent<UIInput>(m_objBuyGemPopTipPanel, "Input");
        if(uiinputNum != null)
            uiinputNum.value = "0";
        uilabelTotalNum.text = "0";
        labelNum.text = "0";
        uilabelSinglePrice.text = string.Empty;
        uilabelTotalPrice.text = string.Empty;
        m_objBuyGemPopTipPanel.SetActive(false);
    }
    #endregion
    #region 装备购买

    /// <summary>
    /// 重置购买装备列表
    /// </summary>
    public void ResetBuyEquipListPanel(int nPage)
    {
        // Mirrors ResetGemListPanel for the equipment page list: the empty tip stays unless at
        // least one listing from another player is accepted.
        m_uiScorllBuyEquip.ClearAllItem();
        int nIndex = 1;
        m_objSearchEquipNullTip.SetActive(true);
        if (sysAcHouse.itflistPageForEquipInfor.Count > 0)
        {
            List<DBVendueGoods> listTempInfor = sysAcHouse.itflistPageForEquipInfor;
            if (listTempInfor != null)
            {
                foreach (DBVendueGoods child in listTempInfor)
                {
                    if (CreateBuyEquipListItem(nIndex, m_uiScorllBuyEquip, child, m_objScrollBuyEquipItemTemp))
                    {
                        if (m_objSearchEquipNullTip.activeInHierarchy)
                            m_objSearchEquipNullTip.SetActive(false);
                        ++nIndex;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 创建购买装备列表
    /// </summary>
    public bool CreateBuyEquipListItem(int nIndex, UIScorllViewEx uiscroll, DBVendueGoods tagItem, GameObject itemTemp)
    {
        //判断如果是自己出售的道具，不显示
        if (tagItem.goods.owner.CompareTo(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.GUID.ToString())) == 0) return false;
        // As with gems, the player's own listings are refused before this delegate is built.
        // Equipment rows carry no count or total, because each listing is one item.
        OnItemUpdateFucAutoInit init = (objItem) =>
        {
            UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
            if (uiLabelGuid == null)
                return;
            UILabel uiLabelSID = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
            if (uiLabelSID == null)
                return;
            UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelName");
            if (uiLabelName == null)
                return;
            UISprite uiSpriteIconName = GuiManager.GetComponentOnParent<UISprite>(objItem, "PlayerPic");
            if (uiSpriteIconName == null)
                return;
            UILabel uiLabelPart = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelPart");
            if (uiLabelPart == null)
                return;
            UILabel uiLabelLv = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLv");
            if (uiLabelLv == null)
                return;
            UILabel uiLabelQuality = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelQuality");
            if (uiLabelQuality == null)
                return;
            UILabel uiLabelRoleType = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelRoleType");
            if (uiLabelRoleType == null)
                return;
            UILabel uiLabelSinglePrice = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSinglePrice");
            if (uiLabelSinglePrice == null)
                return;
            UILabel uiLabelPrice = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelPrice");
            if (uiLabelPrice == null)
                return;
            UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelType");
            if (uiLabelType == null)
                return;
            UISprite uiSprite = GuiManager.GetComponentOnParent<UISprite>(objItem, "Sprite");
            if (uiSprite == null)
                return;

            uiLabelGuid.text = tagItem.sellguid;
            // Type 1 marks an equipment row for OnSearchListItemClick.
            uiLabelType.text = "1";
            int nTempId = tagItem.goods.tempid;
            uiLabelSID.text = nTempId.ToString();
            Property<eEquipDataPropert> equipDataPptStr = DataManager.GetSingel().itfEquipDataPropert.GetProperty(int.Parse(uiLabelSID.text));
            if (equipDataPptStr == null)
                return;
            if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.White)
            {
                uiLabelName.color = WHITE;
                uiSprite.spriteName = "base_frame64";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Green)
            {
                uiLabelName.color = Name_GREEN;
                uiSprite.spriteName = "base_frame63";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Blue)
            {
                uiLabelName.color = Name_BLUE;
                uiSprite.spriteName = "base_frame62";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Purple)
            {
                uiLabelName.color = Name_PURPLE;
                uiSprite.spriteName = "base_frame61";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Unique)
            {
                uiLabelName.color = Name_GOLD;
                uiSprite.spriteName = "base_frame60";
            }
            uiLabelName.text = "*<" + equipDataPptStr.ToString(eEquipDataPropert.Name) + ">*";
            string strLv = "*<28384>*";
            DataManager.GetSingel().AdaptationLabelLanguage(ref strLv);
            // Equipment shows the level needed to use it, from NeedLevel.
            uiLabelLv.text = string.Format(strLv, equipDataPptStr.ToInt(eEquipDataPropert.NeedLevel));
            uiSpriteIconName.spriteName = equipDataPptStr.ToString(eEquipDataPropert.Icon);
            // The equipment slot selects the part caption; a slot not listed keeps the template
            // text.
            if (equipDataPptStr.ToInt(eEquipDataPropert.EquipType) == (int)eEquipType.MainHand)
            {
                uiLabelPart.text = "*<28043>*";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.EquipType) == (int)eEquipType.SubHand)
            {
                uiLabelPart.text = "*<28044>*";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.EquipType) == (int)eEquipType.Head)
            {
                uiLabelPart.text = "*<28045>*";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.EquipType) == (int)eEquipType.Body)
            {
                uiLabelPart.text = "*<28046>*";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.EquipType) == (int)eEquipType.Back)
            {
                uiLabelPart.text = "*<28047>*";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.EquipType) == (int)eEquipType.Necklace)
            {
                uiLabelPart.text = "*<28048>*";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.EquipType) == (int)eEquipType.Ring)
            {
                uiLabelPart.text = "*<28049>*";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.EquipType) == (int)eEquipType.Artifact)
            {
                uiLabelPart.text = "*<28050>*";
            }
            // The search quality value is one above the item quality value, so a quality stored as
            // 2 is captioned and colored as search value 3.
            uiLabelQuality.text = sysAcHouse.GetEquipSearchQualityStr((eSearchEquipByQuality)(equipDataPptStr.ToInt(eEquipDataPropert.Quality) + 1));
            if ((eSearchEquipByQuality)(equipDataPptStr.ToInt(eEquipDataPropert.Quality) + 1) == eSearchEquipByQuality.E_EQUIP_QUALITY_NORMAl)
            {
                uiLabelQuality.color = new Color(1, 1, 1);
                uiLabelQuality.effectColor = new Color(0.525f, 0.223f, 0.0f);
            }
            else if ((eSearchEquipByQuality)(equipDataPptStr.ToInt(eEquipDataPropert.Quality) + 1) == eSearchEquipByQuality.E_EQUIP_QUALITY_EXCELLENT)
            {
                uiLabelQuality.color = new Color(0.521f, 0.905f, 0.529f);
                uiLabelQuality.effectColor = new Color(0.313f, 0.16f, 0.109f);
            }
            else if ((eSearchEquipByQuality)(equipDataPptStr.ToInt(eEquipDataPropert.Quality) + 1) == eSearchEquipByQuality.E_EQUIP_QUALITY_RARE)
            {
                uiLabelQuality.color = new Color(0.521f, 0.811f, 0.905f);
                uiLabelQuality.effectColor = new Color(0.313f, 0.16f, 0.109f);
            }
            else if ((eSearchEquipByQuality)(equipDataPptStr.ToInt(eEquipDataPropert.Quality) + 1) == eSearchEquipByQuality.E_EQUIP_QUALITY_LEGEND)
            {
                uiLabelQuality.color = new Color(0.894f, 0.521f, 0.905f);
                uiLabelQuality.effectColor = new Color(0.313f, 0.16f, 0.109f);
            }
            else if ((eSearchEquipByQuality)(equipDataPptStr.ToInt(eEquipDataPropert.Quality) + 1) == eSearchEquipByQuality.E_EQUIP_QUALITY_EPIC)
            {
                uiLabelQuality.color = new Color(0.945f, 0.647f, 0.129f);
                uiLabelQuality.effectColor = new Color(0.313f, 0.16f, 0.109f);
            }
            // Role types 1 to 4 and eEntityProfession.ALL each get their own caption. Other
            // values leave the label as it was.
            if (equipDataPptStr.ToInt(eEquipDataPropert.NeedEntityProfession) == 1)
            {
                uiLabelRoleType.text = "*<28232>*";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.NeedEntityProfession) == 2)
            {
                uiLabelRoleType.text = "*<28233>*";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.NeedEntityProfession) == 3)
            {
                uiLabelRoleType.text = "*<28234>*";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.NeedEntityProfession) == 4)
            {
                uiLabelRoleType.text = "*<28235>*";
            }
            else if (equipDataPptStr.ToInt(eEquipDataPropert.NeedEntityProfession) == (int)eEntityProfession.ALL)
            {
                uiLabelRoleType.text = "*<28230>*";
            }
            // Unit price and displayed price are the same for equipment; OnOkBuyEquipBtnClick
            // compares LabelPrice with the diamond balance.
            uiLabelPrice.text = tagItem.price.ToString();
            uiLabelSinglePrice.text = tagItem.price.ToString();
        };
        uiscroll.AddItemDelayEx(itemTemp, init, "Item", null);
        return true;
    }

    /// <summary>
    /// 搜索装备
    /// </summary>
    public void OnSearchEquipClick(GameObject obj)
    {
        // LabelType 0 to 3 opens the part, level, quality or role chooser; any other value opens
        // nothing.
        UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelType");
        if (uiLabelType == null)
            return;
        if (int.Parse(uiLabelType.text) == 0)
        {
            m_objEquipPartChosePanel.SetActive(true);
        }
        else if (int.Parse(uiLabelType.text) == 1)
        {
            m_objEquipLevelChosePanel.SetActive(true);
        }
        else if (int.Parse(uiLabelType.text) == 2)
        {
            m_objEquipQuailtyChosePanel.SetActive(true);
        }
        else if (int.Parse(uiLabelType.text) == 3)
        {
            m_objEquipRoleTypeChosePanel.SetActive(true);
        }
    }

    /// <summary>
    /// 选择查询信息
    /// </summary>
    public void OnEquipSearchPopPanelItemClick(GameObject obj)
    {
        // Same flow as the gem chooser, over four slots. The parent's LabelTypeIndex (0 part, 1
        // level, 2 quality, 3 role) selects the slot, and the item's LabelType is stored in it.
        UILabel uiLabelIndex = GuiManager.GetComponentOnParent<UILabel>(obj.transform.parent.gameObject, "LabelTypeIndex");
        if (uiLabelIndex == null)
            return;
        UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelType");
        if (uiLabelType == null)
            return;
        itfArraySearEquip[int.Parse(uiLabelIndex.text)] = int.Parse(uiLabelType.text);

        GameObject bgLightObj = null;
        if (int.Parse(uiLabelIndex.text) == 0)
        {
            bgLightObj = m_objLastClickEquipSearchByTypePopItem;
        }
        else if (int.Parse(uiLabelIndex.text) == 1)
        {
            bgLightObj = m_objLastClickEquipSearchByLvPopItem;
        }
        else if (int.Parse(uiLabelIndex.text) == 2)
        {
            bgLightObj = m_objLastClickEquipSearchByQAPopItem;
        }
        else if (int.Parse(uiLabelIndex.text) == 3)
        {
            bgLightObj = m_objLastClickEquipSearchByRolePopItem;
        }
        if (bgLightObj != null)
        {
            GameObject bgLightGoj = GuiManager.GetPanelObj(bgLightObj, "BackgroundLight");
            UILabel uilabel = GuiManager.GetComponentOnParent<UILabel>(bgLightObj, "Label");
            if (bgLightGoj != null && uilabel != null)
            {
                bgLightGoj.SetActive(false);
                // Labels in the quality chooser (index 2) keep their own colors; only their light
                // is toggled.
                if (int.Parse(uiLabelIndex.text) != 2)
                {
                    uilabel.color = new Color(0.905f, 0.847f, 0.521f);
                    uilabel.effectColor = new Color(0.313f, 0.16f, 0.109f);
                }
            }
        }

        GameObject curBgLightObj = GuiManager.GetPanelObj(obj, "BackgroundLight");
        UILabel curLabel = GuiManager.GetComponentOnParent<UILabel>(obj, "Label");
        if (curBgLightObj != null && curLabel != null)
        {
            curBgLightObj.SetActive(true);
            if (int.Parse(uiLabelIndex.text) != 2)
            {
                curLabel.color = new Color(1, 1, 1);
                curLabel.effectColor = new Color(0.525f, 0.223f, 0.0f);
            }
        }

        // Remembers the pick per chooser and closes it through its own close button, whose parent
        // has to hold LabelTypeIndex.
        GameObject btnClose = null;
        if (int.Parse(uiLabelIndex.text) == 0)
        {
            btnClose = GuiManager.GetPanelObj(m_objEquipPartChosePanel, "ButtonClose");
            m_objLastClickEquipSearchByTypePopItem = obj;
        }
        else if (int.Parse(uiLabelIndex.text) == 1)
        {
            btnClose = GuiManager.GetPanelObj(m_objEquipLevelChosePanel, "ButtonClose");
            m_objLastClickEquipSearchByLvPopItem = obj;
        }
        else if (int.Parse(uiLabelIndex.text) == 2)
        {
            btnClose = GuiManager.GetPanelObj(m_objEquipQuailtyChosePanel, "ButtonClose");
            m_objLastClickEquipSearchByQAPopItem = obj;
        }
        else if (int.Parse(uiLabelIndex.text) == 3)
        {
            btnClose = GuiManager.GetPanelObj(m_objEquipRoleTypeChosePanel, "ButtonClose");
            m_objLastClickEquipSearchByRolePopItem = obj;
        }
        if (btnClose != null)
        {
            OnCloseSearchEquipPopPanel(btnClose);
        }
    }

    /// <summary>
    /// 关闭条件选择面板
    /// </summary>
    /// <param name="obj"></param>
    public void OnCloseSearchEquipPopPanel(GameObject obj)
    {

        // All four search-button captions must exist before anything is updated. Then only the
        // slot named by the close button's LabelTypeIndex is redrawn, with captions from the
        // auction system's caption getters, and its chooser is hidden.
        UILabel uiLabelQuailtySearch = GuiManager.GetComponentOnParent<UILabel>(m_objSearchEquipByQuailtyBtn, "LabelName");
        if (uiLabelQuailtySearch == null)
            return;
        UILabel uiLabelLevelSearch = GuiManager.GetComponentOnParent<UILabel>(m_objSearchEquipByLevelBtn, "LabelName");
        if (uiLabelLevelSearch == null)
            return;
        UILabel uiLabelPartSearch = GuiManager.GetComponentOnParent<UILabel>(m_objSearchEquipByPartBtn, "LabelName");
        if (uiLabelPartSearch == null)
            return;
        UILabel uiLabelRoleSearch = GuiManager.GetComponentOnParent<UILabel>(m_objSearchEquipByRoleBtn, "LabelName");
        if (uiLabelRoleSearch == null)
            return;
        UILabel uiLabelIndex = GuiManager.GetComponentOnParent<UILabel>(obj.transform.parent.gameObject, "LabelTypeIndex");
        if (uiLabelIndex == null)
            return;
        if (int.Parse(uiLabelIndex.text) == 0)
        {
            uiLabelPartSearch.text = sysAcHouse.GetEquipSearchPartStr((eSearchEquipByPart)(itfArraySearEquip[0]));
            GameObject objchoose = GuiManager.GetPanelObj(m_objSearchEquipByPartBtn, "SpriteBackChose");
            GameObject objnone = GuiManager.GetPanelObj(m_objSearchEquipByPartBtn, "SpriteBack");
            if (objchoose != null && objnone != null)
            {
                if ((eSearchEquipByPart)(itfArraySearEquip[0]) == eSearchEquipByPart.E_EQUIP_PART_ALL)
                {
                    objnone.SetActive(true);
                    objchoose.SetActive(false);
                    uiLabelPartSearch.color = new Color(0.905f, 0.847f, 0.521f);
                    uiLabelPartSearch.effectColor = new Color(0.313f, 0.16f, 0.109f);
                }
                else
                {
                    objnone.SetActive(false);
                    objchoose.SetActive(true);
                    uiLabelPartSearch.color = new Color(1, 1, 1);
                    uiLabelPartSearch.effectColor = new Color(0.525f, 0.223f, 0.0f);
                }
            }
            m_objEquipPartChosePanel.SetActive(false);
        }
        else if (int.Parse(uiLabelIndex.text) == 1)
        {
            uiLabelLevelSearch.text = sysAcHouse.GetEquipSearchLevelStr((eSearchEquipByLevel)(itfArraySearEquip[1]));
            GameObject objchoose = GuiManager.GetPanelObj(m_objSearchEquipByLevelBtn, "SpriteBackChose");
            GameObject objnone = GuiManager.GetPanelObj(m_objSearchEquipByLevelBtn, "SpriteBack");
            if (objchoose != null && objnone != null)
            {
                if ((eSearchEquipByLevel)itfArraySearEquip[1] == eSearchEquipByLevel.E_EQUIP_LEVEL_ALL)
                {
                    objnone.SetActive(true);
                    objchoose.SetActive(false);
                    uiLabelLevelSearch.color = new Color(0.905f, 0.847f, 0.521f);
                    uiLabelLevelSearch.effectColor = new Color(0.313f, 0.16f, 0.109f);
                }
                else
                {
                    objnone.SetActive(false);
                    objchoose.SetActive(true);
                    uiLabelLevelSearch.color = new Color(1, 1, 1);
                    uiLabelLevelSearch.effectColor = new Color(0.525f, 0.223f, 0.0f);
                }
            }
            m_objEquipLevelChosePanel.SetActive(false);
        }
        else if (int.Parse(uiLabelIndex.text) == 2)
        {
            uiLabelQuailtySearch.text = sysAcHouse.GetEquipSearchQualityStr((eSearchEquipByQuality)itfArraySearEquip[2]);
            GameObject objchoose = GuiManager.GetPanelObj(m_objSearchEquipByQuailtyBtn, "SpriteBackChose");
            GameObject objnone = GuiManager.GetPanelObj(m_objSearchEquipByQuailtyBtn, "SpriteBack");
            if (objchoose != null && objnone != null)
            {
                if ((eSearchEquipByQuality)itfArraySearEquip[2] == eSearchEquipByQuality.E_EQUIP_QUALITY_ALL)
                {
                    objnone.SetActive(true);
                    objchoose.SetActive(false);
                    uiLabelQuailtySearch.color = new Color(0.905f, 0.847f, 0.521f);
                    uiLabelQuailtySearch.effectColor = new Color(0.313f, 0.16f, 0.109f);
                }
                else
                {
                    objnone.SetActive(false);
                    objchoose.SetActive(true);
                    uiLabelQuailtySearch.color = new Color(1, 1, 1);
                    uiLabelQuailtySearch.effectColor = new Color(0.525f, 0.223f, 0.0f);
                }
            }
            m_objEquipQuailtyChosePanel.SetActive(false);
        }
        else if (int.Parse(uiLabelIndex.text) == 3)
        {
            uiLabelRoleSearch.text = sysAcHouse.GetEquipSearchRoleStr((eSearchEquipByRole)(itfArraySearEquip[3]));
            GameObject objchoose = GuiManager.GetPanelObj(m_objSearchEquipByRoleBtn, "SpriteBackChose");
            GameObject objnone = GuiManager.GetPanelObj(m_objSearchEquipByRoleBtn, "SpriteBack");
            if (objchoose != null && objnone != null)
            {
                if ((eSearchEquipByRole)itfArraySearEquip[3] == eSearchEquipByRole.E_EQUIP_ROLE_ALL)
                {
                    objnone.SetActive(true);
                    objchoose.SetActive(false);
                    uiLabelRoleSearch.color = new Color(0.905f, 0.847f, 0.521f);
                    uiLabelRoleSearch.effectColor = new Color(0.313f, 0.16f, 0.109f);
                }
                else
                {
                    objnone.SetActive(false);
                    objchoose.SetActive(true);
                    uiLabelRoleSearch.color = new Color(1, 1, 1);
                    uiLabelRoleSearch.effectColor = new Color(0.525f, 0.223f, 0.0f);
                }
            }
            m_objEquipRoleTypeChosePanel.SetActive(false);
        }
    }

    /// <summary>
    /// 确认搜索
    /// </summary>
    public void OnOkSearchEquipBtnClick()
    {
        // Sends all four filters in slot order and asks for page 1.
        sysAcHouse.SendAcHouseEquipViewMsg(itfArraySearEquip[0], itfArraySearEquip[1], itfArraySearEquip[2], itfArraySearEquip[3], ReceiveResetBuyScrollPanelCallBack, 1);
    }

    /// <summary>
    /// 清楚条件
    /// </summary>
    public void OnCleanSearchEquipBtnClick()
    {
        UILabel uiLabelQuailtySearch = GuiManager.GetComponentOnParent<UILabel>(m_objSearchEquipByQuailtyBtn, "LabelName");
        GameObject objchooseQuailtySearch = GuiManager.GetPanelObj(m_objSearchEquipByQuailtyBtn, "SpriteBackChose");
        GameObject objnoneQuailtySearch = GuiManager.GetPanelObj(m_objSearchEquipByQuailtyBtn, "SpriteBack");
        // Returns before resetting anything unless all twelve widgets of the four search buttons
        // exist.
        if (uiLabelQuailtySearch == null || objchooseQuailtySearch == null || objnoneQuailtySearch == null)
            return;

        UILabel uiLabelLevelSearch = GuiManager.GetComponentOnParent<UILabel>(m_objSearchEquipByLevelBtn, "LabelName");
        GameObject objchooseLevelSearch = GuiManager.GetPanelObj(m_objSearchEquipByLevelBtn, "SpriteBackChose");
        GameObject objnoneLevelSearch = GuiManager.GetPanelObj(m_objSearchEquipByLevelBtn, "SpriteBack");
        if (uiLabelLevelSearch == null || objchooseLevelSearch == null || objnoneLevelSearch == null)
            return;

        UILabel uiLabelPartSearch = GuiManager.GetComponentOnParent<UILabel>(m_objSearchEquipByPartBtn, "LabelName");
        GameObject objchoosePartSearch = GuiManager.GetPanelObj(m_objSearchEquipByPartBtn, "SpriteBackChose");
        GameObject objnonePartSearch = GuiManager.GetPanelObj(m_objSearchEquipByPartBtn, "SpriteBack");
        if (uiLabelPartSearch == null || objchoosePartSearch == null || objnonePartSearch == null)
            return;

        UILabel uiLabelRoleSearch = GuiManager.GetComponentOnParent<UILabel>(m_objSearchEquipByRoleBtn, "LabelName");
        GameObject objchooseRoleSearch = GuiManager.GetPanelObj(m_objSearchEquipByRoleBtn, "SpriteBackChose");
        GameObject objnoneRoleSearch = GuiManager.GetPanelObj(m_objSearchEquipByRoleBtn, "SpriteBack");
        if (uiLabelRoleSearch == null || objchooseRoleSearch == null || objnoneRoleSearch == null)
            return;

        //恢复默认设置
        Array.Clear(itfArraySearEquip, 0, m_nArraySearchEquip.Length);
        // The slots were zeroed just above, so each caption is the getter's text for 0, and every
        // button takes the idle look.
        uiLabelPartSearch.text = sysAcHouse.GetEquipSearchPartStr((eSearchEquipByPart)(itfArraySearEquip[0]));
        objnonePartSearch.SetActive(true);
        objchoosePartSearch.SetActive(false);
        uiLabelPartSearch.color = new Color(0.905f, 0.847f, 0.521f);
        uiLabelPartSearch.effectColor = new Color(0.313f, 0.16f, 0.109f);

        uiLabelLevelSearch.text = sysAcHouse.GetEquipSearchLevelStr((eSearchEquipByLevel)(itfArraySearEquip[1]));
        objnoneLevelSearch.SetActive(true);
        objchooseLevelSearch.SetActive(false);
        uiLabelLevelSearch.color = new Color(0.905f, 0.847f, 0.521f);
        uiLabelLevelSearch.effectColor = new Color(0.313f, 0.16f, 0.109f);

        uiLabelQuailtySearch.text = sysAcHouse.GetEquipSearchQualityStr((eSearchEquipByQuality)(itfArraySearEquip[2]));
        objnoneQuailtySearch.SetActive(true);
        objchooseQuailtySearch.SetActive(false);
        uiLabelQuailtySearch.color = new Color(0.905f, 0.847f, 0.521f);
        uiLabelQuailtySearch.effectColor = new Color(0.313f, 0.16f, 0.109f);

        uiLabelRoleSearch.text = sysAcHouse.GetEquipSearchRoleStr((eSearchEquipByRole)(itfArraySearEquip[3]));
        objnoneRoleSearch.SetActive(true);
        objchooseRoleSearch.SetActive(false);
        uiLabelRoleSearch.color = new Color(0.905f, 0.847f, 0.521f);
        uiLabelRoleSearch.effectColor = new Color(0.313f, 0.16f, 0.109f);

        //清除选择高亮；
        GameObject curPartBgLightObj = GuiManager.GetPanelObj(m_objLastClickEquipSearchByTypePopItem, "BackgroundLight");
        // The remembered chooser picks lose their highlight. No search is sent, so the current
        // results stay.
        UILabel curPartLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickEquipSearchByTypePopItem, "Label");
        if (curPartBgLightObj != null && curPartLabel != null)
        {
            curPartBgLightObj.SetActive(false);
            curPartLabel.color = new Color(0.905f, 0.847f, 0.521f);
            curPartLabel.effectColor = new Color(0.313f, 0.16f, 0.109f);
        }

        GameObject curLvBgLightObj = GuiManager.GetPanelObj(m_objLastClickEquipSearchByLvPopItem, "BackgroundLight");
        UILabel curLvLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickEquipSearchByLvPopItem, "Label");
        if (curLvBgLightObj != null && curLvLabel != null)
        {
            curLvBgLightObj.SetActive(false);
            curLvLabel.color = new Color(0.905f, 0.847f, 0.521f);
            curLvLabel.effectColor = new Color(0.313f, 0.16f, 0.109f);
        }

        // The quality pick only has its light turned off, matching the item click, which never
        // recolors quality labels.
        GameObject curQuailtyLightObj = GuiManager.GetPanelObj(m_objLastClickEquipSearchByQAPopItem, "BackgroundLight");
        if (curQuailtyLightObj != null)
        {
            curQuailtyLightObj.SetActive(false);
        }

        GameObject RoleBgLightObj = GuiManager.GetPanelObj(m_objLastClickEquipSearchByRolePopItem, "BackgroundLight");
        UILabel RoleLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickEquipSearchByRolePopItem, "Label");
        if (RoleBgLightObj != null && RoleLabel != null)
        {
            RoleBgLightObj.SetActive(false);
            RoleLabel.color = new Color(0.905f, 0.847f, 0.521f);
            RoleLabel.effectColor = new Color(0.313f, 0.16f, 0.109f);
        }
    }

    /// <summary>
    /// 上一页
    /// </summary>
    public void OnBuyEquipUpPageBtnClick()
    {
        // Same paging rule as the gem list: page 1 has no previous page, and the current filters
        // are resent.
        int nPage = int.Parse(m_uiBuyEquipPage.text);
        if (nPage <= 1)
            return;
        sysAcHouse.SendAcHouseEquipViewMsg(itfArraySearEquip[0], itfArraySearEquip[1], itfArraySearEquip[2], itfArraySearEquip[3], ReceiveResetBuyScrollPanelCallBack, nPage - 1);
    }

    /// <summary>
    /// 下一页
    /// </summary>
    public void OnBuyEquipDownPageBtnClick()
    {
        int nPage = int.Parse(m_uiBuyEquipPage.text);
        // Equipment paging also stops at page 10.
        if (nPage >= 10)
            return;
        sysAcHouse.SendAcHouseEquipViewMsg(itfArraySearEquip[0], itfArraySearEquip[1], itfArraySearEquip[2], itfArraySearEquip[3], ReceiveResetBuyScrollPanelCallBack, nPage + 1);
    }

    /// <summary>
    /// 购买物品
    /// </summary>
    /// <param name="obj"></param>
    public void OnBuyEquipBtnClick(GameObject obj)
    {
        // The buy button's parent is the equipment row.
        m_objLastClickEquipItem = obj.transform.parent.gameObject;
        PopBuyEquipTipPanel();
    }

    /// <summary>
    /// 弹出购买装备提示面板
    /// </summary>
    public void PopBuyEquipTipPanel()
    {
        m_objBuyEquipPopTipPanel.SetActive(true);

        // Builds the confirmation text: the tip key is resolved to a format string, then filled
        // with the price and the name wrapped in its quality color tag. Without a table entry the
        // tip text is left unchanged, and the close handler empties it.
        UILabel uiLabelPrice = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickEquipItem, "LabelPrice");
        if (uiLabelPrice == null)
            return;
        UILabel uilabelName = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickEquipItem, "LabelName");
        if (uilabelName == null)
            return;
        UILabel uilabelSid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickEquipItem, "LabelSid");
        if (uilabelSid == null)
            return;
        UILabel uiLabelTip = GuiManager.GetComponentOnParent<UILabel>(m_objBuyEquipPopTipPanel, "LabelTip");
        if (uiLabelTip == null)
            return;
        string strTip = "*<28486>*";
        DataManager.GetSingel().AdaptationLabelLanguage(ref strTip);
        Property<eEquipDataPropert> equipDataPptStr = DataManager.GetSingel().itfEquipDataPropert.GetProperty(int.Parse(uilabelSid.text));
        if (equipDataPptStr != null)
        {
            string strName = uilabelName.text;
            SetNameColor(ref strName, (eItemQuality)equipDataPptStr.ToInt(eEquipDataPropert.Quality));
            uiLabelTip.text = string.Format(strTip, int.Parse(uiLabelPrice.text), strName);
        }
    }

    /// <summary>
    /// 确认购买
    /// </summary>
    public void OnOkBuyEquipBtnClick()
    {
        // Only the diamond balance is checked against the row price, and the quantity is always 1.
        UILabel uilabelGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickEquipItem, "LabelGuid");
        if (uilabelGuid == null)
            return;
        //数据合法性
        UILabel labelPrice = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickEquipItem, "LabelPrice");
        if (labelPrice == null)
            return;
        int nDiamond = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Diamond.ToString()).ToString());
        if (nDiamond < int.Parse(labelPrice.text))
        {
            MessageBoxPanel.GetSingel().Pop("*<1000104>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            return;
        }
        sysAcHouse.SendBuyMsg(ReceiveBuyItemCallBack, uilabelGuid.text, 1);
    }

    /// <summary>
    /// 关闭购买框
    /// </summary>
    public void OnClosePopBuyEquipBtnClick()
    {
        // Empties the tip text before hiding, so the next opening starts blank.
        UILabel uiLabelTip = GuiManager.GetComponentOnParent<UILabel>(m_objBuyEquipPopTipPanel, "LabelTip");
        if (uiLabelTip == null)
            return;
        uiLabelTip.text = string.Empty;
        m_objBuyEquipPopTipPanel.SetActive(false);
    }

    // 设置名字颜色
    public void SetNameColor(ref string strName, eItemQuality type)
    {
        // Wraps the name in an NGUI color tag, which [-] closes again. A quality not listed leaves
        // the name unchanged.
        if (type == eItemQuality.White)
        {
            strName = "[ffffff][" + strName + "][-]";
        }
        else if (type == eItemQuality.Green)
        {
            strName = "[85E787][" + strName + "][-]";
        }
        else if (type == eItemQuality.Blue)
        {
            strName = "[85CFE7][" + strName + "][-]";
        }
        else if (type == eItemQuality.Purple)
        {
            strName = "[E485E7][" + strName + "][-]";
        }
        else if (type == eItemQuality.Unique)
        {
            strName = "[F1A521][ " + strName + " ][-]";
        }
    }
    #endregion

    #region 出售物品

    #region 物品出售

    // 倒计时更新回调函数
    private void OnCounstDownUpdataCallBack(Dictionary<string, int> dicCounstDown)
    {
        // Receives remaining seconds keyed by sell guid. Guids without a registered label are
        // ignored, which covers rows the scroll view has not initialised yet.
        foreach (string strGuid in dicCounstDown.Keys)
        {
            if (m_dicSaleListCounstDown.ContainsKey(strGuid))
                RefreshCounstDownLabel(dicCounstDown[strGuid], m_dicSaleListCounstDown[strGuid]);
        }
    }

    /// <summary>
    /// 刷新出售列表倒计时
    /// </summary>
    private void RefreshCounstDownLabel(int counstDown, UILabel curLabel)
    {
        //自动下架
        if (counstDown <= 0)
        {
            // At zero or below, the listing is taken down instead of redrawn. The row's guid is
            // read through the countdown label's parent, which is the row.
            UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(curLabel.transform.parent.gameObject, "LabelGuid");
            if (uiLabelGuid == null)
                return;

            sysAcHouse.SendSaleItemTakeDownMsg(ReceiveSaleItemTakeDownCallBack, uiLabelGuid.text);
            return;
        }

        // Splits the seconds into hours, minutes and seconds, padding each value below 10 with a
        // zero: 3725 gives 1, 2 and 5 and shows 01:02:05. Hours are not capped, so 360000 seconds
        // show 100:00:00.
        int h = counstDown / 3600;
        int m = (counstDown % 3600) / 60;
        int s = counstDown - h * 3600 - m * 60;
        curLabel.text = (h < 10 ? "0" + h : h.ToString()) + ":" + (m < 10 ? "0" + m : m.ToString()) + ":" + (s < 10 ? "0" + s : s.ToString());
    }

    /// <summary>
    /// 接受到道具数量改变的事件通知，这种方式主要是针对水晶
    /// </summary>
    /// <param name="baseEvent"></param>
    public void OnReceiveItemNumChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityItemDynPropertChange evt = baseEvent as tagEntityItemDynPropertChange;
        if (evt == null)
            return;
        // Only the main player's gem changes matter here. The matching bag row's count is
        // rewritten from the gem's current stack size.
        if (evt.entityTarget.itfMianPlayer && evt.itemType == eItemType.Gem)
        {
            //删除当前物品栏里物品
            GameObject objItemGrid = GuiManager.GetPanelObj(m_uiScorllBag_Diamond.gameObject, "Grid");
            if (objItemGrid == null)
                return;
            // The search stops at the first matching row, or earlier at the first row without a
            // guid label.
            foreach (Transform child in objItemGrid.transform)
            {
                UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (uiLabelGuid == null)
                    return;

                if ((((Gem)evt.itemTarget).itfDynPropert.ToString(eGemDynPropert.GUID)).CompareTo(uiLabelGuid.text) == 0)
                {
                    UILabel uilabelCount = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelCountNum");
                    if (uilabelCount != null)
                    {
                        uilabelCount.text = ((Gem)evt.itemTarget).itfDynPropert.ToString(eGemDynPropert.OverlayNum);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 列表回调
    /// </summary>
    public void ResetSaleListScrollView()
    {
        // Reply to the sale view request. Rows and the countdown map are cleared together, so old
        // guids stop receiving ticks, and each row registers its label again when it is
        // initialised. The listing count caption is refreshed only when there is at least one
        // listing.
        UIScorllViewEx uiUIScorllViewTemp = null;
        GameObject objItemTemp = null;
        uiUIScorllViewTemp = m_uiScorllSaleList;
        objItemTemp = m_objScrollSaleListItemTemp;

        uiUIScorllViewTemp.ClearAllItem();
        m_dicSaleListCounstDown.Clear();
        int nIndex = 1;

        if (sysAcHouse.itfListSaleGoodsInfor.Count > 0)
        {
            foreach (DBVendueGoods child in sysAcHouse.itfListSaleGoodsInfor)
            {
                if (CreateSaleItem(nIndex, uiUIScorllViewTemp, child, objItemTemp))
                    ++nIndex;
            }
            RefreshSaleNumTip();
        }
    }

    /// <summary>
    ///创建出售列表
    /// </summary>
    public bool CreateSaleItem(int nIndex, UIScorllViewEx uiUIScorllViewTemp, DBVendueGoods child, GameObject objItemTemp)
    {
        // Fills one of the player's listings. The template id is tried in the gem table first and
        // the equipment table second. Gem icons come from the Ui1 atlas and equipment icons from
        // Icon1, and the row's type becomes 2 or 1 to match. The method always returns true.
        OnItemUpdateFucAutoInit init = (objItem) =>
        {
            UILabel uilabelGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
            if (uilabelGuid == null)
                return;
            UILabel uilabelName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelName");
            if (uilabelName == null)
                return;
            UILabel uilabelSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
            if (uilabelSid == null)
                return;
            UILabel uiLabelcount = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelNum");
            if (uiLabelcount == null)
                return;
            UISprite uiSpriteIconName = GuiManager.GetComponentOnParent<UISprite>(objItem, "PlayerPic");
            if (uiSpriteIconName == null)
                return;
            UILabel uiLabelPrice = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelPrice");
            if (uiLabelPrice == null)
                return;
            UILabel uiLabelCounstDown = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelCountDown");
            if (uiLabelCounstDown == null)
                return;
            UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelType");
            if (uiLabelType == null)
                return;
            UISprite uiSprite = GuiManager.GetComponentOnParent<UISprite>(objItem, "Sprite");
            if (uiSprite == null)
                return;

            uilabelSid.text = child.goods.tempid.ToString();
            uilabelGuid.text = child.sellguid;

            // Registers the countdown label under the sell guid. Dictionary.Add throws if the same
            // guid is already present, so each listing has to appear only once between clears.
            m_dicSaleListCounstDown.Add(uilabelGuid.text, uiLabelCounstDown);
            Property<eGemDataPropert> gemDataPptStr = DataManager.GetSingel().itfGemDataPropert.GetProperty(int.Parse(uilabelSid.text));
            Property<eEquipDataPropert> equipDataPptStr = DataManager.GetSingel().itfEquipDataPropert.GetProperty(int.Parse(uilabelSid.text));
            int nNameIndex = 0;
            if (gemDataPptStr != null)
            {
                nNameIndex = gemDataPptStr.ToInt(eGemDataPropert.Name);
                UIAtlas uiAtals = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS, "Ui1");
                if (uiAtals == null)
                    return;
                uiSpriteIconName.atlas = uiAtals;
                uiSpriteIconName.spriteName = gemDataPptStr.ToString(eGemDataPropert.Icon);
                uiLabelType.text = "2";
                if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.White)
                {
                    uilabelName.color = WHITE;
                    uiSprite.spriteName = "base_frame64";
                }
                else if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.Green)
                {
                    uilabelName.color = Name_GREEN;
                    uiSprite.spriteName = "base_frame63";
                }
                else if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.Blue)
                {
                    uilabelName.color = Name_BLUE;
                    uiSprite.spriteName = "base_frame62";
                }
                else if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.Purple)
                {
                    uilabelName.color = Name_PURPLE;
                    uiSprite.spriteName = "base_frame61";
                }
                else if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.Unique)
                {
                    uilabelName.color = Name_GOLD;
                    uiSprite.spriteName = "base_frame60";
                }
            }
            else if (equipDataPptStr != null)
            {
                nNameIndex = equipDataPptStr.ToInt(eEquipDataPropert.Name);
                UIAtlas uiAtals = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS, "Icon1");
                if (uiAtals == null)
                    return;

                uiSpriteIconName.atlas = uiAtals;
                uiSpriteIconName.spriteName = equipDataPptStr.ToString(eEquipDataPropert.Icon);
                uiLabelType.text = "1";
                if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.White)
                {
                    uilabelName.color = WHITE;
                    uiSprite.spriteName = "base_frame64";
                }
                else if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Green)
                {
                    uilabelName.color = Name_GREEN;
                    uiSprite.spriteName = "base_frame63";
                }
                else if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Blue)
                {
                    uilabelName.color = Name_BLUE;
                    uiSprite.spriteName = "base_frame62";
                }
                else if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Purple)
                {
                    uilabelName.color = Name_PURPLE;
                    uiSprite.spriteName = "base_frame61";
                }
                else if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Unique)
                {
                    uilabelName.color = Name_GOLD;
                    uiSprite.spriteName = "base_frame60";
                }
            }
            // If neither table knows the id, the name index stays 0.
            uilabelName.text = "*<" + nNameIndex.ToString() + ">*";
            uiSpriteIconName.gameObject.SetActive(true);
            uiLabelcount.text = child.goods.num.ToString();
            uiLabelPrice.text = child.price.ToString();
        };
        uiUIScorllViewTemp.AddItemDelayEx(objItemTemp, init, "DefaultItem", null);
        return true;
    }

    /// <summary>
    /// 刷新出售数量
    /// </summary>
    public void RefreshSaleNumTip()
    {
        // Shows the number of listings the system holds against a fixed 10, so three listings show
        // 3/10.
        UILabel uilabelUpNum = GuiManager.GetComponentOnParent<UILabel>(m_objSaleItemPanel, "LabelUpNum");
        if (uilabelUpNum != null)
        {
            uilabelUpNum.text = sysAcHouse.itfListSaleGoodsInfor.Count.ToString() + "/10";
        }
    }

    /// <summary>
    /// 点击一个出售列表元素
    ///  1 == 装备 2 == 水晶
    /// </summary>
    public void OnSaleListItemClick(GameObject obj)
    {
        // The clicked object is a child of the row, so type and guid are read from its parent. The
        // tip is built from the matching listing's goods and opens without a button callback.
        UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(obj.transform.parent.gameObject, "LabelType");
        UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(obj.transform.parent.gameObject, "LabelGuid");
        if (uiLabelType != null && uiLabelGuid != null)
        {
            if (uiLabelType.text.CompareTo(string.Empty) == 0)
                return;
            //GUID构造出物品
            AnyPlay.Item item = null;
            for (int i = 0; i != sysAcHouse.itfListSaleGoodsInfor.Count; ++i)
            {
                if (sysAcHouse.itfListSaleGoodsInfor[i].sellguid.CompareTo(uiLabelGuid.text) == 0)
                {
                    item = BagEntitySys.CreateItemTemp(sysAcHouse.itfListSaleGoodsInfor[i].goods);
                    break;
                }
            }
            if (item == null)
                return;
            if (int.Parse(uiLabelType.text) == 1)
            {
                TipsPanel.GetSingel().Show(item, null, ShowTipSourcePanelType.E_SOURCE_ACHOUSE_SALE_List, ShowTipPanelType.E_TIP_EQUIP);
            }
            else if (int.Parse(uiLabelType.text) == 2)
            {
                TipsPanel.GetSingel().Show(item, null, ShowTipSourcePanelType.E_SOURCE_ACHOUSE_SALE_List, ShowTipPanelType.E_TIP_DIAMOND);
            }
        }
    }

    #endregion
    #region 背包滚动列表
    /// <summary>
    /// 显示背包装备菜单
    /// </summary>
    public void ClickBagEquipTitle()
    {
        // Selects the first bag tab by name, running the same handler as a click.
        GameObject objBtn = GuiManager.GetPanelObj(m_objBagInforPanel, "ButtonBag1");
        if (objBtn != null)
        {
            OnBagScrollTitleClick(objBtn);
        }
    }

    /// <summary>
    /// 显示背包菜单
    /// </summary>
    public void OnBagScrollTitleClick(GameObject objBtn)
    {
        // Hides both bag lists, then shows the one named by the button's LabelBagType number. Each
        // call also refreshes the item count caption, and the last call, for the list shown, sets
        // what it reads.
        ShowSaleRightPanel(eSalePanelBagScrollType.E_EQUIP, false);
        ShowSaleRightPanel(eSalePanelBagScrollType.E_GEM, false);

        //开启标签
        UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelBagType");
        if (uiLabelType != null)
            ShowSaleRightPanel((eSalePanelBagScrollType)(byte)int.Parse(uiLabelType.text), true);
        m_objLastClicBagTitleBtn = objBtn;
    }

    /// <summary>
    /// 刷新当前滚动面板的内容数量
    /// </summary>
    /// <param name="type"></param>
    private void RefreshScrollItemNumTip(eSalePanelBagScrollType type)
    {
        // Counts the bag's items of that kind against a fixed 80, so 12 gems show 12/80. The count
        // is the bag list's size, so it includes equipped equipment and empty gem stacks that
        // CreateBagItem leaves out.
        UILabel uilabelItemNum = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelItemNumTip");
        if (uilabelItemNum == null)
            return;
        if (type == eSalePanelBagScrollType.E_EQUIP)
        {
            uilabelItemNum.text = sysBag.itfItemMgr.GetListData(eItemType.Equip, false).Count.ToString() + "/80";
        }
        else if (type == eSalePanelBagScrollType.E_GEM)
        {
            uilabelItemNum.text = sysBag.itfItemMgr.GetListData(eItemType.Gem, false).Count.ToString() + "/80";
        }
    }

    /// <summary>
    /// 出售面板右侧背包滚动面板
    /// </summary>
    /// <param name="type"></param>
    /// <param name="bShow"></param>
    public void ShowSaleRightPanel(eSalePanelBagScrollType type, bool bShow)
    {
        if (type == eSalePanelBagScrollType.E_EQUIP)
        {
            m_objBagInfor_EquipPanel.SetActive(bShow);
        }
        else if (type == eSalePanelBagScrollType.E_GEM)
        {
            m_objBagInfor_DiamondPanel.SetActive(bShow);
        }

        //第一次显示
        if (bShow && !(m_bInitBagScrollPanel[(int)type]))
        {
            // The list is built only the first time it is shown. After that it is kept, patched by
            // item events or rebuilt by BtnBaseSort.
            ResetRightScrollView(type);
            m_bInitBagScrollPanel[(int)type] = true;
        }
        if (bShow)
            m_eShowBagMenueType = type;
        RefreshScrollItemNumTip(type);
    }

    /// <summary>
    /// 重新设置背包滚动面板元素
    /// </summary>
    /// <param name="type"></param>
    public void ResetRightScrollView(eSalePanelBagScrollType type)
    {
        UIScorllViewEx uiUIScorllViewTemp = null;
        List<AnyPlay.Item> listItemInfor = null;
        GameObject objItemTemp = null;
        // Takes the bag's current list of that kind and rebuilds the scroll view from it, with one
        // row per item that CreateBagItem accepts.
        if (type == eSalePanelBagScrollType.E_EQUIP)
        {
            listItemInfor = sysBag.itfItemMgr.GetListData(eItemType.Equip, false);
            uiUIScorllViewTemp = m_uiScorllBag_Equip;
            objItemTemp = m_objScrollBag_EquipTemp;
        }
        else if (type == eSalePanelBagScrollType.E_GEM)
        {
            listItemInfor = sysBag.itfItemMgr.GetListData(eItemType.Gem, false);
            uiUIScorllViewTemp = m_uiScorllBag_Diamond;
            objItemTemp = m_objScrollBag_DiamondTemp;
        }
        uiUIScorllViewTemp.ClearAllItem();
        int nIndex = 1;
        if (listItemInfor.Count > 0)
        {
            foreach (AnyPlay.Item child in listItemInfor)
            {
                if (CreateBagItem(nIndex, uiUIScorllViewTemp, child, objItemTemp))
                    ++nIndex;
            }
        }
    }

    /// <summary>
    /// 创建包裹内容元素
    /// </summary>
    public bool CreateBagItem(int nIndex, UIScorllViewEx uiUIScorllViewTemp, AnyPlay.Item child, GameObject objItemTemp)
    {
        //如果是装备
        if (child.itfItemType.Equals(eItemType.Equip) && sysBag.itfItemMgr.IsUseEquip(child))
        {
            // Equipment the player is wearing cannot be listed, so it gets no row.
            return false;
        }

        //如果是水晶
        if (child.itfItemType.Equals(eItemType.Gem))
        {
            int gemsum = ((Gem)child).itfDynPropert.ToInt(eGemDynPropert.OverlayNum);
            // A gem stack of 0 or less gets no row either.
            if (gemsum <= 0)
            {
                return false;
            }
        }

        // The delegate fills the row when the scroll view creates it: first the hidden id and
        // guid, then the icon, the frame and, for gems, the count.
        OnItemUpdateFucAutoInit init = (objItem) =>
        {
            UILabel uilabelSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
            if (uilabelSid == null)
                return;
            UILabel uilabelGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
            if (uilabelGuid == null)
                return;

            //数据设置
            if (child.itfItemType.Equals(eItemType.Equip))
            {
                // Equipment and gems read id and guid from their own property sets. LabelType is
                // never written here, so OnBagItemClick depends on the value the row template
                // already carries.
                uilabelSid.text = ((Equip)child).itfDataPropert.ToString(eEquipDataPropert.Index);
                uilabelGuid.text = ((Equip)child).itfDynPropert.ToString(eEquipDynPropert.GUID);
            }
            if (child.itfItemType.Equals(eItemType.Gem))
            {
                uilabelSid.text = ((Gem)child).itfDataPropert.ToString(eGemDataPropert.Index);
                uilabelGuid.text = ((Gem)child).itfDynPropert.ToString(eGemDynPropert.GUID);
            }

            ///外观显示
            UILabel uilabelNameIndex = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelItemName");
            if (uilabelNameIndex == null)
                return;
            UILabel uilabelSidIndex = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
            if (uilabelSidIndex == null)
                return;
            UILabel uilabelTypeIndex = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelType");
            if (uilabelTypeIndex == null)
                return;
            UISprite uiSpritePic = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpritePic");
            if (uiSpritePic == null)
                return;
            UISprite uiSpriteBgIndex = GuiManager.GetComponentOnParent<UISprite>(objItem, "Sprite");
            if (uiSpriteBgIndex == null)
                return;
            UILabel uilabelGuidIndex = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
            if (uilabelGuidIndex == null)
                return;

            //当前背包显示的道具
            if (child.itfItemType.Equals(eItemType.Equip))
            {
                // The table id just written into LabelSid is parsed back here to fetch the icon
                // and quality.
                Property<eEquipDataPropert> equipDataPptStr = DataManager.GetSingel().itfEquipDataPropert.GetProperty(int.Parse(uilabelSidIndex.text));
                uiSpritePic.gameObject.SetActive(true);
                uiSpritePic.spriteName = equipDataPptStr.ToString(eEquipDataPropert.Icon);
                if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.White)
                {
                    uiSpriteBgIndex.spriteName = "base_frame64";
                }
                else if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Green)
                {
                    uiSpriteBgIndex.spriteName = "base_frame63";
                }
                else if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Blue)
                {
                    uiSpriteBgIndex.spriteName = "base_frame62";
                }
                else if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Purple)
                {
                    uiSpriteBgIndex.spriteName = "base_frame61";
                }
                else if (equipDataPptStr.ToInt(eEquipDataPropert.Quality) == (int)eItemQuality.Unique)
                {
                    uiSpriteBgIndex.spriteName = "base_frame60";
                }
            }
            if (child.itfItemType.Equals(eItemType.Gem))
            {
                Property<eGemDataPropert> gemDataPptStr = DataManager.GetSingel().itfGemDataPropert.GetProperty(int.Parse(uilabelSidIndex.text));
                uiSpritePic.gameObject.SetActive(true);
                uiSpritePic.spriteName = gemDataPptStr.ToString(eGemDataPropert.Icon);

                // The count is read again from the bag by guid, rather than from the item captured
                // for the row.
                Gem gemcheck = sysBag.itfItemMgr.GetGem(uilabelGuidIndex.text);
                if (gemcheck == null)
                    return;
                UILabel uiLabelCount = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelCountNum");
                if (uiLabelCount != null)
                {
                    uiLabelCount.text = gemcheck.itfDynPropert.ToString(eGemDynPropert.OverlayNum);
                }

                if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.White)
                {
                    uiSpriteBgIndex.spriteName = "base_frame64";
                }
                else if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.Green)
                {
                    uiSpriteBgIndex.spriteName = "base_frame63";
                }
                else if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.Blue)
                {
                    uiSpriteBgIndex.spriteName = "base_frame62";
                }
                else if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.Purple)
                {
                    uiSpriteBgIndex.spriteName = "base_frame61";
                }
                else if (gemDataPptStr.ToInt(eGemDataPropert.Quality) == (int)eItemQuality.Unique)
                {
                    uiSpriteBgIndex.spriteName = "base_frame60";
                }

            }
        };
        uiUIScorllViewTemp.AddItemDelayEx(objItemTemp, init, "DefaultItem", null);
        return true;
    }

    /// <summary>
    ///排序
    /// </summary>
    public void BtnBaseSort()
    {
        // Sorts the bag data for whichever list is shown, then rebuilds that list from scratch.
        if (Global.GetSingel().itfMianPlayer != null && sysBag != null)
        {
            if (m_eShowBagMenueType == eSalePanelBagScrollType.E_EQUIP)
            {
                sysBag.itfItemMgr.SortEquipBaseRule();
                ResetRightScrollView(eSalePanelBagScrollType.E_EQUIP);
            }
            else if (m_eShowBagMenueType == eSalePanelBagScrollType.E_GEM)
            {
                sysBag.itfItemMgr.SortGemBaseRule();
                ResetRightScrollView(eSalePanelBagScrollType.E_GEM);
            }
        }
    }

    /// <summary>
    /// 点击背包列表道具，弹出提示面板
    /// </summary>
    /// <param name="objItem"></param>
    public void OnBagItemClick(GameObject objItem)
    {
        // Looks the item up in the bag by guid and opens its tip with a sale button handled by
        // OnTipsSaleBtnCallBack. LabelType 1 shows the equipment tip and 2 the gem tip.
        UILabel uilabelType = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelType");
        UILabel uilabelGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
        if (uilabelType != null && uilabelGuid != null)
        {
            if (uilabelType.text.CompareTo(string.Empty) == 0)
                return;
            //获取物品
            AnyPlay.Item item = null;
            item = sysBag.itfItemMgr.GetItem(uilabelGuid.text);
            if (item == null)
                return;
            if (int.Parse(uilabelType.text) == 1)
            {
                TipsPanel.GetSingel().Show(item, OnTipsSaleBtnCallBack, ShowTipSourcePanelType.E_SOURCE_ACHOUSE_SALE_Bag, ShowTipPanelType.E_TIP_EQUIP);
            }
            else if (int.Parse(uilabelType.text) == 2)
            {
                TipsPanel.GetSingel().Show(item, OnTipsSaleBtnCallBack, ShowTipSourcePanelType.E_SOURCE_ACHOUSE_SALE_Bag, ShowTipPanelType.E_TIP_DIAMOND);
            }
            // The row is remembered only after a tip was requested for an item the bag still
            // holds.
            m_objLastClickBagScrollItem = objItem;
        }
    }

    /// <summary>
    ///弹出选择面板以后，点击出售按钮
    /// </summary>
    public void OnTipsSaleBtnCallBack(TipBtnType type)
    {
        // Acts only on the tip's auction sale button, and works on the row remembered by
        // OnBagItemClick.
        if (type == TipBtnType.E_TIPBTN_AC_SALE)
        {
            UILabel uilabelType = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickBagScrollItem, "LabelType");
            if (int.Parse(uilabelType.text) == 1)
            {
                UILabel uilabelSid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickBagScrollItem, "LabelSid");
                if (uilabelSid == null)
                    return;
                Property<eEquipDataPropert> equipDataPptStr = DataManager.GetSingel().itfEquipDataPropert.GetProperty(int.Parse(uilabelSid.text));
                if (equipDataPptStr == null)
                    return;
                int nLv = equipDataPptStr.ToInt(eEquipDataPropert.NeedLevel);
                // Equipment needing a level below 20 cannot be listed: level 19 pops a message,
                // while level 20 opens the pop-up.
                if (nLv < 20)
                {
                    MessageBoxPanel.GetSingel().Pop("*<28623>*！", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                    return;
                }
                OpenSaleEquipPopPanel();
            }
            else if (int.Parse(uilabelType.text) == 2)
            {
                OpenSaleGemPopPanel();
            }
        }
    }

    // GEM的出售界面

    /// <summary>
    /// 打开出售框
    /// </summary>
    public void OpenSaleGemPopPanel()
    {
        m_objSaleGemPopTipPanel.SetActive(true);
        // The maximum sellable count is taken from the row's stack label, which item events keep
        // up to date.
        UILabel uilabelNamCount = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickBagScrollItem, "LabelCountNum");
        if (uilabelNamCount == null)
            return;
        UILabel uilabelNumSell = GuiManager.GetComponentOnParent<UILabel>(m_objSaleGemPopTipPanel, "LabelTotalNum");
        if (uilabelNumSell == null)
            return;
        uilabelNumSell.text = uilabelNamCount.text;

        // Preselects the first duration button, both as the toggle and as the recorded choice, so
        // a duration is set even if the player never picks one.
        GameObject objTime = GuiManager.GetPanelObj(m_objSaleGemPopTipPanel, "ButtonType1");
        if (objTime != null)
        {
            UIToggle uitoggle = objTime.GetComponent<UIToggle>();
            if (uitoggle != null)
                uitoggle.value = true;
            OnChoseGemSaleTimeClick(objTime);
        }
    }

    /// <summary>
    /// 出售加减
    /// </summary>
    /// <param name="obj"></param>
    public void OnSaleGemPopAddAndDelBtnClick(GameObject obj)
    {
        // LabelType 0 steps down and other values step up, keeping the count between 0 and the
        // stack size in LabelTotalNum.
        UILabel uilabelTotalNum = GuiManager.GetComponentOnParent<UILabel>(m_objSaleGemPopTipPanel, "LabelTotalNum");
        if (uilabelTotalNum == null)
            return;
        UILabel labelNum = GuiManager.GetComponentOnParent<UILabel>(m_objSaleGemPopTipPanel, "LabelNum");
        if (labelNum == null)
            return;
        UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelType");
        if (uiLabelType == null)
            return;

        if (int.Parse(uiLabelType.text) == 0)
        {
            if (int.Parse(labelNum.text) <= 0)
                return;
            labelNum.text = (int.Parse(labelNum.text) - 1).ToString();
        }
        else
        {
            if (int.Parse(labelNum.text) >= int.Parse(uilabelTotalNum.text))
                return;
            labelNum.text = (int.Parse(labelNum.text) + 1).ToString();
        }
    }

    /// <summary>
    /// 选择出售时间
    /// </summary>
    public void OnChoseGemSaleTimeClick(GameObject obj)
    {
        // Records the chosen duration button; its LabelType is read when the listing is confirmed.
        m_objLastClickSaleGemTime = obj;
    }

    /// <summary>
    /// 确认出售水晶
    /// </summary>
    public void OnOkSaleGemBtnClick()
    {
        // Checks run in order: price present, price at least 10, quantity above 0 and not above
        // the stack, gold at least 1000. The first failure pops a message and stops. A price of 8
        // is refused; a price of 50 for 3 of 5 gems with 1500 gold is sent.
        UIInput uiinputPrice = GuiManager.GetComponentOnParent<UIInput>(m_objSaleGemPopTipPanel, "Input");
        if (uiinputPrice == null)
            return;
        UILabel labelNumMax = GuiManager.GetComponentOnParent<UILabel>(m_objSaleGemPopTipPanel, "LabelTotalNum");
        if (labelNumMax == null)
            return;
        UILabel labelNum = GuiManager.GetComponentOnParent<UILabel>(m_objSaleGemPopTipPanel, "LabelNum");
        if (labelNum == null)
            return;
        UILabel labelGuidGem = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickBagScrollItem, "LabelGuid");
        if (labelGuidGem == null)
            return;
        UILabel labelTag = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickSaleGemTime, "LabelType");
        if (labelTag == null)
            return;

        //数据合法性
        //单价的数据
        if (uiinputPrice.value == string.Empty)
        {
            MessageBoxPanel.GetSingel().Pop("*<28562>*！", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            return;
        }
        if (int.Parse(uiinputPrice.value) < 10)
        {
            MessageBoxPanel.GetSingel().Pop("*<28553>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            return;
        }

        //数量的合法性
        if (int.Parse(labelNum.text) <= 0)
        {
            MessageBoxPanel.GetSingel().Pop("*<28574>*！", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            return;
        }

        if (int.Parse(labelNum.text) > int.Parse(labelNumMax.text))
        {
            MessageBoxPanel.GetSingel().Pop("*<28574>*！", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            return;
        }

        //手续费判定
        int nGold = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Gold.ToString()).ToString());
        if (nGold < 1000)
        {
            MessageBoxPanel.GetSingel().Pop("*<28563>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            return;
        }

        //出售请求
        int nPrice = int.Parse(uiinputPrice.value);
        // The request carries kind code 3, the bag guid, the unit price, the quantity and the
        // duration button's LabelType number; OnReceiveSaleSuccessMsgCallBack handles the reply.
        sysAcHouse.SendSaleItemMsg(OnReceiveSaleSuccessMsgCallBack, 3, labelGuidGem.text, nPrice, int.Parse(labelNum.text), int.Parse(labelTag.text));
    }

    /// <summary>
    /// 收到出售成功的回调
    /// </summary>
    /// <param name="goods"></param>
    public void OnReceiveSaleSuccessMsgCallBack(DBVendueGoods goods)
    {
        // Appends the new listing after the current rows instead of reloading the list, so with 4
        // rows it is created as number 5. It then refreshes the listing count.
        int nIndex = m_uiScorllSaleList.itfItemNum + 1;
        CreateSaleItem(nIndex, m_uiScorllSaleList, goods, m_objScrollSaleListItemTemp);
        RefreshSaleNumTip();
        // Both pop-ups are reset, whichever one was used. The explicit hides afterwards cover a
        // reset that returned early because a widget was not found.
        OnCloseSaleGemPopPanelClick();
        OnCloseSaleEquipPopPanelClick();
        m_objSaleGemPopTipPanel.SetActive(false);
        m_objSaleEquipPopTipPanel.SetActive(false);
    }

    /// <summary>
    /// 别人购买物品
    /// </summary>
    /// <param name="strGuid"></param>
    public void ReceiveOtherBuyItemCallBack(string strGuid, int num)
    {
        UIScorllViewEx uiUIScorllViewTemp = null;
        uiUIScorllViewTemp = m_uiScorllSaleList;
        // Another player bought from one of this player's listings. The row's count drops by the
        // quantity bought, and a listing that reaches 0 loses its row and its countdown entry, so
        // 3 listed and 3 bought removes it.
        UIGrid objGrid = GuiManager.GetComponentOnParent<UIGrid>(uiUIScorllViewTemp.gameObject, "Grid");
        if (objGrid == null)
            return;
        foreach (Transform child in objGrid.gameObject.transform)
        {
            UILabel uilabelGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
            if (uilabelGuid != null && (uilabelGuid.text.CompareTo(strGuid) == 0))
            {
                UILabel uilabelNum = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelNum");
                if (uilabelNum == null)
                    return;
                int nNum = int.Parse(uilabelNum.text);
                nNum = nNum - num;
                if (nNum <= 0)
                {
                    //直接从列表里删除
                    GameObject.Destroy(child.gameObject);
                    m_dicSaleListCounstDown.Remove(strGuid);
                    break;
                }
                else
                {
                    uilabelNum.text = nNum.ToString();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 接受到道具删除的事件通知
    /// </summary>
    /// <param name="baseEvent"></param>
    public void OnReceiveItemDelChangeEvent(tagBaseEvent baseEvent)
    {
        tagPlayerItemDestory evt = baseEvent as tagPlayerItemDestory;
        if (evt == null)
            return;
        // When the main player loses an item, its bag row is hidden rather than destroyed, the
        // grid is laid out again, and the count caption is redrawn from the bag. Only the list
        // matching the item's kind is searched.
        if (evt.playerTarget != null && evt.playerTarget.itfMianPlayer)
        {
            if (evt.eType == eItemType.Gem)
            {
                //删除当前物品栏里物品
                GameObject objItemGrid = GuiManager.GetPanelObj(m_uiScorllBag_Diamond.gameObject, "Grid");
                if (objItemGrid == null)
                    return;
                foreach (Transform child in objItemGrid.transform)
                {
                    UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                    if (uiLabelGuid == null)
                        return;

                    if (evt.strItemGuid.CompareTo(uiLabelGuid.text) == 0)
                    {
                        // The first matching row is hidden. A row without a guid label ends the
                        // method before the reposition.
                        child.gameObject.SetActive(false);
                        break;
                    }
                }
                UIGrid uiGrid = objItemGrid.GetComponent<UIGrid>();
                if (uiGrid != null)
                {
                    uiGrid.Reposition();
                }
                RefreshScrollItemNumTip(eSalePanelBagScrollType.E_GEM);
            }

            if (evt.eType == eItemType.Equip)
            {
                //删除当前物品栏里物品
                GameObject objItemGrid = GuiManager.GetPanelObj(m_uiScorllBag_Equip.gameObject, "Grid");
                if (objItemGrid == null)
                    return;
                foreach (Transform child in objItemGrid.transform)
                {
                    UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                    if (uiLabelGuid == null)
                        return;

                    if (evt.strItemGuid.CompareTo(uiLabelGuid.text) == 0)
                    {
                        child.gameObject.SetActive(false);
                        break;
                    }
                }
                UIGrid uiGrid = objItemGrid.GetComponent<UIGrid>();
                if (uiGrid != null)
                {
                    uiGrid.Reposition();
                }
                RefreshScrollItemNumTip(eSalePanelBagScrollType.E_EQUIP);
            }
        }

    }
    #endregion

    /// <summary>
    /// 下架物品
    /// </summary>
    /// <param name="obj"></param>
    public void OnTakeDownSaleItemBtnClick(GameObject obj)
    {
        // The take-down button sits under its row, whose guid is sent;
        // ReceiveSaleItemTakeDownCallBack removes the row when the reply arrives.
        UILabel labelguid = GuiManager.GetComponentOnParent<UILabel>(obj.transform.parent.gameObject, "LabelGuid");
        if (labelguid == null)
            return;

        sysAcHouse.SendSaleItemTakeDownMsg(ReceiveSaleItemTakeDownCallBack, labelguid.text);
    }

    //回调
    public void ReceiveSaleItemTakeDownCallBack(string strGuid)
    {
        // Also used for automatic take-downs at countdown zero. It destroys the matching row, lays
        // the grid out on the next frame, and redraws the count. It then drops the guid from the
        // system's countdown collection and from the local label map.
        UnityEngine.GameObject objItemGrid = GuiManager.GetPanelObj(m_uiScorllSaleList.gameObject, "Grid");
        if (objItemGrid == null)
            return;
        foreach (UnityEngine.Transform child in objItemGrid.transform)
        {
            UILabel uilabelGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
            if (uilabelGuid == null)
                return;
            if (strGuid.CompareTo(uilabelGuid.text) == 0)
            {
                GameObject.Destroy(child.gameObject);
                break;
            }
        }
        StartCoroutine(WaitResetScrollGrid(m_uiScorllSaleList));
        RefreshSaleNumTip();
        sysAcHouse.itfCounstDown.Remove(strGuid);
        m_dicSaleListCounstDown.Remove(strGuid);
    }

    /// <summary>
    /// 全部下架
    /// </summary>
    public void OnAllTakeDownBtnClick()
    {
        // There is nothing to take down when the player has no listings.
        if (sysAcHouse.itfListSaleGoodsInfor.Count <= 0)
            return;
        sysAcHouse.SendSaleItemAllTakeDownMsg(ReceiveAllTakDown);
    }

    //回调
    public void ReceiveAllTakDown()
    {
        // Empties the list and both countdown collections together.
        m_uiScorllSaleList.ClearAllItem();
        RefreshSaleNumTip();
        sysAcHouse.itfCounstDown.Clear();
        m_dicSaleListCounstDown.Clear();
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    public void OnCloseSaleGemPopPanelClick()
    {
        // Resets the price input, the look of the three duration buttons, the quantity and the
        // recorded duration, then hides the pop-up. If the input or the quantity label is not
        // found, it returns early and the pop-up stays open.
        UIInput uiinputPriceSell = GuiManager.GetComponentOnParent<UIInput>(m_objSaleGemPopTipPanel, "Input");
        if (uiinputPriceSell == null)
            return;
        uiinputPriceSell.value = string.Empty;

        UILabel uilabelNumAdd = GuiManager.GetComponentOnParent<UILabel>(m_objSaleGemPopTipPanel, "LabelNum");
        if (uilabelNumAdd == null)
            return;

        //出售时间
        for (int i = 0; i != 3; ++i)
        {
            // The duration buttons are named ButtonType1 to ButtonType3.
            GameObject objTic = GuiManager.GetPanelObj(m_objSaleGemPopTipPanel, "ButtonType" + (i + 1).ToString());
            if (objTic != null)
            {
                GameObject objTicLight = GuiManager.GetPanelObj(objTic, "BackgroundLight");
                if (objTicLight != null)
                {
                    objTicLight.SetActive(false);
                }
                GameObject objTicbg = GuiManager.GetPanelObj(objTic, "Background");
                if (objTicbg != null)
                {
                    objTicbg.SetActive(true);
                }

                UILabel uilabelTic = GuiManager.GetComponentOnParent<UILabel>(objTic, "Label");
                if (uilabelTic != null)
                {
                    uilabelTic.color = NONE;
                }
            }
        }

        uilabelNumAdd.text = "0";
        m_objLastClickSaleGemTime = null;
        m_objSaleGemPopTipPanel.SetActive(false);
    }

    #region EQUIP的出售界面

    /// <summary>
    /// 打开出售框
    /// </summary>
    public void OpenSaleEquipPopPanel()
    {
        // Same as the gem pop-up but without a quantity: the first duration is preselected and
        // recorded.
        m_objSaleEquipPopTipPanel.SetActive(true);

        GameObject objTime = GuiManager.GetPanelObj(m_objSaleEquipPopTipPanel, "ButtonType1");
        if (objTime != null)
        {
            UIToggle uitoggle = objTime.GetComponent<UIToggle>();
            if (uitoggle != null)
                uitoggle.value = true;
            OnChoseEquipSaleTimeClick(objTime);
        }
    }

    /// <summary>
    /// 选择出售时间
    /// </summary>
    public void OnChoseEquipSaleTimeClick(GameObject obj)
    {
        // Records the chosen equipment duration button for OnOkSaleEquipBtnClick.
        m_objLastClickSaleEquipTime = obj;
    }

    /// <summary>
    /// 确认出售装备
    /// </summary>
    public void OnOkSaleEquipBtnClick()
    {
        // Checks that a price is present, that it is at least 10, and that gold is at least 1000.
        // No quantity is involved, since one item is listed.
        UIInput uiinputPrice = GuiManager.GetComponentOnParent<UIInput>(m_objSaleEquipPopTipPanel, "Input");
        if (uiinputPrice == null)
            return;
        UILabel labelGuidEquip = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickBagScrollItem, "LabelGuid");
        if (labelGuidEquip == null)
            return;
        UILabel labelTag = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickSaleEquipTime, "LabelType");
        if (labelTag == null)
            return;

        //数据合法性
        //单价的数据
        if (uiinputPrice.value == string.Empty)
        {
            MessageBoxPanel.GetSingel().Pop("*<28562>*！", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            return;
        }
        if (int.Parse(uiinputPrice.value) < 10)
        {
            MessageBoxPanel.GetSingel().Pop("*<28553>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            return;
        }

        //手续费判定
        int nGold = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Gold.ToString()).ToString());
        if (nGold < 1000)
        {
            MessageBoxPanel.GetSingel().Pop("*<28563>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            return;
        }

        //出售请求
        int nPrice = int.Parse(uiinputPrice.value);
        // Kind code 2 and a fixed quantity of 1 set this request apart from the gem request.
        sysAcHouse.SendSaleItemMsg(OnReceiveSaleSuccessMsgCallBack, 2, labelGuidEquip.text, nPrice, 1, int.Parse(labelTag.text));
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    public void OnCloseSaleEquipPopPanelClick()
    {
        // Resets the duration buttons and the price input, then hides the pop-up; if the input is
        // not found, it returns early and the pop-up stays open.
        UIInput uiinputPriceSell = GuiManager.GetComponentOnParent<UIInput>(m_objSaleEquipPopTipPanel, "Input");
        if (uiinputPriceSell == null)
            return;
        //出售时间
        for (int i = 0; i != 3; ++i)
        {
            GameObject objTic = GuiManager.GetPanelObj(m_objSaleEquipPopTipPanel, "ButtonType" + (i + 1).ToString());
            if (objTic != null)
            {
                GameObject objTicLight = GuiManager.GetPanelObj(objTic, "BackgroundLight");
                if (objTicLight != null)
                {
                    objTicLight.SetActive(false);
                }
                GameObject objTicbg = GuiManager.GetPanelObj(objTic, "Background");
                if (objTicbg != null)
                {
                    objTicbg.SetActive(true);
                }

                UILabel uilabelTic = GuiManager.GetComponentOnParent<UILabel>(objTic, "Label");
                if (uilabelTic != null)
                {
                    uilabelTic.color = NONE;
                }
            }
        }
        uiinputPriceSell.value = string.Empty;
        m_objLastClickSaleEquipTime = null;
        m_objSaleEquipPopTipPanel.SetActive(false);
    }
    #endregion
    #endregion

    /// <summary>
    /// 关闭拍卖行面板
    /// </summary>
    public void OnCloseActionHousePanelBtnClick()
    {
        // Shows the main panel and hides this one through the GUI manager, by panel name.
        GuiManager.GetSingel().ShowPanelObj("MainPanel", true, false, true);
        GuiManager.GetSingel().ShowPanelObj("ActionHousePanel", false, true, true);
    }
}
