/*
 * Drives a two-tab gem screen: a mix tab places up to three stacks of one gem kind as materials
 * for a higher gem, and a mosaic tab sets gems into equipment holes or takes them out. Start
 * resolves the bag and gem mix/mosaic systems, caches widgets, selects the first tab and
 * subscribes to item and player property events that keep the gem and equipment scroll lists in
 * step with the bag. Selections are kept in two places: GUID and Sid text labels on widgets, and
 * the mix/mosaic system's properties, which are set before each Send…Msg call. Tip panel callbacks
 * come back here and read the last clicked row from fields, so a row must be clicked before its
 * callback can act. Closing, or leaving for the shop, clears the selection held in the system.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AnyPlay;

/// <summary>
/// Both tabs share one gem scroll container and one equipment scroll container; most handlers find
/// a row by walking the container's Grid children and comparing each LabelGuid text with a GUID.
/// </summary>
public class GemMixAndMosaicPanel : BasePanel
{
    /// <summary>
    /// One flag per main panel type, indexed by the enum value cast to int and set the first time
    /// ShowMainPanel shows that panel; InitPanel sizes it to three entries.
    /// </summary>
    private bool[] m_bInitRestryPanel;
    private GameObject m_objGemMixPanel;                            //宝石合成面板
    private GameObject m_objGemMosaicPanel;                         //宝石镶嵌面板
    private GameObject m_objLastClickMainTitleBtn;                  //最近一次点击左边标题按钮
    private GameObject m_objLastClicMosaicTitleBtn;                 //最近一次点击右边标题按钮

    /*公用*/
    private UIScorllViewEx m_uiScorllViewEquip;                     //装备道具操作容器层
    private UIScorllViewEx m_uiScorllViewGem;                       //宝石道具操作容器层
    private GameObject m_objScrollViewEquipItemTemp;                //滚动条装备模版框管理对象
    private GameObject m_objScrollViewGemItemTemp;                  //滚动条宝石模版框管理对象

    /*镶嵌*/
    private GameObject m_objMosaicEquipScrollPanel;                  //镶嵌面板装备层
    private GameObject m_objMosaicGemScrollPanel;                   //镶嵌面板宝石层
    /// <summary>
    /// One flag per scroll list type, indexed like m_bInitRestryPanel; once a flag is set,
    /// ShowMosaicPanel stops rebuilding that list, so after that only sorting and item events
    /// change it.
    /// </summary>
    private bool[] m_bInitMosaicScrollPanel;
    private BagEntitySys sysBag;
	private GemMixAndMosaicEntitySys sysMixAndMosaic;
    /// <summary>
    /// Gem row the player clicked last; OnGemTipBtnClickCallBack, OnMaterialsBtnClickCallBack and
    /// OnTipTakeInClickUpdatePanel read its labels after the tip panel answers.
    /// </summary>
    private GameObject m_objLastClickGemItem;
    /// <summary>
    /// Hole slot clicked last in the mosaic operator area; its LabelGuid and LabelSid feed the gem
    /// remove request.
    /// </summary>
    private GameObject m_objLastClickMosaicHoleItem;
    /// <summary>
    /// Equipment row or worn slot clicked last in any of the three equipment click handlers;
    /// OnEquipTipCallBack takes the target equipment GUID from it.
    /// </summary>
    private GameObject m_objLastClickMosaicEquipItem;


    //宝石合成面板相关变量
    private int m_nClickOverLayNum;                                 //最近一次点击的宝石叠加层数
    /// <summary>
    /// Its LabelSid holds the config id of the result gem; OnMixShowItemClick opens a tip from that
    /// id.
    /// </summary>
    private GameObject m_nGemMixFinalAreaItem;                       //宝石合成面板最终合成区域子Item
    private GameObject m_nEquipMosaicFinalAreaItem;                  //操作区域右侧镶嵌最终装备区域模块
    private GameObject m_objButtonMaterials;                        //材料框Item
    private GameObject m_objMixButton;                              //合成按钮
    private GameObject m_objFastMixButton;                          //快速合成按钮（钻石）
    private GameObject m_objMixButtonNot;                           //合成按钮
    private GameObject m_objFastMixButtonNot;                       //快速合成按钮（钻石）

    //宝石镶嵌面板相关变量
    private Color NONE = new Color(1, 1, 1);
    private Color WHITE = new Color(0.184F, 0.125F, 0.094F);
    private Color GREEN = new Color(0, 0.471F, 0.247F);
    private Color BLUE = new Color(0, 0.443F, 0.808F);
    private Color PURPLE = new Color(0.38F, 0.153F, 0.62F);
    private Color GOLD = new Color(0.953F, 0.282F, 0.004F);

    /// <summary>
    /// Which list is visible, recorded by the two title click handlers; BtnBaseSort sorts and
    /// rebuilds only this list.
    /// </summary>
    private eGemMix_MosaicScrollType m_eShowScrollType;
    private GameObject m_objObjPropertyInfor;                   //角色属性窗口
    private UILabel uiGold;                                     //金币
    private UILabel uiDiamond;                                  //钻石
    private UILabel uiAiXin;
    private UILabel uiActivity;
    /// <summary>
    /// Filled by the server reply that Start requests through SendGetNeddDiamondMsg.
    /// </summary>
    private int m_nFastMixDiamond;                              //快速合成花费钻石数量

    /// <summary>
    /// Start reads it once to pick the first tab. Every title click then updates it, so tip
    /// callbacks and item events act on the tab that is visible.
    /// </summary>
    private eGemMix_MosaicType m_eShowPanelType = eGemMix_MosaicType.E_MIX;                                  //显示哪个面板(第一次初始化的时候)
    /// <summary>
    /// Scratch list of row GUIDs, filled and cleared within a single call of OnBuyGemBtnClick or
    /// OnClosePanlBtnClick.
    /// </summary>
    private List<string> strList = new List<string>();

    /// <summary>
    /// Takes effect only if set before Start runs, because Start passes the stored value to
    /// ClickBtnMainTitel once.
    /// </summary>
    public eGemMix_MosaicType itfFirstShowpanel
    {
        get
        {
            return m_eShowPanelType;
        }
        set
        {
            m_eShowPanelType = value;
        }
    }

    // Use this for initialization
    void Start() {
        // Both systems must resolve. If either is missing, Start returns before any widget caching
        // or event subscription and the panel stays as laid out.
        sysBag = (Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys);
        if (sysBag == null)
        {
            return;
        }
		
		sysMixAndMosaic = (Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_GEMMIX_MOSAIC) as GemMixAndMosaicEntitySys);
		if (sysMixAndMosaic == null)
        {
            return;
        }

		// InitPanel must run first: the header labels, panels and buttons used by the following
		// calls are cached only there.
		InitPanel();
        // Fills the gold, diamond, love and mobility header from the main player's properties.
        RefreshRolePropertyInfor();		
        // Selects the starting tab through the same path as a user click, which shows the panel
        // and fills its list.
        ClickBtnMainTitel(m_eShowPanelType);
        // The reply arrives through OnGemMixPanelOpenSuccess.
        sysMixAndMosaic.SendGetNeddDiamondMsg(OnGemMixPanelOpenSuccess);           //界面打开预先获取快速宝石合成需要钻石数量

        if (Global.GetSingel().itfMianPlayer != null)
        {
            // Each subscription is removed in OnDestroy, and each handler ignores events that are
            // not about the main player.
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DESTORY, OnReceiveItemDelChangeEvent, false);
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_CREATE, OnReceiveItemCreatChangeEvent, false);
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveItemNumChangeEvent, false);
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent, false);
        }
    }

    /// <summary>
    /// Callback for the request sent in Start; stores the diamond amount as received.
    /// </summary>
    public void OnGemMixPanelOpenSuccess(int Diamond)
    {
        m_nFastMixDiamond = Diamond;
    }

    public void OnDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        // Only gold, diamond, love and mobility changes on the main player redraw the header; any
        // other property change is ignored.
        tagEntityDynPropertChange tempEvent = baseEvent as tagEntityDynPropertChange;
        if (tempEvent.entityTarget == Global.GetSingel().itfMianPlayer)
        {
            if (tempEvent.eType.Equals(ePlayerDynPropert.Gold) || tempEvent.eType.Equals(ePlayerDynPropert.Diamond) || tempEvent.eType.Equals(ePlayerDynPropert.Love) || tempEvent.eType.Equals(ePlayerDynPropert.Mobility))
            {
                RefreshRolePropertyInfor();
            }
        }

    }

    public void OnReceiveItemDelChangeEvent(tagBaseEvent baseEvent)
    {
        // When a gem is removed, its row is hidden rather than destroyed and the grid is laid out
        // again so the gap closes. When equipment is removed, the mosaic area is refreshed
        // instead.
        tagPlayerItemDestory tempEvent = baseEvent as tagPlayerItemDestory;      //整个背包只有一个事件，用于删除对象
        if (tempEvent != null)
        {
            if (tempEvent.playerTarget != null)                                  //如果是用户对象，则处理
            {
                if (tempEvent.playerTarget.itfMianPlayer)
                {
                    //如果是宝石物品类型则显示宝石装备
                    if (tempEvent.eType == eItemType.Gem)
                    {
                        //查找宝石背包列表
                        GameObject objMixScrollGrid = GuiManager.GetPanelObj(m_uiScorllViewGem.gameObject, "Grid");
                        if (objMixScrollGrid == null)
                        {
                            return;
                        }
                        foreach (Transform child in objMixScrollGrid.transform)
                        {
                            // A row with no LabelGuid label stops the whole handler, which then
                            // skips the reposition and the count refresh.
                            UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                            if (uiLabelGuid == null)
                            {
                                return;
                            }
                            if (tempEvent.strItemGuid.CompareTo(uiLabelGuid.text) == 0)
                            {
                                child.gameObject.SetActive(false);
                                break;
                            }
                        }
                        UIGrid objGemGrid = GuiManager.GetComponentOnParent<UIGrid>(m_uiScorllViewGem.gameObject, "Grid");
                        if (objGemGrid == null)
                        {
                            return;
                        }
                        // Reposition lays out the active rows again after the hidden row drops
                        // out.
                        objGemGrid.Reposition();
                        // The count tip reads the bag list, not the rows, so it shows the new list
                        // size.
                        RefreshScrollItemNumTip(eGemMix_MosaicScrollType.E_GEM);
                    }

                    if (tempEvent.eType == eItemType.Equip)
                    {
                        // Any equipment change redraws the mosaic operator area and the row or
                        // worn slot of the selected target equipment.
                        OnReceiveServerMosaciGemSuccessCallBack();
                    }                    
                }
            }
        }
    }

    public void OnReceiveItemCreatChangeEvent(tagBaseEvent baseEvent)
    {
        // A new gem stack is added as a row, then the mix selection is reset, because the material
        // slots may no longer match the bag.
        tagPlayerItemCreate tempEvent = baseEvent as tagPlayerItemCreate;      //整个背包只有一个事件，用于创建
        if (tempEvent != null)
        {
            if (tempEvent.playerTarget != null)                                  //如果是用户对象，则处理
            {
                if (tempEvent.playerTarget.itfMianPlayer)
                {
                    //如果是宝石物品类型则显示宝石装备
                    if (tempEvent.eType == eItemType.Gem)
                    {
                        // Index is one past the container's itfItemNum. CreateItem adds nothing
                        // for a stack whose overlay count is 0 or less.
                        int nIndex = m_uiScorllViewGem.itfItemNum + 1;
                        CreateItem(nIndex, m_uiScorllViewGem, tempEvent.itemTarget, m_objScrollViewGemItemTemp);
                        WaitRefreshGemScrollViewPanelProperty();
                        RefreshScrollItemNumTip(eGemMix_MosaicScrollType.E_GEM);
                    }

                    if (tempEvent.eType == eItemType.Equip)
                    {
                        OnReceiveServerMosaciGemSuccessCallBack();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears the mix selection, but only while the mix tab is visible. The material row loses its
    /// dark overlay, the result area and the three material slots are emptied, the system's
    /// material and result fields are reset, and the buttons go back to grey.
    /// OnReceiveItemNumChangeEvent repeats the same sequence inline.
    /// </summary>
    public void WaitRefreshGemScrollViewPanelProperty()
    {
        if (m_eShowPanelType == eGemMix_MosaicType.E_MIX)
        {
            UISprite uiMixFinalAreaSprite = GuiManager.GetComponentOnParent<UISprite>(m_nGemMixFinalAreaItem, "SpritePic");
            UILabel uiMixFinalAreaNumLabel = GuiManager.GetComponentOnParent<UILabel>(m_nGemMixFinalAreaItem, "LabelOwnNum");
            UILabel uiMixFinalAreaUniqueLabel = GuiManager.GetComponentOnParent<UILabel>(m_nGemMixFinalAreaItem, "LabelGuid");
            UILabel uiMixFinalAreaSid = GuiManager.GetComponentOnParent<UILabel>(m_nGemMixFinalAreaItem, "LabelSid");
            // All four result area labels must exist; otherwise nothing is cleared, not even the
            // system fields.
            if (uiMixFinalAreaSprite == null || uiMixFinalAreaNumLabel == null || uiMixFinalAreaUniqueLabel == null || uiMixFinalAreaSid == null)
            {
                return;
            }

            //遍历所有背包数据进行比对然后处理界面数据
            GameObject objMixScrollGrid = GuiManager.GetPanelObj(m_uiScorllViewGem.gameObject, "Grid");
            if (objMixScrollGrid == null)
            {
                return;
            }
            foreach (Transform child in objMixScrollGrid.transform)
            {
                UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (uiLabelGuid == null)
                {
                    return;
                }
                // Finds the row that is the current material; its dark overlay marks it as taken
                // in.
                if (uiLabelGuid.text.CompareTo(sysMixAndMosaic.itfGemMixMaterialsGuid) == 0)
                {
                    UISprite uiSpriteDark = GuiManager.GetComponentOnParent<UISprite>(child.gameObject, "SpriteDark");
                    if (uiSpriteDark == null)
                    {
                        return;
                    }

                    uiSpriteDark.gameObject.SetActive(false);
                    break;
                }
            }

            //清空合成区域数据
            uiMixFinalAreaSprite.gameObject.SetActive(false);
            uiMixFinalAreaNumLabel.text = string.Empty;
            uiMixFinalAreaUniqueLabel.text = string.Empty;
            uiMixFinalAreaSid.text = string.Empty;

            //清空所有属性
            sysMixAndMosaic.itfFinalMixGemGuid = string.Empty;           //合成宝石最终界面
            sysMixAndMosaic.itfGemMixMaterialsGuid = string.Empty;       //材料宝石物品唯一ID
            sysMixAndMosaic.itfGemMixMaterialsSid = 0;                   //材料宝石物品配置ID

            //清空合成界面
            for (int i = 0; i != 3; ++i)
            {
                // Material slots are named GemMixMaterials1 to GemMixMaterials3.
                GameObject objMaterialsParent = GuiManager.GetPanelObj(m_objGemMixPanel, "GemMixMaterials" + (i + 1).ToString());
                if (objMaterialsParent != null)
                {
                    UISprite uiMaterialsSprite = GuiManager.GetComponentOnParent<UISprite>(objMaterialsParent, "SpritePic");
                    UILabel uilabelGuid = GuiManager.GetComponentOnParent<UILabel>(objMaterialsParent, "LabelGuid");
                    if (uiMaterialsSprite != null && uilabelGuid != null)
                    {
                        uiMaterialsSprite.gameObject.SetActive(false);
                        uilabelGuid.text = string.Empty;
                    }
                }
            }

            // With the material GUID now empty, both buttons show their grey variants.
            updateMixBtnState();
        }
    }

    public void OnReceiveItemNumChangeEvent(tagBaseEvent baseEvent)
    {
        // Updates the shown stack count of the changed gem row. In the mix tab it then drops the
        // current material selection, so the slots are rebuilt from scratch on the next pick.
        tagEntityItemDynPropertChange tempEvent = baseEvent as tagEntityItemDynPropertChange;      //整个背包只有一个事件，用于修改宝石数量
        if (tempEvent != null)
        {
            if (tempEvent.entityTarget.itfMianPlayer)
            {
                if (tempEvent.itemType == eItemType.Gem)
                {
                    GameObject objMixScrollGrid = GuiManager.GetPanelObj(m_uiScorllViewGem.gameObject, "Grid");
                    if (objMixScrollGrid == null)
                    {
                        return;
                    }
                    //遍历所有背包数据进行比对修改宝石宝石叠加数量
                    foreach (Transform child in objMixScrollGrid.transform)
                    {
                        UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                        if (uiLabelGuid == null)
                        {
                            return;
                        }
                        // The row is matched by the gem's GUID, and its LabelOverLay gets the new
                        // OverlayNum text.
                        if ((tempEvent.itemTarget as Gem).itfDynPropert.ToString(eGemDynPropert.GUID).CompareTo(uiLabelGuid.text) == 0)
                        {
                            UILabel uiLabelOverLayNum = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelOverLay");
                            if (uiLabelOverLayNum != null)
                            {
                                uiLabelOverLayNum.text = (tempEvent.itemTarget as Gem).itfDynPropert.ToString(eGemDynPropert.OverlayNum);
                            }
                            break;
                        }
                    }

                    // This block repeats WaitRefreshGemScrollViewPanelProperty step for step.
                    if (m_eShowPanelType == eGemMix_MosaicType.E_MIX)
                    {
                        UISprite uiMixFinalAreaSprite = GuiManager.GetComponentOnParent<UISprite>(m_nGemMixFinalAreaItem, "SpritePic");
                        UILabel uiMixFinalAreaNumLabel = GuiManager.GetComponentOnParent<UILabel>(m_nGemMixFinalAreaItem, "LabelOwnNum");
                        UILabel uiMixFinalAreaUniqueLabel = GuiManager.GetComponentOnParent<UILabel>(m_nGemMixFinalAreaItem, "LabelGuid");
                        UILabel uiMixFinalAreaSid = GuiManager.GetComponentOnParent<UILabel>(m_nGemMixFinalAreaItem, "LabelSid");
                        if (uiMixFinalAreaSprite == null || uiMixFinalAreaNumLabel == null || uiMixFinalAreaUniqueLabel == null || uiMixFinalAreaSid == null)
                        {
                            return;
                        }

                        //遍历所有背包数据进行比对然后处理界面数据
                        GameObject objMixScrollGridChild = GuiManager.GetPanelObj(m_uiScorllViewGem.gameObject, "Grid");
                        if (objMixScrollGridChild == null)
                        {
                            return;
                        }
                        foreach (Transform child in objMixScrollGridChild.transform)
                        {
                            UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                            if (uiLabelGuid == null)
                            {
                                return;
                            }
                            if (uiLabelGuid.text.CompareTo(sysMixAndMosaic.itfGemMixMaterialsGuid) == 0)
                            {
                                UISprite uiSpriteDark = GuiManager.GetComponentOnParent<UISprite>(child.gameObject, "SpriteDark");
                                if (uiSpriteDark == null)
                                {
                                    return;
                                }

                                uiSpriteDark.gameObject.SetActive(false);
                                break;
                            }
                        }

                        //清空合成区域数据
                        uiMixFinalAreaSprite.gameObject.SetActive(false);
                        uiMixFinalAreaNumLabel.text = string.Empty;
                        uiMixFinalAreaUniqueLabel.text = string.Empty;
                        uiMixFinalAreaSid.text = string.Empty;

                        //清空所有属性
                        sysMixAndMosaic.itfFinalMixGemGuid = string.Empty;           //合成宝石最终界面
                        sysMixAndMosaic.itfGemMixMaterialsGuid = string.Empty;       //材料宝石物品唯一ID
                        sysMixAndMosaic.itfGemMixMaterialsSid = 0;         //材料宝石物品配置ID

                        //清空合成界面
                        for (int i = 0; i != 3; ++i)
                        {
                            GameObject objMaterialsParent = GuiManager.GetPanelObj(m_objGemMixPanel, "GemMixMaterials" + (i + 1).ToString());
                            if (objMaterialsParent != null)
                            {
                                UISprite uiMaterialsSprite = GuiManager.GetComponentOnParent<UISprite>(objMaterialsParent, "SpritePic");
                                UILabel uilabelGuid = GuiManager.GetComponentOnParent<UILabel>(objMaterialsParent, "LabelGuid");
                                if (uiMaterialsSprite != null && uilabelGuid != null)
                                {
                                    uiMaterialsSprite.gameObject.SetActive(false);
                                    uilabelGuid.text = string.Empty;
                                }
                            }
                        }

                        updateMixBtnState();
                    }                    

                    // Runs in both tabs after any gem count change.
                    RefreshScrollItemNumTip(eGemMix_MosaicScrollType.E_GEM);
                }

                if (tempEvent.itemType == eItemType.Equip)
                {
                    // Gem counts inside equipment are redrawn by the mosaic success path.
                    OnReceiveServerMosaciGemSuccessCallBack();
                }   
            }
        }
    }

    /// <summary>
    /// 等待Grid管理对象更新后刷新宝石背包界面所有选中框属性
    /// </summary>
    /// <returns></returns>
    IEnumerator WaitRefreshGemScrollViewPanel()
    {
        // Waits one frame so rows added in this frame exist before the grid is laid out again.
        yield return null;
        UIGrid objEquipGrid = GuiManager.GetComponentOnParent<UIGrid>(m_uiScorllViewGem.gameObject, "Grid");
        if (objEquipGrid == null)
        {
            yield return null;
        }
        objEquipGrid.Reposition();

        RefreshScrollItemNumTip(eGemMix_MosaicScrollType.E_GEM);
    }

    // Update is called once per frame
    void Update() 
    {
    }

    private void RefreshScrollItemNumTip(eGemMix_MosaicScrollType type)
    {
        // The tip label is searched from the panel root, so one label serves both lists.
        UILabel uiLabelNum = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelItemNumTip");
        if (uiLabelNum == null)
        {
            return;
        }

        if (type == eGemMix_MosaicScrollType.E_EQUIP)
        {
            // Counts entries in the bag list, not visible rows, so a gem stack that CreateItem
            // skipped for a count of 0 still counts. For example, 12 gem entries show 12/80.
            uiLabelNum.text = sysBag.itfItemMgr.GetListData(eItemType.Equip).Count.ToString() + "/80";
        }
        else if (type == eGemMix_MosaicScrollType.E_GEM)
        {
            uiLabelNum.text = sysBag.itfItemMgr.GetListData(eItemType.Gem).Count.ToString() + "/80";
        }
    }

    /// <summary>
    /// Unsubscribes only while the event server still exists, then stops any coroutine started on
    /// this component.
    /// </summary>
    public void OnDestroy()
    {
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DESTORY, OnReceiveItemDelChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_CREATE, OnReceiveItemCreatChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveItemNumChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent);
        }

        StopAllCoroutines();
    }

    #region Init
    /// <summary>
    /// Each reference is looked up once and kept; a later call fills only those still null. The two
    /// flag arrays get three entries each, all false.
    /// </summary>
    private void InitPanel()
    {
        if (m_uiScorllViewEquip == null)
        {
            m_uiScorllViewEquip = GuiManager.GetComponentOnParent<UIScorllViewEx>(this.gameObject, "Scroll ViewEquip");
        }
        if (m_uiScorllViewGem == null)
        {
            m_uiScorllViewGem = GuiManager.GetComponentOnParent<UIScorllViewEx>(this.gameObject, "Scroll ViewGem");
        }
        if (m_objGemMixPanel == null)
        {
            m_objGemMixPanel = GuiManager.GetPanelObj(this.gameObject, "GemMixPanel");
        }
        if (m_objMosaicEquipScrollPanel == null)
        {
            m_objMosaicEquipScrollPanel = GuiManager.GetPanelObj(this.gameObject, "ObjBagEquipPanel");
        }
        if (m_objMosaicGemScrollPanel == null)
        {
            m_objMosaicGemScrollPanel = GuiManager.GetPanelObj(this.gameObject, "ObjBagDiamondPanel");
        }
        if (m_objGemMosaicPanel == null)
        {
            m_objGemMosaicPanel = GuiManager.GetPanelObj(this.gameObject, "GemMosaicPanel");
        }
        if (m_objScrollViewEquipItemTemp == null)
        {
            m_objScrollViewEquipItemTemp = GuiManager.GetPanelObj(this.gameObject, "BagInforEquipItemTemp");
        }
        if (m_objScrollViewGemItemTemp == null)
        {
            m_objScrollViewGemItemTemp = GuiManager.GetPanelObj(this.gameObject, "BagInforGemsItemTemp");
        }
        if (m_bInitRestryPanel == null)
        {
            m_bInitRestryPanel = new bool[3];
            System.Array.Clear(m_bInitRestryPanel, 0, m_bInitRestryPanel.Length);
        }    
        if (m_bInitMosaicScrollPanel == null)
        {
            m_bInitMosaicScrollPanel = new bool[3];
            System.Array.Clear(m_bInitMosaicScrollPanel, 0, m_bInitMosaicScrollPanel.Length);
        }
        if (m_nGemMixFinalAreaItem == null)
        {
            m_nGemMixFinalAreaItem = GuiManager.GetPanelObj(this.gameObject, "GemMixFinalArea");
        }
        if (m_nEquipMosaicFinalAreaItem == null)
        {
            m_nEquipMosaicFinalAreaItem = GuiManager.GetPanelObj(this.gameObject, "EquipMosaicFinalArea");
        }
        if (m_objButtonMaterials == null)
        {
            m_objButtonMaterials = GuiManager.GetPanelObj(this.gameObject, "ButtonMaterials");
        }
        if (m_objMixButton == null)
        {
            m_objMixButton = GuiManager.GetPanelObj(this.gameObject, "ButtonBeginCast");
        }
        if (m_objFastMixButton == null)
        {
            m_objFastMixButton = GuiManager.GetPanelObj(this.gameObject, "ButtonFastCast");
        }
        if (m_objMixButtonNot == null)
        {
            m_objMixButtonNot = GuiManager.GetPanelObj(this.gameObject, "ButtonBeginCastNot");
        }
        if (m_objFastMixButtonNot == null)
        {
            m_objFastMixButtonNot = GuiManager.GetPanelObj(this.gameObject, "ButtonFastCastNot");
        }
        if (m_objObjPropertyInfor == null)
        {
            // The four header labels below are searched under this object, so it must be cached
            // before them.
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
    #endregion

    #region PublicTool
    /// <summary>
    /// Text comes straight from the main player's dynamic properties. Love is shown over 999 and
    /// mobility over 20, so a mobility of 5 reads 5/20.
    /// </summary>
    public void RefreshRolePropertyInfor()
    {
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold");
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/999";
        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility")+ "/20";
    }
    #endregion

    #region MainPanel
    public void ClickBtnMainTitel(eGemMix_MosaicType menueType)
    {
        // Buttons are named ButtonTitle followed by the enum's numeric value. If the button is
        // missing nothing happens, and both main panels stay as they were.
        GameObject objBtn = GuiManager.GetPanelObj(this.gameObject, "ButtonTitle" + (uint)menueType);
        if (objBtn != null)
        {
            OnBtnMainTitelClick(objBtn);
        }   
    }

    public void OnBtnMainTitelClick(GameObject objBtn)
    {
        // Clicking the title that is already selected does nothing, so the panels are not
        // refreshed again.
        if (m_objLastClickMainTitleBtn != null && m_objLastClickMainTitleBtn == objBtn)
        {
            return;
        }
        // Both panels are hidden first. The one named by the button's LabelType number is then
        // shown, which runs its refresh.
        ShowMainPanel(eGemMix_MosaicType.E_MIX, false);
        ShowMainPanel(eGemMix_MosaicType.E_MOSAIC, false);
        UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelType");
        if (uiLabelType != null)
        {
            // The LabelType text is parsed to int and narrowed to byte before the enum cast; if
            // the label is missing, no panel is shown.
            ShowMainPanel((eGemMix_MosaicType)((byte)int.Parse(uiLabelType.text)), true);
        }   
        // The previous button gets its normal background and label style back; on the first click
        // there is no previous button.
        if (m_objLastClickMainTitleBtn != null)
        {
            GameObject objBackGround = GuiManager.GetPanelObj(m_objLastClickMainTitleBtn, "Background");
            if (objBackGround != null)
            {
                objBackGround.SetActive(true);
            }
            GameObject objBackGroundLight = GuiManager.GetPanelObj(m_objLastClickMainTitleBtn, "BackgroundLight");
            if (objBackGroundLight != null)
            {
                objBackGroundLight.SetActive(false);
            }
        }
        UILabel uiBtnLabelLast = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickMainTitleBtn, "Label");
        if (uiBtnLabelLast != null)
        {
            uiBtnLabelLast.color = new Color(0.705f,0.686f,0.588f);
            uiBtnLabelLast.effectColor = new Color(0.313f, 0.16f, 0.109f);
            uiBtnLabelLast.effectDistance = new Vector2(3f,3f);

        }
        // The clicked button switches to its light background and its highlighted label colour and
        // outline.
        GameObject objCurrBackGround = GuiManager.GetPanelObj(objBtn, "Background");
        if (objCurrBackGround != null)
        {
            objCurrBackGround.SetActive(false);
        }
        GameObject objCurrBackGroundLight = GuiManager.GetPanelObj(objBtn, "BackgroundLight");
        if (objCurrBackGroundLight != null)
        {
            objCurrBackGroundLight.SetActive(true);
        }
        UILabel uiBtnLabel = GuiManager.GetComponentOnParent<UILabel>(objBtn, "Label");
        if (uiBtnLabel != null)
        {
            uiBtnLabel.color = NONE;
            uiBtnLabel.effectColor = new Color(0.525f,0.223f,0.0f);
            uiBtnLabel.effectDistance = new Vector2(3f, 3f);
        }
        m_objLastClickMainTitleBtn = objBtn;
        // The visible tab is taken from the same LabelType text, so the button's label must hold a
        // valid enum number.
        m_eShowPanelType = (eGemMix_MosaicType)((byte)int.Parse(uiLabelType.text));
    }

    public void ShowMainPanel(eGemMix_MosaicType type, bool bShow)
    {
        // Showing the mix tab recomputes its buttons and selects its gem list; hiding it only
        // deactivates the panel.
        if (type == eGemMix_MosaicType.E_MIX)
        {
            if (m_objGemMixPanel != null)
            {
                m_objGemMixPanel.SetActive(bShow);
            }
            if (bShow)
            {
                updateMixBtnState();
                ClickMixGemTitle();
            }            
        }
        else if (type == eGemMix_MosaicType.E_MOSAIC)
        {
            if (m_objGemMosaicPanel != null)
            {
                m_objGemMosaicPanel.SetActive(bShow);
            }
            // Showing the mosaic tab first clears any mix material through the take-down path,
            // forgets the last gem row, redraws the worn equipment slots and selects the equipment
            // list.
            if (bShow)
            {
                UpdateMixShowArea(false, m_objLastClickGemItem);
                m_objLastClickGemItem = null;
                RefreshBodyEquipArea();
                ClickMosaicEquipTitle();
            }
            
        }

        // Only records that the panel has been shown once; this method sets the flag but never
        // reads it.
        if (bShow && !m_bInitRestryPanel[(int)type])
        {
            m_bInitRestryPanel[(int)type] = true;
        }
    }

    /// <summary>
    /// Rebuilds one list from the bag: the container is emptied, then each item that CreateItem
    /// accepts is added back in bag order.
    /// </summary>
    public void ResetRightScrollView(eGemMix_MosaicScrollType type)
    {
        UIScorllViewEx uiUIScorllViewTemp = null;
        // This local lookup shadows the cached sysBag field.
        BagEntitySys sysBag = (Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys);
        if (sysBag == null)
        {
            return;
        }

        List<Item> childs = null;
        GameObject objItemTemp = null;

        if (type == eGemMix_MosaicScrollType.E_EQUIP)
        {
            childs = sysBag.itfItemMgr.GetListData(eItemType.Equip);
            uiUIScorllViewTemp = m_uiScorllViewEquip;
            objItemTemp = m_objScrollViewEquipItemTemp;
        }
        else if (type == eGemMix_MosaicScrollType.E_GEM)
        {
            childs = sysBag.itfItemMgr.GetListData(eItemType.Gem);
            uiUIScorllViewTemp = m_uiScorllViewGem;
            objItemTemp = m_objScrollViewGemItemTemp;
        }

        // Precondition: type is E_EQUIP or E_GEM, the only values that set both the container and
        // the item list.
        uiUIScorllViewTemp.ClearAllItem();

        int nIndex = 1;

        if (childs.Count > 0)
        {
            foreach (Item child in childs)
            {
                // nIndex grows only for accepted items. For example, three gem stacks with counts
                // 2, 0 and 5 add two rows, with indices 1 and 2.
                if (CreateItem(nIndex, uiUIScorllViewTemp, child, objItemTemp))
                {
                    nIndex++;
                }
            }
        }
    }

    /// <summary>
    /// Returns false, and adds no row, for worn equipment and for gem stacks whose OverlayNum is 0
    /// or less. Otherwise it queues a row built from the template and returns true. The delegate
    /// below fills the row when the container calls it, using the item it captured.
    /// </summary>
    public bool CreateItem(int nIndex, UIScorllViewEx uiUIScorllViewTemp, Item child, GameObject objItemTemp)
    {
        //装备
        if (child.itfItemType.Equals(eItemType.Equip))
        {
            if (sysBag.itfItemMgr.IsUseEquip(child))
            {
                return false;
            }
        }

        //宝石
        if (child.itfItemType.Equals(eItemType.Gem))
        {
            int nNum = (child as Gem).itfDynPropert.ToInt(eGemDynPropert.OverlayNum);
            if (nNum <= 0)
            {
                return false;
            }
        }

        //初始化滚动条数据
        OnItemUpdateFucAutoInit OnItemUpdateFuc = delegate(GameObject objItem)
        {
            // The Sid and GUID labels are written first from the captured item; the rest of the
            // delegate reads them back to look up config and bag data.
            UILabel uiLabelSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
            if (uiLabelSid == null)
            {
                return;
            }

            UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
            if (uiLabelGuid == null)
            {
                return;
            }

            //装备类型
            if (child.itfItemType.Equals(eItemType.Equip))
            {
                // For equipment, the Sid label gets its config Index and the GUID label gets its
                // instance GUID.
                uiLabelSid.text = (child as Equip).itfDataPropert.ToString(eEquipDataPropert.Index);
                uiLabelGuid.text = (child as Equip).itfDynPropert.ToString(eEquipDynPropert.GUID);
            }

            //宝石类型
            if (child.itfItemType.Equals(eItemType.Gem))
            {
                uiLabelSid.text = (child as Gem).itfDataPropert.ToString(eGemDataPropert.Index);
                uiLabelGuid.text = (child as Gem).itfDynPropert.ToString(eGemDynPropert.GUID);
            }

            UILabel uiLabelSidSet = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
            if (uiLabelSidSet == null)
            {
                return;
            }

            UILabel uiLabelTypeSet = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelType");
            if (uiLabelTypeSet == null)
            {
                return;
            }

            UISprite uiSprite = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpritePic");
            if (uiSprite == null)
            {
                return;
            }

            UILabel uiLabelGuidSet = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
            if (uiLabelGuidSet == null)
            {
                return;
            }

            UISprite uiBackSprite = GuiManager.GetComponentOnParent<UISprite>(objItem, "Sprite");
            if (uiBackSprite == null)
            {
                return;
            }

            if (child.itfItemType.Equals(eItemType.Equip))
            {
                // The equipment icon comes from config by Sid; the bag equipment supplies the
                // quality, hole count and set gems. If the GUID is not in the bag, the row keeps
                // its template icon and frame.
                Property<eEquipDataPropert> prop = DataManager.GetSingel().itfEquipDataPropert.GetProperty(int.Parse(uiLabelSidSet.text));
                Equip equip = sysBag.itfItemMgr.GetEquip(uiLabelGuidSet.text);
                if (equip == null)
                {
                    return;
                }

                //品级
                if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == 0)
                {
                    // Quality 0 to 4 maps to frames base_frame64 down to base_frame60; any other
                    // value keeps the template frame.
                    uiBackSprite.spriteName = "base_frame64";
                }
                else if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == 1)
                {
                    uiBackSprite.spriteName = "base_frame63";
                }
                else if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == 2)
                {
                    uiBackSprite.spriteName = "base_frame62";
                }
                else if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == 3)
                {
                    uiBackSprite.spriteName = "base_frame61";
                }
                else if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == 4)
                {
                    uiBackSprite.spriteName = "base_frame60";
                }

                // One slot, objGem1 to objGemN, is shown per hole, and GemList index i holds the
                // gem config id set in hole i+1. For example, 2 holes with a GemList of one id
                // show one gem icon and one empty hole.
                int nClipNumTemp = equip.itfDataPropert.ToInt(eEquipDataPropert.MosaicHoleNum);
                List<int> listOpenedHoles = equip.itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);

                for (int i = 0; i != nClipNumTemp; ++i)
                {
                    GameObject objItemGemTemp = GuiManager.GetPanelObj(objItem, "objGem" + (i + 1).ToString());
                    if (objItemGemTemp != null)
                    {
                        objItemGemTemp.SetActive(true);

                        UISprite uiSpriteGemTemp = GuiManager.GetComponentOnParent<UISprite>(objItemGemTemp, "SpriteGem");
                        if (uiSpriteGemTemp != null)
                        {
                            uiSpriteGemTemp.gameObject.SetActive(false);
                        }

                        //是否镶嵌了宝石
                        if (listOpenedHoles != null && listOpenedHoles.Count > 0)
                        {
                            // A hole past the end of GemList is drawn empty.
                            if (i < listOpenedHoles.Count)
                            {
                                Property<eGemDataPropert> propGem = DataManager.GetSingel().itfGemDataPropert.GetProperty(listOpenedHoles[i]);
                                if (propGem != null)
                                {
                                    uiSpriteGemTemp.gameObject.SetActive(true);
                                    uiSpriteGemTemp.spriteName = propGem.ToString(eGemDataPropert.Icon); ;
                                }
                            }
                        }

                    }
                }

                uiSprite.gameObject.SetActive(true);
                uiSprite.spriteName = prop.ToString(eEquipDataPropert.Icon);
            }

            if (child.itfItemType.Equals(eItemType.Gem))
            {
                // The gem icon and level come from config and the stack count from the bag gem. If
                // that gem is missing, the count and frame stay as in the template.
                Property<eGemDataPropert> prop = DataManager.GetSingel().itfGemDataPropert.GetProperty(int.Parse(uiLabelSidSet.text));
                uiSprite.gameObject.SetActive(true);
                uiSprite.spriteName = prop.ToString(eGemDataPropert.Icon);

                Gem gem = sysBag.itfItemMgr.GetGem(uiLabelGuidSet.text);
                if (gem == null)
                {
                    return;
                }

                UILabel uiLabelOverLay = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelOverLay");
                if (uiLabelOverLay != null)
                {
                    uiLabelOverLay.text = gem.itfDynPropert.ToString(eGemDynPropert.OverlayNum);
                }

                //品级
                if (prop.ToInt(eGemDataPropert.Level) == 0)
                {
                    // Gem levels 0 to 4 use the same frame mapping as equipment quality.
                    uiBackSprite.spriteName = "base_frame64";
                }
                else if (prop.ToInt(eGemDataPropert.Level) == 1)
                {
                    uiBackSprite.spriteName = "base_frame63";
                }
                else if (prop.ToInt(eGemDataPropert.Level) == 2)
                {
                    uiBackSprite.spriteName = "base_frame62";
                }
                else if (prop.ToInt(eGemDataPropert.Level) == 3)
                {
                    uiBackSprite.spriteName = "base_frame61";
                }
                else if (prop.ToInt(eGemDataPropert.Level) == 4)
                {
                    uiBackSprite.spriteName = "base_frame60";
                }
            }
        };

        // AddItemDelayEx takes the template and the fill delegate; the row's content appears only
        // once the delegate has run.
        uiUIScorllViewTemp.AddItemDelayEx(objItemTemp, OnItemUpdateFuc, "DefaultItem"); 
        
        return true;
    }


    public void OnScrollGemItemClick(GameObject objItem)
    {
        // Opens the gem tip with actions that fit the visible tab; the tip's answer comes back to
        // OnGemTipBtnClickCallBack.
        UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
        if (uiLabelGuid == null)
        {
            return;
        }

        Item item = sysBag.itfItemMgr.GetItem(uiLabelGuid.text);
        if (item == null)
        {
            return;
        }

        if (m_eShowPanelType == eGemMix_MosaicType.E_MIX)
        {
            // In the mix tab the tip opens only while the gem list has fewer than 80 entries; at
            // 80 or more a message box is shown instead. The row is recorded in both cases.
            if (sysBag.itfItemMgr.GetListData(eItemType.Gem).Count < 80)
            {
                TipsPanel.GetSingel().Show(item, OnGemTipBtnClickCallBack, ShowTipSourcePanelType.E_SOURCE_GEM_MIX, ShowTipPanelType.E_TIP_DIAMOND);
            }
            else
            {
                MessageBoxPanel.GetSingel().Pop("*<28903>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            }
        }
        else if (m_eShowPanelType == eGemMix_MosaicType.E_MOSAIC)
        {
            TipsPanel.GetSingel().Show(item, OnGemTipBtnClickCallBack, ShowTipSourcePanelType.E_SOURCE_GEM_MOSAIC_SCROLL, ShowTipPanelType.E_TIP_DIAMOND);
        }

        // Recorded after the tip opens. The callbacks run later, when the player presses a tip
        // button, and read this field.
        m_objLastClickGemItem = objItem;
    }

    public void ClickMixGemTitle()
    {
        // Clicks the mix panel's first list title from code.
        GameObject btn =  GuiManager.GetPanelObj(m_objGemMixPanel, "ButtonBagTitle1");
        if (btn != null)
        {
            OnMixScrollTitleClick(btn);
        }
    }

    public void ClickMosaicEquipTitle()
    {
        // Clicks the mosaic panel's first list title from code, which shows the equipment list.
        GameObject btn = GuiManager.GetPanelObj(m_objGemMosaicPanel, "ButtonBagTitle1");
        if (btn != null)
        {
            OnMosaicScrollTitleClick(btn);
        }
    }

    public void OnMixScrollTitleClick(GameObject objBtn)
    {
        // The mix panel always shows the gem list, whichever button was clicked.
        ShowMosaicPanel(eGemMix_MosaicScrollType.E_EQUIP, false);
        ShowMosaicPanel(eGemMix_MosaicScrollType.E_GEM, false);

        ShowMosaicPanel(eGemMix_MosaicScrollType.E_GEM, true);
        RefreshScrollItemNumTip(eGemMix_MosaicScrollType.E_GEM);
        m_eShowScrollType = eGemMix_MosaicScrollType.E_GEM;    
    }

    /// <summary>
    /// Only actions that belong to the visible tab do anything; the rest are ignored.
    /// </summary>
    public void OnGemTipBtnClickCallBack(TipBtnType type)
    {
        //Tip界面的镶嵌 ，卸下 ，合成， 替换按钮暂时共用TipPanel里的其中两个按钮 镶嵌or取下
        if (type == TipBtnType.E_TIPBTN_TAKEIN)
        {
            if (m_eShowPanelType == eGemMix_MosaicType.E_MIX)
            {
                // Places the recorded gem row as the mix material.
                UpdateMixShowArea(true, m_objLastClickGemItem);
            }
        }
        else if (type == TipBtnType.E_TIPBTN_MOSAIC)
        {
            if (m_eShowPanelType == eGemMix_MosaicType.E_MOSAIC)
            {
                // Sets the recorded gem into the recorded hole.
                OnTipTakeInClickUpdatePanel();
            }
        }
        else if (type == TipBtnType.E_TIPBTN_TAKEDOWN)
        {
            if (m_eShowPanelType == eGemMix_MosaicType.E_MIX)
            {
                // Removes the current material and restores the row.
                UpdateMixShowArea(false, m_objLastClickGemItem);
            }
        }
        else if (type == TipBtnType.E_TIPBTN_REPLACE)
        {
            // Replace needs no path of its own: UpdateMixShowArea empties all slots before filling
            // them from the new gem.
            if (m_eShowPanelType == eGemMix_MosaicType.E_MIX)
            {
                //拖拽合成直接进行替换
                UpdateMixShowArea(true, m_objLastClickGemItem);
            }
        }
    }

    /// <summary>
    /// Places the mix material (bTakeIn) or removes it. All three slots are emptied first. On
    /// take-in, up to three slots are filled with the clicked gem, the result gem is looked up and
    /// the row is darkened; on take-down, the row's count is restored and the system fields are
    /// cleared. Either way the buttons are updated at the end.
    /// </summary>
    public void UpdateMixShowArea(bool bTakeIn, GameObject objtakeItem)
    {
        //清空合成界面
        for (int i = 0; i != 3; ++i )
        {
            GameObject objMaterialsParent = GuiManager.GetPanelObj(m_objGemMixPanel, "GemMixMaterials" + (i + 1).ToString());
            if (objMaterialsParent != null)
            {
                UISprite uiMaterialsSprite = GuiManager.GetComponentOnParent<UISprite>(objMaterialsParent, "SpritePic");
                UILabel uilabelGuid = GuiManager.GetComponentOnParent<UILabel>(objMaterialsParent, "LabelGuid");
                if (uiMaterialsSprite != null && uilabelGuid != null)
                {
                    uiMaterialsSprite.gameObject.SetActive(false);
                    uilabelGuid.text = string.Empty;
                }
            }
        }

        //获取层数
        UILabel uiOverLayLabel = GuiManager.GetComponentOnParent<UILabel>(objtakeItem, "LabelOverLay");
        // The row's LabelOverLay is needed in both directions; without it, nothing beyond emptying
        // the slots happens.
        if (uiOverLayLabel == null)
        {
            return;
        }

        //背包
        GameObject objMixScrollGrid = GuiManager.GetPanelObj(m_uiScorllViewGem.gameObject, "Grid");
        if (objMixScrollGrid == null)
        {
            return;
        }

        UISprite uiMixFinalAreaSprite = GuiManager.GetComponentOnParent<UISprite>(m_nGemMixFinalAreaItem, "SpritePic");
        UILabel uiMixFinalAreaNumLabel = GuiManager.GetComponentOnParent<UILabel>(m_nGemMixFinalAreaItem, "LabelOwnNum");
        // In this method, the result area's LabelSid receives the result config id.
        UILabel uiMixFinalAreaUniqueLabel = GuiManager.GetComponentOnParent<UILabel>(m_nGemMixFinalAreaItem, "LabelSid");
        if (uiMixFinalAreaSprite == null || uiMixFinalAreaNumLabel == null || uiMixFinalAreaUniqueLabel == null)
        {
            return;
        }
        
        if (bTakeIn)
        {
            // Keeps the row's shown count so that take-down can write it back.
            m_nClickOverLayNum = int.Parse(uiOverLayLabel.text);

            UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(objtakeItem, "LabelGuid");
            if (uiLabelGuid == null)
            {
                return;
            }

            // The slot count starts at the clicked stack's count, capped at 3. If it is below 3,
            // other bag stacks with the same config id are added until 3 is reached. A stack of 1
            // plus another of 5 gives 3; a lone stack of 2 gives 2.
            int overlaytemp = (m_nClickOverLayNum - 3) >= 0 ? 3 : m_nClickOverLayNum;
            Item curItem = sysBag.itfItemMgr.GetItem(uiLabelGuid.text);
            if (curItem == null)
            {
                return;
            }
            int nCurMaterialsSid = (curItem as Gem).itfDataPropert.ToInt(eGemDataPropert.Index);
            List<Item> itemList = sysBag.itfItemMgr.GetListData(eItemType.Gem);
            if (overlaytemp < 3)
            {
                foreach (Item child in itemList)
                {
                    if (uiLabelGuid.text.CompareTo((child as Gem).itfDynPropert.ToString(eGemDynPropert.GUID)) == 0)
                    {
                        continue;
                    }

                    // Stacks are matched by config Index; the clicked stack itself is skipped by
                    // its GUID.
                    if (nCurMaterialsSid == (child as Gem).itfDataPropert.ToInt(eGemDataPropert.Index))
                    {
                        int nNum = (child as Gem).itfDynPropert.ToInt(eGemDynPropert.OverlayNum);
                        overlaytemp += nNum;
                        if (overlaytemp >= 3)
                        {
                            overlaytemp = 3;
                            break;
                        }
                    }
                }
            }

           // Set before the slots are drawn. OnMixBtnClick and the fast mix confirmation both
           // refuse to send while it is 0.
           sysMixAndMosaic.itfGemMixMaterialsSid = nCurMaterialsSid;

            //更新合成材料
            Property<eGemDataPropert> prop = DataManager.GetSingel().itfGemDataPropert.GetProperty(nCurMaterialsSid);

            // Every filled slot stores the clicked row's GUID, even when part of the count came
            // from other stacks; updateMixBtnState counts slots by this GUID.
            for (int i = 0; i != overlaytemp; ++i)
            {
                GameObject objMaterialsParent = GuiManager.GetPanelObj(m_objGemMixPanel, "GemMixMaterials" + (i + 1).ToString());
                if (objMaterialsParent != null)
                {
                    UISprite uiMaterialsSprite = GuiManager.GetComponentOnParent<UISprite>(objMaterialsParent, "SpritePic");
                    UILabel uilabelGuid = GuiManager.GetComponentOnParent<UILabel>(objMaterialsParent, "LabelGuid");
                    if (uiMaterialsSprite != null && uilabelGuid != null)
                    {
                        uiMaterialsSprite.gameObject.SetActive(true);
                        uiMaterialsSprite.spriteName = prop.ToString(eGemDataPropert.Icon);
                        uilabelGuid.text = uiLabelGuid.text;
                    }
                }
            }

            // The materials button also keeps the GUID, in its LabelMaterialsGuid label.
            UILabel uilabelMaterialsGuid = GuiManager.GetComponentOnParent<UILabel>(m_objButtonMaterials, "LabelMaterialsGuid");
            if (uilabelMaterialsGuid != null)
            {
                uilabelMaterialsGuid.text = uiLabelGuid.text;
            }
            // Stored after the slots are filled, so the grid loop below can find and darken this
            // row.
            sysMixAndMosaic.itfGemMixMaterialsGuid = uiLabelGuid.text;

            //最终合成层数：直接取材料合成配方表中的上一品级的最终合成宝石唯一ID，因为最终合成的宝石不是实体所以用配置id来判断
            int nFinalMixGemStaticId = prop.ToInt(eGemDataPropert.UpLvSid);

            //遍历背包寻找是否有最终装备
            for (int i = 0; i != itemList.Count; ++i)
            {
                // The first bag gem whose config id equals the material's UpLvSid supplies the
                // result's GUID, icon and owned count. If the last entry is reached without a
                // match, the icon comes from config and no count is shown. An empty gem list
                // leaves the result area untouched.
                if (nFinalMixGemStaticId == (itemList[i] as Gem).itfDataPropert.ToInt(eGemDataPropert.Index))
                {
                    sysMixAndMosaic.itfFinalMixGemGuid = (itemList[i] as Gem).itfDynPropert.ToString(eGemDynPropert.GUID);
                    uiMixFinalAreaSprite.gameObject.SetActive(true);
                    uiMixFinalAreaSprite.spriteName = (itemList[i] as Gem).itfDataPropert.ToString(eGemDataPropert.Icon);
                    uiMixFinalAreaNumLabel.text = (itemList[i] as Gem).itfDynPropert.ToString(eGemDynPropert.OverlayNum);
                    uiMixFinalAreaUniqueLabel.text = nFinalMixGemStaticId.ToString();
                    break;
                }
                else if (i == itemList.Count - 1 && nFinalMixGemStaticId != (itemList[i] as Gem).itfDataPropert.ToInt(eGemDataPropert.Index))
                {
                    // No bag stack of the result gem exists, so a newly generated GUID string
                    // becomes the result GUID.
                    System.Guid uuid = System.Guid.NewGuid();
                    string sGemInsid = uuid.ToString();
                    sysMixAndMosaic.itfFinalMixGemGuid = sGemInsid;
                    uiMixFinalAreaSprite.gameObject.SetActive(true);
                    Property<eGemDataPropert> propGemTemp = DataManager.GetSingel().itfGemDataPropert.GetProperty(nFinalMixGemStaticId);
                    uiMixFinalAreaSprite.spriteName = propGemTemp.ToString(eGemDataPropert.Icon); ;
                    uiMixFinalAreaNumLabel.text = string.Empty;
                    uiMixFinalAreaUniqueLabel.text = nFinalMixGemStaticId.ToString();
                    break;
                }
            }
        }
        else
        {
            // On take-down, the result area and the materials button label are cleared.
            uiMixFinalAreaSprite.gameObject.SetActive(false);
            uiMixFinalAreaNumLabel.text = string.Empty;
            uiMixFinalAreaUniqueLabel.text = string.Empty;
            UILabel uilabelMaterialsGuid = GuiManager.GetComponentOnParent<UILabel>(m_objButtonMaterials, "LabelMaterialsGuid");
            if (uilabelMaterialsGuid != null)
            {
                uilabelMaterialsGuid.text = string.Empty;
            }

            // Writes m_nClickOverLayNum back to the material row's count label and zeroes it. The
            // match still works because the material GUID is cleared only at the end of the
            // method.
            foreach (Transform child in objMixScrollGrid.transform)
            {
                UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (uiLabelGuid == null)
                {
                    return;
                }

                if (uiLabelGuid.text.CompareTo(sysMixAndMosaic.itfGemMixMaterialsGuid) == 0)
                {
                    UILabel uiLabelOverLay = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelOverLay");
                    if (uiLabelOverLay != null)
                    {
                        uiLabelOverLay.text = m_nClickOverLayNum.ToString();
                    }
                    m_nClickOverLayNum = 0;
                    break;
                }
            }
        }

        // Updates the dark overlays: the material row is darkened on take-in and undarkened on
        // take-down. On take-in, every other row is also undarkened and its count reloaded from
        // the bag, which undoes any earlier selection.
        Transform objMixScrollGridTransform = objMixScrollGrid.transform;
        //查找背包列表
        foreach (Transform child in objMixScrollGridTransform)
        {
            UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
            if (uiLabelGuid == null)
            {
                return;
            }

            UISprite uiSpriteDark = GuiManager.GetComponentOnParent<UISprite>(child.gameObject, "SpriteDark");
            if (uiSpriteDark == null)
            {
                return;
            }

            if (uiLabelGuid.text.CompareTo(sysMixAndMosaic.itfGemMixMaterialsGuid) == 0)
            {
                // SetActive(bTakeIn) darkens the row on take-in and clears the overlay on
                // take-down.
                uiSpriteDark.gameObject.SetActive(bTakeIn);
            }
            else
            {
                if (bTakeIn)
                {
                    uiSpriteDark.gameObject.SetActive(!bTakeIn);

                     //还原层数
                    UILabel uiLabelOverLay = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelOverLay");
                    if (uiLabelOverLay != null)
                    {
                        Gem gem = sysBag.itfItemMgr.GetGem(uiLabelGuid.text);
                        if (gem != null)
                        {
                            uiLabelOverLay.text = gem.itfDynPropert.ToString(eGemDynPropert.OverlayNum);
                        }
                    }

                   
                }
            }
        }

        // The system fields are cleared last, because the loops above match rows against the
        // material GUID.
        if (!bTakeIn)
        {
            sysMixAndMosaic.itfGemMixMaterialsGuid = string.Empty;       //材料宝石物品唯一ID
            sysMixAndMosaic.itfFinalMixGemGuid = string.Empty;           //合成宝石最终界面 
            sysMixAndMosaic.itfGemMixMaterialsSid = 0;                   //材料宝石物品配置ID
        }

        updateMixBtnState();
    }

    /// <summary>
    /// Does nothing when no material is selected. Otherwise it opens a tip for the material, and a
    /// take-down there comes back through OnMaterialsBtnClickCallBack.
    /// </summary>
    public void OnMaterialsBtnClick()
    {
        if (sysMixAndMosaic.itfGemMixMaterialsGuid.CompareTo(string.Empty) == 0)
        {
            return;
        }

        Item curItem = sysBag.itfItemMgr.GetItem(sysMixAndMosaic.itfGemMixMaterialsGuid);
        TipsPanel.GetSingel().Show(curItem, OnMaterialsBtnClickCallBack, ShowTipSourcePanelType.E_SOURCE_GEM_MIX, ShowTipPanelType.E_TIP_DIAMOND);
    }

    public void OnMaterialsBtnClickCallBack(TipBtnType type)
    {
        if (type == TipBtnType.E_TIPBTN_TAKEDOWN)
        {
            UpdateMixShowArea(false, m_objLastClickGemItem);
        }
    }

    /// <summary>
    /// The result area's LabelSid holds a config id rather than an instance, so the tip is opened
    /// by id; an empty label means no result is shown.
    /// </summary>
    public void OnMixShowItemClick(GameObject objItem)
    {
        UILabel uiLabelSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
        if (uiLabelSid == null || uiLabelSid.text.CompareTo(string.Empty) == 0)
        {
            return;
        }

        TipsPanel.GetSingel().Show(int.Parse(uiLabelSid.text), null, ShowTipSourcePanelType.E_SOURCE_GEM_MIX, ShowTipPanelType.E_TIP_DIAMOND);
    }

    /// <summary>
    /// Gold mix: the three result area labels must exist and a material config id must be set. The
    /// request then uses the state already stored on the system.
    /// </summary>
    public void OnMixBtnClick()
    {
        UISprite uiMixFinalAreaSprite = GuiManager.GetComponentOnParent<UISprite>(m_nGemMixFinalAreaItem, "SpritePic");
        UILabel uiMixFinalAreaNumLabel = GuiManager.GetComponentOnParent<UILabel>(m_nGemMixFinalAreaItem, "LabelOwnNum");
        UILabel uiMixFinalAreaUniqueLabel = GuiManager.GetComponentOnParent<UILabel>(m_nGemMixFinalAreaItem, "LabelGuid");
        if (uiMixFinalAreaSprite == null || uiMixFinalAreaNumLabel == null || uiMixFinalAreaUniqueLabel == null)
        {
            return;
        }

        // 0 means no material is selected, so no request is sent.
        if (sysMixAndMosaic.itfGemMixMaterialsSid == 0)
        {
            Debug.LogWarning("配置id有问题");
            return;
        }
        sysMixAndMosaic.SendGemGoldMixMsg();
    }

    /// <summary>
    /// Fast mix counts the filled material slots, prices the missing ones in diamonds and asks for
    /// confirmation before sending.
    /// </summary>
    public void OnFastMixBtnClick()
    {
        UISprite uiMixFinalAreaSprite = GuiManager.GetComponentOnParent<UISprite>(m_nGemMixFinalAreaItem, "SpritePic");
        UILabel uiMixFinalAreaNumLabel = GuiManager.GetComponentOnParent<UILabel>(m_nGemMixFinalAreaItem, "LabelOwnNum");
        UILabel uiMixFinalAreaUniqueLabel = GuiManager.GetComponentOnParent<UILabel>(m_nGemMixFinalAreaItem, "LabelGuid");
        if (uiMixFinalAreaSprite == null || uiMixFinalAreaNumLabel == null || uiMixFinalAreaUniqueLabel == null)
        {
            return;
        }

        // A slot counts as filled when its LabelGuid text is not empty.
        int nMaterialsNum = 0;
        for (int i = 0; i != 3; ++i)
        {
            GameObject objMaterialsParent = GuiManager.GetPanelObj(m_objGemMixPanel, "GemMixMaterials" + (i + 1).ToString());
            if (objMaterialsParent != null)
            {
                UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(objMaterialsParent, "LabelGuid");
                if (uiLabelGuid != null && uiLabelGuid.text.CompareTo(string.Empty) != 0)
                {
                    nMaterialsNum++;
                }
            }
        }

        //被动执行操作
        OnMessageBoxCallBack OnGemDiamondMixMsg = delegate(tagBaseEvent baseEvent)
        {
            // Runs on confirmation and sends the slot count captured when the button was pressed.
            // The Sid check is repeated because the selection can change while the box is open.
            if (sysMixAndMosaic.itfGemMixMaterialsSid == 0)
            {
                Debug.LogWarning("配置id有问题");
                return;
            }
            sysMixAndMosaic.SendGemDiamondMixMsg(nMaterialsNum);
        };

        //需要钻石
        Item curItem = sysBag.itfItemMgr.GetItem(sysMixAndMosaic.itfGemMixMaterialsGuid);
        if (curItem == null)
        {
            return;
        }
        int nLevel = (curItem as Gem).itfDataPropert.ToInt(eGemDataPropert.Level);
        // The cost per missing slot triples with each gem level: 3^(level-1) * 28 * (3 - filled).
        // Level 1 with 0 filled costs 1*28*3 = 84; level 2 with 1 filled costs 3*28*2 = 168; level
        // 3 with 2 filled costs 9*28*1 = 252.
        int nNeedDiamond = (int)Mathf.Pow(3, (nLevel - 1)) * 28 * (3 - nMaterialsNum); 

        //剩余钻石
        int nOwnDiamond = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond")); 
        // If the player owns fewer diamonds than the cost, a message is shown and nothing else
        // happens; exactly the cost is enough.
        if (nOwnDiamond < nNeedDiamond)
        {
            MessageBoxPanel.GetSingel().Pop("*<1000104>*", eMessageBoxStly.YES,null,null,null,"*<28129>*", "*<28039>*");
            return;
        }

        // The text key is resolved through AdaptationLabelLanguage, and string.Format inserts the
        // cost.
        string strInfo = "*<28560>*";
        DataManager.GetSingel().AdaptationLabelLanguage(ref strInfo);
        strInfo = string.Format(strInfo, nNeedDiamond); 
        MessageBoxPanel.GetSingel().Pop(strInfo, eMessageBoxStly.YES_OR_NO, OnGemDiamondMixMsg,null,null, "*<28129>*", "*<28039>*");
    }

    /// <summary>
    /// Makes exactly one button of each pair visible. With no material, both are grey. With a
    /// material held in all three slots, normal mix is active and fast mix is grey. With fewer
    /// slots filled, fast mix is active and normal mix is grey, so a lone stack of 2 enables only
    /// fast mix.
    /// </summary>
    public void updateMixBtnState()
    {
        //如果粗鳞区域进行了操作，则合成按钮变为需要出现，否则置灰
        if (sysMixAndMosaic.itfGemMixMaterialsGuid.CompareTo(string.Empty) == 0)        //初始状态为置灰状态
        {
            m_objMixButton.gameObject.SetActive(false);
            m_objMixButtonNot.SetActive(true);
            m_objFastMixButton.gameObject.SetActive(false);
            m_objFastMixButtonNot.SetActive(true);
        }
        else
        {
            //材料宝石和素材宝石需要进行判断
            //合成金币宝石材料需要
            int nMaterialsNum = 0;
            for (int i = 0; i != 3; ++i)
            {
                GameObject objMaterialsParent = GuiManager.GetPanelObj(m_objGemMixPanel, "GemMixMaterials" + (i + 1).ToString());
                if (objMaterialsParent != null)
                {
                    UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(objMaterialsParent, "LabelGuid");
                    // Only slots that store the current material GUID are counted.
                    if (uiLabelGuid != null && uiLabelGuid.text.CompareTo(sysMixAndMosaic.itfGemMixMaterialsGuid) == 0  && sysMixAndMosaic.itfGemMixMaterialsGuid.CompareTo(string.Empty) != 0)
                    {
                        nMaterialsNum++;
                    }
                }
            }
            
            if (nMaterialsNum == 3)   //需要材料达到3个才可合成按钮
            {
                m_objMixButton.gameObject.SetActive(true);
                m_objMixButtonNot.SetActive(false);
                m_objFastMixButton.gameObject.SetActive(false);
                m_objFastMixButtonNot.SetActive(true);
            }
            else
            {
                m_objMixButton.gameObject.SetActive(false);
                m_objMixButtonNot.SetActive(true);
                m_objFastMixButton.gameObject.SetActive(true);
                m_objFastMixButtonNot.SetActive(false);
            }
        }
    }
    #endregion

    #region MosaicPanel
    /// <summary>
    /// Opens the equipment tip for a row of the equipment list; the row is recorded even when no
    /// item is found.
    /// </summary>
    public void OnEquipClick(GameObject objItem)
    {
        UILabel uiLabelEquipGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
        if (uiLabelEquipGuid != null)
        {
            Item item = sysBag.itfItemMgr.GetItem(uiLabelEquipGuid.text);
            if (item != null)
            {
                TipsPanel.GetSingel().Show(item, OnEquipTipCallBack, ShowTipSourcePanelType.E_SOURCE_GEM_MOSAIC_SCROLL, ShowTipPanelType.E_TIP_EQUIP);
            }
        }

        m_objLastClickMosaicEquipItem = objItem;
    }

    /// <summary>
    /// Take-in makes the clicked equipment the mosaic target and switches to the gem list.
    /// Take-down clears the target and switches back to the equipment list. Both first reset the
    /// three hole slots in the operator area.
    /// </summary>
    public void OnEquipTipCallBack(TipBtnType type)
    {
        if (type == TipBtnType.E_TIPBTN_TAKEIN)
        {
            //清空镶嵌操作层属性内容并刷新背包
            for (int i = 0; i != 3; ++i)
            {
                //显示的宝石
                GameObject objEquipMosaicAreaGemTemp = GuiManager.GetPanelObj(m_nEquipMosaicFinalAreaItem, "objGem" + (i + 1).ToString());

                //选中的宝石
                GameObject objGemTemp = GuiManager.GetPanelObj(m_objGemMosaicPanel, "EquipMosaicMaterials" + (i + 1).ToString());

                // A hole is reset only when both the area's objGem slot and the panel's material
                // slot exist.
                if (objEquipMosaicAreaGemTemp != null && objGemTemp != null )
                {
                    objEquipMosaicAreaGemTemp.SetActive(false);

                    UISprite uiSpriteMaterialsGem = GuiManager.GetComponentOnParent<UISprite>(objGemTemp, "SpritePic");
                    UISprite uiSpriteMaterialsAdd = GuiManager.GetComponentOnParent<UISprite>(objGemTemp, "SpriteDark");
                    UILabel uiLabelMaterialsGemGuid = GuiManager.GetComponentOnParent<UILabel>(objGemTemp, "LabelGuid");
                    UILabel uiLabelMaterialsGemSid = GuiManager.GetComponentOnParent<UILabel>(objGemTemp, "LabelSid");
                    // A slot missing any part ends the callback early, before the target or the
                    // list changes.
                    if (uiSpriteMaterialsGem == null || uiLabelMaterialsGemGuid == null || uiSpriteMaterialsAdd == null || uiLabelMaterialsGemSid == null)
                    {
                        return;
                    }

                    uiSpriteMaterialsGem.gameObject.SetActive(false);
                    uiLabelMaterialsGemGuid.text = string.Empty;

                    // On take-in, each slot shows its dark sprite until UpdateMosaicOperatorArea
                    // redraws the holes.
                    uiSpriteMaterialsAdd.gameObject.SetActive(true);
                    uiLabelMaterialsGemSid.text = string.Empty;
                }
            }

            // The target GUID is taken from the equipment row clicked last.
            UILabel uiLabelEquipGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickMosaicEquipItem, "LabelGuid");
            if (uiLabelEquipGuid == null)
            {
                return;
            }

            //设置装备GUID
            sysMixAndMosaic.itfMosaicEquipGuid = uiLabelEquipGuid.text;

            // Draws the target equipment and its holes from the GUID just stored on the system.
            UpdateMosaicOperatorArea();

            // The second title button switches the list to gems, so the player can pick one to
            // set.
            GameObject objMosaicGemBagTitleBtn = GuiManager.GetPanelObj(m_objGemMosaicPanel, "ButtonBagTitle2");
            if (objMosaicGemBagTitleBtn != null)
            {
                OnMosaicScrollTitleClick(objMosaicGemBagTitleBtn);
            }
        }
        else if (type == TipBtnType.E_TIPBTN_TAKEDOWN)
        {
            //清空镶嵌操作层属性内容并刷新背包
            for (int i = 0; i != 3; ++i)
            {
                //显示的宝石
                GameObject objEquipMosaicAreaGemTemp = GuiManager.GetPanelObj(m_nEquipMosaicFinalAreaItem, "objGem" + (i + 1).ToString());

                //选中的宝石
                GameObject objGemTemp = GuiManager.GetPanelObj(m_objGemMosaicPanel, "EquipMosaicMaterials" + (i + 1).ToString());

                if (objEquipMosaicAreaGemTemp != null && objGemTemp != null)
                {
                    objEquipMosaicAreaGemTemp.SetActive(false);

                    UISprite uiSpriteMaterialsGem = GuiManager.GetComponentOnParent<UISprite>(objGemTemp, "SpritePic");
                    UISprite uiSpriteMaterialsAdd = GuiManager.GetComponentOnParent<UISprite>(objGemTemp, "SpriteDark");
                    UILabel uiLabelMaterialsGemGuid = GuiManager.GetComponentOnParent<UILabel>(objGemTemp, "LabelGuid");
                    UILabel uiLabelMaterialsGemSid = GuiManager.GetComponentOnParent<UILabel>(objGemTemp, "LabelSid");
                    if (uiSpriteMaterialsGem == null || uiLabelMaterialsGemGuid == null || uiSpriteMaterialsAdd == null || uiLabelMaterialsGemSid == null)
                    {
                        return;
                    }

                    uiSpriteMaterialsGem.gameObject.SetActive(false);
                    uiLabelMaterialsGemGuid.text = string.Empty;

                    // On take-down the dark sprite is hidden as well, which leaves the slots
                    // blank.
                    uiSpriteMaterialsAdd.gameObject.SetActive(false);
                    uiLabelMaterialsGemSid.text = string.Empty;
                }
            }

            UISprite uiEquipFinalAreaSprite = GuiManager.GetComponentOnParent<UISprite>(m_nEquipMosaicFinalAreaItem, "SpritePic");
            UILabel uiEquipFinalAreaGuid = GuiManager.GetComponentOnParent<UILabel>(m_nEquipMosaicFinalAreaItem, "LabelGuid");
            // The system's target GUID is cleared only when the result area labels exist.
            if (uiEquipFinalAreaSprite != null && uiEquipFinalAreaGuid != null)
            {
                uiEquipFinalAreaSprite.gameObject.SetActive(false);
                uiEquipFinalAreaGuid.text = string.Empty;

                //清除唯一ID
                sysMixAndMosaic.itfMosaicEquipGuid = string.Empty;
            }

            GameObject objMosaicEquipBagTitleBtn = GuiManager.GetPanelObj(m_objGemMosaicPanel, "ButtonBagTitle1");
            if (objMosaicEquipBagTitleBtn != null)
            {
                OnMosaicScrollTitleClick(objMosaicEquipBagTitleBtn);
            }
        }
    }

    /// <summary>
    /// Same as OnEquipClick for the equipment in the operator area, but the row is recorded only
    /// when its item is found in the bag.
    /// </summary>
    public void OnWaitMosaicEquipClick(GameObject objItem)
    {
        UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
        if (uiLabelGuid == null)
        {
            return;
        }

        Item item = sysBag.itfItemMgr.GetItem(uiLabelGuid.text);
        if (item == null)
        {
            return;
        }

        TipsPanel.GetSingel().Show(item, OnEquipTipCallBack, ShowTipSourcePanelType.E_SOURCE_GEM_MOSAIC_SCROLL, ShowTipPanelType.E_TIP_EQUIP);

        m_objLastClickMosaicEquipItem = objItem;
    }

    /// <summary>
    /// Same flow for a worn equipment slot.
    /// </summary>
    public void OnBodyEquipClick( GameObject objItem)
    {
        UILabel uiLabelEquipGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
        if (uiLabelEquipGuid == null)
        {
            return;
        }
        Item item = sysBag.itfItemMgr.GetItem(uiLabelEquipGuid.text);
        if (item == null)
        {
            return;
        }

        TipsPanel.GetSingel().Show(item, OnEquipTipCallBack, ShowTipSourcePanelType.E_SOURCE_GEM_MOSAIC_SCROLL, ShowTipPanelType.E_TIP_EQUIP);

        m_objLastClickMosaicEquipItem = objItem;
    }

    /// <summary>
    /// Opens the set gem's tip for a hole; holes without a gem are skipped. A take-down in the tip
    /// comes back through OnTipTakeDownClickupdatePanel.
    /// </summary>
    public void OnMosaicHoleClick(GameObject objItem)
    {
        //查询镶嵌宝石了没
        UISprite uiSpriteDark = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteDark");
        if (uiSpriteDark != null)                                   //表明没镶嵌宝石，白色的状态
        {
            if (uiSpriteDark.gameObject.activeSelf)
            {
                return;
            }
        }

        // UpdateMosaicOperatorArea leaves LabelSid empty for holes without a gem, so this check is
        // what skips most empty holes.
        UILabel uiLabelSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
        if (uiLabelSid != null)
        {
            if (uiLabelSid.text.CompareTo(string.Empty) == 0)
            {
                return;
            }
        }


        //显示宝石镶嵌信息
        TipsPanel.GetSingel().Show(int.Parse(uiLabelSid.text), OnTipTakeDownClickupdatePanel, ShowTipSourcePanelType.E_SOURCE_GEM_MOSAIC_OPERATOR, ShowTipPanelType.E_TIP_DIAMOND);

        m_objLastClickMosaicHoleItem = objItem;
    }

    /// <summary>
    /// Sets the gem clicked last: its GUID and Sid go to the system, the hole slot's LabelGuid gets
    /// the gem GUID, and the add request is sent with the success callback.
    /// </summary>
    public void OnTipTakeInClickUpdatePanel()
    {
        UILabel uiLabelGuidGem = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickGemItem, "LabelGuid");
        if (uiLabelGuidGem != null)
        {
            sysMixAndMosaic.itfMosaicGemGuid = uiLabelGuidGem.text;
        }

        //设置Sid
        UILabel uiLabelSid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickGemItem, "LabelSid");
        if (uiLabelSid != null)
        {
            // The gem row's LabelSid must hold a number; CreateItem writes it from config.
            sysMixAndMosaic.itfMosaicGemSid = int.Parse(uiLabelSid.text);
        }

        //刷新镶嵌区域中间操作层
        UILabel uiLabelGuidEquip = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickMosaicHoleItem, "LabelGuid");
        if (uiLabelGuidEquip != null)
        {
            uiLabelGuidEquip.text = sysMixAndMosaic.itfMosaicGemGuid;
        }

        sysMixAndMosaic.SendGemMosaicAddMsg(OnReceiveServerMosaciGemSuccessCallBack); 
    }

    /// <summary>
    /// Redraws the operator area, then either the worn slots or the matching row in the equipment
    /// list, and finally the gem count tip. It also runs on every equipment create, destroy and
    /// property change event.
    /// </summary>
    public void OnReceiveServerMosaciGemSuccessCallBack()
    {
        UpdateMosaicOperatorArea();
        // Worn equipment is redrawn through RefreshBodyEquipArea; equipment in the bag is redrawn
        // in place in its list row.
        if (sysBag.itfItemMgr.IsUseEquip(sysMixAndMosaic.itfMosaicEquipGuid))
        {
            RefreshBodyEquipArea();
        }
        else
        {
            //刷新镶嵌背包装备区域
            GameObject objEquipGrid = GuiManager.GetPanelObj(m_uiScorllViewEquip.gameObject, "Grid");
            if (objEquipGrid == null)
            {
                return;
            }
            foreach (Transform child in objEquipGrid.transform)
            {
                UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (uiLabelGuid == null)
                {
                    return;
                }
                if (sysMixAndMosaic.itfMosaicEquipGuid.CompareTo(uiLabelGuid.text) == 0)
                {
                    Equip equip = sysBag.itfItemMgr.GetEquip(uiLabelGuid.text);
                    if (equip == null)
                    {
                        return;
                    }

                    int nClipNumTemp = equip.itfDataPropert.ToInt(eEquipDataPropert.MosaicHoleNum);
                    List<int> listOpenedHoles = equip.itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);

                    // Hole slots are redrawn with the same GemList rule as in CreateItem.
                    for (int i = 0; i != nClipNumTemp; ++i)
                    {
                        GameObject objItemGemTemp = GuiManager.GetPanelObj(child.gameObject, "objGem" + (i + 1).ToString());
                        if (objItemGemTemp != null)
                        {
                            objItemGemTemp.SetActive(true);

                            UISprite uiSpriteGemTemp = GuiManager.GetComponentOnParent<UISprite>(objItemGemTemp, "SpriteGem");
                            if (uiSpriteGemTemp != null)
                            {
                                uiSpriteGemTemp.gameObject.SetActive(false);
                            }

                            //是否镶嵌了宝石
                            if (listOpenedHoles != null && listOpenedHoles.Count > 0)
                            {
                                if (i < listOpenedHoles.Count)
                                {
                                    Property<eGemDataPropert> propGem = DataManager.GetSingel().itfGemDataPropert.GetProperty(listOpenedHoles[i]);
                                    if (propGem != null)
                                    {
                                        uiSpriteGemTemp.gameObject.SetActive(true);
                                        uiSpriteGemTemp.spriteName = propGem.ToString(eGemDataPropert.Icon); ;
                                    }
                                }
                            }
                        }
                    }

                    break;
                }
            }
        }

        RefreshScrollItemNumTip(eGemMix_MosaicScrollType.E_GEM);
    }

    public void UpdateMosaicOperatorArea()
    {
        // The target GUID is looked up in the bag first, then among worn equipment; if neither
        // matches, the area stays as it was.
        Equip item = sysBag.itfItemMgr.GetEquip(sysMixAndMosaic.itfMosaicEquipGuid);
        if (item == null)
        {
            item = sysBag.itfItemMgr.GetUseEquip(sysMixAndMosaic.itfMosaicEquipGuid);
        }
        if (item == null)
        {
            return;
        }

        //更新装备图标
        UISprite uiSpriteEquip = GuiManager.GetComponentOnParent<UISprite>(m_nEquipMosaicFinalAreaItem, "SpritePic");
        UILabel uiLabelEquipGuid = GuiManager.GetComponentOnParent<UILabel>(m_nEquipMosaicFinalAreaItem, "LabelGuid");
        if (uiSpriteEquip != null && uiLabelEquipGuid != null)
        {
            uiSpriteEquip.gameObject.SetActive(true);
            uiSpriteEquip.spriteName = item.itfDataPropert.ToString(eEquipDataPropert.Icon);
            uiLabelEquipGuid.text = sysMixAndMosaic.itfMosaicEquipGuid;
        }

        //孔数和镶嵌的宝石保存在装备中。Equip类
        int nClipNumTemp = item.itfDataPropert.ToInt(eEquipDataPropert.MosaicHoleNum);
        List<int> listOpenedHoles = item.itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);

        // Hole slots follow the equipment's MosaicHoleNum, and index i in GemList holds the gem Sid
        // set in hole i+1.
        for (int i = 0; i != nClipNumTemp; ++i)                //只的孔数：1到3孔
        {
            // Each hole is drawn in two places: the result area's objGemN and the panel's
            // EquipMosaicMaterialsN slot.
            GameObject objEquipMosaicAreaGemTemp = GuiManager.GetPanelObj(m_nEquipMosaicFinalAreaItem, "objGem" + (i + 1).ToString());
            GameObject objGemTemp = GuiManager.GetPanelObj(m_objGemMosaicPanel, "EquipMosaicMaterials" + (i + 1).ToString());
            if (objEquipMosaicAreaGemTemp != null && objGemTemp != null)
            {
                objEquipMosaicAreaGemTemp.SetActive(true);
                UISprite uiSpriteGemTemp = GuiManager.GetComponentOnParent<UISprite>(objEquipMosaicAreaGemTemp, "SpriteGem");
                if (uiSpriteGemTemp != null)
                {
                    uiSpriteGemTemp.gameObject.SetActive(false);
                }

                UISprite uiSpritePic = GuiManager.GetComponentOnParent<UISprite>(objGemTemp, "SpritePic");
                UISprite uiSpriteDark = GuiManager.GetComponentOnParent<UISprite>(objGemTemp, "SpriteDark");
                UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(objGemTemp, "LabelGuid");
                UILabel uiLabelSid = GuiManager.GetComponentOnParent<UILabel>(objGemTemp, "LabelSid");
                // Each slot is first reset with its dark sprite shown.
                if (uiSpritePic != null && uiLabelGuid != null && uiSpriteDark != null && uiLabelSid != null)
                {
                    uiSpritePic.gameObject.SetActive(false);
                    uiLabelGuid.text = string.Empty;
                    uiSpriteDark.gameObject.SetActive(true);
                    uiLabelSid.text = string.Empty;
                }

                //是否镶嵌了宝石
                if (listOpenedHoles != null && listOpenedHoles.Count > 0)
                {
                    // A hole with a gem shows the icon in both places, hides the dark sprite and
                    // stores the gem config id in LabelSid, which OnMosaicHoleClick needs.
                    if (i < listOpenedHoles.Count)
                    {
                        Property<eGemDataPropert> propGem = DataManager.GetSingel().itfGemDataPropert.GetProperty(listOpenedHoles[i]);
                        if (propGem != null)
                        {
                            uiSpriteGemTemp.gameObject.SetActive(true);
                            uiSpriteGemTemp.spriteName = propGem.ToString(eGemDataPropert.Icon); ;

                            uiSpritePic.gameObject.SetActive(true);
                            uiSpritePic.spriteName = propGem.ToString(eGemDataPropert.Icon);
                            uiSpriteDark.gameObject.SetActive(false);
                            uiLabelSid.text = propGem.ToString(eGemDataPropert.Index);
                        }
                    }
                    else
                    {
                        // Holes past the end of GemList, and every hole of equipment with no gems,
                        // end blank, with the dark sprite hidden and LabelSid empty. With 3 holes
                        // and a GemList of 2 ids, hole 3 ends blank.
                        uiSpritePic.gameObject.SetActive(false);
                        uiLabelGuid.text = string.Empty;
                        uiSpriteDark.gameObject.SetActive(false);
                        uiLabelSid.text = string.Empty;
                    }
                }
                else //初始化时
                {
                    uiSpritePic.gameObject.SetActive(false);
                    uiLabelGuid.text = string.Empty;
                    uiSpriteDark.gameObject.SetActive(false);
                    uiLabelSid.text = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Removes a set gem. The request is refused with a message while the gem list has 80 or more
    /// entries; otherwise the hole's GUID and Sid go to the system and the remove request is sent.
    /// </summary>
    public void OnTipTakeDownClickupdatePanel(TipBtnType type)
    {
        if (type == TipBtnType.E_TIPBTN_TAKEDOWN)
        {
            //判断背包是否已经满了
            if (sysBag.itfItemMgr.GetListData(eItemType.Gem).Count >= 80)
            {
                MessageBoxPanel.GetSingel().Pop("*<28903>*", eMessageBoxStly.YES,null,null,null,"*<28129>*", "*<28039>*");
                return;
            }

            //设置唯一ID
            UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickMosaicHoleItem, "LabelGuid");
            if (uiLabelGuid != null)
            {
                sysMixAndMosaic.itfMosaicGemGuid = uiLabelGuid.text;
            }

            //设置Sid
            UILabel uiLabelSid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickMosaicHoleItem, "LabelSid");
            if (uiLabelSid != null)
            {
                // OnMosaicHoleClick opened this tip only for a hole with a non-empty LabelSid.
                sysMixAndMosaic.itfMosaicGemSid = int.Parse(uiLabelSid.text);
            }

            sysMixAndMosaic.SendGemMosaicDelMsg(OnReceiveServerMosaciGemSuccessCallBack);
        }

    }

    //刷新穿戴装备部分区域
    public void RefreshBodyEquipArea()
    {
        // Worn slots are objects EquipType0 to EquipType7, and each index is cast to eEquipType to
        // look up the worn GUID.
        for (int i = 0; i != 8; ++i)
        {
            GameObject obj = GuiManager.GetPanelObj(m_objGemMosaicPanel, "EquipType" + i.ToString());
            if (obj != null)
            {
                eEquipType equipType = (eEquipType)((byte)i);

                string strEquipGuid = sysBag.itfItemMgr.GetUseEquipGUID(equipType);
                UISprite uiSpritePic = GuiManager.GetComponentOnParent<UISprite>(obj, "SpritePic");
                UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelName");
                UILabel uiLabelGuidSet = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelGuid");
                UILabel uiLabelCastLevel = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelCastLevel");
                UISprite uiBackGroundSprite = GuiManager.GetComponentOnParent<UISprite>(obj, "Background");
                // A slot is redrawn only when all five widgets exist and something is worn there;
                // an empty slot keeps whatever it showed before.
                if (uiSpritePic != null && uiLabelName != null && uiLabelGuidSet != null && uiLabelCastLevel != null && uiBackGroundSprite != null)
                {
                    Equip equip = sysBag.itfItemMgr.GetUseEquip(strEquipGuid);
                    if (equip != null)
                    {
                        // Here the frame uses the config entry's quality, while CreateItem reads
                        // quality from the equipment instance.
                        Property<eEquipDataPropert> prop = DataManager.GetSingel().itfEquipDataPropert.GetProperty(equip.itfDataPropert.ToInt(eEquipDataPropert.Index));
                        uiLabelGuidSet.text = strEquipGuid;
                        uiSpritePic.gameObject.SetActive(true);
                        uiSpritePic.spriteName = prop.ToString(eEquipDataPropert.Icon);

                        //装备品级
                        if (prop.ToInt(eEquipDataPropert.Quality) == 0)
                        {
                            uiBackGroundSprite.spriteName = "base_frame64";
                        }
                        else if (prop.ToInt(eEquipDataPropert.Quality) == 1)
                        {
                            uiBackGroundSprite.spriteName = "base_frame63";
                        }
                        else if (prop.ToInt(eEquipDataPropert.Quality) == 2)
                        {
                            uiBackGroundSprite.spriteName = "base_frame62";
                        }
                        else if (prop.ToInt(eEquipDataPropert.Quality) == 3)
                        {
                            uiBackGroundSprite.spriteName = "base_frame61";
                        }
                        else if (prop.ToInt(eEquipDataPropert.Quality) == 4)
                        {
                            uiBackGroundSprite.spriteName = "base_frame60";
                        }

                        //镶嵌等级区域
                        int nClipNumTemp = equip.itfDataPropert.ToInt(eEquipDataPropert.MosaicHoleNum);
                        List<int> listOpenedHoles = equip.itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);

                        // Hole icons follow the same GemList rule as the operator area.
                        for (int j = 0; j != nClipNumTemp; ++j)                //只的孔数：1到3孔
                        {
                            GameObject objEquipMosaicAreaGemTemp = GuiManager.GetPanelObj(obj, "objGem" + (j + 1).ToString());
                            if (objEquipMosaicAreaGemTemp != null)
                            {
                                objEquipMosaicAreaGemTemp.SetActive(true);
                                UISprite uiSpriteGemTemp = GuiManager.GetComponentOnParent<UISprite>(objEquipMosaicAreaGemTemp, "SpriteGem");
                                if (uiSpriteGemTemp != null)
                                {
                                    uiSpriteGemTemp.gameObject.SetActive(false);
                                }

                                //是否镶嵌了宝石
                                if (listOpenedHoles != null && listOpenedHoles.Count > 0)
                                {
                                    if (j < listOpenedHoles.Count)
                                    {
                                        Property<eGemDataPropert> propGem = DataManager.GetSingel().itfGemDataPropert.GetProperty(listOpenedHoles[j]);
                                        if (propGem != null)
                                        {
                                            uiSpriteGemTemp.gameObject.SetActive(true);
                                            uiSpriteGemTemp.spriteName = propGem.ToString(eGemDataPropert.Icon); ;
                                        }
                                    }
                                }
                            }
                        }
                    }
               }
            }
        }
    }
    #endregion

    #region CrossPanelOpt
    /// <summary>
    /// Leaves for the shop's gem page. An open NPC dialog gets FunctionThree, the shop is shown on
    /// its gem tab, the mix and mosaic selection is cleared and this panel is closed.
    /// </summary>
    public void OnBuyGemBtnClick()
    {
        //跳转到商城面板购买宝石
        //主界面如果打开npc对话
        NPCDialogPanel comNPCPanel = GuiManager.GetComponentOnRoot<NPCDialogPanel>("NPCDialogPanel");
        if (comNPCPanel != null)
        {
            comNPCPanel.FunctionThree();
        }

        //跳转到商城宝石面板
        GameObject objShopPanel =  GuiManager.GetSingel().ShowPanelObj("ShopPanel", true);
        if (objShopPanel != null)
        {
            ShopPanel comShopPanel = objShopPanel.GetComponent<ShopPanel>();
            if (comShopPanel != null)
            {
                comShopPanel.itfShopChildPanelType = eShopChildPanelType.E_GemShop;
            }
        }

        //初始化数据
        if(sysMixAndMosaic.itfGemMixMaterialsGuid.CompareTo(string.Empty) != 0)
        {
            sysMixAndMosaic.itfGemMixMaterialsGuid = string.Empty;
        }

        // If a result GUID is set and no gem row carries it, the item found under that GUID is
        // removed from the list GetListData returned. Row GUIDs are gathered into strList for the
        // check and cleared afterwards.
        if (sysMixAndMosaic.itfFinalMixGemGuid.CompareTo(string.Empty) != 0)
        {
            List<Item> itemList = sysBag.itfItemMgr.GetListData(eItemType.Gem);
            GameObject objMixScrollGrid = GuiManager.GetPanelObj(m_uiScorllViewGem.gameObject, "Grid");
            if (objMixScrollGrid == null)
            {
                // Returning here skips clearing the mosaic target and closing the panel.
                return;
            }
            //获取本级Item列表
            foreach (Transform child in objMixScrollGrid.transform)
            {
                UILabel uiLabelGuidItem = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (uiLabelGuidItem != null)
                {
                    strList.Add(uiLabelGuidItem.text);
                }
            }

            if(!strList.Exists(child => child.CompareTo(sysMixAndMosaic.itfFinalMixGemGuid) == 0))
            {
                itemList.Remove(sysBag.itfItemMgr.GetItem(sysMixAndMosaic.itfFinalMixGemGuid));
            }

            strList.Clear();
        }

        if (sysMixAndMosaic.itfMosaicEquipGuid.CompareTo(string.Empty) != 0)
        {
            sysMixAndMosaic.itfMosaicEquipGuid = string.Empty;
        }

        //关闭界面
        GuiManager.GetSingel().ShowPanelObj("GemMixAndMosaicPanel", false, true, true);
    }
    #endregion

    #region BtnScrollPanel
    /// <summary>
    /// Forces the tab toggle on, hides both lists and shows the one named by the button's LabelType
    /// number, recording it for sorting.
    /// </summary>
    public void OnMosaicScrollTitleClick(GameObject objBtn)
    {
        UIToggle comUIToggle = objBtn.GetComponent<UIToggle>();
        if (comUIToggle != null)
        {
            comUIToggle.value = true;
        }

        ShowMosaicPanel(eGemMix_MosaicScrollType.E_EQUIP, false);
        ShowMosaicPanel(eGemMix_MosaicScrollType.E_GEM, false);
        
        UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelType");
        if (uiLabelType != null)
        {
            // LabelType must hold a number; it is cast through byte to the list enum.
            ShowMosaicPanel((eGemMix_MosaicScrollType)((byte)int.Parse(uiLabelType.text)), true);
            m_eShowScrollType = (eGemMix_MosaicScrollType)((byte)int.Parse(uiLabelType.text));
        }

        m_objLastClicMosaicTitleBtn = objBtn;
    }

    /// <summary>
    /// The gem grid is laid out again on every call, shown or hidden. The first show of each list
    /// builds it through ResetRightScrollView, and every call refreshes the count tip.
    /// </summary>
    public void ShowMosaicPanel(eGemMix_MosaicScrollType type, bool bShow)
    {
        if (type == eGemMix_MosaicScrollType.E_EQUIP)
        {
            m_objMosaicEquipScrollPanel.SetActive(bShow);
        }
        else if (type == eGemMix_MosaicScrollType.E_GEM)
        {
            m_objMosaicGemScrollPanel.SetActive(bShow);
            
            UIGrid objGrid = GuiManager.GetComponentOnParent<UIGrid>(m_uiScorllViewGem.gameObject, "Grid");
            if (objGrid != null)
            {
                objGrid.Reposition();
            }
        }

        if (bShow && !m_bInitMosaicScrollPanel[(int)type])
        {
            ResetRightScrollView(type);
            m_bInitMosaicScrollPanel[(int)type] = true;
        }
        
        RefreshScrollItemNumTip(type);
    }
    #endregion

    #region TopButton
    /// <summary>
    /// Sorts the bag list behind the visible list and rebuilds only that list.
    /// </summary>
    public void BtnBaseSort()
    {
        if (Global.GetSingel().itfMianPlayer != null && sysBag != null)
        {
            if (m_eShowScrollType == eGemMix_MosaicScrollType.E_EQUIP)
            {
                sysBag.itfItemMgr.SortEquipBaseRule();
                ResetRightScrollView(eGemMix_MosaicScrollType.E_EQUIP);
            }
            else if (m_eShowScrollType == eGemMix_MosaicScrollType.E_GEM)
            {
                sysBag.itfItemMgr.SortGemBaseRule();
                ResetRightScrollView(eGemMix_MosaicScrollType.E_GEM);
            }
        }
    }
    #endregion
    
    /// <summary>
    /// Same cleanup as OnBuyGemBtnClick without the shop. The material GUID is cleared, a result
    /// item with no row is removed, the mosaic target is cleared and the panel is closed. If the
    /// gem grid is missing, the method returns before closing.
    /// </summary>
    public void OnClosePanlBtnClick()
    {
        //初始化数据
        if (sysMixAndMosaic.itfGemMixMaterialsGuid.CompareTo(string.Empty) != 0)
        {
            sysMixAndMosaic.itfGemMixMaterialsGuid = string.Empty;
        }

        if (sysMixAndMosaic.itfFinalMixGemGuid.CompareTo(string.Empty) != 0)
        {
            List<Item> itemList = sysBag.itfItemMgr.GetListData(eItemType.Gem);
            GameObject objMixScrollGrid = GuiManager.GetPanelObj(m_uiScorllViewGem.gameObject, "Grid");
            if (objMixScrollGrid == null)
            {
                return;
            }
            //获取本级Item列表
            foreach (Transform child in objMixScrollGrid.transform)
            {
                UILabel uiLabelGuidItem = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (uiLabelGuidItem != null)
                {
                    strList.Add(uiLabelGuidItem.text);
                }
            }

            if(!strList.Exists(child => child.CompareTo(sysMixAndMosaic.itfFinalMixGemGuid) == 0))
            {
                itemList.Remove(sysBag.itfItemMgr.GetItem(sysMixAndMosaic.itfFinalMixGemGuid));
            }
            

            strList.Clear();
        }

        if (sysMixAndMosaic.itfMosaicEquipGuid.CompareTo(string.Empty) != 0)
        {
            sysMixAndMosaic.itfMosaicEquipGuid = string.Empty;
        }

        //关闭界面
        GuiManager.GetSingel().ShowPanelObj("GemMixAndMosaicPanel", false, true, true);
    }
}
