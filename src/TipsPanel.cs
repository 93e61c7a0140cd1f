/*
 * Fills and runs one shared item tip panel for gems, goods, bag equipment, worn equipment and
 * depot entries, and turns button presses into actions or callbacks. A caller gets the panel
 * through GetSingel, which creates it and runs Init once to cache widget references. The caller
 * then calls a Show overload with a live Item or a template id, plus a source-panel type and a tip
 * type. Show stores both types and hands off to a Refresh method. That method fills the header and
 * sections, switches on the buttons that suit the source, and sizes the background from measured
 * label heights. Button handlers read back the stored types and GUID labels, act through the bag
 * or chat systems or invoke m_onClickChecked once, then hide the panel and clear the shared
 * instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AnyPlay;
using UnityEngine;

/// <summary>
/// Init fills most widget fields below once, and they are reused for every later Show. The Refresh
/// methods only change text, sprites and active state, so each tip overwrites whatever the previous
/// tip left in the shared widgets.
/// </summary>
public class TipsPanel : BasePanel
{
    // 界面的组件列表
    GameObject m_objPublicInfor;
    /// <summary>
    /// Init hides the tip sub-panels, and each Refresh method switches on only the one it fills,
    /// next to PublicInfor. The body tip is a separate block with its own labels and buttons,
    /// looked up by name in RefreshBodyPanel.
    /// </summary>
    GameObject m_objDiamondTipPanel;
    GameObject m_objItemTipPanel;
    GameObject m_objEquipTipPanel;
    /// <summary>
    /// RefreshEquipPanel has the SetEquip* methods fill the section areas under this block for the
    /// tip item. The compare block gets the same sections for the worn item in the same slot, when
    /// one exists.
    /// </summary>
    GameObject m_objEquipInfor;
    GameObject m_objBodyEquipCompareInfor;
    GameObject m_objBodyEquipTipPanel;

    /// <summary>
    /// These header widgets live under PublicInfor and are shared by the diamond, item, equipment
    /// and depot tips.
    /// </summary>
    UISprite m_uiSpritePic;
    UILabel m_uiNameAndOther;
    UILabel m_uiBond;
    UILabel m_uiItemType;
    /// <summary>
    /// Holds the equipment slot as a plain number string, not display text, so the slot can be read
    /// back later without parsing the localized type label.
    /// </summary>
    UILabel m_uiItemTypeSave;
    UILabel m_uiNeedLv;
    UILabel m_uiQualityShow;
    /// <summary>
    /// Refresh methods write the shown item's GUID here only when they get a live item.
    /// OnUseBtnClick, OnEquipBtnClick, OnReplaceBtnClick and OnShowBtnClick read it back to find
    /// the item again, so this label is the hand-off between filling and acting.
    /// </summary>
    UILabel m_uiGuid;
    UILabel m_uiSid;

    /// <summary>
    /// Buttons under PublicInfor. The Refresh methods switch them on according to
    /// m_eSourcePanelType, and the handlers named after them react to the press.
    /// </summary>
    GameObject m_objShowButton;
    GameObject m_objUseButton;
    GameObject m_objCallButton;
    GameObject m_objSale_FrgmtButton;
    GameObject m_objEquipButton;
    GameObject m_objReplaceButton;
    GameObject m_objCastButton;
    GameObject m_objReCastButton;
    GameObject m_objMaterialsButton;
    GameObject m_objTakeDownButton;
    GameObject m_objTakeInButton;
    GameObject m_objMosaicButton;
    GameObject m_objAcHouse_SaleButton;

    // 钻石或物品的描述
    UILabel m_uiDiamondInstrct;
    /// <summary>
    /// Description labels. The diamond labels are found under DiamondTipPanel and the item
    /// description under ItemTipPanel.
    /// </summary>
    UILabel m_uiDiamondAddProInstrct;
    UILabel m_uiItemInstrct;

    // 物品品质颜色
    Color WHITE = new Color(243.0f / 255.0f, 243.0f / 255.0f, 243.0f / 255.0f);
    /// <summary>
    /// Each channel is a 0–255 value divided by 255, because Unity's Color takes components in
    /// 0..1. SetNameColor picks one of these per quality.
    /// </summary>
    Color Name_GREEN = new Color(171.0f / 255.0f, 219.0f / 255.0f, 146.0f / 255.0f);
    Color Name_BLUE = new Color(86.0f / 255.0f, 212.0f / 255.0f, 218.0f / 255.0f);
    Color Name_PURPLE = new Color(153.0f / 255.0f, 109.0f / 255.0f, 249.0f / 255.0f);
    Color Name_GOLD = new Color(239.0f / 255.0f, 179.0f / 255.0f, 32.0f / 255.0f);
    /// <summary>
    /// NGUI color markup wrapping the text at {0}. The index follows quality order White, Green,
    /// Blue, Purple, Unique as SetBackColor uses it. RefreshDiamondPanel and RefreshItemPanel index
    /// it directly with the table Quality value, so that value must lie in 0..4.
    /// </summary>
    string[] m_strColorArray = new string[5] { "[2f2018]{0}[-]", "[00783f]{0}[-]", "[0071ce]{0}[-]", "[61279e]{0}[-]", "[f34801]{0}[-]" };

    // 物品Tip类型
    ShowTipPanelType m_eTipType;

    // Tip界面调用来源
    ShowTipSourcePanelType m_eSourcePanelType;

    // 玩家背包类
    BagEntitySys sysBag = null;

    /// <summary>
    /// Show replaces this only when given a non-null callback. Each forwarding handler invokes it
    /// with its TipBtnType and then sets it to null, so a callback fires at most once per Show.
    /// </summary>
    public OnCheckedCallBack m_onClickChecked = null;

    public TipsPanel() { }
    /// <summary>
    /// Shared instance. Release and OnBackClick clear it, so the next GetSingel asks GuiManager to
    /// create the panel object again and reruns Init.
    /// </summary>
    private static TipsPanel g_Instance = null;
    public override void OnInit()
    {
        base.OnInit();
        itfNeedInitEff = false;
    }
    /// <summary>
    /// Creates the panel only when no instance is held. If CreatePanelObj returns null, g_Instance
    /// stays null and the caller gets null back.
    /// </summary>
    public static TipsPanel GetSingel()
    {
        if (g_Instance == null)
        {
            GameObject tips = GuiManager.GetSingel().CreatePanelObj("TipsPanel", "StrechWidth");
            if (tips != null)
            {
                // Init runs before the instance is returned, so a caller can call Show right away
                // with the widget references already cached.
                g_Instance = tips.GetComponent<TipsPanel>();
                g_Instance.Init();
            }
        }
        return g_Instance;
    }

    /// <summary>
    ///  界面销毁(处理资源的释放)
    /// </summary>
    void OnDestroy()
    {
        // Clears the static reference when Unity destroys the panel, so GetSingel never returns a
        // destroyed component.
        Release();
    }

    /// <summary>
    ///  释放
    /// </summary>
    void Release()
    {
        // Only drops the static reference and does not hide or destroy the panel object. The
        // button handlers hide the panel through ShowPanelObj before calling this.
        if (g_Instance != null)
        {
            g_Instance = null;
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// 初始化工作
    /// </summary>
    void Init()
    {
        // 获取玩家背包类
        sysBag = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        // If the player has no bag system, Init stops here and none of the widget fields below are
        // cached.
        if (sysBag == null)
        {
            return;
        }

        // 获取打开界面的组件
        if (m_objPublicInfor == null)
        {
            // Every lookup is guarded by a null check, so a repeated Init only fills references
            // that are still missing. The strings are child object names in the panel prefab.
            m_objPublicInfor = GuiManager.GetPanelObj(gameObject, "PublicInfor");
        }

        if (m_objDiamondTipPanel == null)
        {
            m_objDiamondTipPanel = GuiManager.GetPanelObj(gameObject, "DiamondTipPanel");
        }


        if (m_objItemTipPanel == null)
        {
            m_objItemTipPanel = GuiManager.GetPanelObj(gameObject, "ItemTipPanel");
        }

        if (m_objEquipTipPanel == null)
        {
            m_objEquipTipPanel = GuiManager.GetPanelObj(gameObject, "BagEquipTipPanel");
        }

        if (m_objEquipInfor == null)
        {
            m_objEquipInfor = GuiManager.GetPanelObj(gameObject, "BagEquipInfor");
        }

        if (m_objBodyEquipCompareInfor == null)
        {
            m_objBodyEquipCompareInfor = GuiManager.GetPanelObj(gameObject, "BodyEquipCompareInfor");
        }

        if (m_objBodyEquipTipPanel == null)
        {
            m_objBodyEquipTipPanel = GuiManager.GetPanelObj(gameObject, "BodyEquipTipPanel");
        }

        if (m_uiSpritePic == null)
        {
            // The header labels and the buttons below are searched under m_objPublicInfor, so that
            // block has to be found before them.
            m_uiSpritePic = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpritePic");
        }

        if (m_uiNameAndOther == null)
        {
            m_uiNameAndOther = GuiManager.GetComponentOnParent<UILabel>(m_objPublicInfor, "LabelNameAndOther");
        }

        if (m_uiBond == null)
        {
            m_uiBond = GuiManager.GetComponentOnParent<UILabel>(m_objPublicInfor, "LabelBond");
        }

        if (m_uiItemType == null)
        {
            m_uiItemType = GuiManager.GetComponentOnParent<UILabel>(m_objPublicInfor, "LabelType");
        }

        if (m_uiItemTypeSave == null)
        {
            m_uiItemTypeSave = GuiManager.GetComponentOnParent<UILabel>(m_objPublicInfor, "LabelTypeSave");
        }

        if (m_uiNeedLv == null)
        {
            m_uiNeedLv = GuiManager.GetComponentOnParent<UILabel>(m_objPublicInfor, "LabeEquipUnlcokLevel");
        }

        if (m_uiQualityShow == null)
        {
            m_uiQualityShow = GuiManager.GetComponentOnParent<UILabel>(m_objPublicInfor, "LabelQuality");
        }

        if (m_uiGuid == null)
        {
            m_uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objPublicInfor, "LabelGuid");
        }

        if (m_uiSid == null)
        {
            m_uiSid = GuiManager.GetComponentOnParent<UILabel>(m_objPublicInfor, "LabelSid");
        }

        if (m_objShowButton == null)
        {
            m_objShowButton = GuiManager.GetPanelObj(m_objPublicInfor, "ButtonShow");
        }

        if (m_objUseButton == null)
        {
            m_objUseButton = GuiManager.GetPanelObj(m_objPublicInfor, "ButtonUse");
        }

        if (m_objCallButton == null)
        {
            m_objCallButton = GuiManager.GetPanelObj(m_objPublicInfor, "ButtonCall");
        }

        if (m_objSale_FrgmtButton == null)
        {
            m_objSale_FrgmtButton = GuiManager.GetPanelObj(m_objPublicInfor, "ButtonSaleFrgmt");
        }

        if (m_objEquipButton == null)
        {
            m_objEquipButton = GuiManager.GetPanelObj(m_objPublicInfor, "ButtonEquip");
        }

        if (m_objReplaceButton == null)
        {
            m_objReplaceButton = GuiManager.GetPanelObj(m_objPublicInfor, "ButtonReplace");
        }

        if (m_objCastButton == null)
        {
            m_objCastButton = GuiManager.GetPanelObj(m_objPublicInfor, "ButtonCast");
        }

        if (m_objReCastButton == null)
        {
            m_objReCastButton = GuiManager.GetPanelObj(m_objPublicInfor, "ButtonReCast");
        }

        if (m_objMaterialsButton == null)
        {
            m_objMaterialsButton = GuiManager.GetPanelObj(m_objPublicInfor, "ButtonMaterials");
        }

        if (m_objTakeDownButton == null)
        {
            m_objTakeDownButton = GuiManager.GetPanelObj(m_objPublicInfor, "ButtonTakeDown");
        }

        if (m_objTakeInButton == null)
        {
            m_objTakeInButton = GuiManager.GetPanelObj(m_objPublicInfor, "ButtonTakeIn");
        }

        if (m_objMosaicButton == null)
        {
            m_objMosaicButton = GuiManager.GetPanelObj(m_objPublicInfor, "ButtonMosaic");
        }

        if (m_objAcHouse_SaleButton == null)
        {
            m_objAcHouse_SaleButton = GuiManager.GetPanelObj(m_objPublicInfor, "ButtonSale");
        }

        if (m_uiDiamondInstrct == null)
        {
            // The diamond labels are searched under DiamondTipPanel and the item description under
            // ItemTipPanel, not under PublicInfor.
            m_uiDiamondInstrct = GuiManager.GetComponentOnParent<UILabel>(m_objDiamondTipPanel, "LabeDiamondInstrct");
        }

        if (m_uiDiamondAddProInstrct == null)
        {
            m_uiDiamondAddProInstrct = GuiManager.GetComponentOnParent<UILabel>(m_objDiamondTipPanel, "LabeDiamondAddProInstrct");
        }

        if (m_uiItemInstrct == null)
        {
            m_uiItemInstrct = GuiManager.GetComponentOnParent<UILabel>(m_objItemTipPanel, "LabeItemInstrct");
        }

        // All tip blocks start hidden, and the Refresh methods switch on only what their tip
        // needs. m_objEquipInfor and the compare block are not touched here; RefreshEquipPanel
        // hides the compare block itself.
        m_objPublicInfor.SetActive(false);
        m_objDiamondTipPanel.SetActive(false);
        m_objItemTipPanel.SetActive(false);
        m_objEquipTipPanel.SetActive(false);
        m_objBodyEquipTipPanel.SetActive(false);
    }

    /// <summary>
    /// 显示界面调用
    /// </summary>
    public void Show(Item item, OnCheckedCallBack callBack, ShowTipSourcePanelType SourcePanelType, ShowTipPanelType type)
    {
        // Both types are stored before refreshing. The Refresh methods choose buttons from
        // m_eSourcePanelType, and the button handlers later branch on m_eTipType.
        m_eTipType = type;
        m_eSourcePanelType = SourcePanelType;

        // A null callBack leaves any earlier m_onClickChecked in place rather than clearing it.
        if (callBack != null)
        {
            m_onClickChecked = callBack;
        }

        // Passing nSid 0 makes each Refresh method read the template index from the item itself.
        // E_TIP_Depot has no branch in this overload, so depot tips come only through the
        // template-id overload.
        if (type == ShowTipPanelType.E_TIP_DIAMOND)
        {
            RefreshDiamondPanel(item, 0);
        }
        else if (type == ShowTipPanelType.E_TIP_ITEM)
        {
            RefreshItemPanel(item, 0);
        }
        else if (type == ShowTipPanelType.E_TIP_EQUIP)
        {
            RefreshEquipPanel(item, 0);
        }
        else if (type == ShowTipPanelType.E_TIP_BODY)
        {
            // The worn-equipment tip exists only for live items; the template-id overload has no
            // branch for it.
            RefreshBodyPanel(item);
        }
    }

    /// <summary>
    /// 显示界面调用
    /// </summary>
    /// @ nSid      -- 模板ID
    public void Show(int nSid, OnCheckedCallBack callBack, ShowTipSourcePanelType SourcePanelType, ShowTipPanelType type)
    {
        // Same bookkeeping as the item overload, for tips built only from a template id with no
        // live item.
        m_eTipType = type;
        m_eSourcePanelType = SourcePanelType;

        if (callBack != null)
        {
            m_onClickChecked = callBack;
        }

        // These are separate ifs rather than else-ifs, but a tip type matches at most one of them.
        // The item is null here, so nSid must be nonzero: a 0 would send the Refresh method into
        // its item branch.
        if (type == ShowTipPanelType.E_TIP_DIAMOND)
        {
            RefreshDiamondPanel(null, nSid);
        }

        if (type == ShowTipPanelType.E_TIP_EQUIP)
        {
            RefreshEquipPanel(null, nSid);
        }

        if (type == ShowTipPanelType.E_TIP_ITEM)
        {
            RefreshItemPanel(null, nSid);
        }

        if (type == ShowTipPanelType.E_TIP_Depot)
        {
            RefreshDepotPanel(nSid);
        }
    }

    //---------------------------------------------------------
    /// <summary>
    /// 刷新钻石Tip界面
    /// </summary>
    /// <param name="item"></param>
    public void RefreshDiamondPanel(Item item, int nSid = 0)
    {
        // nSid 0 means the Gem template index is read from the item. Any other value is used
        // directly as the gem template id.
        m_objPublicInfor.SetActive(true);
        m_objDiamondTipPanel.SetActive(true);

        Property<eGemDataPropert> uD = null;

        if (nSid == 0)
        {
            uD = DataManager.GetSingel().itfGemDataPropert.GetProperty(((Gem)item).itfDataPropert.ToInt(eGemDataPropert.Index));
        }
        else
        {
            uD = DataManager.GetSingel().itfGemDataPropert.GetProperty(nSid);
        }

        // Only a live gem shown from the mixing panel gets these buttons, and only below level 9.
        // The GUID is compared with the mixing system's materials GUID: equal shows TakeDown, an
        // empty materials slot shows TakeIn, and a different gem already placed shows Replace.
        // Level 9 or higher gets none of the three.
        if (m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_GEM_MIX && nSid == 0)
        {
            int nLevel = ((Gem)item).itfDataPropert.ToInt(eGemDataPropert.Level);
            if (nLevel < 9)
            {
                // Returning here, as in the other source branches below, skips all the icon, name,
                // text and size setup that follows.
                GemMixAndMosaicEntitySys uSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_GEMMIX_MOSAIC) as GemMixAndMosaicEntitySys;
                if (uSys == null)
                {
                    return;
                }

                string strGUID = ((Gem)item).itfDynPropert.ToString(eGemDynPropert.GUID);

                if (strGUID.CompareTo(uSys.itfGemMixMaterialsGuid) == 0)
                {
                    m_objTakeDownButton.SetActive(true);
                }
                else if (uSys.itfGemMixMaterialsGuid.CompareTo(string.Empty) == 0)
                {
                    m_objTakeInButton.SetActive(true);
                }
                else
                {
                    m_objReplaceButton.SetActive(true);
                }
            }

        }
        else if (m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_GEM_MOSAIC_SCROLL)
        {
            GemMixAndMosaicEntitySys uSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_GEMMIX_MOSAIC) as GemMixAndMosaicEntitySys;
            if (uSys == null)
            {
                return;
            }

            // Applies only when an equipment is selected for mosaic. It is looked up first among
            // bag equipment and then among worn equipment.
            if (uSys.itfMosaicEquipGuid.CompareTo(string.Empty) != 0)
            {
                Equip equip = sysBag.itfItemMgr.GetEquip(uSys.itfMosaicEquipGuid);
                if (equip == null)
                {
                    equip = sysBag.itfItemMgr.GetUseEquip(uSys.itfMosaicEquipGuid);
                }
                if (equip == null)
                {
                    return;
                }

                int nMaxCount = equip.itfDataPropert.ToInt(eEquipDataPropert.MosaicHoleNum);
                List<int> gemList = equip.itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);
                // A missing gem list counts as empty. For example, 3 holes and 2 gems shows
                // Mosaic, while 3 holes and 3 gems does not.
                if (gemList == null || gemList.Count < nMaxCount)
                {
                    m_objMosaicButton.SetActive(true);
                }
            }
        }
        else if (m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_GEM_MOSAIC_OPERATOR)
        {
            m_objTakeDownButton.SetActive(true);
        }
        else if (m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_BAG)
        {
            m_objShowButton.SetActive(true);
        }
        else if (m_eSourcePanelType == ShowTipSourcePanelType.E_CHAT || m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_ACHOUSE_BUY
            || m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_ACHOUSE_SALE_List || m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_ACTIVITY || m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_GUILD)
        {
            // View-only sources (chat, auction buy and list, activity, guild) hide the Show
            // button.
            m_objShowButton.SetActive(false);
        }
        else if (m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_ACHOUSE_SALE_Bag)
        {
            ActionHouseEntitySys uSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_AcHouse) as ActionHouseEntitySys;
            if (uSys == null)
            {
                return;
            }
            // The sale button appears only while fewer than 10 goods are listed: 9 listed shows
            // it, 10 hides it.
            if (uSys.itfListSaleGoodsInfor.Count < 10)
            {
                m_objAcHouse_SaleButton.SetActive(true);
            }
        }

        if (item != null)
        {
            // The GUID is written for live gems only, so OnShowBtnClick can send this gem.
            // Template-only tips keep the previous GUID text.
            m_uiGuid.text = ((Gem)item).itfDynPropert.ToString(eGemDynPropert.GUID);
        }

        // Gem icons come from the "Ui1" atlas. If it fails to load, the method returns with the
        // name and description labels unchanged.
        UIAtlas mIcon = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS, "Ui1");
        if (mIcon == null)
        {
            return;
        }
        m_uiSpritePic.atlas = mIcon;
        m_uiSpritePic.spriteName = uD.ToString(eGemDataPropert.Icon);

        // 设置品质
        int nType = uD.ToInt(eGemDataPropert.Quality);
        // The table Quality value indexes the markup array, so the quality marker text is wrapped
        // in that quality's color tag.
        m_uiQualityShow.text = string.Format(m_strColorArray[nType], "*<28018>*");
        m_uiQualityShow.gameObject.SetActive(true);

        // 设置名字
        int nName = uD.ToInt(eGemDataPropert.Name);
        // The name is a *<id>* marker built from the numeric name id in the gem table.
        m_uiNameAndOther.text = "*<" + nName + ">*";
        SetNameColor(m_uiNameAndOther, (eItemQuality)uD.ToInt(eGemDataPropert.Quality));

        // 钻石属性描述
        m_uiDiamondInstrct.text = "*<29017>*";
        // The description marker is built from the table's Info value as a string; the item tip
        // uses the integer form of its own Info value.
        m_uiDiamondAddProInstrct.text = "*<" + uD.ToString(eGemDataPropert.Info) + ">*";

        // 设置绑定
        m_uiBond.text = uD.ToString(eGemDataPropert.Level) + "*<28001>*";
        m_uiBond.gameObject.SetActive(true);

        // The background pieces are looked up on every call rather than cached. If any of them, or
        // the table, is missing, colouring and resizing are skipped.
        UISprite uiBackground = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpriteBack");
        UISprite uiLeft = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpriteLeft");
        UISprite uiRight = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpriteRight");
        UISprite uiSpritePicBack = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpritePicBack");
        UITable uiDiamondTable = GuiManager.GetComponentOnParent<UITable>(m_objDiamondTipPanel, "DiamondTable");

        if (uiBackground != null && uiSpritePicBack != null && uiDiamondTable != null && uiLeft != null && uiRight != null)
        {
            this.SetBackColor(uiSpritePicBack, null, (eItemQuality)uD.ToInt(eGemDataPropert.Quality));
            // Reposition lays out the diamond table before CountTableHeight reads its labels'
            // printed sizes.
            uiDiamondTable.Reposition();
            int tableHight = CountTableHeight(uiDiamondTable);
            // Height is 130 + table + 10 + 100. For example, a table measuring 90 gives 330, and
            // both side strips get a width of 322.
            uiBackground.height = Mathf.RoundToInt(130 + tableHight + 10 + 100);
            uiLeft.width = uiBackground.height - 8;
            uiRight.width = uiBackground.height - 8;
        }
    }

    /// <summary>
    /// 刷新物品Tip界面
    /// </summary>
    /// <param name="item"></param>
    public void RefreshItemPanel(Item item, int nSid = 0)
    {
        // Use and Show start switched on. The source and LogicID checks further down may turn them
        // off again.
        m_objPublicInfor.SetActive(true);
        m_objItemTipPanel.SetActive(true);
        m_objUseButton.SetActive(true);
        m_objShowButton.SetActive(true);

        Property<eGoodsDataPropert> uD = null;

        // As in the diamond tip, nSid 0 means the Goods template index is read from the item.
        if (nSid == 0)
        {
            uD = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(((Goods)item).itfDataPropert.ToInt(eGoodsDataPropert.Index));
        }
        else
        {
            uD = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(nSid);
        }

        // Both atlases must load before anything is filled. A failure in either returns with the
        // header unchanged.
        UIAtlas uiDIconUI = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS, "Ui1");
        if (uiDIconUI == null)
        {
            return;
        }

        UIAtlas uiDIcon = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS, "Icon1");
        if (uiDIcon == null)
        {
            return;
        }

        // 设置图片
        int nStly = uD.ToInt(eGoodsDataPropert.LogicID);
        // Goods whose LogicID is 3 take their icon from "Ui1" and all others from "Icon1". The
        // same LogicID 3 test below swaps Use and Show for Call and Sale.
        if (nStly == 3)
        {
            m_uiSpritePic.atlas = uiDIconUI;
        }
        else
        {
            m_uiSpritePic.atlas = uiDIcon;
        }
        m_uiSpritePic.spriteName = uD.ToString(eGoodsDataPropert.Icon);

        // 设置品质
        int nType = uD.ToInt(eGoodsDataPropert.Quality);
        // Same quality markup as the diamond tip: Quality must be 0..4 to index m_strColorArray.
        m_uiQualityShow.text = string.Format(m_strColorArray[nType], "*<28019>*");
        m_uiQualityShow.gameObject.SetActive(true);

        // 设置名字
        int nName = uD.ToInt(eGoodsDataPropert.Name);
        m_uiNameAndOther.text = "*<" + nName + ">*";
        SetNameColor(m_uiNameAndOther, (eItemQuality)uD.ToInt(eGoodsDataPropert.Quality));

        // 设置描述
        m_uiItemInstrct.text = "*<" + uD.ToInt(eGoodsDataPropert.Info) + ">*";

        // 设置设置需求等级
        m_uiNeedLv.text = "Lv" + uD.ToInt(eGoodsDataPropert.NeedLevel);

        // 设置物品类型
        int nSubType = uD.ToInt(eGoodsDataPropert.NeedEntityProfession);
        // Maps the required profession to a type marker. A value outside these six leaves whatever
        // text the label held before.
        if (nSubType == (int)eEntityProfession.Beginner)
        {
            m_uiItemType.text = "*<28231>*";
        }
        else if (nSubType == (int)eEntityProfession.Knight)
        {
            m_uiItemType.text = "*<28232>*";
        }
        else if (nSubType == (int)eEntityProfession.Magician)
        {
            m_uiItemType.text = "*<28233>*";
        }
        else if (nSubType == (int)eEntityProfession.Pastor)
        {
            m_uiItemType.text = "*<28234>*";
        }
        else if (nSubType == (int)eEntityProfession.Hunter)
        {
            m_uiItemType.text = "*<28235>*";
        }
        else if (nSubType == (int)eEntityProfession.ALL)
        {
            m_uiItemType.text = "*<28230>*";
        }

        // View-only sources hide both Use and Show.
        if (m_eSourcePanelType == ShowTipSourcePanelType.E_CHAT || m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_ACHOUSE_BUY
            || m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_ACHOUSE_SALE_List || m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_ACTIVITY || m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_GUILD)
        {
            m_objUseButton.SetActive(false);
            m_objShowButton.SetActive(false);
        }

        // This runs after the source check, so a LogicID 3 good shows Call and Sale even when it
        // is opened from a view-only source.
        if (nStly == 3)
        {
            m_objUseButton.SetActive(false);
            m_objShowButton.SetActive(false);
            m_objCallButton.SetActive(true);
            m_objSale_FrgmtButton.SetActive(true);
        }

        UISprite uiBackground = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpriteBack");
        UISprite uiLeft = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpriteLeft");
        UISprite uiRight = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpriteRight");
        UISprite uiSpritePicBack = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpritePicBack");

        if (uiBackground != null && uiSpritePicBack != null && uiLeft != null && uiRight != null)
        {
            this.SetBackColor(uiSpritePicBack, null, (eItemQuality)uD.ToInt(eGoodsDataPropert.Quality));
            // Height is 165 + description printed height + 5 + 80, read right after the
            // description text is set. For example, a printed height of 60 gives 310, and the side
            // strips get 302.
            uiBackground.height = Mathf.RoundToInt(165 + m_uiItemInstrct.printedSize.y + 5 + 80);
            uiLeft.width = uiBackground.height - 8;
            uiRight.width = uiBackground.height - 8;
        }

        // The GUID is written last, only for a live item, and the Use, Call and Show handlers rely
        // on it. An atlas failure above returns before this line runs.
        if (item != null)
        {
            m_uiGuid.text = ((Goods)item).itfDynPropert.ToString(eGoodsDynPropert.GUID);
        }
    }

    /// <summary>
    /// 刷新物品Tip界面
    /// </summary>
    /// <param name="nSid"></param>
    public void RefreshDepotPanel(int nSid)
    {
        // TakeDown starts on. Each type branch below turns it off again when the matching bag list
        // is full.
        m_objPublicInfor.SetActive(true);
        m_objTakeDownButton.SetActive(true);

        // Here uiBackground is the icon frame SpritePicBack, which SetBackColor colours.
        // SpriteBack is sized separately at the end.
        UISprite uiBackground = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpritePicBack");
        if (uiBackground == null)
        {
            return;
        }

        // 根据类型设置显示信息
        eItemType nType = ItemManager.GetItemTypeBySid(nSid);
        // The item kind is decided from the template id alone. A kind other than Equip, Gem or
        // Goods fills nothing but still reaches the resize at the end.
        if (nType == eItemType.Equip)
        {
            Property<eEquipDataPropert> uD = DataManager.GetSingel().itfEquipDataPropert.GetProperty(nSid);
            UIAtlas uiDIcon = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS, "Icon1");
            if (uiDIcon == null)
            {
                return;
            }
            m_uiSpritePic.atlas = uiDIcon;
            m_uiSpritePic.spriteName = uD.ToString(eEquipDataPropert.Icon);

            m_uiItemType.gameObject.SetActive(true);
            // The slot marker comes first; the existing profession block then appends "/" and the
            // profession marker.
            int nSubType = uD.ToInt(eEquipDataPropert.EquipType);
            if (nSubType == (int)eEquipType.MainHand)
            {
                m_uiItemType.text = "*<28043>*";
            }
            else if (nSubType == (int)eEquipType.SubHand)
            {
                m_uiItemType.text = "*<28044>*";
            }
            else if (nSubType == (int)eEquipType.Head)
            {
                m_uiItemType.text = "*<28045>*";
            }
            else if (nSubType == (int)eEquipType.Body)
            {
                m_uiItemType.text = "*<28046>*";
            }
            else if (nSubType == (int)eEquipType.Back)
            {
                m_uiItemType.text = "*<28047>*";
            }
            else if (nSubType == (int)eEquipType.Necklace)
            {
                m_uiItemType.text = "*<28048>*";
            }
            else if (nSubType == (int)eEquipType.Ring)
            {
                m_uiItemType.text = "*<28049>*";
            }
            else if (nSubType == (int)eEquipType.Artifact)
            {
                m_uiItemType.text = "*<28050>*";
            }

            // The limit value uses eEntityProfession values and is appended after a slash to the slot
            // name, for example slot/limit.
            int nTypeSub = uD.ToInt(eEquipDataPropert.NeedEntityProfession);
            if (nTypeSub == (int)eEntityProfession.Beginner)
            {
                m_uiItemType.text = m_uiItemType.text + "/*<28231>*";
            }
            else if (nTypeSub == (int)eEntityProfession.Knight)
            {
                m_uiItemType.text = m_uiItemType.text + "/*<28232>*";
            }
            else if (nTypeSub == (int)eEntityProfession.Magician)
            {
                m_uiItemType.text = m_uiItemType.text + "/*<28233>*";
            }
            else if (nTypeSub == (int)eEntityProfession.Pastor)
            {
                m_uiItemType.text = m_uiItemType.text + "/*<28234>*";
            }
            else if (nTypeSub == (int)eEntityProfession.Hunter)
            {
                m_uiItemType.text = m_uiItemType.text + "/*<28235>*";
            }
            else if (nTypeSub == (int)eEntityProfession.ALL)
            {
                m_uiItemType.text = m_uiItemType.text + "/*<28230>*";
            }

            // Depot equipment reads NeedLevel as a string, where the item tip uses the integer
            // form.
            m_uiNeedLv.gameObject.SetActive(true);
            m_uiNeedLv.text = "Lv" + uD.ToString(eEquipDataPropert.NeedLevel);

            int nName = uD.ToInt(eEquipDataPropert.Name);
            m_uiNameAndOther.text = "*<" + nName.ToString() + ">*";
            SetNameColor(m_uiNameAndOther, (eItemQuality)uD.ToInt(eEquipDataPropert.Quality));

            // 根据品质设置物品背景框
            SetBackColor(uiBackground, m_uiQualityShow, (eItemQuality)uD.ToInt(eEquipDataPropert.Quality));

            // Bag capacity is 80: GetEquipNum at 80 or more hides TakeDown, while 79 keeps it.
            int nSize = sysBag.itfItemMgr.GetEquipNum();
            if (nSize >= 80)
            {
                m_objTakeDownButton.SetActive(false);
            }
        }

        // The gem and goods branches follow the same pattern with their own tables and atlases,
        // and count their bag lists through GetListData.
        if (nType == eItemType.Gem)
        {
            Property<eGemDataPropert> uD = DataManager.GetSingel().itfGemDataPropert.GetProperty(nSid);
            UIAtlas uiDIconUI = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS, "Ui1");
            if (uiDIconUI == null)
            {
                return;
            }
            m_uiSpritePic.atlas = uiDIconUI;
            m_uiSpritePic.spriteName = uD.ToString(eGemDataPropert.Icon);
            // The quality marker here is plain, without the coloured markup the gem tip applies.
            m_uiQualityShow.text = "*<28018>*";
            m_uiQualityShow.gameObject.SetActive(true);

            int nName = uD.ToInt(eGemDataPropert.Name);
            m_uiNameAndOther.text = "*<" + nName.ToString() + ">*";

            m_uiBond.text = uD.ToString(eGemDataPropert.Level) + "*<28001>*";
            m_uiBond.gameObject.SetActive(true);

            // 根据品质设置物品背景框
            SetNameColor(m_uiNameAndOther, (eItemQuality)uD.ToInt(eGemDataPropert.Quality));
            SetBackColor(uiBackground, null, (eItemQuality)uD.ToInt(eGemDataPropert.Quality));

            // Gems are counted with GetListData(eItemType.Gem).Count against the same limit of 80.
            int nSize = sysBag.itfItemMgr.GetListData(eItemType.Gem).Count;
            if (nSize >= 80)
            {
                m_objTakeDownButton.SetActive(false);
            }
        }

        // Goods take their icon from "Icon1" and also show a level requirement, which the depot
        // gem branch does not.
        if (nType == eItemType.Goods)
        {
            Property<eGoodsDataPropert> uD = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(nSid);
            UIAtlas uiDIcon = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS, "Icon1");
            if (uiDIcon == null)
            {
                return;
            }
            m_uiSpritePic.atlas = uiDIcon;
            m_uiSpritePic.spriteName = uD.ToString(eGoodsDataPropert.Icon);
            m_uiQualityShow.text = "*<28019>*";
            m_uiQualityShow.gameObject.SetActive(true);

            int nType1 = uD.ToInt(eGoodsDataPropert.Name);
            m_uiNameAndOther.text = "*<" + nType1.ToString() + ">*";

            m_uiNeedLv.gameObject.SetActive(true);
            m_uiNeedLv.text = "Lv" + uD.ToString(eGoodsDataPropert.NeedLevel);

            // 根据品质设置物品背景框
            SetNameColor(m_uiNameAndOther, (eItemQuality)uD.ToInt(eGoodsDataPropert.Quality));
            SetBackColor(uiBackground, null, (eItemQuality)uD.ToInt(eGoodsDataPropert.Quality));

            // Goods use the same limit of 80 as the other bag lists.
            int nSize = sysBag.itfItemMgr.GetListData(eItemType.Goods).Count;
            if (nSize >= 80)
            {
                m_objTakeDownButton.SetActive(false);
            }
        }

        // Resizing reuses the item-tip formula, measuring m_uiItemInstrct as it currently stands;
        // this method does not set that label.
        UISprite uiBackground1 = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpriteBack");
        UISprite uiLeft = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpriteLeft");
        UISprite uiRight = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpriteRight");

        if (uiBackground1 != null && uiBackground != null && uiLeft != null && uiRight != null)
        {
            // For example, a printed height of 40 gives 165 + 40 + 5 + 80 = 290, and the side
            // strips get 282.
            uiBackground1.height = Mathf.RoundToInt(165 + m_uiItemInstrct.printedSize.y + 5 + 80);
            uiLeft.width = uiBackground1.height - 8;
            uiRight.width = uiBackground1.height - 8;
        }
    }

    /// <summary>
    /// 刷新物品Tip界面
    /// </summary>
    /// <param name="item"></param>
    public void RefreshEquipPanel(Item item, int nSid = 0)
    {
        // The compare block is hidden first. It is shown again only at the end, for a bag item
        // whose slot already holds a worn item.
        m_objPublicInfor.SetActive(true);
        m_objEquipTipPanel.SetActive(true);
        m_objBodyEquipCompareInfor.SetActive(false);

        // 设置Guid
        if (item != null)
        {
            // GUID and SID labels are filled only for live items; the Equip and Replace handlers
            // read m_uiGuid back.
            m_uiGuid.text = ((Equip)item).itfDynPropert.ToString(eEquipDynPropert.GUID);
            m_uiSid.text = ((Equip)item).itfDataPropert.ToString(eEquipDataPropert.Index);
        }

        Property<eEquipDataPropert> uD = null;
        if (nSid == 0)
        {
            // nSid 0 means the template index comes from the Equip item; otherwise nSid is the
            // equipment template id.
            uD = DataManager.GetSingel().itfEquipDataPropert.GetProperty(((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.Index));
        }
        else
        {
            uD = DataManager.GetSingel().itfEquipDataPropert.GetProperty(nSid);
        }

        // A missing template returns before the icon, name or sections are touched.
        if (uD == null)
        {
            return;
        }
        // 设置图片
        UIAtlas uiDIcon = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS, "Icon1");
        // Equipment icons come from the "Icon1" atlas. A load failure returns before the name is
        // written.
        if (uiDIcon == null)
        {
            return;
        }
        m_uiSpritePic.atlas = uiDIcon;
        m_uiSpritePic.spriteName = uD.ToString(eEquipDataPropert.Icon);

        // 设置名字
        int nType = uD.ToInt(eEquipDataPropert.Name);
        m_uiNameAndOther.text = "*<" + nType.ToString() + ">*";
        SetNameColor(m_uiNameAndOther, (eItemQuality)uD.ToInt(eEquipDataPropert.Quality));

        // 设置是否强化过装备
        if (item != null)
        {
            // A live item with CastingLevel above 0 gets "+level" appended to the name. For
            // example, level 3 turns the name into name+3, while 0 or below leaves it as is.
            m_uiNameAndOther.text = ((Equip)item).itfDynPropert.ToInt(eEquipDynPropert.CastingLevel) <= 0 ? m_uiNameAndOther.text :
                m_uiNameAndOther.text + "+" + ((Equip)item).itfDynPropert.ToString(eEquipDynPropert.CastingLevel);
        }
        
        m_uiItemType.gameObject.SetActive(true);
        // Maps the slot type to a marker. An unlisted slot keeps the label's previous text, and
        // the profession suffix is appended to that.
        int nSubType = uD.ToInt(eEquipDataPropert.EquipType);
        if (nSubType == (int)eEquipType.MainHand)
        {
            m_uiItemType.text = "*<28043>*";
        }
        else if (nSubType == (int)eEquipType.SubHand)
        {
            m_uiItemType.text = "*<28044>*";
        }
        else if (nSubType == (int)eEquipType.Head)
        {
            m_uiItemType.text = "*<28045>*";
        }
        else if (nSubType == (int)eEquipType.Body)
        {
            m_uiItemType.text = "*<28046>*";
        }
        else if (nSubType == (int)eEquipType.Back)
        {
            m_uiItemType.text = "*<28047>*";
        }
        else if (nSubType == (int)eEquipType.Necklace)
        {
            m_uiItemType.text = "*<28048>*";
        }
        else if (nSubType == (int)eEquipType.Ring)
        {
            m_uiItemType.text = "*<28049>*";
        }
        else if (nSubType == (int)eEquipType.Artifact)
        {
            m_uiItemType.text = "*<28050>*";
        }

        // Stores the numeric slot, so the slot can be recovered without reading the localized
        // label.
        m_uiItemTypeSave.text = nSubType.ToString();

        // Appends "/" and the profession marker after the slot marker. For example, a main-hand
        // item for all professions shows slot/all.
        int nType1 = uD.ToInt(eEquipDataPropert.NeedEntityProfession);
        if (nType1 == (int)eEntityProfession.Beginner)
        {
            m_uiItemType.text = m_uiItemType.text + "/*<28231>*";
        }
        else if (nType1 == (int)eEntityProfession.Knight)
        {
            m_uiItemType.text = m_uiItemType.text + "/*<28232>*";
        }
        else if (nType1 == (int)eEntityProfession.Magician)
        {
            m_uiItemType.text = m_uiItemType.text + "/*<28233>*";
        }
        else if (nType1 == (int)eEntityProfession.Pastor)
        {
            m_uiItemType.text = m_uiItemType.text + "/*<28234>*";
        }
        else if (nType1 == (int)eEntityProfession.Hunter)
        {
            m_uiItemType.text = m_uiItemType.text + "/*<28235>*";
        }
        else if (nType1 == (int)eEntityProfession.ALL)
        {
            m_uiItemType.text = m_uiItemType.text + "/*<28230>*";
        }

        // 设置绑定
        bool isBing = uD.ToInt(eEquipDataPropert.IsBind) - 1 == 0 ? true : false;
        // Only an IsBind value of exactly 1 gives the bound marker: 1 − 1 == 0. Any other value,
        // such as 0 or 2, gives the other marker.
        m_uiBond.text = isBing ? "*<28060>*" : "*<28061>*";

        // 设置设置需求等级
        m_uiNeedLv.gameObject.SetActive(true);
        m_uiNeedLv.text = "Lv" + uD.ToString(eEquipDataPropert.NeedLevel);

        // The six section fillers must run before the height is measured, because CountTableHeight
        // counts only active labels. With a null item each of them hides its section, so
        // template-only tips show just the header.
        SetEquipMainProperty(item, m_objEquipInfor);
        SetEquipGemMosaicProperty(item, m_objEquipInfor);
        SetEquipRandProperty(item, m_objEquipInfor);
        SetEquipTrsformProperty(item, m_objEquipInfor);
        SetEquipBattleVal(item, m_objEquipInfor);
        SetPriceVal(item, m_objEquipInfor);

        UISprite uiBackground = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpriteBack");
        UISprite uiLeft = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpriteLeft");
        UISprite uiRight = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpriteRight");
        UISprite uiSpritePicBack = GuiManager.GetComponentOnParent<UISprite>(m_objPublicInfor, "SpritePicBack");
        UITable uiEquipTipTable = GuiManager.GetComponentOnParent<UITable>(m_objEquipInfor, "Table");

        if (uiBackground != null && uiSpritePicBack != null && uiLeft != null && uiRight != null)
        {
            // Passes m_uiQualityShow so the quality text is written with its colour. The equipment
            // table is measured without calling Reposition first.
            this.SetBackColor(uiSpritePicBack, m_uiQualityShow, (eItemQuality)uD.ToInt(eEquipDataPropert.Quality));
            int tableHight = CountTableHeight(uiEquipTipTable);
            // Same height rule as the diamond tip: 130 + table + 10 + 100.
            uiBackground.height = Mathf.RoundToInt(130 + tableHight + 10 + 100);
            uiLeft.width = uiBackground.height - 8;
            uiRight.width = uiBackground.height - 8;
        }

        // From the bag, an equipment tip starts with Show and Equip. The compare step at the end
        // may swap Equip for Replace.
        if (m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_BAG)
        {
            m_objShowButton.SetActive(true);
            m_objEquipButton.SetActive(true);
            m_objReplaceButton.SetActive(false);
        }
        else if (m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_EQUIP_CAST)
        {
            EuipCastEntitySys uSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_EQUIPCAST) as EuipCastEntitySys;
            if (uSys == null)
            {
                return;
            }

            if (item == null)
            {
                return;
            }

            // The item already placed for casting gets TakeDown. The extra empty test keeps an
            // empty cast GUID from matching an empty item GUID.
            if (uSys.itfCastEquuiGuid.CompareTo(((Equip)item).itfDynPropert.ToString(eEquipDynPropert.GUID)) == 0 && uSys.itfCastEquuiGuid.CompareTo(string.Empty) != 0)
            {
                m_objTakeDownButton.SetActive(true);
            }
            else
            {
                // Otherwise only a worn item that is not among the casting materials gets buttons.
                // TakeDown always shows. Cast shows if the item holds gems; with no gems, Cast
                // shows only while CastingLevel is below CastLvMax. For example, 4 of 10 shows
                // Cast and 10 of 10 shows neither. Materials is always hidden on this path.
                int nCastLv = ((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.CastLvMax);
                int nStonLv = ((Equip)item).itfDynPropert.ToInt(eEquipDynPropert.CastingLevel);
                bool isCast = uSys.itfCastEquuiGuid.CompareTo(string.Empty) == 0 ? false : true;
                bool isUse = sysBag.itfItemMgr.IsUseEquip(item);

                if (isUse == true && uSys.itfListMaterialsGuid.Exists(child => child.CompareTo(((Equip)item).itfDynPropert.ToString(eEquipDynPropert.GUID)) == 0) == false)
                {
                    m_objTakeDownButton.SetActive(true);
                    List<int> gemList = ((Equip)item).itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);
                    if (gemList != null && gemList.Count > 0)
                    {
                        m_objCastButton.SetActive(true);
                        m_objMaterialsButton.SetActive(false);
                    }
                    else
                    {
                        if (nStonLv >= nCastLv)
                        {
                            m_objCastButton.SetActive(false);
                            m_objMaterialsButton.SetActive(false);
                        }
                        else
                        {
                            m_objCastButton.SetActive(true);
                            m_objMaterialsButton.SetActive(false);
                        }
                    }
                }
            }
        }
        else if (m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_GEM_MOSAIC_SCROLL)
        {
            if (item == null)
            {
                return;
            }
            GemMixAndMosaicEntitySys uSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_GEMMIX_MOSAIC) as GemMixAndMosaicEntitySys;
            if (uSys == null)
            {
                return;
            }

            string strGUID = ((Equip)item).itfDynPropert.ToString(eEquipDynPropert.GUID);

            // When mosaicking, the equipment already selected gets TakeDown and any other gets
            // TakeIn.
            if (uSys.itfMosaicEquipGuid.CompareTo(strGUID) == 0)
            {
                m_objTakeDownButton.SetActive(true);
            }
            else
            {
                m_objTakeInButton.SetActive(true);
            }
        }
        else if (m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_EQUIP_RE_CAST)
        {
            if (item == null)
            {
                return;
            }
            EuipReCastEntitySys uSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_EQUI_RE_PCAST) as EuipReCastEntitySys;
            if (uSys == null)
            {
                return;
            }

            string strGUID = ((Equip)item).itfDynPropert.ToString(eEquipDynPropert.GUID);

            // When recasting, the equipment already selected gets TakeDown and any other gets
            // ReCast.
            if (uSys.itfReCastEquuiGuid.CompareTo(strGUID) == 0)
            {
                m_objTakeDownButton.SetActive(true);
            }
            else
            {
                m_objReCastButton.SetActive(true);
            }
        }
        else if (m_eSourcePanelType == ShowTipSourcePanelType.E_CHAT || m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_ACHOUSE_BUY
          || m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_ACHOUSE_SALE_List || m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_ACTIVITY || m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_GUILD)
        {
            // View-only sources hide Show, as in the diamond tip.
            m_objShowButton.SetActive(false);
        }
        else if (m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_ACHOUSE_SALE_Bag)
        {
            ActionHouseEntitySys uSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_AcHouse) as ActionHouseEntitySys;
            if (uSys == null)
            {
                return;
            }
            // As in the diamond tip, selling is offered only while fewer than 10 goods are listed.
            if (uSys.itfListSaleGoodsInfor.Count < 10)
            {
                m_objAcHouse_SaleButton.SetActive(true);
            }
        }
        // Comparison with worn gear happens only for tips opened from the bag; every other source
        // ends here.
        if (m_eSourcePanelType != ShowTipSourcePanelType.E_SOURCE_BAG)
        {
            return;
        }

        // Looks up the worn item in the same slot through the numeric slot. An empty slot returns
        // and leaves the Equip button on.
        string strGUID1 = sysBag.itfItemMgr.GetUseEquipGUID((eEquipType)nSubType);
        Item equipItem = sysBag.itfItemMgr.GetItem(strGUID1);
        if (equipItem == null)
        {
            return;
        }

        // When there is a worn item to compare, Equip is hidden and Replace takes its place.
        m_objBodyEquipCompareInfor.SetActive(true);
        m_objEquipButton.SetActive(false);
        m_objReplaceButton.SetActive(true);

        // 显示对比装备
        UILabel uiItemBodyComparGUID = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipCompareInfor, "LabelGuid");
        if (uiItemBodyComparGUID != null)
        {
            uiItemBodyComparGUID.text = ((Equip)equipItem).itfDynPropert.ToString(eEquipDynPropert.GUID);
        }

        UILabel uiItemBodyComparSID = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipCompareInfor, "LabelSid");
        if (uiItemBodyComparSID != null)
        {
            uiItemBodyComparSID.text = ((Equip)equipItem).itfDataPropert.ToString(eEquipDataPropert.Index);
        }

        // The compare block is filled from the worn item's own template, through the same steps as
        // the tip item.
        Property<eEquipDataPropert> uD1 = DataManager.GetSingel().itfEquipDataPropert.GetProperty(((Equip)equipItem).itfDataPropert.ToInt(eEquipDataPropert.Index));
        if (uD1 == null)
        {
            return;
        }

        UISprite uiItemBodyComparIcon = GuiManager.GetComponentOnParent<UISprite>(m_objBodyEquipCompareInfor, "SpritePic");
        if (uiItemBodyComparIcon == null)
        {
            return;
        }

        UILabel uiItemBodyComparName = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipCompareInfor, "LabelQuality");
        if (uiItemBodyComparName == null)
        {
            return;
        }

        // Only the sprite name is set here, so the compare icon keeps whatever atlas it already
        // has.
        uiItemBodyComparIcon.spriteName = uD1.ToString(eEquipDataPropert.Icon);

        UILabel uiItemBodyComparNameAndOther = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipCompareInfor, "LabelNameAndOther");
        if (uiItemBodyComparNameAndOther != null)
        {
            uiItemBodyComparNameAndOther.text = "*<" + uD1.ToInt(eEquipDataPropert.Name) + ">*";
            SetNameColor(uiItemBodyComparNameAndOther, (eItemQuality)uD1.ToInt(eEquipDataPropert.Quality));
        }

        // Same casting-level suffix rule as the tip item, applied to the worn item's name.
        uiItemBodyComparNameAndOther.text = ((Equip)equipItem).itfDynPropert.ToInt(eEquipDynPropert.CastingLevel) <= 0 ? uiItemBodyComparNameAndOther.text :
            uiItemBodyComparNameAndOther.text + "+" + ((Equip)equipItem).itfDynPropert.ToString(eEquipDynPropert.CastingLevel);
       
        UILabel uiItemBodyComparItemType = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipCompareInfor, "LabelType");
        if (uiItemBodyComparItemType != null)
        {
            uiItemBodyComparItemType.gameObject.SetActive(true);
            // The worn item's numeric slot is also stored in the compare block's LabelTypeSave.
            int nType3 = ((Equip)equipItem).itfDataPropert.ToInt(eEquipDataPropert.EquipType);
            if (nType3 == (int)eEquipType.MainHand)
            {
                uiItemBodyComparItemType.text = "*<28043>*";
            }
            else if (nType3 == (int)eEquipType.SubHand)
            {
                uiItemBodyComparItemType.text = "*<28044>*";
            }
            else if (nType3 == (int)eEquipType.Head)
            {
                uiItemBodyComparItemType.text = "*<28045>*";
            }
            else if (nType3 == (int)eEquipType.Body)
            {
                uiItemBodyComparItemType.text = "*<28046>*";
            }
            else if (nType3 == (int)eEquipType.Back)
            {
                uiItemBodyComparItemType.text = "*<28047>*";
            }
            else if (nType3 == (int)eEquipType.Necklace)
            {
                uiItemBodyComparItemType.text = "*<28048>*";
            }
            else if (nType3 == (int)eEquipType.Ring)
            {
                uiItemBodyComparItemType.text = "*<28049>*";
            }
            else if (nType3 == (int)eEquipType.Artifact)
            {
                uiItemBodyComparItemType.text = "*<28050>*";
            }

            UILabel uiItemBodyComparItemTypeSave = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipCompareInfor, "LabelTypeSave");
            if (uiItemBodyComparItemTypeSave != null)
            {
                uiItemBodyComparItemTypeSave.text = nType3.ToString();
            }
        }


        // 显示装备绑定信息
        UILabel uiItemBodyComparBond = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipCompareInfor, "LabelBond");
        if (uiItemBodyComparBond != null)
        {
            // Same bind rule: IsBind 1 gives the bound marker and anything else gives the other.
            isBing = ((Equip)equipItem).itfDataPropert.ToInt(eEquipDataPropert.IsBind) - 1 == 0 ? true : false;
            uiItemBodyComparBond.text = isBing ? "*<28060>*" : "*<28061>*";
            uiItemBodyComparBond.gameObject.SetActive(true);
        }

        // Appends the worn item's profession after its slot marker, in the same way as for the tip
        // item.
        int nType2 = ((Equip)equipItem).itfDataPropert.ToInt(eEquipDataPropert.NeedEntityProfession);
        if (nType2 == (int)eEntityProfession.Beginner)
        {
            uiItemBodyComparItemType.text = uiItemBodyComparItemType.text + "/*<28231>*";
        }
        else if (nType2 == (int)eEntityProfession.Knight)
        {
            uiItemBodyComparItemType.text = uiItemBodyComparItemType.text + "/*<28232>*";
        }
        else if (nType2 == (int)eEntityProfession.Magician)
        {
            uiItemBodyComparItemType.text = uiItemBodyComparItemType.text + "/*<28233>*";
        }
        else if (nType2 == (int)eEntityProfession.Pastor)
        {
            uiItemBodyComparItemType.text = uiItemBodyComparItemType.text + "/*<28234>*";
        }
        else if (nType2 == (int)eEntityProfession.Hunter)
        {
            uiItemBodyComparItemType.text = uiItemBodyComparItemType.text + "/*<28235>*";
        }
        else if (nType2 == (int)eEntityProfession.ALL)
        {
            uiItemBodyComparItemType.text = uiItemBodyComparItemType.text + "/*<28230>*";
        }

        UILabel uiItemBodyComparNeedLv = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipCompareInfor, "LabeEquipUnlcokLevel");
        if (uiItemBodyComparNeedLv != null)
        {
            uiItemBodyComparNeedLv.gameObject.SetActive(true);
            uiItemBodyComparNeedLv.text = "Lv" + ((Equip)equipItem).itfDataPropert.ToString(eEquipDataPropert.NeedLevel);
        }

        // The sections are filled into the compare block so the two items can be read side by
        // side.
        SetEquipMainProperty(equipItem, m_objBodyEquipCompareInfor);
        SetEquipGemMosaicProperty(equipItem, m_objBodyEquipCompareInfor);
        SetEquipRandProperty(equipItem, m_objBodyEquipCompareInfor);
        SetEquipTrsformProperty(equipItem, m_objBodyEquipCompareInfor);
        SetEquipBattleVal(equipItem, m_objBodyEquipCompareInfor);
        SetPriceVal(equipItem, m_objBodyEquipCompareInfor);

        // 设置装备tip界面背景框的长度
        UISprite uiItemBodyComparBackground = GuiManager.GetComponentOnParent<UISprite>(m_objBodyEquipCompareInfor, "SpriteBack");
        UISprite uiItemBodyComparSpritePicBack = GuiManager.GetComponentOnParent<UISprite>(m_objBodyEquipCompareInfor, "SpritePicBack");
        UISprite uiItemBodyComparLeft = GuiManager.GetComponentOnParent<UISprite>(m_objBodyEquipCompareInfor, "SpriteLeft");
        UISprite uiItemBodyComparRight = GuiManager.GetComponentOnParent<UISprite>(m_objBodyEquipCompareInfor, "SpriteRight");
        UITable uiItemBodyComparTable = GuiManager.GetComponentOnParent<UITable>(m_objBodyEquipCompareInfor, "Table");

        if (uiItemBodyComparBackground != null && uiItemBodyComparSpritePicBack != null && uiItemBodyComparTable != null && uiItemBodyComparLeft != null && uiItemBodyComparRight != null)
        {
            // 根据品质设置物品背景框
            this.SetBackColor(uiItemBodyComparSpritePicBack, uiItemBodyComparName, (eItemQuality)((Equip)equipItem).itfDataPropert.ToInt(eEquipDataPropert.Quality));
            int tableHight = CountTableHeight(uiItemBodyComparTable);
            // The compare block uses 80 instead of 100 as the last term. For example, a 90-high
            // table gives 310, and the side strips get 302.
            uiItemBodyComparBackground.height = Mathf.RoundToInt(130 + tableHight + 10 + 80);
            uiItemBodyComparLeft.width = uiItemBodyComparBackground.height - 8;
            uiItemBodyComparRight.width = uiItemBodyComparBackground.height - 8;
        }
    }

    public void RefreshBodyPanel(Item item)
    {
        // The body tip uses its own widgets, found by name on every call, not the cached
        // PublicInfor fields. Any missing widget checked below returns before anything is filled.
        m_objBodyEquipTipPanel.SetActive(true);
        GameObject objShowButton = GuiManager.GetPanelObj(m_objBodyEquipTipPanel, "ButtonShow");
        GameObject objUnLoadButton = GuiManager.GetPanelObj(m_objBodyEquipTipPanel, "ButtonUnLoad");
        GameObject objCastButton = GuiManager.GetPanelObj(m_objBodyEquipTipPanel, "ButtonCast");
        GameObject objReCastButton = GuiManager.GetPanelObj(m_objBodyEquipTipPanel, "ButtonReCast");
        GameObject objTakeDownButton = GuiManager.GetPanelObj(m_objBodyEquipTipPanel, "ButtonTakeDown");

        if (objShowButton == null || objUnLoadButton == null || objCastButton == null || objTakeDownButton == null)
        {
            return;
        }

        // 设置图片
        UISprite uiItemBodyIcon = GuiManager.GetComponentOnParent<UISprite>(m_objBodyEquipTipPanel, "SpritePic");
        if (uiItemBodyIcon == null)
        {
            return;
        }

        // 设置名字
        UILabel uiItemBodyName = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipTipPanel, "LabelNameAndOther");
        if (uiItemBodyName == null)
        {
            return;
        }

        // 设置物品类型
        UILabel uiItemBodyType = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipTipPanel, "LabelType");
        if (uiItemBodyType == null)
        {
            return;
        }

        UILabel uiItemBodyTypeSave = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipTipPanel, "LabelTypeSave");
        if (uiItemBodyTypeSave == null)
        {
            return;
        }

        // 设置绑定
        UILabel uiItemBodyBond = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipTipPanel, "LabelBond");
        if (uiItemBodyBond == null)
        {
            return;
        }

        // 设置设置需求等级
        UILabel uiItemBodyNeedLv = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipTipPanel, "LabeEquipUnlcokLevel");
        if (uiItemBodyNeedLv == null)
        {
            return;
        }

        // 设置品质
        UILabel uiItemBodyQualityShow = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipTipPanel, "LabelQuality");
        if (uiItemBodyQualityShow == null)
        {
            return;
        }

        // 设置装备的GUID
        // 设置装备的SID
        UILabel uiItemBodyGUID = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipTipPanel, "LabelGuid");
        if (uiItemBodyGUID == null)
        {
            return;
        }

        UILabel uiItemBodySID = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipTipPanel, "LabelSid");
        if (uiItemBodySID == null)
        {
            return;
        }

        // The GUID and slot labels here are read later by OnUnLoadBtnClick and OnShowBtnClick,
        // which look them up by name under this block.
        uiItemBodyGUID.text = ((Equip)item).itfDynPropert.ToString(eEquipDynPropert.GUID);
        uiItemBodySID.text = ((Equip)item).itfDataPropert.ToString(eEquipDataPropert.Index);

        // The slot is read from the item's own data properties, before the template lookup below.
        int nType = ((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.EquipType);
        if (nType == (int)eEquipType.MainHand)
        {
            uiItemBodyType.text = "*<28043>*";
        }
        else if (nType == (int)eEquipType.SubHand)
        {
            uiItemBodyType.text = "*<28044>*";
        }
        else if (nType == (int)eEquipType.Head)
        {
            uiItemBodyType.text = "*<28045>*";
        }
        else if (nType == (int)eEquipType.Body)
        {
            uiItemBodyType.text = "*<28046>*";
        }
        else if (nType == (int)eEquipType.Back)
        {
            uiItemBodyType.text = "*<28047>*";
        }
        else if (nType == (int)eEquipType.Necklace)
        {
            uiItemBodyType.text = "*<28048>*";
        }
        else if (nType == (int)eEquipType.Ring)
        {
            uiItemBodyType.text = "*<28049>*";
        }
        else if (nType == (int)eEquipType.Artifact)
        {
            uiItemBodyType.text = "*<28050>*";
        }
        // OnUnLoadBtnClick parses this numeric slot text back into eEquipType to send the
        // take-down request.
        uiItemBodyTypeSave.text = nType.ToString();

        // The template lookup comes after the slot and GUID labels, so a missing template returns
        // with those labels already set but the name and icon unchanged.
        Property<eEquipDataPropert> uD = DataManager.GetSingel().itfEquipDataPropert.GetProperty(((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.Index));
        if (uD == null)
        {
            return;
        }

        // 设置图片
        uiItemBodyIcon.spriteName = uD.ToString(eEquipDataPropert.Icon);

        // 设置名字
        int nType1 = uD.ToInt(eEquipDataPropert.Name);
        // The name marker, colour and casting suffix follow the same rules as in
        // RefreshEquipPanel.
        uiItemBodyName.text = "*<" + nType1.ToString() + ">*";
        SetNameColor(uiItemBodyName, (eItemQuality)uD.ToInt(eEquipDataPropert.Quality));

        // 设置是否强化过装备

        uiItemBodyName.text = ((Equip)item).itfDynPropert.ToInt(eEquipDynPropert.CastingLevel) <= 0 ? uiItemBodyName.text : 
            uiItemBodyName.text + "+" + ((Equip)item).itfDynPropert.ToString(eEquipDynPropert.CastingLevel);

        // 获取物品类型
        int nType2 = ((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.NeedEntityProfession);
        // Appends the profession after the slot marker, as in the bag equipment tip.
        if (nType2 == (int)eEntityProfession.Beginner)
        {
            uiItemBodyType.text = uiItemBodyType.text + "/*<28231>*";
        }
        else if (nType2 == (int)eEntityProfession.Knight)
        {
            uiItemBodyType.text = uiItemBodyType.text + "/*<28232>*";
        }
        else if (nType2 == (int)eEntityProfession.Magician)
        {
            uiItemBodyType.text = uiItemBodyType.text + "/*<28233>*";
        }
        else if (nType2 == (int)eEntityProfession.Pastor)
        {
            uiItemBodyType.text = uiItemBodyType.text + "/*<28234>*";
        }
        else if (nType2 == (int)eEntityProfession.Hunter)
        {
            uiItemBodyType.text = uiItemBodyType.text + "/*<28235>*";
        }
        else if (nType2 == (int)eEntityProfession.ALL)
        {
            uiItemBodyType.text = uiItemBodyType.text + "/*<28230>*";
        }

        // 显示装备绑定信息
        bool isBing = ((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.IsBind) - 1 == 0 ? true : false;
        // Same bind rule: only IsBind 1 shows the bound marker.
        uiItemBodyBond.text = isBing ? "*<28060>*" : "*<28061>*";
        // The body tip also sets the bind label's effect colour to black; the other tips leave it
        // unchanged.
        uiItemBodyBond.effectColor = new Color(0, 0, 0);

        // A second lookup of the same LabeEquipUnlcokLevel label already held as uiItemBodyNeedLv.
        UILabel uiItemBodyComparNeedLv = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipTipPanel, "LabeEquipUnlcokLevel");
        if (uiItemBodyComparNeedLv != null)
        {
            uiItemBodyComparNeedLv.text = "Lv" + ((Equip)item).itfDataPropert.ToString(eEquipDataPropert.NeedLevel);
        }

        // The sections are written under the body block, which has its own section areas.
        SetEquipMainProperty(item, m_objBodyEquipTipPanel);
        SetEquipGemMosaicProperty(item, m_objBodyEquipTipPanel);
        SetEquipRandProperty(item, m_objBodyEquipTipPanel);
        SetEquipTrsformProperty(item, m_objBodyEquipTipPanel);
        SetEquipBattleVal(item, m_objBodyEquipTipPanel);
        SetPriceVal(item, m_objBodyEquipTipPanel);

        // From the bag, worn gear offers Show and UnLoad.
        if (m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_BAG)
        {
            objShowButton.SetActive(true);
            objUnLoadButton.SetActive(true);
        }
        else if (m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_EQUIP_CAST)
        {
            EuipCastEntitySys uSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_EQUIPCAST) as EuipCastEntitySys;
            if (uSys == null)
            {
                return;
            }
            // When casting, the worn item that is already the cast target gets TakeDown and any
            // other gets Cast. This check does not test for an empty cast GUID.
            if (uSys.itfCastEquuiGuid.CompareTo(((Equip)item).itfDynPropert.ToString(eEquipDynPropert.GUID)) == 0)
            {
                objTakeDownButton.SetActive(true);
            }
            else
            {
                objCastButton.SetActive(true);
            }
        }
        else if (m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_EQUIP_RE_CAST)
        {
            EuipReCastEntitySys uSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_EQUI_RE_PCAST) as EuipReCastEntitySys;
            if (uSys == null)
            {
                return;
            }
            string strGUID = ((Equip)item).itfDynPropert.ToString(eEquipDynPropert.GUID);

            // When recasting, the current recast target gets TakeDown and any other gets ReCast.
            if (uSys.itfReCastEquuiGuid.CompareTo(strGUID) == 0)
            {
                objTakeDownButton.SetActive(true);
            }
            else
            {
                objReCastButton.SetActive(true);
            }
        }

        // 设置装备tip界面背景框的长度
        UISprite uiItemBodyBackground = GuiManager.GetComponentOnParent<UISprite>(m_objBodyEquipTipPanel, "SpriteBack");
        UISprite uiItemSpritePicBack = GuiManager.GetComponentOnParent<UISprite>(m_objBodyEquipTipPanel, "SpritePicBack");
        UITable uiItemBodyTable = GuiManager.GetComponentOnParent<UITable>(m_objBodyEquipTipPanel, "Table");
        if (uiItemBodyBackground != null && uiItemSpritePicBack != null && uiItemBodyTable != null)
        {
            this.SetBackColor(uiItemSpritePicBack, uiItemBodyQualityShow, (eItemQuality)uD.ToInt(eEquipDataPropert.Quality));
            int tableHight = CountTableHeight(uiItemBodyTable);
            // Same 130 + table + 10 + 100 height rule. The body block has no side strips to
            // resize.
            uiItemBodyBackground.height = Mathf.RoundToInt(130 + tableHight + 10 + 100);
        }
    }

    /// <summary>
    /// A coroutine that resizes the body tip background one frame later.
    /// </summary>
    IEnumerator WaitRefreshBackSize()
    {
        // Yielding null waits one frame, so NGUI has laid out the widgets before their bounds are
        // measured.
        yield return null;
        UISprite itemBackground = GuiManager.GetComponentOnParent<UISprite>(m_objBodyEquipTipPanel, "SpriteBack");
        UISprite itemSpritePicBack = GuiManager.GetComponentOnParent<UISprite>(m_objBodyEquipTipPanel, "SpritePicBack");
        UITable uiItemBodyComparTable = GuiManager.GetComponentOnParent<UITable>(m_objBodyEquipTipPanel, "Table");
        if (itemBackground != null && itemSpritePicBack != null && uiItemBodyComparTable != null)
        {
            Bounds yBodyPicBackBounds = NGUIMath.CalculateRelativeWidgetBounds(itemSpritePicBack.gameObject.transform);
            int tableBodyHeight = 0;
            // The height comes from the bounds of a SpriteBackNull sprite, and stays 0 when that
            // sprite is absent.
            UISprite uiWidgetNull = GuiManager.GetComponentOnParent<UISprite>(m_objBodyEquipTipPanel, "SpriteBackNull");
            if (uiWidgetNull != null)
            {
                Bounds yBodyPicNullBackBounds = NGUIMath.CalculateRelativeWidgetBounds(uiWidgetNull.gameObject.transform);
                tableBodyHeight = (int)yBodyPicNullBackBounds.size.y;
            }
            // For example, a SpriteBackNull height of 200 gives 130 + 200 + 75 = 405.
            itemBackground.height = Mathf.RoundToInt((float)(130 + tableBodyHeight + 75));
        }
    }
    /// <summary>
    /// 关闭界面回调
    /// </summary>
    public void OnBackClick()
    {
        // Hides the panel through GuiManager with the same flags the button handlers use.
        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        if (g_Instance != null)
        {
            g_Instance = null;
            // The mouse click is replayed at the cursor only when an instance was held, and the
            // instance is cleared first.
            GuiManager.SimulationOnClick(Input.mousePosition, false);
        }
    }

    /// <summary>
    /// 计算table高度
    /// @ table     -- 需要计算高度的Table
    /// </summary>
    public int CountTableHeight(UITable Table)
    {
        // Sums the printed heights of the active labels that are direct children of the table,
        // plus padding.y for each. For example, one 30-high label with a padding of 5 adds 35.
        int tableHigh = 0;
        foreach (Transform i in Table.transform)
        {

            UILabel widgetLabel = i.GetComponent<UILabel>();
            UILabel uilabelItem;
            // UILabel derives from UIWidget in NGUI, so a child counted by the first test is never
            // also counted as a container.
            if (i.gameObject.activeSelf && widgetLabel != null)
            {
                tableHigh = tableHigh + Mathf.RoundToInt(widgetLabel.printedSize.y);
                tableHigh += Mathf.RoundToInt(Table.padding.y);
            }
            // An active child with no UIWidget is treated as a container. Its active child labels
            // each add their printed height plus a fixed 15, so labels of 20 and 25 add 75. Only
            // one level of nesting is searched.
            if (i.GetComponent<UIWidget>() == null && i.gameObject.activeSelf == true)
            {
                foreach (Transform j in i.transform)
                {
                    uilabelItem = j.GetComponent<UILabel>();
                    if (j.gameObject.activeSelf && uilabelItem != null)
                    {
                        tableHigh = tableHigh + Mathf.RoundToInt(uilabelItem.printedSize.y);
                        tableHigh += 15;
                    }
                }
            }
        }
        return tableHigh;
    }

    /// <summary>
    /// 设置装备主属性
    /// </summary>
    public void SetEquipMainProperty(Item item,GameObject objShowPanel)
    {
        // Fills the two main-property lines of an equipment section. The section is hidden when
        // the item is null or when either property list is missing.
        GameObject objEquipFirstAreaTip = GuiManager.GetPanelObj(objShowPanel, "FirstAreaTip");
        if (objEquipFirstAreaTip == null)
        {
            return;
        }

        if (item == null)
        {
            objEquipFirstAreaTip.SetActive(false);
            return;
        }

        // BaseMianPropertList gives the base values, and MianPropertList gives the current values
        // that are compared against them.
        List<tagItemAddPropert> equipAllPpt = ((Equip)item).itfDynPropert.ToVal<List<tagItemAddPropert>>(eEquipDynPropert.BaseMianPropertList);
        if (equipAllPpt == null)
        {
            objEquipFirstAreaTip.SetActive(false);
            return;
        }
        // Both lists are read by position below, so entry i in each is treated as the same
        // property.
        List<tagItemAddPropert> equipRemovePpt = ((Equip)item).itfDynPropert.ToVal<List<tagItemAddPropert>>(eEquipDynPropert.MianPropertList);
        if (equipRemovePpt == null)
        {
            objEquipFirstAreaTip.SetActive(false);
            return;
        }

        // Both label slots are hidden first, so a property list with one entry leaves the second
        // slot hidden.
        objEquipFirstAreaTip.SetActive(true);

        // 添加首区域tip信息
        for (int i = 0; i != 2; i++)
        {
            // A missing slot label stops the method at once; the same happens below when the list
            // has more entries than labels.
            UILabel uiFirstAreaTip = GuiManager.GetComponentOnParent<UILabel>(objEquipFirstAreaTip,
                "LabeEquipFirstAreaT" + (i + 1).ToString());
            if (uiFirstAreaTip == null)
            {
                return;
            }
            uiFirstAreaTip.gameObject.SetActive(false);
        }

        // One label per current property, numbered from 1.
        for (int i = 0; i != equipRemovePpt.Count; i++)
        {
            UILabel uiFirstAreaTip = GuiManager.GetComponentOnParent<UILabel>(objEquipFirstAreaTip, "LabeEquipFirstAreaT" + (i + 1).ToString());
            if (uiFirstAreaTip == null)
            {
                return;
            }

            uiFirstAreaTip.gameObject.SetActive(true);

            string strPptTem = string.Empty;
            // 2 百分号对比 1 无
            if (ItemManager.GetPropertViewStly(equipAllPpt[i].strPptName, equipRemovePpt[i].eStly) == 0)
            {
                // Integer style: if the values differ, the difference of their truncated integers
                // is shown, with a floor of 1. For example, a base of 100 and a current value of
                // 100.5 truncate to a difference of 0, so "100(+1)" is shown.
                if (equipRemovePpt[i].fVal != equipAllPpt[i].fVal)
                {
                    int nVal = (int)equipRemovePpt[i].fVal - (int)equipAllPpt[i].fVal;
                    if (nVal < 1)
                    {
                        nVal = 1;
                    }
                    strPptTem = ((int)equipAllPpt[i].fVal).ToString() + "(+" + nVal.ToString() + ")";
                }
                else
                {
                    strPptTem = ((int)equipAllPpt[i].fVal).ToString();
                }
            }
            else
            {
                if (equipRemovePpt[i].fVal != equipAllPpt[i].fVal)
                {
                    // Percent style multiplies by 100 with two decimals. For example, a base of
                    // 0.05 and a current value of 0.08 give "5.00%(+3.00%)".
                    strPptTem = (equipAllPpt[i].fVal * 100.0f).ToString("#0.00") + "%(+" + ((equipRemovePpt[i].fVal - equipAllPpt[i].fVal) * 100.0f).ToString("#0.00") + "%)";
                }
                else
                {
                    strPptTem = (equipAllPpt[i].fVal * 100.0f).ToString("#0.00") + "%";
                }
            }

            // The property marker comes from the current entry's name, and the value text is
            // appended to it.
            uiFirstAreaTip.text = "*<" + ItemManager.GetPropertLanguageId(equipRemovePpt[i].strPptName).ToString() + ">*" + strPptTem;
        }
    }

    /// <summary>
    /// 设置装备宝石属性
    /// </summary>
    public void SetEquipGemMosaicProperty(Item item,GameObject objShowPanel)
    {
        // Fills up to three gem-slot lines of an equipment section and hides it for a null item.
        GameObject objEquipFirstAreaTip = GuiManager.GetPanelObj(objShowPanel, "EquipDiamondAreaTip");
        if (objEquipFirstAreaTip == null)
        {
            return;
        }

        if (item == null)
        {
            objEquipFirstAreaTip.SetActive(false);
            return;
        }

        // The gem list holds gem template ids in slot order; it may be null or shorter than the
        // hole count.
        List<int> nGemMosaicList = ((Equip)item).itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);
        int nType = ((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.EquipType);

        // The hole count comes from the equipment template. All three slots are hidden first, then
        // one slot is shown per hole.
        int nMaxCount = ((Equip)item).itfDataPropert.ToVal<int>(eEquipDataPropert.MosaicHoleNum);

        for (int i = 0; i != 3; i++)
        {
            UILabel uiDiamondAreaTip = GuiManager.GetComponentOnParent<UILabel>(objEquipFirstAreaTip, "LabelEquipDiamondT" + (i + 1).ToString());
            if (uiDiamondAreaTip != null)
            {
                (uiDiamondAreaTip.gameObject as GameObject).SetActive(false);
            }
            UISprite uiDiamondAreaIcon = GuiManager.GetComponentOnParent<UISprite>(objEquipFirstAreaTip, "SpriteDiamond" + (i + 1).ToString());
            if (uiDiamondAreaIcon != null)
            {
                (uiDiamondAreaIcon.gameObject as GameObject).SetActive(false);
            }
            UISprite uiDiamondAreaBack = GuiManager.GetComponentOnParent<UISprite>(objEquipFirstAreaTip, "SpriteBack" + (i + 1).ToString());
            if (uiDiamondAreaBack != null)
            {
                (uiDiamondAreaBack.gameObject as GameObject).SetActive(false);
            }
        }

        // A hole count above the number of slot labels stops at the first missing label.
        for (int i = 0; i != nMaxCount; i++)
        {
            // 获取宝石Label控件
            UILabel uiDiamondAreaTip = GuiManager.GetComponentOnParent<UILabel>(objEquipFirstAreaTip, "LabelEquipDiamondT" + (i + 1).ToString());
            if (uiDiamondAreaTip == null)
            {
                return;
            }

            // 获取宝石Icon控件
            UISprite uiDiamondAreaIcon = GuiManager.GetComponentOnParent<UISprite>(objEquipFirstAreaTip, "SpriteDiamond" + (i + 1).ToString());

            // 获取宝石Back控件
            UISprite uiDiamondAreaBack = GuiManager.GetComponentOnParent<UISprite>(objEquipFirstAreaTip, "SpriteBack" + (i + 1).ToString());
            if (uiDiamondAreaBack != null)
            {
                (uiDiamondAreaBack.gameObject as GameObject).SetActive(true);
            }

            uiDiamondAreaTip.gameObject.SetActive(true);

            // Holes with no gem, or with a gem id missing from the gem table, show the same 28238
            // marker text.
            if (nGemMosaicList != null && nGemMosaicList.Count > 0)
            {
                if (i < nGemMosaicList.Count)
                {
                    Property<eGemDataPropert> uD = DataManager.GetSingel().itfGemDataPropert.GetProperty(nGemMosaicList[i]);
                    if (uD != null)
                    {
                        // 显示图片
                        uiDiamondAreaIcon.spriteName = uD.ToString(eGemDataPropert.Icon);
                        if (uiDiamondAreaIcon != null)
                        {
                            uiDiamondAreaIcon.gameObject.SetActive(true);
                        }

                        // The stat shown depends on both the slot group and the gem type, which
                        // runs from 0 to 4; any other gem type leaves the label's previous text.
                        int nGemType = uD.ToInt(eGemDataPropert.GemType);
                        // The three groups are weapons (MainHand, SubHand), Head and Artifact, and
                        // the remaining four body slots.
                        if (nType == (int)eEquipType.MainHand || nType == (int)eEquipType.SubHand)
                        {
                            if (nGemType == 0)
                            {
                                // Percentage stats are multiplied by 100 with two decimals. For
                                // example, a CritDamage of 0.15 shows "+15.00%".
                                uiDiamondAreaTip.text = "*<40015>* +" + (uD.ToFloat(eGemDataPropert.CritDamage) * 100.0f).ToString("#0.00") + "%";
                            }
                            else if (nGemType == 1)
                            {
                                uiDiamondAreaTip.text = "*<40005>* +" + uD.ToInt(eGemDataPropert.PhysicalAttacks);
                            }
                            else if (nGemType == 2)
                            {
                                uiDiamondAreaTip.text = "*<40006>* +" + uD.ToInt(eGemDataPropert.MagicAttack);
                            }
                            else if (nGemType == 3)
                            {
                                uiDiamondAreaTip.text = "*<40016>* +" + (uD.ToFloat(eGemDataPropert.Break) * 100.0f).ToString("#0.00") + "%";
                            }
                            else if (nGemType == 4)
                            {
                                uiDiamondAreaTip.text = "*<40014>* +" + (uD.ToFloat(eGemDataPropert.HitRate) * 100.0f).ToString("#0.00") + "%";
                            }
                        }
                        else if (nType == (int)eEquipType.Head || nType == (int)eEquipType.Artifact)
                        {
                            // The Head and Artifact group shows resistances, block rate, a health
                            // value and cooldown.
                            if (nGemType == 0)
                            {
                                uiDiamondAreaTip.text = "*<40012>* +" + (uD.ToFloat(eGemDataPropert.PhysicalImmunity) * 100.0f).ToString("#0.00") + "%";
                            }
                            else if (nGemType == 1)
                            {
                                uiDiamondAreaTip.text = "*<40018>* +" + (uD.ToFloat(eGemDataPropert.BlockRate) * 100.0f).ToString("#0.00") + "%";
                            }
                            else if (nGemType == 2)
                            {
                                uiDiamondAreaTip.text = "*<40013>* +" + (uD.ToFloat(eGemDataPropert.MagicImmunity) * 100.0f).ToString("#0.00") + "%";
                            }
                            else if (nGemType == 3)
                            {
                                string strPpts = uD.ToString(eGemDataPropert.HP_MAX);
                                // The first &-separated field of HP_MAX is parsed as a float,
                                // then shown as a percentage after ChangeHpVal.
                                float fCurVal = float.Parse(strPpts.Split(new string[] { "&" }, StringSplitOptions.RemoveEmptyEntries)[0]);
                                // For example, a first field of 0.25 becomes 25, and ChangeHpVal
                                // leaves it at 25 % 100 = 25, so "+25.00%" is shown. float.Parse
                                // throws if that field is not a number.
                                uiDiamondAreaTip.text = "*<40004>* +" + ChangeHpVal(fCurVal * 100.0f).ToString("#0.00") + "%";
                            }
                            else if (nGemType == 4)
                            {
                                uiDiamondAreaTip.text = "*<40026>*" + (uD.ToFloat(eGemDataPropert.CoolDown) * 100.0f).ToString("#0.00") + "%";
                            }
                        }
                        else if (nType == (int)eEquipType.Body || nType == (int)eEquipType.Back
                            || nType == (int)eEquipType.Necklace || nType == (int)eEquipType.Ring)
                        {
                            // The body-slot group shows whole-number attribute bonuses with no
                            // percentage.
                            if (nGemType == 0)
                            {
                                uiDiamondAreaTip.text = "*<40001>* +" + uD.ToInt(eGemDataPropert.Dexterity);
                            }
                            else if (nGemType == 1)
                            {
                                uiDiamondAreaTip.text = "*<40000>* +" + uD.ToInt(eGemDataPropert.Strengt);
                            }
                            else if (nGemType == 2)
                            {
                                uiDiamondAreaTip.text = "*<40002>* +" + uD.ToInt(eGemDataPropert.Intellect);
                            }
                            else if (nGemType == 3)
                            {
                                uiDiamondAreaTip.text = "*<40003>* +" + uD.ToInt(eGemDataPropert.Constitution);
                            }
                            else if (nGemType == 4)
                            {
                                uiDiamondAreaTip.text = "*<40029>* +" + uD.ToInt(eGemDataPropert.AllResistance);
                            }
                        }
                    }
                    else
                    {
                        // The gem id has no entry in the gem table.
                        uiDiamondAreaTip.text = "*<28238>*";
                    }
                }
                else
                {
                    uiDiamondAreaTip.text = "*<28238>*";
                }

            }
            else if (nGemMosaicList == null || nGemMosaicList.Count == 0)
            {
                // There is no gem list, or it is empty, so every hole shows as empty.
                uiDiamondAreaTip.text = "*<28238>*";
            }
        }
    }

    /// <summary>
    /// 设置装备随机属性
    /// </summary>
    public void SetEquipRandProperty(Item item,GameObject objShowPanel)
    {
        // Shows up to five random-property lines and hides the section for a null item or a
        // missing list.
        GameObject objEquipFirstAreaTip = GuiManager.GetPanelObj(objShowPanel, "PropertyAreaTip");
        if (objEquipFirstAreaTip == null)
        {
            return;
        }

        if (item == null)
        {
            objEquipFirstAreaTip.SetActive(false);
            return;
        }
        // RandPropertList is read directly, with no base list to compare against.
        List<tagItemAddPropert> equipRandPropert = ((Equip)item).itfDynPropert.ToVal<List<tagItemAddPropert>>(eEquipDynPropert.RandPropertList);
        if (equipRandPropert == null)
        {
            objEquipFirstAreaTip.SetActive(false);
            return;
        }

        // All five slots are hidden first, and any missing slot label stops the method.
        for (int i = 0; i != 5; i++)
        {
            UILabel uiRandPropertyAreaTip = GuiManager.GetComponentOnParent<UILabel>(objEquipFirstAreaTip,
                "LabeEquipAddPropertyT" + (i + 1).ToString());
            if (uiRandPropertyAreaTip == null)
            {
                return;
            }
            (uiRandPropertyAreaTip.gameObject as GameObject).SetActive(false);
        }

        // Each entry goes into the next numbered label, and the loop stops at the first missing
        // label.
        for (int i = 0; i != equipRandPropert.Count; i++)
        {
            UILabel uiRandPropertyAreaTip = GuiManager.GetComponentOnParent<UILabel>(objEquipFirstAreaTip, "LabeEquipAddPropertyT" + (i + 1).ToString());
            if (uiRandPropertyAreaTip == null)
            {
                return;
            }

            uiRandPropertyAreaTip.gameObject.SetActive(true);
            string strPptTem = string.Empty;
            // 2 百分号对比 1 无
            if (ItemManager.GetPropertViewStly(equipRandPropert[i].strPptName, equipRandPropert[i].eStly) == 0)
            {
                // Integer style: values of 0 or more get "+" and the rest keep their own sign
                // after truncation. For example, 12.7 shows "+12" and −3.2 shows "-3".
                strPptTem = equipRandPropert[i].fVal >= 0 ? "+" + ((int)equipRandPropert[i].fVal).ToString() : ((int)equipRandPropert[i].fVal).ToString();

                // An HP_MAX entry replaces the text with the health conversion.
                if (equipRandPropert[i].strPptName.CompareTo("HP_MAX") == 0)
                {
                    // For example, 250 gives 250 % 100 = 50 and shows "+50".
                    strPptTem = "+" + ((int)ChangeHpVal(equipRandPropert[i].fVal)).ToString();
                }
            }
            else
            {
                // Percent style: for example, 0.034 shows "+3.40%" and −0.02 shows "-2.00%".
                strPptTem = equipRandPropert[i].fVal >= 0 ? "+" + (equipRandPropert[i].fVal * 100.0f).ToString("#0.00") + "%" : (equipRandPropert[i].fVal * 100.0f).ToString("#0.00") + "%";
                if (equipRandPropert[i].strPptName.CompareTo("HP_MAX") == 0)
                {
                    // For example, 1.5 gives 150, and 150 % 100 = 50 shows "+50.00%".
                    strPptTem = "+" + ChangeHpVal(equipRandPropert[i].fVal * 100.0f).ToString("#0.00") + "%";
                }
            }

            // The property marker is looked up by the entry's name and the value text is appended.
            uiRandPropertyAreaTip.text = "*<" + ItemManager.GetPropertLanguageId(equipRandPropert[i].strPptName).ToString() + ">*" + strPptTem;
        }
    }

    /// <summary>
    /// 设置装备变化属性
    /// </summary>
    public void SetEquipTrsformProperty(Item item,GameObject objShowPanel)
    {
        // The section starts hidden and is shown only when the item carries a valid transform
        // template.
        GameObject objEquipFirstAreaTip = GuiManager.GetPanelObj(objShowPanel, "TransformedAreaTip");
        if (objEquipFirstAreaTip != null)
        {
            objEquipFirstAreaTip.SetActive(false);
        }

        // A null item leaves the section hidden.
        if (item == null)
        {
            return;
        }

        UILabel uiEquipFirstAreaTip = GuiManager.GetComponentOnParent<UILabel>(objEquipFirstAreaTip, "LabeEquipTransformedAreaT");
        if (uiEquipFirstAreaTip == null)
        {
            return;
        }

        // The Magic value is used as an equipment template id; 0 or below means there is no
        // transform.
        int curIcon = ((Equip)item).itfDynPropert.ToVal<int>(eEquipDynPropert.Magic);
        if (curIcon > 0)
        {
            // An id missing from the table leaves the section hidden.
            Property<eEquipDataPropert> uD = DataManager.GetSingel().itfEquipDataPropert.GetProperty(curIcon);
            // 显示变化属性
            if (uD != null)
            {
                objEquipFirstAreaTip.SetActive(true);
                // The transform line names the equipment template whose id Magic holds.
                uiEquipFirstAreaTip.text = "*<28420>*: *<" + uD.ToString(eEquipDataPropert.Name) + ">*";
            }
        }
    }

    /// <summary>
    /// 设置装备战力
    /// </summary>
    public void SetEquipBattleVal(Item item,GameObject objShowPanel)
    {
        // Shows the item's combat value and hides the section when the item is null or Combat is
        // 0.
        GameObject objEquipFirstAreaTip = GuiManager.GetPanelObj(objShowPanel, "BattleForceAreaTip");
        if (objEquipFirstAreaTip != null)
        {
            objEquipFirstAreaTip.SetActive(false);
        }

        if (item == null)
        {
            return;
        }

        // BaseCombat is the value shown, and Combat is compared against it to show the gain.
        int nCurFightForce = ((Equip)item).itfDynPropert.ToVal<int>(eEquipDynPropert.BaseCombat);
        int nNewFightForce = ((Equip)item).itfDynPropert.ToVal<int>(eEquipDynPropert.Combat);

        UILabel uiEquipFirstAreaTip = GuiManager.GetComponentOnParent<UILabel>(objEquipFirstAreaTip, "LabeBattleForceT");
        if (uiEquipFirstAreaTip == null)
        {
            return;
        }

        // 显示变化属性
        if (nNewFightForce != 0)
        {
            // A Combat value of 0 leaves the section hidden.
            objEquipFirstAreaTip.SetActive(true);
            if (nNewFightForce != nCurFightForce)
            {
                // For example, a base of 1200 and a combat of 1350 show 1200(+150) inside NGUI
                // colour markup.
                uiEquipFirstAreaTip.text = "[2F2018]*<28000>*[-][b20000]" + nCurFightForce.ToString() + "(+" + (nNewFightForce - nCurFightForce).ToString() + ")[-]";
            }
            else
            {
                uiEquipFirstAreaTip.text = "[2F2018]*<28000>*[-][b20000]" + nCurFightForce.ToString();
            }
        }
    }

    /// <summary>
    /// 设置装备价格
    /// </summary>
    public void SetPriceVal(Item item, GameObject objShowPanel)
    {
        // Shows the template's ShopMoney as a price line and hides it when the item is null or the
        // price is 0.
        GameObject objPriceAreaTip = GuiManager.GetPanelObj(objShowPanel, "PriceAreaTip");
        if (objPriceAreaTip != null)
        {
            objPriceAreaTip.SetActive(false);
        }

        if (item == null)
        {
            return;
        }

        // ShopMoney is read from the equipment template, so every copy of the same equipment shows
        // the same price.
        int nCurPriceVal = ((Equip)item).itfDataPropert.ToVal<int>(eEquipDataPropert.ShopMoney);
        UILabel uiEquipFirstAreaTip = GuiManager.GetComponentOnParent<UILabel>(objPriceAreaTip, "LabelPriceForceT");
        if (uiEquipFirstAreaTip == null)
        {
            return;
        }

        // 显示变化属性
        if (nCurPriceVal != 0)
        {
            objPriceAreaTip.SetActive(true);
            // The price text is a fixed label prefix followed by the number, with no colour
            // markup.
            uiEquipFirstAreaTip.text = "出售价格:" + nCurPriceVal.ToString();
        }
    }

    /// <summary>
    /// 根据公式转化hp属性	-- fHpMax
    /// </summary>
    public float ChangeHpVal(float fHpMax)
    {
        // C# float remainder keeps the sign of the dividend. For example, 250 gives 50, 99.5 stays
        // 99.5 and −130 gives −30.
        float fCurVal = fHpMax % 100.0f;
        return fCurVal;
    }

    /// <summary>
    /// 使用按钮回调
    /// </summary>
    /// @  通用道具的使用和装备的装备需要sid,装备需要判断是否需要转职
    public void OnUseBtnClick()
    {
        // 物品使用
        if (m_eTipType == ShowTipPanelType.E_TIP_ITEM)
        {
            // The GUID comes back from the label that RefreshItemPanel wrote. Tip types other than
            // E_TIP_ITEM skip straight to closing.
            string strGUID = m_uiGuid.text;
            BagEntitySys uSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
            if (uSys == null)
            {
                return;
            }

            // 获取玩家职业值
            int nCurPZhiye = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Profession);

            Item item = uSys.itfItemMgr.GetItem(strGUID);
            if (item == null)
            {
                return;
            }

            // 通用道具职业值
            int nTypeSub = ((Goods)item).itfDataPropert.ToInt(eGoodsDataPropert.NeedEntityProfession);
            // The item sub type is compared against the player's job value. ALL items are
            // usable by every job.
            if (nCurPZhiye != nTypeSub && nTypeSub != (int)eEntityProfession.ALL)
            {
                // A profession mismatch pops a message and returns, so the tip stays open and the
                // callback is kept.
                MessageBoxPanel.GetSingel().Pop("*<28535>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                return;
            }

            // The callback fires once and is then cleared; the caller does the actual use.
            if (m_onClickChecked != null)
            {
                m_onClickChecked(TipBtnType.E_TIPBTN_USE);
                m_onClickChecked = null;
            }
        }

        // The panel is hidden before Release, because Release only drops the reference.
        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        Release();
    }

    /// <summary>
    /// 召唤按钮回调
    /// </summary>
    public void OnCallBtnClick()
    {
        // 物品召唤
        if (m_eTipType == ShowTipPanelType.E_TIP_ITEM)
        {
            // Forwards a call press to the caller as E_TIPBTN_CALL, only for item tips.
            if (m_onClickChecked != null)
            {
                m_onClickChecked(TipBtnType.E_TIPBTN_CALL);
                m_onClickChecked = null;
            }
        }

        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        Release();
    }

    /// <summary>
    /// 物品卖出按钮
    /// </summary>
    public void OnFRGMT_SALEBtnClick()
    {
        // 物品卖出
        if (m_eTipType == ShowTipPanelType.E_TIP_ITEM)
        {
            // Forwards the sale press as E_TIPBTN_FRGMT_SALE, only for item tips.
            if (m_onClickChecked != null)
            {
                m_onClickChecked(TipBtnType.E_TIPBTN_FRGMT_SALE);
                m_onClickChecked = null;
            }
        }

        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        Release();
    }

    /// <summary>
    /// 穿戴按钮回调
    /// </summary>
    /// @ 需要判断装备是否需要转职
    public void OnEquipBtnClick()
    {
        // Equips directly through the bag system and uses no callback.
        if (m_eTipType == ShowTipPanelType.E_TIP_EQUIP)
        {
            string strGUID = m_uiGuid.text;
            BagEntitySys uSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
            if (uSys == null)
            {
                return;
            }

            // 获取玩家职业值
            int nCurPZhiye = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Profession);
            // 获取玩家等级
            int nCurPLevel = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Level);

            // The item is found by the GUID that RefreshEquipPanel wrote; if it is not found, the
            // method returns with the tip still open.
            Item item = uSys.itfItemMgr.GetItem(strGUID);
            if (item == null)
            {
                return;
            }

            // 获取装备职业值
            int nSubType = ((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.NeedEntityProfession);
            // 获取装备需求等级
            int nNeedLevel = ((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.NeedLevel);

            // Items for ALL professions pass; any other mismatch pops a message and keeps the tip
            // open.
            if (nCurPZhiye != nSubType && nSubType != (int)eEntityProfession.ALL)
            {
                MessageBoxPanel.GetSingel().Pop("*<28535>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                return;
            }

            // The player's level must reach the requirement. For example, level 19 against 20 pops
            // the message and returns.
            if (nCurPLevel < nNeedLevel)
            {
                MessageBoxPanel.GetSingel().Pop("*<28534>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                return;
            }

            // 装备装备
            uSys.SendUseEquip(strGUID);
        }

        // Once the equip request is sent, or for a tip type other than equipment, the panel
        // closes.
        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        Release();
    }

    /// <summary>
    /// 自动卸载按钮回调
    /// </summary>
    public void OnUnLoadBtnClick()
    {
        // 获取装备GUID
        UILabel uiEquipGUID = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipTipPanel, "LabelGuid");
        // The GUID label only has to exist; the request itself needs just the slot.
        if (uiEquipGUID == null)
        {
            return;
        }

        // 获取装备类型
        UILabel uiEquipTypeSave = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipTipPanel, "LabelTypeSave");
        // LabelTypeSave holds the numeric slot that RefreshBodyPanel wrote. int.Parse throws if
        // the text is not a number.
        if (uiEquipTypeSave == null)
        {
            return;
        }

        // 卸载装备
        BagEntitySys uSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        if (uSys == null)
        {
            return;
        }

        // With 80 or more equipment in the bag a message pops instead, and the panel still closes.
        int nSize = uSys.itfItemMgr.GetListData(eItemType.Equip).Count;
        if (nSize >= 80)
        {
            MessageBoxPanel.GetSingel().Pop("*<28892>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
        }
        else
        {
             // Sends the take-down request by slot, rebuilt from the saved number.
             uSys.SendTakeDownEquip((eEquipType)int.Parse(uiEquipTypeSave.text));
        }

        // 关闭Tip界面
        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        Release();
    }

    /// <summary>
    /// 替换按钮回调
    /// </summary>
    public void OnReplaceBtnClick()
    {
        // From the gem mixing panel, Replace is forwarded to the caller; from anywhere else it
        // equips the tip item in place of the worn one.
        if (m_eSourcePanelType == ShowTipSourcePanelType.E_SOURCE_GEM_MIX)
        {
            if (m_onClickChecked != null)
            {
                m_onClickChecked(TipBtnType.E_TIPBTN_REPLACE);
                m_onClickChecked = null;
            }
        }
        else
        {
            // The compare GUID label only has to exist. The item equipped is the tip item from
            // m_uiGuid, not the worn one.
            UILabel uiEquipGUID = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipCompareInfor, "LabelGuid");
            if (uiEquipGUID == null)
            {
                return;
            }

            // The same profession and level checks as OnEquipBtnClick apply before SendUseEquip.
            string strGUID = m_uiGuid.text;
            BagEntitySys uSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
            if (uSys == null)
            {
                return;
            }

            // 获取玩家职业值
            int nCurPZhiye = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Profession);
            // 获取玩家等级
            int nCurPLevel = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Level);

            // A missing item returns with the tip still open and BagPanel.m_bChangeEquip
            // unchanged.
            Item item = uSys.itfItemMgr.GetItem(strGUID);
            if (item == null)
            {
                return;
            }

            int nSubType = ((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.NeedEntityProfession);
            int nLevel = ((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.NeedLevel);

            if (nCurPZhiye != nSubType && nSubType != (int)eEntityProfession.ALL)
            {
                MessageBoxPanel.GetSingel().Pop("*<28535>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                return;
            }

            if (nCurPLevel < nLevel)
            {
                MessageBoxPanel.GetSingel().Pop("*<28534>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                return;
            }

            uSys.SendUseEquip(strGUID);
        }

        // This flag is set after both branches, unless a check above returned early.
        BagPanel.m_bChangeEquip = true;

        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        Release();
    }

    /// <summary>
    /// 强化按钮回调
    /// </summary>
    public void OnCastBtnClick()
    {
        // Forwards a cast press to the caller once, then closes. The next handlers follow the same
        // pattern with their own TipBtnType.
        if (m_onClickChecked != null)
        {
            m_onClickChecked(TipBtnType.E_TIPBTN_CAST);
            m_onClickChecked = null;
        }

        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        Release();
    }

    /// <summary>
    /// 重铸按钮回调
    /// </summary>
    public void OnReCastBtnClick()
    {
        // Forwards E_TIPBTN_RE_CAST once, then closes.
        if (m_onClickChecked != null)
        {
            m_onClickChecked(TipBtnType.E_TIPBTN_RE_CAST);
            m_onClickChecked = null;
        }

        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        Release();
    }

    /// <summary>
    /// 材料按钮回调
    /// </summary>
    public void OnMaterialsBtnClick()
    {
        // Forwards E_TIPBTN_MATERIALS once, then closes.
        if (m_onClickChecked != null)
        {
            m_onClickChecked(TipBtnType.E_TIPBTN_MATERIALS);
            m_onClickChecked = null;
        }

        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        Release();
    }

    /// <summary>
    /// 强化替换按钮
    /// </summary>
    public void OnTakeDownBtnClick()
    {
        // Forwards E_TIPBTN_TAKEDOWN once, then closes.
        if (m_onClickChecked != null)
        {
            m_onClickChecked(TipBtnType.E_TIPBTN_TAKEDOWN);
            m_onClickChecked = null;
        }

        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        Release();
    }

    /// <summary>
    /// 强化放入按钮
    /// </summary>
    public void OnTakeInBtnClick()
    {
        // Forwards E_TIPBTN_TAKEIN once, then closes.
        if (m_onClickChecked != null)
        {
            m_onClickChecked(TipBtnType.E_TIPBTN_TAKEIN);
            m_onClickChecked = null;
        }

        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        Release();
    }

    /// <summary>
    /// 镶嵌按钮回调
    /// </summary>
    public void OnMosaicBtnClick()
    {
        // Forwards E_TIPBTN_MOSAIC once, then closes.
        if (m_onClickChecked != null)
        {
            m_onClickChecked(TipBtnType.E_TIPBTN_MOSAIC);
            m_onClickChecked = null;
        }

        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        Release();
    }

    /// <summary>
    /// 聊天发送按钮回调
    /// </summary>
    public void OnShowBtnClick()
    {
        // Sends the shown item as a link into world chat. Its container and GUID are chosen by tip
        // type, so a tip type not handled below sends container 0 and an empty GUID.
        string strGuid = string.Empty;
        int nContainer = 0;
        BagEntitySys uSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        if (uSys == null)
        {
            return;
        }

        ChatEntitySys sysChat = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_CHAT) as ChatEntitySys;
        if (sysChat == null)
        {
            return;
        }

        // Worn gear reads its GUID from the body block's own label; the other tips read the shared
        // m_uiGuid label.
        if (m_eTipType == ShowTipPanelType.E_TIP_BODY)
        {
            nContainer = (int)GameDef.eGoodsContainer.eGoodsContai_Equip;
            UILabel uiEquipGUID = GuiManager.GetComponentOnParent<UILabel>(m_objBodyEquipTipPanel, "LabelGuid");
            if (uiEquipGUID == null)
            {
                return;
            }
            strGuid = uiEquipGUID.text;
        }
        else if (m_eTipType == ShowTipPanelType.E_TIP_DIAMOND || m_eTipType == ShowTipPanelType.E_TIP_EQUIP || m_eTipType == ShowTipPanelType.E_TIP_ITEM)
        {
            // The container tells the chat system which bag list the GUID belongs to: gems,
            // equipment or goods.
            strGuid = m_uiGuid.text;

            if (m_eTipType == ShowTipPanelType.E_TIP_DIAMOND)
            {
                nContainer = (int)GameDef.eGoodsContainer.eGoodsContai_PackGem;
            }
            if (m_eTipType == ShowTipPanelType.E_TIP_EQUIP)
            {
                nContainer = (int)GameDef.eGoodsContainer.eGoodsContai_PackEquip;
            }
            if (m_eTipType == ShowTipPanelType.E_TIP_ITEM)
            {
                nContainer = (int)GameDef.eGoodsContainer.eGoodsContai_PackItem;
            }
        }

        // 10级以下弹出不能发送信息
        int nLevel = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Level"));
        // Players below level 10 get a message formatted with 10 and the tip stays open. int.Parse
        // throws if the stored level is not a number.
        if (nLevel < 10)
        {
            string strContent = "*<28659>*";
            DataManager.GetSingel().AdaptationLabelLanguage(ref strContent);
            string strContentTip = string.Format(strContent, 10);
            MessageBoxPanel.GetSingel().Pop(strContentTip, eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");

            return;
        }

        // 免费发送次数为0则弹出是否扣除钻石发送至聊天室确认框
        int nFreeNum = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "talkfreenum"));
        // With no free sends left, a confirm box offers a paid send costing 5. With free sends
        // left, the link goes out at once.
        if (nFreeNum <= 0)
        {
            // The closure captures nContainer, strGuid and sysChat, so it still works after the
            // panel has closed below.
            OnMessageBoxCallBack onYes = delegate(tagBaseEvent baseEvent)
            {
                // For example, 4 diamonds pops the shortage message and nothing is sent, while 5
                // or more sends the link.
                int nDiamond = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond"));
                if (nDiamond < 5)
                {
                    MessageBoxPanel.GetSingel().Pop("*<28552>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                    return;
                }

                sysChat.SendTalkLinkMsg((int)eChatChanel.E_CHAT_WORLD, nContainer, strGuid);
            };

            // The marker is resolved to a format string, and the cost 5 is filled in.
            string strContent = "*<28658>*";
            DataManager.GetSingel().AdaptationLabelLanguage(ref strContent);
            string strContentTip = string.Format(strContent, 5);
            // Only the Yes button gets a handler; No just closes the box.
            MessageBoxPanel.GetSingel().Pop(strContentTip, eMessageBoxStly.YES_OR_NO, onYes, null,
                                                   null, "*<28129>*", "*<28039>*");
        }
        else
        {
            // The link is sent at once, using a free send.
            sysChat.SendTalkLinkMsg((int)eChatChanel.E_CHAT_WORLD, nContainer, strGuid);
        }
 
        // The panel closes whether the link was sent or a confirm box is still waiting.
        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        Release();
    }

    /// <summary>
    /// 拍卖系统售卖按钮
    /// </summary>
    public void OnSaleBtnClick()
    {
        // Forwards the auction sale press as E_TIPBTN_AC_SALE once, then closes.
        if (m_onClickChecked != null)
        {
            m_onClickChecked(TipBtnType.E_TIPBTN_AC_SALE);
            m_onClickChecked = null;
        }

        GuiManager.GetSingel().ShowPanelObj("TipsPanel", false, true, true);
        Release();
    }

    /// <summary>
    /// 设置名字颜色
    /// </summary>
    /// <param name="uiName"></param>
    /// <param name="type"></param>
    public void SetNameColor(UILabel uiName, eItemQuality type)
    {
        // Sets the name colour from the quality. A quality outside the five listed leaves the
        // current colour.
        string strName = uiName.text;

        // Only the label's colour changes; its text is left as the caller set it.
        if (type == eItemQuality.White)
        {
            uiName.color = WHITE;
        }
        else if (type == eItemQuality.Green)
        {
            uiName.color = Name_GREEN;
        }
        else if (type == eItemQuality.Blue)
        {
            uiName.color = Name_BLUE;
        }
        else if (type == eItemQuality.Purple)
        {
            uiName.color = Name_PURPLE;
        }
        else if (type == eItemQuality.Unique)
        {
            uiName.color = Name_GOLD;
        }
    }

    /// <summary>
    /// 根据品质设置背景颜色
    /// </summary>
    public void SetBackColor(UISprite uiBack, UILabel uiQuality, eItemQuality type)
    {
        // The quality label is switched on before the text is chosen, even for a quality outside
        // the five listed.
        if (uiQuality != null)
        {
            uiQuality.gameObject.SetActive(true);
        }

        // Each quality picks one frame sprite and the markup entry at its index, 0 to 4. Any other
        // quality leaves the frame sprite and the quality text unchanged.
        if (type == eItemQuality.White)
        {
            uiBack.gameObject.SetActive(true);
            uiBack.spriteName = "base_frame64";
            if (uiQuality != null)
            {
                uiQuality.text = string.Format(m_strColorArray[0], "*<28338>*");
            }
        }
        else if (type == eItemQuality.Green)
        {
            uiBack.gameObject.SetActive(true);
            uiBack.spriteName = "base_frame63";
            if (uiQuality != null)
            {
                uiQuality.text = string.Format(m_strColorArray[1], "*<28339>*");
            }
        }
        else if (type == eItemQuality.Blue)
        {
            uiBack.gameObject.SetActive(true);
            uiBack.spriteName = "base_frame62";
            if (uiQuality != null)
            {
                uiQuality.text = string.Format(m_strColorArray[2], "*<28340>*");
            }
        }
        else if (type == eItemQuality.Purple)
        {
            uiBack.gameObject.SetActive(true);
            uiBack.spriteName = "base_frame61";
            if (uiQuality != null)
            {
                uiQuality.text = string.Format(m_strColorArray[3], "*<28341>*");
            }
        }
        else if (type == eItemQuality.Unique)
        {
            uiBack.gameObject.SetActive(true);
            uiBack.spriteName = "base_frame60";
            if (uiQuality != null)
            {
                uiQuality.text = string.Format(m_strColorArray[4], "*<28342>*");
            }
        }
    }
}
