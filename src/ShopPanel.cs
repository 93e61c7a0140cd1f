/*
 * Runs the shop window, which switches between a same-shop view with tabbed child panels, a gem
 * shop and a tavern shop. Start resolves the widgets, registers the fixed panels and subscribes to
 * ShopSys and EventServerMgr events, then draws the panel chosen by m_eShopChildPanelTyep. Drawing
 * runs RefreshShopTypePanel, then RefreshChildTiteles for tabs and title, then
 * RefreshChildPanelContent, which rebuilds a panel's item list only when its flag in
 * m_arrayInitChildPanel is false. ShopSys update and buy-result events clear that flag so the next
 * refresh rebuilds the list. Click handlers read the item id from a hidden label, check the
 * player's balance, may ask for confirmation, and send the buy request through ShopSys.
 */
using UnityEngine;
using GameDef;
using System.Collections.Generic;
using AnyPlay;

public class ShopPanel : BasePanel
{
    /// <summary>
    /// Language-string ids resolved through DataManager, either directly with GetLanguageString or
    /// as "*&lt;id&gt;*" markers passed to AdaptationLabelLanguage.
    /// </summary>
    const int SAME_SHOP_NAME              = 28394;  //""皇家商店""
    const int GEM_SHOP_NAME               = 28383;  //""宝石商店""
    const int TAVERN_SHOP_NAME            = 28397;  //""酒馆商店""
    const int TAVERN_CDING_ID             = 28398;  // CD:{0} 
    const int TAVERN_CD_SUCCESS           = 28399; // ""CD结束，可购买""
    const int TACVRN_SUCCESSION_ADVERT    = 28400; // ""永久特卖""
    const int TAVERN_COUNST_HOURS         = 28401; // ""{0}小时""
    const int TAVERN_COUNST_MORS          = 28402; // ""{0}分{1}秒""
    const int GEM_LEVEL_ID                = 28384;  // "*<28384>*" = "{0}级"

    /// <summary>
    /// RGB colours with components in the 0 to 1 range.
    /// </summary>
    private UnityEngine.Color NONE  = new Color(1, 1, 1);
    private UnityEngine.Color WHITE = new Color(0.184f, 0.125f, 0.094f);
    private UnityEngine.Color GREEN = new Color(0.000f,0.471f,0.247f);
    private UnityEngine.Color BLUE  = new Color(0.000f, 0.443f, 0.808f);
    private UnityEngine.Color PURPLE= new Color(0.380f, 0.153f, 0.620f);
    private UnityEngine.Color GOLD  = new Color(0.953f, 0.282f, 0.004f);


    /// <summary>
    /// Child panel to show. Start reads it for the first draw, and several refreshes and
    /// OnCloseClick read it later, so OpenTitel must set it before Start to change the first view.
    /// </summary>
    private eShopChildPanelType m_eShopChildPanelTyep = eShopChildPanelType.E_SameShop_Recharge;

    public eShopChildPanelType itfShopChildPanelType
    {
        get
        {
            return m_eShopChildPanelTyep;
        }
        set
        {
            m_eShopChildPanelTyep = value;
        }
    }

    ShopSys m_sysShop;

    GameObject m_objSameShopPanel;
    GameObject m_objGemShopPanel;
    GameObject m_objTavernShopPanel;

    UILabel m_uiShopTitleLabel;
    UILabel m_uiGoldLabel;
    UILabel m_uiDiamondLabel;
    UILabel m_uiFrindlysLabel;
    UILabel m_uiEnergyLabel;

    GameObject m_objChildTileTemplet;
    GameObject m_objRecChildItemTemplet;
    GameObject m_objSameChildItemTemplet;

    GameObject m_objRecChildPanel;
    GameObject m_objSameChildPanelTemplet;

    UIGrid m_uiSameShopTitleGrid;

    UIScorllViewEx m_uiTavernScrollView;
    public List<GameObject> m_listTavernItem;

    GameObject m_objPlayerProperty;

    UIScorllViewEx m_uiGemScrollView;
    GameObject m_objGemItemTemplet;

    /// <summary>
    /// Child panel root objects keyed by child panel type as int. Start seeds the tavern, gem and
    /// recharge entries, and other types are cloned from m_objSameChildPanelTemplet the first time
    /// they are shown.
    /// </summary>
    Dictionary<int, GameObject> m_dicCacheChildPaneles;

    /// <summary>
    /// Maps a tavern item id to its countdown label. It is rebuilt on each tavern refresh and read
    /// by OnCounstDownUpdataCallBack.
    /// </summary>
    Dictionary<int, UILabel> m_dicTavernCounstDown;
    /// <summary>
    /// Child panel type to "content already built". A false or missing entry makes
    /// RefreshChildPanelContent rebuild that panel's list.
    /// </summary>
    private Dictionary<int, bool> m_arrayInitChildPanel;

    /// <summary>
    /// Child type of the tab last drawn as selected. It starts at 0, and OnChildTitleClick ignores
    /// clicks on this tab.
    /// </summary>
    int m_nCurShowChildTitle;

    /// <summary>
    /// Item waiting for the YES_OR_NO confirmation, together with the child panel type used to look
    /// it up again in OnSubmitDiamondItem.
    /// </summary>
    private tagShopItem m_cacheDiamItem;

    private eShopChildPanelType m_cachePanelType;
    /// <summary>
    /// Label colour markup wrapped around a gem name, indexed by the item's quality.
    /// </summary>
    string[] m_arrayColor = new string[]{
        "[000000]{0}[-]",
        "[f3f3f3]{0}[-]",
        "[abdb92]{0}[-]",
        "[56d4da]{0}[-]",//蓝色
        "[996df9]{0}[-]",//紫色
        "[efb320]{0}[-]"};
    /// <summary>
    /// Frame sprite names for the gem icon background, indexed by the same quality value as
    /// m_arrayColor.
    /// </summary>
    string[] m_arrayQuality = new string[]{"base_frame64", "base_frame63", "base_frame62", "base_frame61", "base_frame60"};

    /// <summary>
    /// Each widget is looked up by object name only when it is still null, so references already
    /// set on the component are kept. m_listTavernItem is never looked up here and must already be
    /// set.
    /// </summary>
    void Start()
    {
        if (m_sysShop == null)
        {
            m_sysShop = Global.GetSingel().GetSys(GlobalSys.Shop) as ShopSys;
        }
        if (m_objSameShopPanel == null)
        {
            m_objSameShopPanel = GuiManager.GetPanelObj(this.gameObject, "SameShopPanel");
        }
        if (m_objGemShopPanel == null)
        {
            m_objGemShopPanel = GuiManager.GetPanelObj(this.gameObject, "GemShopPanel");
        }

        if (m_objTavernShopPanel == null)
        {
            m_objTavernShopPanel = GuiManager.GetPanelObj(this.gameObject, "TavernShopPanel");
        }
        if (m_uiGemScrollView == null)
        {
            m_uiGemScrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objGemShopPanel, "ScrollView");
        }
        if(m_objGemItemTemplet == null)
        {
            m_objGemItemTemplet = GuiManager.GetPanelObj(m_objGemShopPanel, "GemItemTemplet");
        }
        if(m_uiTavernScrollView == null)
        {
            m_uiTavernScrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objTavernShopPanel, "TavernScrollView");
        }
        if(m_objPlayerProperty == null)
        {
            m_objPlayerProperty = GuiManager.GetPanelObj(this.gameObject, "ObjPropertyInfor");
        }
        if (m_uiShopTitleLabel == null)
        {
            m_uiShopTitleLabel = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelPanelName");
        }
        if (m_uiGoldLabel == null)
        {
            m_uiGoldLabel = GuiManager.GetComponentOnParent<UILabel>(m_objPlayerProperty, "LabelGold");
        }
        if (m_uiDiamondLabel == null)
        {
            m_uiDiamondLabel = GuiManager.GetComponentOnParent<UILabel>(m_objPlayerProperty, "LabelDiamond");
        }
        if(m_uiFrindlysLabel == null)
        {
            m_uiFrindlysLabel = GuiManager.GetComponentOnParent<UILabel>(m_objPlayerProperty, "LabelAiXin");
        }
        if(m_uiEnergyLabel == null)
        {
            m_uiEnergyLabel = GuiManager.GetComponentOnParent<UILabel>(m_objPlayerProperty, "LabelActivity");
        }
        if (m_objChildTileTemplet == null)
        {
            m_objChildTileTemplet = GuiManager.GetPanelObj(m_objSameShopPanel, "ChildTitleTemplet");
        }
        if (m_objRecChildItemTemplet == null)
        {
            m_objRecChildItemTemplet = GuiManager.GetPanelObj(m_objSameShopPanel, "RechargeShopItemTemplet");
        }
        if (m_objSameChildPanelTemplet == null)
        {
            m_objSameChildPanelTemplet = GuiManager.GetPanelObj(m_objSameShopPanel, "ChildPanelTemp");
        }
        if (m_objRecChildPanel == null)
        {
            m_objRecChildPanel = GuiManager.GetPanelObj(m_objSameShopPanel, "RechargeChildPanel");
        }
        if (m_objSameChildItemTemplet == null)
        {
            m_objSameChildItemTemplet = GuiManager.GetPanelObj(m_objSameShopPanel, "SameShopItemTemplet");
        }
        if (m_uiSameShopTitleGrid == null)
        {
            m_uiSameShopTitleGrid = GuiManager.GetComponentOnParent<UIGrid>(m_objSameShopPanel, "TitleGrid");
        }
        // If any reference is missing, the method returns before the dictionaries are created and
        // before any event is subscribed, so the panel stays undrawn and inert.
        if (null == m_sysShop
            || null == m_uiGoldLabel
            || null == m_uiDiamondLabel
            || null == m_uiFrindlysLabel
            || null == m_uiEnergyLabel
            || null == m_objChildTileTemplet
            || null == m_objRecChildItemTemplet
            || null == m_objSameChildPanelTemplet
            || null == m_uiShopTitleLabel
            || null == m_objSameShopPanel
            || null == m_objGemShopPanel
            || null == m_uiSameShopTitleGrid
            || null == m_objTavernShopPanel
            || null == m_uiTavernScrollView
            || null == m_listTavernItem
            || null == m_objPlayerProperty
            || null == m_uiGemScrollView
            || null == m_objGemItemTemplet
            || null == m_objSameChildItemTemplet
            || null == m_objRecChildPanel )
        {
            LogManager.LogWarning("ShopPanel 's widget is missing");
            return;
        }
        m_dicCacheChildPaneles = new Dictionary<int, GameObject>();
        m_dicTavernCounstDown = new Dictionary<int, UILabel>();
        m_arrayInitChildPanel = new Dictionary<int, bool>();
        // The tavern key maps to the scroll view object rather than the tavern panel, so toggling
        // child panels shows or hides only that list.
        m_dicCacheChildPaneles.Add((int)eShopChildPanelType.E_TavernShop, m_uiTavernScrollView.gameObject);
        m_dicCacheChildPaneles.Add((int)eShopChildPanelType.E_GemShop, m_objGemShopPanel);
        m_dicCacheChildPaneles.Add((int)eShopChildPanelType.E_SameShop_Recharge, m_objRecChildPanel);
        if (m_sysShop != null)
        {
            m_sysShop.OnChildPanelUpdataEvent += OnShopSysUpdataCallBack;
            m_sysShop.OnCounstDownUpdataEvent += OnCounstDownUpdataCallBack;
            m_sysShop.OnShopBuyResoultEvent += OnShopBuyResoultCallBack;
        }
        // First draw. The shop type is derived from the selected child type, and the child type is
        // passed as its low byte.
        this.RefreshShopTypePanel(m_sysShop.GetShopTypeByChild(m_eShopChildPanelTyep), (byte)m_eShopChildPanelTyep);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack);
    }

    /// <summary>
    /// After a purchase the child panel is marked unbuilt (the indexer adds the key if it is
    /// missing). The panel is redrawn here except for gem purchases, which are redrawn on a later
    /// refresh.
    /// </summary>
    private void OnShopBuyResoultCallBack(int childType, tagShopItem shopItem, int count, List<int> tavernResult)
    {
        m_arrayInitChildPanel[childType] = false;
        if (shopItem != null)
        {
            if (childType != (int)eShopChildPanelType.E_GemShop)
            {
                this.RefreshChildPanelContent(shopItem.itfBelongShopType, childType);
            }
        }
    }

    private void OnTavernMessageCallBack(tagBaseEvent baseEvent)
    {

    }

    /// <summary>
    /// Only changes to the main player's gold, diamond, love or mobility values update the header
    /// labels. Events for other entities or other properties are ignored.
    /// </summary>
    private void OnMainPlayerPropertyChangedCallBack(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange evt = baseEvent as tagEntityDynPropertChange;
        if (evt != null && evt.entityTarget == Global.GetSingel().itfMianPlayer)
        {
            if (evt.eType.Equals(ePlayerDynPropert.Gold) 
                || evt.eType.Equals(ePlayerDynPropert.Diamond)
                || evt.eType.Equals(ePlayerDynPropert.Love)
                || evt.eType.Equals(ePlayerDynPropert.Mobility))
            {
                this.RefreshMainProperty();
            }
        }

    }

    /// <summary>
    /// Gem and tavern shops have a single child panel each, so their child type is forced here
    /// whatever was passed in. Same-shop keeps the requested tab. An empty item list only logs a
    /// warning, and drawing continues.
    /// </summary>
    private void RefreshShopTypePanel(eShopType shopType, int chlidPanelType)
    {
        if (shopType == eShopType.E_None)
        {
            LogManager.LogWarning("ShopType is error!");
            return;
        }
        if (shopType == eShopType.E_GemShop)
        {
            chlidPanelType = (int)eShopChildPanelType.E_GemShop;
        }
        else if (shopType == eShopType.E_TavernShop)
        {
            chlidPanelType = (int)eShopChildPanelType.E_TavernShop;
        }
        // The list is looked up with the field, not with the parameter, and is used only for the
        // warning.
        List<tagShopChildPanelItem> currentShowShopItems = m_sysShop.CurShowShopTypePanelItemList(m_eShopChildPanelTyep);
        if (currentShowShopItems.Count <= 0)
        {
            LogManager.LogWarning("CurShowShopTypePanelItemList size is zero!");
        }
        RefreshChildTiteles(shopType, chlidPanelType);
        RefreshChildPanelContent(shopType, chlidPanelType);

        RefreshMainProperty();
    }

    /// <summary>
    /// Writes the four currency values as text. Love and mobility get fixed suffixes appended.
    /// </summary>
    private void RefreshMainProperty()
    {
        Player mainPlayer = Global.GetSingel().itfMianPlayer;
        if (mainPlayer != null)
        {
            m_uiGoldLabel.text = mainPlayer.itfDynPropert.ToString(ePlayerDynPropert.Gold);
            m_uiDiamondLabel.text = mainPlayer.itfDynPropert.ToString(ePlayerDynPropert.Diamond);
            m_uiFrindlysLabel.text = mainPlayer.itfDynPropert.ToString(ePlayerDynPropert.Love) + "/999";
            m_uiEnergyLabel.text = mainPlayer.itfDynPropert.ToString(ePlayerDynPropert.Mobility) + "/20";
        }
    }

    /// <summary>
    /// Shows exactly one of the three shop roots. For the same shop it also builds or updates one
    /// tab per child panel in the grid and records which tab is selected.
    /// </summary>
    private void RefreshChildTiteles(eShopType shopType, int chlidPanelType)
    {
        m_objTavernShopPanel.SetActive(shopType == eShopType.E_TavernShop);
        m_objGemShopPanel.SetActive(shopType == eShopType.E_GemShop);
        m_objSameShopPanel.SetActive(shopType == eShopType.E_SameShop);

        if (shopType == eShopType.E_SameShop)
        {
            m_uiShopTitleLabel.text = DataManager.GetSingel().GetLanguageString(SAME_SHOP_NAME);
            List<tagShopChildPanelItem> currentShowShopItems = m_sysShop.CurShowShopTypePanelItemList(m_eShopChildPanelTyep);
            for (int i = 0;i < currentShowShopItems.Count;i++ )
            {
                // Tabs are reused by their name "Title" plus the child type, so a redraw updates
                // the existing tab instead of duplicating it. A clone of the template is made only
                // when no tab of that name exists.
                GameObject childTitle = GuiManager.GetPanelObj(m_uiSameShopTitleGrid.gameObject, "Title" + currentShowShopItems[i].itfChildType.ToString());
                if(childTitle == null)
                {
                    childTitle = Object.Instantiate(m_objChildTileTemplet) as GameObject;
                }
                if (childTitle != null)
                {
                    UILabel labelButton = GuiManager.GetComponentOnParent<UILabel>(childTitle, "LabelButton");
                    UILabel labelButtonEd = GuiManager.GetComponentOnParent<UILabel>(childTitle, "LabelButtonEd");
                    UILabel labelDiam = GuiManager.GetComponentOnParent<UILabel>(childTitle, "LabelDiam");
                    UILabel labelDiamUn = GuiManager.GetComponentOnParent<UILabel>(childTitle, "LabelDiamUn");
                    if (labelButton != null && labelButtonEd != null && labelDiam != null && labelDiamUn != null)
                    {
                        // All four label variants get the same localized name, so the text is
                        // right whichever state sprite is visible.
                        string label = DataManager.GetSingel().GetLanguageString(currentShowShopItems[i].itfNameLanguage);
                        labelButton.text = label;
                        labelButtonEd.text = label;
                        labelDiam.text = label;
                        labelDiamUn.text = label;
                    }
                }
                GameObject spriteBut = GuiManager.GetPanelObj(childTitle, "SpriteButton");
                GameObject spriteDiam = GuiManager.GetPanelObj(childTitle, "SpriteRed");
                GameObject spriteDiamUn = GuiManager.GetPanelObj(childTitle, "SpriteUnSelectRed");
                if (spriteBut != null && spriteDiam != null && spriteDiamUn != null)
                {
                    bool bSelected = chlidPanelType == currentShowShopItems[i].itfChildType;
                    // The recharge tab uses the red sprites: SpriteRed when selected and
                    // SpriteUnSelectRed otherwise. Other tabs use SpriteButton only when selected
                    // and hide all three otherwise.
                    if (currentShowShopItems[i].itfChildType == (int)eShopChildPanelType.E_SameShop_Recharge)
                    {
                        if (bSelected)
                        {
                            spriteBut.SetActive(false);
                            spriteDiam.SetActive(true);
                        }
                        else
                        {
                            spriteBut.SetActive(false);
                            spriteDiam.SetActive(false);
                            spriteDiamUn.SetActive(true);
                        }
                    }
                    else
                    {
                        if (bSelected)
                        {
                            spriteBut.SetActive(true);
                            spriteDiam.SetActive(false);
                        }
                        else
                        {
                            spriteBut.SetActive(false);
                            spriteDiam.SetActive(false);
                            spriteDiamUn.SetActive(false);
                        }
                    }
                    
                    if (bSelected)
                    {
                        m_nCurShowChildTitle = currentShowShopItems[i].itfChildType;
                    }
                    
                }
                // The name is reapplied so a freshly instantiated clone can be found by name next
                // time and parsed by OnChildTitleClick.
                childTitle.name = "Title" + currentShowShopItems[i].itfChildType.ToString();
                childTitle.gameObject.SetActive(true);
                childTitle.transform.parent = m_uiSameShopTitleGrid.transform;
                childTitle.transform.localRotation = new Quaternion(0, 0, 0, 0);
                childTitle.transform.localScale = Vector3.one;
               
            }
            // Reposition lays out the new and reused tabs in grid order after parenting.
            m_uiSameShopTitleGrid.Reposition();
        }
        else if (shopType == eShopType.E_TavernShop)
        {
            m_uiShopTitleLabel.text = DataManager.GetSingel().GetLanguageString(TAVERN_SHOP_NAME);
        }
        else if (shopType == eShopType.E_GemShop)
        {
            m_uiShopTitleLabel.text = DataManager.GetSingel().GetLanguageString(GEM_SHOP_NAME);
        }
    }

    /// <summary>
    /// Shows only the requested child panel and hides every other cached one. The list is rebuilt
    /// only when its built flag is false. For example, switching back to a tab already built only
    /// toggles visibility.
    /// </summary>
    private void RefreshChildPanelContent(eShopType shopType, int chlidPanelType)
    {
        if (shopType == eShopType.E_GemShop)
        {
            chlidPanelType = (int)eShopChildPanelType.E_GemShop;
        }
        else if (shopType == eShopType.E_TavernShop)
        {
            chlidPanelType = (int)eShopChildPanelType.E_TavernShop;
        }
        if (!m_dicCacheChildPaneles.ContainsKey(chlidPanelType))
        {
            // A new same-shop child panel is cloned from the template here. RefreshChildScrollView
            // later parents it and fills it.
            GameObject go = Object.Instantiate(m_objSameChildPanelTemplet) as GameObject;
            m_dicCacheChildPaneles.Add(chlidPanelType, go);
        }
        if (!m_arrayInitChildPanel.ContainsKey(chlidPanelType))
        {
            m_arrayInitChildPanel.Add(chlidPanelType, false);
        }
        foreach (int nChlidPanelType in m_dicCacheChildPaneles.Keys)
        {
            if (nChlidPanelType == chlidPanelType)
            {
                m_dicCacheChildPaneles[nChlidPanelType].gameObject.SetActive(true);
            }
            else
            {
                m_dicCacheChildPaneles[nChlidPanelType].gameObject.SetActive(false);
            }
        }
        if (!m_arrayInitChildPanel.ContainsKey(chlidPanelType) || !m_arrayInitChildPanel[chlidPanelType])
        {
            this.RefreshChildScrollView(m_dicCacheChildPaneles[chlidPanelType], chlidPanelType);
        }
    }

    /// <summary>
    /// Handles order-info events from the pay system by updating the selected markers on the
    /// recharge rows.
    /// </summary>
    private void OnPayChangedEvent(tagBaseEvent baseEvent)
    {
        LogManager.LogError("商城收到事件");

        this.UpdataRechargePanel();
    }

    /// <summary>
    /// Goes over each row of the recharge scroll view and sets the "LabeSelected" marker from
    /// PaySys.HaveOrder for the id stored in the row's hidden label.
    /// </summary>
    private void UpdataRechargePanel()
    {
        if (m_objRecChildItemTemplet != null)
        {
            UIScorllViewEx Itemobj = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objRecChildPanel, "ScrollView");
            if (Itemobj != null)
            {
                for (int i = 0; i < Itemobj.itfItemNum; i++)
                {
                    Transform child = Itemobj.UIGrid.GetChild(i);
                    UILabel uiLabelSid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelItemSid");
                    if (uiLabelSid != null)
                    {
                        // When TryParse fails, nSid is 0 and the nSid > 0 check skips the row.
                        int nSid;
                        int.TryParse(uiLabelSid.text, out nSid);

                        PaySys SR = Global.GetSingel().GetSys(GlobalSys.Pay) as PaySys;

                        GameObject objselected = GuiManager.GetPanelObj(child.gameObject, "LabeSelected");
                        if (SR != null
                            && objselected != null
                            && nSid > 0)
                        {
                            LogManager.LogError("找到对应订单号");
                            objselected.SetActive(SR.HaveOrder(nSid));
                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// Picks the parent object and the row template for the child type, then fills the list. Tavern
    /// rows are preset objects in m_listTavernItem rather than rows generated from a template. The
    /// built flag is set at the end, so an early return leaves it unset and a later refresh tries
    /// again.
    /// </summary>
    private void RefreshChildScrollView(GameObject panelTransfrom, int chlidPanelType)
    {
        GameObject objScrollView;
        GameObject itemTemplet;
        switch ((eShopChildPanelType)chlidPanelType)
        {
            case eShopChildPanelType.E_SameShop_Recharge:
                objScrollView = m_objSameShopPanel;
                itemTemplet = m_objRecChildItemTemplet;

                // The IsExit check stops a second subscription each time the recharge list is
                // rebuilt. OnDestroy removes this subscription only when it exists.
                if (!EventServerMgr.GetSingel().IsExit(eEventDef.E_EVENT_ORDER_INFOR, OnPayChangedEvent))
                {
                    EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ORDER_INFOR, OnPayChangedEvent);
                }
                break;
            case eShopChildPanelType.E_GemShop:
                objScrollView = m_objGemShopPanel;
                itemTemplet = m_objGemItemTemplet;
                break;
            case eShopChildPanelType.E_TavernShop:
                objScrollView = m_objTavernShopPanel;
                itemTemplet = null;
                break;
            default:
                objScrollView = m_objSameShopPanel;
                itemTemplet = m_objSameChildItemTemplet;
                break;
        }
        List<tagShopItem> items = null;
        // The list of items to show comes from the ShopSys child panel. If there is no panel,
        // items stays null.
        tagShopChildPanelItem childPanel = m_sysShop.GetShopChildPanelByChildType(chlidPanelType, true);
        if (childPanel != null)
        {
            items = childPanel.itfItemList;
        }
        
        // The tavern branch is chosen from the field, not from chlidPanelType.
        if (this.m_eShopChildPanelTyep == eShopChildPanelType.E_TavernShop)
        {
            // Countdown labels are remapped from scratch, so ids from an earlier fill do not stay
            // behind.
            m_dicTavernCounstDown.Clear();
            for (int i = 0; i < m_listTavernItem.Count; i++)
            {
                if (items == null)
                {
                    return;
                }
                GameObject itemInfor = m_listTavernItem[i];
                if (itemInfor == null)
                {
                    return;
                }
                UILabel counstDownLabe = GuiManager.GetComponentOnParent<UILabel>(itemInfor, "LabelItemCounstDown");
                UILabel labelButton = GuiManager.GetComponentOnParent<UILabel>(itemInfor, "LabelButton");
                UILabel labelItemSid = GuiManager.GetComponentOnParent<UILabel>(itemInfor, "LabelItemSid");
                UITexture spriteIcon = GuiManager.GetComponentOnParent<UITexture>(itemInfor, "SpriteItemPic");
                UISprite spriteBackItem = GuiManager.GetComponentOnParent<UISprite>(itemInfor, "SpriteCounst");
                UILabel labelDescription = GuiManager.GetComponentOnParent<UILabel>(itemInfor, "LabelItemDescription");
                if (null != counstDownLabe
                    && null != labelButton 
                    && null != labelItemSid 
                    && null != spriteIcon 
                    && null != spriteBackItem 
                    && null != labelDescription)
                {
                    // Preset entry i is paired with items[i] by position.
                    tagShopItem currItem = items[i];

                    labelButton.text = currItem.itfConsumeNum + "";
                    labelItemSid.text = currItem.itfItemId + "";
                    counstDownLabe.text = currItem.itfConsumeNum + "";
                    labelDescription.text = currItem.itfDescriptionId;
                    spriteBackItem.spriteName = currItem.itfConsumePic;
                    // The tavern icon is a Texture loaded by path, whereas the generated rows use
                    // atlas sprites.
                    Texture texture = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SINGLE, currItem.itfItemPic);
                    spriteIcon.mainTexture = texture;
                    // Writes the countdown text, replacing the cost text that counstDownLabe
                    // received a few lines above.
                    RefreshCounstDownLabel(currItem.itfCountDwon, counstDownLabe);
                    m_dicTavernCounstDown.Add(currItem.itfItemId, counstDownLabe);
                }
                itemInfor.SetActive(true);
            }
            // Turning the scroll view component off keeps the preset entries fixed in place.
            m_uiTavernScrollView.enabled = false;
        }
        else
        {
            if (objScrollView != null && itemTemplet != null)
            {
                
                // The panel is reparented under the shop root and its local transform reset to
                // zero position and unit scale, so it sits at the parent's origin.
                panelTransfrom.transform.parent = objScrollView.transform;
                panelTransfrom.transform.localPosition = Vector3.zero;
                panelTransfrom.transform.localScale = Vector3.one;
                panelTransfrom.transform.localRotation = new Quaternion(0, 0, 0, 0);
                UIScorllViewEx objScrollViewEx = GuiManager.GetComponentOnParent<UIScorllViewEx>(panelTransfrom, "ScrollView");
                if ((items != null) && (objScrollViewEx != null))
                {
                    // Old rows are cleared first, so a rebuild replaces the list instead of
                    // appending to it.
                    objScrollViewEx.ClearAllItem();
                    int nIndex = 1;
                    foreach (tagShopItem child in items)
                    {
                        if (CreateUpdataItem(nIndex, objScrollViewEx, m_sysShop.RestShopItem(child), itemTemplet, chlidPanelType))
                        {
                            nIndex++;
                        }
                    }
                    // The casts compare only the low byte of each value. Lists other than gem and
                    // recharge switch to Custom movement.
                    if((byte)chlidPanelType != (byte)eShopChildPanelType.E_GemShop && (byte)chlidPanelType != (byte)eShopChildPanelType.E_SameShop_Recharge)
                    {
                        objScrollViewEx.movement = UIScorllViewEx.Movement.Custom;
                    }
                    
                }
            }
            else
            {
                LogManager.LogWarning("ShopPanel RefreshChildScrollView has error!");
            }
        }
        if (!m_arrayInitChildPanel.ContainsKey(chlidPanelType))
        {
            m_arrayInitChildPanel.Add(chlidPanelType, true);
        }
        else
        {
            m_arrayInitChildPanel[chlidPanelType] = true;
        }
        
    }

    /// <summary>
    /// Queues one row on the scroll view with an init delegate that fills the row object it is
    /// given. The delegate captures child and chlidPanelType, so each row keeps its own item even
    /// when it is filled after this call returns. The method returns true in every case.
    /// </summary>
    public bool CreateUpdataItem(int nIndex, UIScorllViewEx uiUIScorllViewTemp, tagShopItem child, GameObject itemTemp, int chlidPanelType)
    {
        bool bSuccess = true;
        OnItemUpdateFucAutoInit initOne = delegate(GameObject objItem)
        {
            UISprite uiSpriteItemPic = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteItemPic");
            UILabel uiLabelDescription = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelItemDescription");
            UILabel uiLabelButton = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelButton");
            UILabel uiLabelSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelItemSid");
            UISprite uiLabelSpriteItemCounst = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteItemCounst");

            GameObject btnObj = GuiManager.GetPanelObj(objItem, "ButtonShopItem");

            if (uiSpriteItemPic != null && uiLabelDescription != null
                && uiLabelSid != null && uiLabelButton != null && btnObj != null)
            {
                // The item id is appended to the button name so each row's button has a distinct
                // name.
                btnObj.name = btnObj.name + child.itfItemId;
                uiSpriteItemPic.spriteName = child.itfItemPic;
                // The sprite's atlas is switched only when an atlas holding the sprite name is
                // found. Otherwise the template's atlas stays.
                UIAtlas atlas = GuiManager.GetSingel().FindAtlasBySpriteName(child.itfItemPic);
                if (atlas != null)
                {
                    uiSpriteItemPic.atlas = atlas;
                }

                // Recharge descriptions get a " x " prefix that starts with a backslash-n
                // sequence. Other descriptions are wrapped in colour markup.
                uiLabelDescription.text = chlidPanelType == (int)eShopChildPanelType.E_SameShop_Recharge
                                    ? "\\n x " + child.itfDescriptionId
                                    : "[ffe6c5]" + child.itfDescriptionId + "[-]";

                uiLabelButton.text = child.itfConsumeNum.ToString();
                if (uiLabelSpriteItemCounst != null)
                {
                    uiLabelSpriteItemCounst.spriteName = child.itfConsumePic;
                }
                uiLabelSid.text = child.itfItemId.ToString();
                objItem.SetActive(true);
            }
            if (child.itfBelongShopType == eShopType.E_GemShop)
            {
                UILabel uiLabelLevel = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelItemLevel");
                UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelItemName");
                UISprite uiSpriteItemPicBack = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteItemPicBackground");
                if (null != uiLabelLevel && null != uiLabelName && null != uiSpriteItemPicBack)
                {
                    // The same itfQuality value indexes both the colour markup and the frame
                    // sprite arrays.
                    uiLabelName.text = string.Format(m_arrayColor[child.itfQuality], child.itfNameId);
                    
                    // The "*<id>*" marker is replaced by the localized level template, which then
                    // receives the item level.
                    string strLanunage = "*<" + GEM_LEVEL_ID.ToString() + ">*";
                    DataManager.GetSingel().AdaptationLabelLanguage(ref strLanunage);
                    uiLabelLevel.text = string.Format(strLanunage, child.itfItemLevel);

                    uiSpriteItemPicBack.spriteName = m_arrayQuality[child.itfQuality];
                }

            }
            else
            {
                uiSpriteItemPic.MakePixelPerfect();

            }
            if(chlidPanelType !=  (int)eShopChildPanelType.E_SameShop_Recharge)
            {
                UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelItemName");
                if (uiLabelName != null)
                {
                    uiLabelName.text = child.itfNameId;
                }
            }
            else
            {
                // Recharge rows show a currency symbol for RMB or USD and no symbol for other
                // types. The price is itfConsumeNum scaled by 0.01, so 600 shows as "￥ 6".
                string strMoneyType = string.Empty;
                switch (child.itfConsumeType)
                {
                    case eShopMoneyType.eSMT_RMB:
                        {
                            strMoneyType = "￥";
                            break;
                        }
                    case eShopMoneyType.eSMT_USD:
                        {
                            strMoneyType = "$";
                            break;
                        }
                    default:
                        break;
                }
                uiLabelButton.text = strMoneyType + " " + (float)child.itfConsumeNum * 0.01;
                PaySys SR = Global.GetSingel().GetSys(GlobalSys.Pay) as PaySys;

                GameObject objselected = GuiManager.GetPanelObj(objItem, "LabeSelected");
                if (SR != null
                    && objselected != null)
                {
                    // Marks the row when the pay system already holds an order for this item id.
                    objselected.SetActive(SR.HaveOrder(child.itfItemId));
                }
               
            }
        };
        uiUIScorllViewTemp.AddItemDelayEx(itemTemp, initOne);
        return bSuccess;
    }

    /// <summary>
    /// Parses the gem id from the label and opens the diamond tip for that item. Nothing happens if
    /// parsing fails or the item has no data.
    /// </summary>
    public void OnClickGem(UILabel sidLabel)
    {   
        int nSid;


        if (sidLabel != null && int.TryParse(sidLabel.text, out nSid))
        {
            
            tagShopItem outItem;
            tagShopChildPanelItem childItem = m_sysShop.GetShopPanelItemById(eShopChildPanelType.E_GemShop, nSid, out outItem);
            if (outItem != null && outItem.data != null)
            {
                TipsPanel.GetSingel().Show(outItem.data.item, null, ShowTipSourcePanelType.E_SOURCE_NONE, ShowTipPanelType.E_TIP_DIAMOND);
            }
        }
    }

    /// <summary>
    /// Negative values show the TACVRN_SUCCESSION_ADVERT text and zero shows the CD-finished text.
    /// Positive seconds show either hours, or minutes and seconds, inside the CD template, coloured
    /// red.
    /// </summary>
    private void RefreshCounstDownLabel(int counstDown, UILabel curLabel)
    {
        if (counstDown < 0)
        {
            curLabel.text = DataManager.GetSingel().GetLanguageString(TACVRN_SUCCESSION_ADVERT);
        }
        else if(counstDown == 0)
        {
            curLabel.text = DataManager.GetSingel().GetLanguageString(TAVERN_CD_SUCCESS);
        }
        else
        {
            // For example, 3725 gives hours 1, mins 2, secs 5 and shows only the hours form with
            // 1. The value 125 gives mins 2 and secs 5. The value 45 shows "00" and 45.
            int hours = counstDown / 3600;
            int mins = (counstDown % 3600) / 60;
            int secs = counstDown - hours * 3600 - mins * 60;
            string strTemp = string.Empty;

            if (hours > 0)
            {
                strTemp = "*<" + TAVERN_COUNST_HOURS.ToString() + ">*";
                DataManager.GetSingel().AdaptationLabelLanguage(ref strTemp);
                strTemp = string.Format(strTemp, hours);
            }
            else if (mins > 0)
            {
                strTemp = "*<" + TAVERN_COUNST_MORS.ToString() + ">*";
                DataManager.GetSingel().AdaptationLabelLanguage(ref strTemp);
                strTemp = string.Format(strTemp, mins, secs);
            }
            else
            {
                strTemp = "*<" + TAVERN_COUNST_MORS.ToString() + ">*";
                DataManager.GetSingel().AdaptationLabelLanguage(ref strTemp);
                strTemp = string.Format(strTemp, "00", secs);
            }

            

            string strLanunage = "*<" + TAVERN_CDING_ID.ToString() + ">*";
            DataManager.GetSingel().AdaptationLabelLanguage(ref strLanunage);

            strTemp = "[ff0000]" + strTemp + "[-]";
            curLabel.text = string.Format(strLanunage, strTemp);
        }
        
    }

    /// <summary>
    /// Only ids that have a label from the last tavern fill are updated. Other ids in the incoming
    /// map are skipped.
    /// </summary>
    private void OnCounstDownUpdataCallBack(Dictionary<int, int> dicCounstDown)
    {
        foreach (int nKey in dicCounstDown.Keys)
        {
            if (m_dicTavernCounstDown.ContainsKey(nKey))
            {
                RefreshCounstDownLabel(dicCounstDown[nKey], m_dicTavernCounstDown[nKey]);
            }
        }
    }

    /// <summary>
    /// The item is always looked up in the diamond same-shop panel, but the buy request uses the
    /// child type of the panel that was found.
    /// </summary>
    public void OnShopItemClick(GameObject item)
    {
        UILabel uiLabelItemSId = GuiManager.GetComponentOnParent<UILabel>(item, "LabelItemSid");
        int itemId;
        if (uiLabelItemSId != null && int.TryParse(uiLabelItemSId.text, out itemId))
        {
            tagShopItem outItem;
            tagShopChildPanelItem childItem = m_sysShop.GetShopPanelItemById(eShopChildPanelType.E_SameShop_Diamond,
                itemId, out outItem);
            if (childItem != null && outItem != null)
            {
                // Item id 5 skips the balance check, and with it the insufficient-funds popup that
                // IsValidataCounse shows.
                if (outItem.itfItemId == 5 || IsValidataCounse(outItem.itfConsumeType, outItem.itfConsumeNum))
                {
                    if (outItem.itfConsumeType == eShopMoneyType.eSMT_Diam)
                    {
                        // A diamond cost is not sent straight away. The item is cached and a
                        // YES_OR_NO box asks for confirmation, which calls OnSubmitDiamondItem.
                        // Other money types send a request for one item at once.
                        m_cacheDiamItem = outItem;
                        m_cachePanelType = eShopChildPanelType.E_SameShop_Diamond;
                        string strLanguage;
                        strLanguage = "*<28486>*";
                        DataManager.GetSingel().AdaptationLabelLanguage(ref strLanguage);
                        strLanguage = string.Format(strLanguage, outItem.itfConsumeNum, outItem.itfNameId);
                        MessageBoxPanel.GetSingel().Pop(strLanguage, eMessageBoxStly.YES_OR_NO, OnSubmitDiamondItem);
                    }
                    else
                    {
                        m_sysShop.ReqC2SBuyItem((eShopChildPanelType)(byte)childItem.itfChildType,
                            itemId, 1);
                    }
                    
                }
            }
        }
    }

    /// <summary>
    /// Recharge rows skip the balance check and send the buy request for one item directly when the
    /// id resolves.
    /// </summary>
    public void OnShopItemRechargeClick(GameObject item)
    {
        UILabel uiLabelItemSId = GuiManager.GetComponentOnParent<UILabel>(item, "LabelItemSid");
        int itemId;
        if (uiLabelItemSId != null && int.TryParse(uiLabelItemSId.text, out itemId))
        {
            tagShopItem outItem;
            tagShopChildPanelItem childItem = m_sysShop.GetShopPanelItemById(eShopChildPanelType.E_SameShop_Recharge,
                itemId, out outItem);

            if (childItem != null && outItem != null)
            {
                m_sysShop.ReqC2SBuyItem(eShopChildPanelType.E_SameShop_Recharge,
                                itemId, 1);

            }
        }
    }

    /// <summary>
    /// Confirmation handler. It looks the cached item up again by id and panel type, so the request
    /// uses the current ShopSys entry. If the item can no longer be found, nothing is sent.
    /// </summary>
    private void OnSubmitDiamondItem(tagBaseEvent baseEvent)
    {
        if(m_cacheDiamItem != null && m_sysShop != null)
        {
            tagShopItem outItem;
            tagShopChildPanelItem childItem = m_sysShop.GetShopPanelItemById(
                    m_cachePanelType, m_cacheDiamItem.itfItemId, out outItem);
            if (childItem != null && outItem != null)
            {
                m_cacheDiamItem = outItem;
                m_sysShop.ReqC2SBuyItem((eShopChildPanelType)(byte)childItem.itfChildType,
                    m_cacheDiamItem.itfItemId, 1);
            }
        }
    }

    /// <summary>
    /// Every gem purchase that passes the balance check goes through the diamond confirmation box,
    /// whatever its money type.
    /// </summary>
    public void OnShopGemItemClick(GameObject item)
    {
        UILabel uiLabelItemSId = GuiManager.GetComponentOnParent<UILabel>(item, "LabelItemSid");
        int itemId;
        if (uiLabelItemSId != null && int.TryParse(uiLabelItemSId.text, out itemId))
        {
            tagShopItem outItem;
            tagShopChildPanelItem childItem = m_sysShop.GetShopPanelItemById(eShopChildPanelType.E_GemShop,
                itemId, out outItem);
            if (childItem != null && outItem != null && IsValidataCounse(outItem.itfConsumeType, outItem.itfConsumeNum))
            {
                m_cacheDiamItem = outItem;
                m_cachePanelType = eShopChildPanelType.E_GemShop;
                string strLanguage;
                strLanguage = "*<28486>*";
                DataManager.GetSingel().AdaptationLabelLanguage(ref strLanguage);
                strLanguage = string.Format(strLanguage, outItem.itfConsumeNum, outItem.itfNameId);
                MessageBoxPanel.GetSingel().Pop(strLanguage, eMessageBoxStly.YES_OR_NO, OnSubmitDiamondItem);
            }
        }
        
    }

    public void OnShopTavernItemClick(GameObject item)
    {
        UILabel uiLabelItemSId = GuiManager.GetComponentOnParent<UILabel>(item, "LabelItemSid");
        int itemId;
        if (uiLabelItemSId != null && int.TryParse(uiLabelItemSId.text, out itemId))
        {
            tagShopItem outItem;
            tagShopChildPanelItem childItem = m_sysShop.GetShopPanelItemById(eShopChildPanelType.E_TavernShop,
                itemId, out outItem);
            // An item whose countdown is 0 skips the balance check. The else branch then sends the
            // request directly without confirmation, because the confirmation needs a non-zero
            // countdown.
            if (childItem != null && outItem != null && (outItem.itfCountDwon == 0 || IsValidataCounse(outItem.itfConsumeType, outItem.itfConsumeNum)))
            {
                if (outItem.itfConsumeType == eShopMoneyType.eSMT_Diam && outItem.itfCountDwon != 0)
                {
                    m_cacheDiamItem = outItem;
                    m_cachePanelType = eShopChildPanelType.E_TavernShop;
                    string strLanguage;
                    strLanguage = "*<28486>*";
                    DataManager.GetSingel().AdaptationLabelLanguage(ref strLanguage);
                    strLanguage = string.Format(strLanguage, outItem.itfConsumeNum, outItem.itfNameId);
                    MessageBoxPanel.GetSingel().Pop(strLanguage, eMessageBoxStly.YES_OR_NO, OnSubmitDiamondItem);
                }
                else
                {
                    m_sysShop.ReqC2SBuyItem((eShopChildPanelType)(byte)childItem.itfChildType,
                        itemId, 1);
                }
            }
        }
        
    }

    /// <summary>
    /// Compares the player's balance of the given currency with count. Unknown money types compare
    /// against 0, so they pass only when count is 0 or less. A missing player returns false and
    /// shows no message.
    /// </summary>
    private bool IsValidataCounse(eShopMoneyType pondType, int count)
    {
        bool bSuccess = false;
        int consumeNum = 0;
        Player mianPlayer = Global.GetSingel().itfMianPlayer;
        if (mianPlayer == null)
        {
            return bSuccess;
        }
        string strInsufficient;
        switch (pondType)
        {
            case eShopMoneyType.eSMT_Gold:
                {
                    strInsufficient = DataManager.GetSingel().GetLanguageString(28551);
                    consumeNum = mianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Gold);
                    break;
                }
            case eShopMoneyType.eSMT_Love:
                {
                    strInsufficient = DataManager.GetSingel().GetLanguageString(28550);
                    consumeNum = mianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Love);
                    break;
                }
            case eShopMoneyType.eSMT_Diam:
                {
                    strInsufficient = DataManager.GetSingel().GetLanguageString(28552);
                    consumeNum = mianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Diamond);
                    break;
                }
            default:
                strInsufficient = string.Empty;
                break;
        }
        bSuccess = consumeNum >= count;
        // On failure a YES_OR_NO message is shown. Diamond shortfalls use the recharge callback
        // and the other currencies use the diamond callback.
        if(bSuccess == false)
        {
            if(pondType == eShopMoneyType.eSMT_Diam)
            {
                MessageBoxPanel.GetSingel().Pop(strInsufficient, eMessageBoxStly.YES_OR_NO, OnMessageBoxRechargeCallBack);
            }
            else
            {
                MessageBoxPanel.GetSingel().Pop(strInsufficient, eMessageBoxStly.YES_OR_NO, OnMessageBoxDiamondCallBack);
            }
        }
        return bSuccess;
    }

    private void OnMessageBoxDiamondCallBack(tagBaseEvent baseEvent)
    {
    }
    private void OnMessageBoxRechargeCallBack(tagBaseEvent baseEvent)
    {
    }

    /// <summary>
    /// ShopSys reports that a child panel's data changed. The panel is marked unbuilt and the whole
    /// window is redrawn with that child type as the selection, so the changed panel becomes the
    /// one shown.
    /// </summary>
    private void OnShopSysUpdataCallBack(int childPanelType)
    {
        if (!m_arrayInitChildPanel.ContainsKey(childPanelType))
        {
            m_arrayInitChildPanel.Add(childPanelType, false);
        }
        else
        {
            m_arrayInitChildPanel[childPanelType] = false;
        }
        RefreshShopTypePanel(m_sysShop.GetShopTypeByChild(m_eShopChildPanelTyep), childPanelType);
    }

    /// <summary>
    /// The child type is taken from the tab's name "Title" plus the type. If TryParse fails it sets
    /// the index to 0, not to the -1 initial value, so the check that follows still passes.
    /// </summary>
    public void OnChildTitleClick(GameObject title)
    {
        int nChildTitleIndex = -1;
        string strChKey = title.name.Replace("Title", string.Empty); 
        int.TryParse(strChKey, out nChildTitleIndex);

        // Clicking the tab already shown does nothing. The redraw below updates
        // m_nCurShowChildTitle through RefreshChildTiteles.
        if(m_nCurShowChildTitle == nChildTitleIndex)
        {
            return;
        }
        if (nChildTitleIndex >= 0)
        {
            RefreshChildTiteles(m_sysShop.GetShopTypeByChild(m_eShopChildPanelTyep), nChildTitleIndex);
            RefreshChildPanelContent(m_sysShop.GetShopTypeByChild(m_eShopChildPanelTyep), nChildTitleIndex);
        }
    }

    /// <summary>
    /// Hides the shop. The main panel is shown again unless the shop was opened as the gem shop or
    /// an NPC dialog root panel exists.
    /// </summary>
    public void OnCloseClick()
    {
        GuiManager.GetSingel().ShowPanelObj("ShopPanel", false, true, true);
        GameObject refDiaScene = GuiManager.GetSingel().GetRootPanelObj("NPCDialogPanel");
        if((m_eShopChildPanelTyep != eShopChildPanelType.E_GemShop) && (refDiaScene == null))
        {
            GuiManager.GetSingel().ShowPanelObj("MainPanel", true);
        }
        

    }

    /// <summary>
    /// Removes the handlers added in Start and RefreshChildScrollView. The EventServerMgr
    /// unsubscriptions run only while that manager still exists.
    /// </summary>
    void OnDestroy()
    {
        if (m_sysShop != null)
        {
            m_sysShop.OnChildPanelUpdataEvent -= OnShopSysUpdataCallBack;
            m_sysShop.OnCounstDownUpdataEvent -= OnCounstDownUpdataCallBack;
            m_sysShop.OnShopBuyResoultEvent -= OnShopBuyResoultCallBack;
        }
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack);

            if (EventServerMgr.GetSingel().IsExit(eEventDef.E_EVENT_ORDER_INFOR, OnPayChangedEvent))
            {
                EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ORDER_INFOR, OnPayChangedEvent);
            }

        }
    }

    /// <summary>
    /// Only sets the child type and triggers no redraw. The value is cut to its low byte, so 257
    /// becomes 1.
    /// </summary>
    public override void OpenTitel(int nTitelIndex)
    {
        m_eShopChildPanelTyep = (eShopChildPanelType)((byte)nTitelIndex);
    }
}
