/*
 * Runs an equipment casting screen. The player picks a target item from the eight equipped slots
 * or from the bag list, marks other bag equipment as materials, and sees a preview of the
 * resulting cast level, property bonus, experience bar and gold cost. Confirming sends a cast
 * request through the casting system. The target's GUID is kept in two places: the LabelGuid text
 * of the m_objCastEquip slot and castSys.itfCastEquuiGuid; castSys also holds the material GUID
 * list, the forecast level and the bCanAdd flag. UpdateCastEquipInfor seeds nMaterialsExp with the
 * experience already invested in the target, and OnMateralisCastEquipUpdateInfor adds or subtracts
 * each material on top of that, so the seeding call must come first for every new target. Server
 * events for the main player's equipment come back through OnCastSuccess, which refreshes the
 * preview, hides consumed materials and clears the material list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AnyPlay;


/// <summary>
/// Unity component: Start, Update and OnDestroy are engine message methods, and Start has to finish
/// before any click handler runs, because every handler uses the systems and widgets it resolves.
/// </summary>
public class EquipCastPanel : BasePanel
{
    /// <summary>
    /// Container for the four currency labels below; InitPanel must find it before it looks up
    /// those labels.
    /// </summary>
    GameObject m_objObjPropertyInfor; 
    /// <summary>
    /// Filled by RefreshRolePropertyInfor from the main player's dynamic properties, and refreshed
    /// again whenever OnDycPropertyChangeEvent sees one of those four properties change.
    /// </summary>
    UILabel uiGold;
    UILabel uiDiamond;
    UILabel uiAiXin;
    UILabel uiActivity;

    GameObject m_objGuideButton;            //引导按钮
    /// <summary>
    /// Bag panel that slides sideways: OnCastBtnClickCallBack tweens it to x = 0 when a target is
    /// chosen and back to x = -571 when the target is taken down.
    /// </summary>
    GameObject m_objBagPanel;               
    GameObject m_objCastOperatorArea;      //熔炼操作区域
    GameObject m_objCastOperatorInforPanel;           //熔炼信息面板
    /// <summary>
    /// Holds the eight slot objects named EquipType0 to EquipType7, read by RefreshEquipCastingArea
    /// and OnTakeDownCastEquip.
    /// </summary>
    GameObject m_objChoseCastArea;           //选择熔炼部位区域
    GameObject m_objChoseMaterialsLeftAniTip;     //左侧提示动画
    GameObject m_objChoseMaterialsRightAniTip;     //右侧提示动画
    GameObject m_objChoseCastTip;           //选择熔铸文字提示
    GameObject m_objChoseHand;            //提示的手

    /// <summary>
    /// Scroll view listing the bag equipment rows; its itfItemNum decides whether the fast add
    /// button is lit.
    /// </summary>
    UIScorllViewEx m_uiScorllViewEquip;
    /// <summary>
    /// Row template handed to the scroll view for each equipment row that CreateItem adds.
    /// </summary>
    GameObject m_objScrollViewItemTemp;

    /// <summary>
    /// Each lit button has a grey twin, and UpdateCastAndFastAddBtn always switches the two of a
    /// pair in opposite directions.
    /// </summary>
    GameObject m_objBeginCastBtn;                   //开始熔炼按钮
    GameObject m_objBeginCastBtnDark;                   //开始熔炼按钮灰色
    GameObject m_objFastAddBtn;
    GameObject m_objFastAddBtnDark;
    /// <summary>
    /// Slot for the item being cast. The text of its LabelGuid child is the panel's record of the
    /// current target, and an empty text means no target is selected.
    /// </summary>
    GameObject m_objCastEquip;


    /// <summary>
    /// Most recently clicked row or slot. OnCastBtnClickCallBack reads its GUID label to know which
    /// item the tip buttons act on.
    /// </summary>
    GameObject m_objLastSelectBagEquipItem;
    BagEntitySys sysBag;
    EuipCastEntitySys castSys;
    private UILabel m_uiLabelCastLevelTip;
    private UILabel m_uiLabePropertyAddTip;
    private UILabel m_uiLabeNeedGoldTip;
    private UISlider m_uiExpSlider;
    private UILabel m_uiLabelPrecent;

    /// <summary>
    /// Casting level of the target as read by the last UpdateCastEquipInfor call. The preview uses
    /// it as its baseline, and OnScaleOver compares it with the new level to detect a level-up.
    /// </summary>
    int nCastInitLevel = 0;
    /// <summary>
    /// Running total of experience: UpdateCastEquipInfor seeds it with everything the target has
    /// already earned, and each material added or removed moves it by that material's worth.
    /// </summary>
    int nMaterialsExp = 0;
    /// <summary>
    /// Running gold cost of the selected materials, summed from their CastNeedMoney values and
    /// shown in the need-gold label.
    /// </summary>
    int nMaterialsGold = 0;
    TweenScale scaleToLarge;
    TweenScale scaleToSamall;
    /// <summary>
    /// Quality tint colours written as 0 to 255 channel values divided by 255; the three-argument
    /// Color constructor leaves alpha at 1.
    /// </summary>
    Color NONE = new Color(255f / 255f, 255f / 255f, 255f / 255f);
    Color WHITE = new Color(255f / 255f, 255f / 255f, 255f / 255f);
    Color GREEN = new Color(106f / 255f, 199f / 255f, 0f / 255f);
    Color BLUE = new Color(0f / 255f, 96f / 255f, 255f / 255f);
    Color PURPLE = new Color(103f / 255f, 33f / 255f, 249f / 255f);
    Color GOLD = new Color(255f / 255f, 185f / 255f, 0f / 255f);
    Color YELLOW = new Color(255f / 255f, 250f / 255f, 23f / 255f);

    /// <summary>
    /// Smelting effect instance spawned by OnScaleOver; while this field holds an object, no
    /// further effect is spawned.
    /// </summary>
    private GameObject objEffPerfab;

    /// <summary>
    /// Shows the number of bag equipment items over a fixed 80; for example, 23 items give "23/80".
    /// Nothing happens if the label is missing.
    /// </summary>
    void RefreshScrollItemNumTip()
    {
        UILabel labGem = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelItemNumTip");
        if (labGem == null)
            return;
        labGem.text = sysBag.itfItemMgr.GetListData(eItemType.Equip, false).Count + "/" + 80;
    }

    /// <summary>
    /// The order here matters: both systems must resolve before anything else, widgets are cached
    /// by InitPanel before the refresh calls use them, and the bag is sorted before the scroll view
    /// is built.
    /// </summary>
    void Start()
    {
        // If either system is missing, Start returns early and leaves the panel with no widgets
        // and no event subscriptions.
        sysBag = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        if (sysBag == null)
            return;
        castSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_EQUIPCAST) as EuipCastEntitySys;
        if (castSys == null)
            return;
        InitPanel();
        RefreshRolePropertyInfor();

        // The target slot starts empty here, so this sets the zero preview and resets both
        // material totals.
        UpdateCastEquipInfor();
        RefreshEquipCastingArea();
        UpdateCastAndFastAddBtn();
        // Sorting before UpdateEquipScrollview fixes the row order, which that method then walks
        // from the end of the list.
        sysBag.itfItemMgr.SortEquipBaseRule();
        UpdateEquipScrollview();
        RefreshScrollItemNumTip();

        // Three subscriptions: currency changes refresh the header, an equipment property change
        // is treated as a finished cast, and a destroyed equipment item refreshes the item count.
        if (Global.GetSingel().itfMianPlayer != null)
        {
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveEquipChangeEvent, false);
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent, false);
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DESTORY, OnReceiveEquipDelEvent, false);
        }
    }

    /// <summary>
    /// Removes the same three handlers registered in Start, but only when EventServerMgr reports
    /// that it still exists, and stops any pending scroll view refresh coroutine.
    /// </summary>
    public void OnDestroy()
    {
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveEquipChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DESTORY, OnReceiveEquipDelEvent);
        }
        StopAllCoroutines();
    }

    /// <summary>
    /// Reacts only when the changed entity is the main player and the property is Gold, Diamond,
    /// Love or Mobility, the four values shown in the header.
    /// </summary>
    public void OnDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange _data = baseEvent as tagEntityDynPropertChange;
        if (_data.entityTarget == Global.GetSingel().itfMianPlayer)
        {
            if (_data.eType.Equals(ePlayerDynPropert.Gold) ||
                  _data.eType.Equals(ePlayerDynPropert.Diamond) ||
                 _data.eType.Equals(ePlayerDynPropert.Love) ||
                  _data.eType.Equals(ePlayerDynPropert.Mobility))
            {
                RefreshRolePropertyInfor();
            }
        }
    }

    /// <summary>
    /// Any equipment property change on the main player is handled as a completed cast, so the
    /// preview and material list are rebuilt from the server's new values.
    /// </summary>
    public void OnReceiveEquipChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityItemDynPropertChange _data = baseEvent as tagEntityItemDynPropertChange;
        if (_data != null && _data.entityTarget.itfMianPlayer && (byte)_data.itemType == (byte)eItemType.Equip)
        {
            OnCastSuccess();
        }
    }

    /// <summary>
    /// A destroyed equipment item only updates the count label; the rows themselves are not rebuilt
    /// here.
    /// </summary>
    public void OnReceiveEquipDelEvent(tagBaseEvent baseEvent)
    {
        tagPlayerItemDestory _data = baseEvent as tagPlayerItemDestory;
        if (_data != null && _data.playerTarget.itfMianPlayer && (byte)_data.eType == (byte)eItemType.Equip)
        {
            RefreshScrollItemNumTip();
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Looks each widget up by child name once; the null checks keep earlier lookups when the
    /// method runs again.
    /// </summary>
    void InitPanel()
    {
        if (m_objBagPanel == null)
        {
            m_objBagPanel = GuiManager.GetPanelObj(gameObject, "BagInforPanel");
        }

        if (m_objGuideButton == null)
        {
            m_objGuideButton = GuiManager.GetPanelObj(gameObject, "GuideButton");
        }

        if (m_objCastOperatorArea == null)
        {
            m_objCastOperatorArea = GuiManager.GetPanelObj(gameObject, "CastOperatorArea");
        }

        if (m_objCastOperatorInforPanel == null)
        {
            m_objCastOperatorInforPanel = GuiManager.GetPanelObj(gameObject, "CastOperatorInforPanel");
        }

        if (m_objChoseCastArea == null)
        {
            m_objChoseCastArea = GuiManager.GetPanelObj(gameObject, "ChoseCastArea");
        }

        if (m_objChoseMaterialsLeftAniTip == null)
        {
            m_objChoseMaterialsLeftAniTip = GuiManager.GetPanelObj(gameObject, "SpriteAniLeft");
        }

        if (m_objChoseMaterialsRightAniTip == null)
        {
            m_objChoseMaterialsRightAniTip = GuiManager.GetPanelObj(gameObject, "SpriteAniRight");
        }

        if (m_objChoseCastTip == null)
        {
            m_objChoseCastTip = GuiManager.GetPanelObj(gameObject, "LabelChoseCastTip");
        }

        if (m_objChoseHand == null)
        {
            m_objChoseHand = GuiManager.GetPanelObj(gameObject, "SpriteHand");
        }

        // These three are children of the operator area, so m_objCastOperatorArea has to be found
        // before them.
        if (m_objCastEquip == null)
        {
            m_objCastEquip = GuiManager.GetPanelObj(m_objCastOperatorArea, "EquipCastColumn");
        }

        if (m_objBeginCastBtn == null)
        {
            m_objBeginCastBtn = GuiManager.GetPanelObj(m_objCastOperatorArea, "ButtonBeginCast");
        }

        if (m_objBeginCastBtnDark == null)
        {
            m_objBeginCastBtnDark = GuiManager.GetPanelObj(m_objCastOperatorArea, "ButtonBeginCastDark");
        }

        // The fast add buttons live under the bag panel found above.
        if (m_objFastAddBtn == null)
        {
            m_objFastAddBtn = GuiManager.GetPanelObj(m_objBagPanel, "ButtonFastAdd");
        }

        if (m_objFastAddBtnDark == null)
        {
            m_objFastAddBtnDark = GuiManager.GetPanelObj(m_objBagPanel, "ButtonFastAddDark");
        }

        if (m_uiScorllViewEquip == null)
        {
            m_uiScorllViewEquip = GuiManager.GetComponentOnParent<UIScorllViewEx>(gameObject, "Scroll ViewEquip");
        }

        if (m_objScrollViewItemTemp == null)
        {
            m_objScrollViewItemTemp = GuiManager.GetPanelObj(gameObject, "BagInforItemTemp");
        }

        if (m_uiLabelCastLevelTip == null)
        {
            m_uiLabelCastLevelTip = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelCastEquipLevel");
        }

        if (m_uiLabePropertyAddTip == null)
        {
            m_uiLabePropertyAddTip = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabePropertyAdd");
        }

        if (m_uiLabeNeedGoldTip == null)
        {
            m_uiLabeNeedGoldTip = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabeNeedGold");
        }

        if (m_uiLabelPrecent == null)
        {
            m_uiLabelPrecent = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelPrecent");
        }

        if (m_uiExpSlider == null)
        {
            m_uiExpSlider = GuiManager.GetComponentOnParent<UISlider>(gameObject, "Slider");
        }

        if (m_objObjPropertyInfor == null)
        {
            m_objObjPropertyInfor = GuiManager.GetPanelObj(gameObject, "ObjPropertyInfor");
        }

        // The currency labels are searched under m_objObjPropertyInfor, which was resolved just
        // before.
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
    /// Property values come back as strings. Love and Mobility are shown against fixed caps in the
    /// text, so a Love value of 12 displays as "12/999".
    /// </summary>
    public void RefreshRolePropertyInfor()
    {
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold");
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/999";
        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility") + "/20";
    }

    /// <summary>
    /// Fills the eight equipped-slot widgets. The loop index doubles as the eEquipType value, so
    /// slot object EquipType3 shows the item equipped in type 3.
    /// </summary>
    public void RefreshEquipCastingArea()
    {
        for (int i = 0; i != 8; ++i)
        {
            // A missing slot object, or a slot missing any of its six child widgets, is skipped
            // silently.
            GameObject objItem = GuiManager.GetPanelObj(m_objChoseCastArea, "EquipType" + i);
            if (objItem != null)
            {
                eEquipType eType = (eEquipType)(byte)i;
                string strEquipGuid = sysBag.itfItemMgr.GetUseEquipGUID(eType);

                UISprite uiIcon = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpritePic");
                UILabel uiEquipName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelName");
                UILabel uiEquipGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
                UILabel uiLevel = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelCastLevel");
                UISprite uiBack = GuiManager.GetComponentOnParent<UISprite>(objItem, "Background");
                UISprite spriteGold = GuiManager.GetComponentOnParent<UISprite>(objItem, "BackgroundGold");

                if (uiBack != null &&
                    uiIcon != null &&
                    uiEquipName != null &&
                    uiEquipGuid != null &&
                    uiLevel != null &&
                    spriteGold != null)
                {
                    // If nothing is equipped in this type, the slot's widgets are left exactly as
                    // they were rather than being cleared.
                    Equip itfEquip = sysBag.itfItemMgr.GetUseEquip(strEquipGuid);
                    if (itfEquip != null)
                    {
                        // The static data row is fetched again by the item's Index so that
                        // NeedLevel comes from the data table. The name label shows that number
                        // wrapped in "*<" and ">*".
                        Property<eEquipDataPropert> itfProperty = DataManager.GetSingel().itfEquipDataPropert.GetProperty(itfEquip.itfDataPropert.ToInt(eEquipDataPropert.Index));
                        int nTemp1 = itfProperty.ToInt(eEquipDataPropert.NeedLevel);
                        uiEquipName.text = "*<" + nTemp1.ToString() + ">*";
                        uiEquipGuid.text = itfEquip.itfDynPropert.ToString(eEquipDynPropert.GUID);
                        // The slot's GUID label is what OnBodyEquipItemClick and
                        // OnTakeDownCastEquip later match against the target.
                        uiLevel.text = itfEquip.itfDynPropert.ToString(eEquipDynPropert.CastingLevel);

                        uiLevel.gameObject.SetActive(true);
                        uiIcon.gameObject.SetActive(true);
                        uiIcon.spriteName = "" + itfEquip.itfDataPropert.ToString(eEquipDataPropert.Icon);

                        // White, green, blue and purple tint the plain background; unique hides it
                        // and shows the gold background instead. Any other quality value changes
                        // neither sprite.
                        if (itfProperty.ToInt(eEquipDataPropert.Quality) == (byte)eItemQuality.White)
                        {
                            uiBack.gameObject.SetActive(true);
                            spriteGold.gameObject.SetActive(false);
                            uiBack.color = WHITE;
                        }
                        else if (itfProperty.ToInt(eEquipDataPropert.Quality) == (byte)eItemQuality.Green)
                        {
                            uiBack.gameObject.SetActive(true);
                            spriteGold.gameObject.SetActive(false);
                            uiBack.color = GREEN;
                        }
                        else if (itfProperty.ToInt(eEquipDataPropert.Quality) == (byte)eItemQuality.Blue)
                        {
                            uiBack.gameObject.SetActive(true);
                            spriteGold.gameObject.SetActive(false);
                            uiBack.color = BLUE;
                        }
                        else if (itfProperty.ToInt(eEquipDataPropert.Quality) == (byte)eItemQuality.Purple)
                        {
                            uiBack.gameObject.SetActive(true);
                            spriteGold.gameObject.SetActive(false);
                            uiBack.color = PURPLE;
                        }
                        else if (itfProperty.ToInt(eEquipDataPropert.Quality) == (byte)eItemQuality.Unique)
                        {
                            uiBack.gameObject.SetActive(false);
                            spriteGold.gameObject.SetActive(true);
                        }

                    }
                }
            }
        }
    }

    /// <summary>
    /// Decides which button of each pair is lit. With no target, both are grey. With materials
    /// selected, both are grey at max cast level, otherwise cast is lit and fast add depends on the
    /// scroll view having rows. With no materials, cast is grey and fast add again depends on the
    /// rows.
    /// </summary>
    public void UpdateCastAndFastAddBtn()
    {
        UILabel uiEquipGuid = GuiManager.GetComponentOnParent<UILabel>(m_objCastEquip, "LabelGuid");
        if (uiEquipGuid == null)
            return;

        // An empty target GUID text means no target has been chosen.
        if (uiEquipGuid.text.CompareTo(string.Empty) == 0)
        {
            m_objBeginCastBtn.gameObject.SetActive(false);
            m_objBeginCastBtnDark.gameObject.SetActive(true);
            m_objFastAddBtnDark.gameObject.SetActive(true);
            m_objFastAddBtn.gameObject.SetActive(false);
        }
        else if (castSys.itfListMaterialsGuid.Count > 0)
        {
            Equip itemEquip = (Equip)sysBag.itfItemMgr.GetItem(uiEquipGuid.text);
            // The target is at its ceiling once its live CastingLevel reaches CastLvMax, and then
            // nothing more can be added or cast.
            int nMaxCastLevel = itemEquip.itfDataPropert.ToInt(eEquipDataPropert.CastLvMax);
            int nCastLevel = itemEquip.itfDynPropert.ToInt(eEquipDynPropert.CastingLevel);
            if (nCastLevel >= nMaxCastLevel)
            {
                m_objBeginCastBtn.gameObject.SetActive(false);
                m_objBeginCastBtnDark.gameObject.SetActive(true);
                m_objFastAddBtnDark.gameObject.SetActive(true);
                m_objFastAddBtn.gameObject.SetActive(false);
            }
            else
            {
                m_objBeginCastBtn.gameObject.SetActive(true);
                m_objBeginCastBtnDark.gameObject.SetActive(false);

                if (m_uiScorllViewEquip.itfItemNum > 0)
                {
                    m_objFastAddBtnDark.gameObject.SetActive(false);
                    m_objFastAddBtn.gameObject.SetActive(true);
                }
                else
                {
                    m_objFastAddBtnDark.gameObject.SetActive(true);
                    m_objFastAddBtn.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            m_objBeginCastBtn.gameObject.SetActive(false);
            m_objBeginCastBtnDark.gameObject.SetActive(true);

            if (m_uiScorllViewEquip.itfItemNum > 0)
            {
                m_objFastAddBtnDark.gameObject.SetActive(false);
                m_objFastAddBtn.gameObject.SetActive(true);
            }
            else
            {
                m_objFastAddBtnDark.gameObject.SetActive(true);
                m_objFastAddBtn.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Click on an equipped slot: an empty slot does nothing, otherwise the item tip opens with
    /// OnCastBtnClickCallBack, and the slot is remembered so the callback knows which item was
    /// chosen.
    /// </summary>
    public void OnBodyEquipItemClick(GameObject objItem)
    {
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
        if (uiGuid == null)
        {
            return;
        }

        if (uiGuid.text.CompareTo(string.Empty) == 0)
        {
            return;
        }

        Item itfItem = sysBag.itfItemMgr.GetItem(uiGuid.text);
        if (itfItem == null)
            return;

        TipsPanel.GetSingel().Show(itfItem, OnCastBtnClickCallBack, ShowTipSourcePanelType.E_SOURCE_EQUIP_CAST, ShowTipPanelType.E_TIP_EQUIP);
        m_objLastSelectBagEquipItem = objItem;
    }

    /// <summary>
    /// Rebuilds the baseline preview for the current target. Both material totals restart at zero
    /// first, so materials already in castSys's list stop counting toward the preview until they
    /// are added again.
    /// </summary>
    public void UpdateCastEquipInfor()
    {
        nMaterialsExp = 0;
        nMaterialsGold = 0;

        // Each missing widget ends the call, but only after the totals above have already been
        // zeroed.
        UILabel uiEquipGuid = GuiManager.GetComponentOnParent<UILabel>(m_objCastEquip, "LabelGuid");
        if (uiEquipGuid == null)
        {
            return;
        }

        UISprite uiBack = GuiManager.GetComponentOnParent<UISprite>(m_objCastEquip, "Background");
        if (uiBack == null)
        {
            return;
        }

        UISprite uiBackPic = GuiManager.GetComponentOnParent<UISprite>(m_objCastEquip, "SpritePicBack");
        if (uiBackPic == null)
        {
            return;
        }

        UISprite uiBackPicGold = GuiManager.GetComponentOnParent<UISprite>(m_objCastEquip, "SpritePicBackGold");
        if (uiBackPicGold == null)
        {
            return;
        }

        // No target item: zero the labels and bar and show the plain background without a quality
        // picture.
        Equip itemEquip = (Equip)sysBag.itfItemMgr.GetItem(uiEquipGuid.text);
        if (itemEquip == null)
        {
            //PropertyInfor
            m_uiLabelCastLevelTip.text = "+0";
            m_uiLabePropertyAddTip.text = "+0";
            m_uiLabeNeedGoldTip.text = "0";
            m_uiExpSlider.value = 0f;
            m_uiLabelPrecent.text = "0%";

            //Level backgroud
            uiBack.gameObject.SetActive(true);
            uiBackPic.gameObject.SetActive(false);
            uiBackPicGold.gameObject.SetActive(false);


        }
        else
        {
            // Stored in the field so that later material additions and OnScaleOver compare against
            // this level.
            nCastInitLevel = itemEquip.itfDynPropert.ToInt(eEquipDynPropert.CastingLevel);

            int nMaxLevel = itemEquip.itfDataPropert.ToInt(eEquipDataPropert.CastLvMax);

            // Below the ceiling, show progress toward the next level; at the ceiling the else
            // branch shows MAX.
            if (nCastInitLevel < nMaxLevel)
            {
                float nPropertyPrecentInitValue = 0.0f;
                Property<eEquipCastExpDataPropert> itfPropertyInit = null;
                // Level 0 has no bonus row, so the bonus stays 0. A PropertyAdd of 0.05 at level 3
                // would be shown as "+5%".
                if (nCastInitLevel > 0)
                {
                    itfPropertyInit = DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(nCastInitLevel);
                    if (itfPropertyInit != null)
                    {
                        nPropertyPrecentInitValue = itfPropertyInit.ToFloat(eEquipCastExpDataPropert.PropertyAdd);
                    }
                }

                int nEquipExp = itemEquip.itfDynPropert.ToInt(eEquipDynPropert.CastingExp);

                int nEquipQuality = itemEquip.itfDataPropert.ToInt(eEquipDataPropert.Quality);

                uiBack.gameObject.SetActive(false);
                if (nEquipQuality == (byte)eItemQuality.White)
                {
                    uiBackPic.gameObject.SetActive(true);
                    uiBackPicGold.gameObject.SetActive(false);
                    uiBackPic.color = WHITE;
                }
                else if (nEquipQuality == (byte)eItemQuality.Green)
                {
                    uiBackPic.gameObject.SetActive(true);
                    uiBackPicGold.gameObject.SetActive(false);
                    uiBackPic.color = GREEN;
                }
                else if (nEquipQuality == (byte)eItemQuality.Blue)
                {
                    uiBackPic.gameObject.SetActive(true);
                    uiBackPicGold.gameObject.SetActive(false);
                    uiBackPic.color = BLUE;
                }
                else if (nEquipQuality == (byte)eItemQuality.Purple)
                {
                    uiBackPic.gameObject.SetActive(true);
                    uiBackPicGold.gameObject.SetActive(false);
                    uiBackPic.color = PURPLE;
                }
                else if (nEquipQuality == (byte)eItemQuality.Unique)
                {
                    uiBackPic.gameObject.SetActive(false);
                    uiBackPicGold.gameObject.SetActive(true);
                }



                // The row for the next level gives the experience needed to reach it. If that row
                // is missing the method returns with the labels not yet updated and nMaterialsExp
                // still 0.
                Property<eEquipCastExpDataPropert> itfPropertyN = DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(nCastInitLevel + 1);
                if (itfPropertyN == null)
                {
                    return;
                }

                // Maps quality to its experience column: purple reads YellowExp and unique reads
                // GoldExp. Any other quality leaves the requirement at 0.
                int nLvNToNext = 0;
                if (nEquipQuality == (byte)eItemQuality.White)
                {
                    nLvNToNext = itfPropertyN.ToInt(eEquipCastExpDataPropert.WhiteExp);
                }
                else if (nEquipQuality == (byte)eItemQuality.Green)
                {
                    nLvNToNext = itfPropertyN.ToInt(eEquipCastExpDataPropert.GreenExp);
                }
                else if (nEquipQuality == (byte)eItemQuality.Blue)
                {
                    nLvNToNext = itfPropertyN.ToInt(eEquipCastExpDataPropert.BlueExp);
                }
                else if (nEquipQuality == (byte)eItemQuality.Purple)
                {
                    nLvNToNext = itfPropertyN.ToInt(eEquipCastExpDataPropert.YellowExp);
                }
                else if (nEquipQuality == (byte)eItemQuality.Unique)
                {
                    nLvNToNext = itfPropertyN.ToInt(eEquipCastExpDataPropert.GoldExp);
                }

                //PropertyInfor
                m_uiLabelCastLevelTip.text = "+" + nCastInitLevel;
                m_uiLabePropertyAddTip.text = "+" + nPropertyPrecentInitValue * 100 + "%";

                // Level 0 forces the bonus text to "+0%" whatever the formatted value was.
                if (nCastInitLevel == 0)
                {
                    m_uiLabePropertyAddTip.text = "+0%";
                }

                // No materials are counted yet, so the cost starts at zero.
                m_uiLabeNeedGoldTip.text = "0";
                // Progress is current experience over the next requirement. For example, 50 out of
                // 200 gives a bar value of 0.25 and the text "25%", the percentage being truncated
                // to an integer.
                m_uiExpSlider.value = (float)((float)nEquipExp / (float)(nLvNToNext)); ;
                m_uiLabelPrecent.text = (int)(((float)nEquipExp / (float)(nLvNToNext)) * 100) + "%";

                //获取之前强化成长的经验
                if (nCastInitLevel >= 1)
                {
                    // Adds up rows 1 to the current level in the target's quality column. This
                    // lets the forecast in OnMateralisCastEquipUpdateInfor count levels from zero.
                    // For example, a level 2 white target with rows 100 and 200 and 50 leftover
                    // experience seeds 350.
                    for (int i = 1; i <= nCastInitLevel; ++i)
                    {
                        Property<eEquipCastExpDataPropert> itfPropertyInitT = DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(i);
                        // A missing row ends the method with nMaterialsExp holding only the part
                        // summed so far.
                        if (itfPropertyInitT == null)
                        {
                            return;
                        }

                        int nLvTemp = 0;
                        if (nEquipQuality == (byte)eItemQuality.White)
                        {
                            nLvTemp = itfPropertyInitT.ToInt(eEquipCastExpDataPropert.WhiteExp);
                        }
                        else if (nEquipQuality == (byte)eItemQuality.Green)
                        {
                            nLvTemp = itfPropertyInitT.ToInt(eEquipCastExpDataPropert.GreenExp);
                        }
                        else if (nEquipQuality == (byte)eItemQuality.Blue)
                        {
                            nLvTemp = itfPropertyInitT.ToInt(eEquipCastExpDataPropert.BlueExp);
                        }
                        else if (nEquipQuality == (byte)eItemQuality.Purple)
                        {
                            nLvTemp = itfPropertyInitT.ToInt(eEquipCastExpDataPropert.YellowExp);
                        }
                        else if (nEquipQuality == (byte)eItemQuality.Unique)
                        {
                            nLvTemp = itfPropertyInitT.ToInt(eEquipCastExpDataPropert.GoldExp);
                        }
                        nMaterialsExp += nLvTemp;
                    }
                }

                nMaterialsExp += nEquipExp;
            }
            else
            {
                // At the ceiling the bar is full, the percentage reads MAX, the cost label is
                // emptied and nMaterialsExp stays 0.
                m_uiLabelCastLevelTip.text = "+" + nCastInitLevel;

                float nPropertyPrecentInitValueMAxValue = 0.0f;
                Property<eEquipCastExpDataPropert> itfPropertyInitV = DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(nCastInitLevel);
                if (itfPropertyInitV != null)
                {
                    nPropertyPrecentInitValueMAxValue = itfPropertyInitV.ToFloat(eEquipCastExpDataPropert.PropertyAdd);
                }

                // Here the bonus is truncated to an integer percentage, so 0.125 shows as "+12%".
                m_uiLabePropertyAddTip.text = "+" + (int)(nPropertyPrecentInitValueMAxValue * 100) + "%";
                m_uiLabeNeedGoldTip.text = string.Empty;
                m_uiExpSlider.value = 1f;
                m_uiLabelPrecent.text = "MAX";
            }
        }

    }

    /// <summary>
    /// Guide button: reveals the slot area and its text tip and hides the pointing hand.
    /// </summary>
    public void OnGuideCastEquipClick()
    {
        m_objChoseCastArea.SetActive(true);
        m_objChoseCastTip.SetActive(true);
        m_objChoseHand.SetActive(false);
    }

    /// <summary>
    /// Click on the target slot: if a target item exists, its tip opens and the slot becomes the
    /// remembered selection. With no target item, nothing further is done.
    /// </summary>
    public void OnCastEquipClick(GameObject objItem)
    {
        UILabel uiEquipGuid = GuiManager.GetComponentOnParent<UILabel>(m_objCastEquip, "LabelGuid");
        if (uiEquipGuid == null)
        {
            return;
        }


        Item itfItem = sysBag.itfItemMgr.GetItem(uiEquipGuid.text);
        if (itfItem == null)
        {
            GameObject objBackGroudLight = GuiManager.GetPanelObj(objItem, "BackgroundLight");
            if (objBackGroudLight != null)
            {
                return;
            }
        }
        else
        {
            TipsPanel.GetSingel().Show(itfItem, OnCastBtnClickCallBack, ShowTipSourcePanelType.E_SOURCE_EQUIP_CAST, ShowTipPanelType.E_TIP_EQUIP);
            m_objLastSelectBagEquipItem = objItem;
        }
    }

    /// <summary>
    /// Gold is checked against the need-gold label as written by the preview. Too little gold shows
    /// a single-button message; otherwise a yes/no box appears whose yes callback sends the cast
    /// through castSys. The panel itself changes nothing until the equipment change event arrives.
    /// </summary>
    public void OnBeginCastBtnClick()
    {
       int goldnum = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold"));
       if (goldnum < int.Parse(m_uiLabeNeedGoldTip.text))
       {
           MessageBoxPanel.GetSingel().Pop("*<1000103>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
           return;
       }
       OnMessageBoxCallBack callBack = (tagBaseEvent baseEvent) =>
       {
           castSys.SendCastMsg();
       };

       MessageBoxPanel.GetSingel().Pop("*<28614>*", eMessageBoxStly.YES_OR_NO, callBack, null, null, "*<28129>*", "*<28039>*");
    }

    /// <summary>
    /// Goes straight to OnScaleOver; the shrink-and-grow chain below ends in the same method when
    /// it is run.
    /// </summary>
    public void OnCastSuccess()
    {
        OnScaleOver();
    }

    /// <summary>
    /// First half of a pulse on the target slot: shrink to zero over 0.3 seconds, then OnSmallOver.
    /// The true flag makes the NGUI callback one-shot, so a tween component reused by
    /// TweenScale.Begin does not fire it again.
    /// </summary>
    public void OnLargeOver()
    {
        TweenScale scaleToSmall = TweenScale.Begin(m_objCastEquip, 0.3f, new Vector3(0f, 0f, 0f));
        scaleToSmall.method = UITweener.Method.EaseInOut;
        EventDelegate.Add(scaleToSmall.onFinished, OnSmallOver, true);
    }

    /// <summary>
    /// Second half: grow back to full size over 0.3 seconds, then refresh through OnScaleOver,
    /// again as a one-shot callback.
    /// </summary>
    public void OnSmallOver()
    {
        scaleToSamall = TweenScale.Begin(m_objCastEquip, 0.3f, new Vector3(1f, 1f, 1f));
        scaleToSamall.method = UITweener.Method.EaseInOut;
        EventDelegate.Add(scaleToSamall.onFinished, OnScaleOver, true);
    }

    /// <summary>
    /// Refreshes after a cast. The item is looked up through castSys.strCastEquipGuid, and nothing
    /// happens if that lookup fails.
    /// </summary>
    public void OnScaleOver()
    {
        int nLevel = 0;
        Equip itfItem = (Equip)sysBag.itfItemMgr.GetItem(castSys.strCastEquipGuid);
        if (itfItem == null)
        {
            return;
        }

        if (itfItem != null)
        {
            nLevel = itfItem.itfDynPropert.ToInt(eEquipDynPropert.CastingLevel);
        }

        // nCastInitLevel still holds the pre-cast level at this point, because
        // UpdateCastEquipInfor overwrites it only further down; moving that call above this check
        // would stop the level-up effect from ever showing.
        if (nCastInitLevel < nLevel && objEffPerfab == null)
        {
            // The effect is attached to this panel, placed at a fixed local offset and scale, and
            // accompanied by a sound only if it was created.
            objEffPerfab = EffectEntitySys.PlayObjectEff("EF_Smelting", gameObject);
            if (objEffPerfab != null)
            {
                objEffPerfab.transform.localPosition = new Vector3(0, 0, -700);
                objEffPerfab.transform.localScale = new Vector3(360f, 360f, 360f);
                AudioManager.GetSingel().PlaySound(eAudioID.ui_Button_MetalFire, false);
            }
        }

        UpdateCastEquipInfor();

        GameObject objScrollViewEquipGrid = GuiManager.GetPanelObj(m_uiScorllViewEquip.gameObject, "Grid");
        if (objScrollViewEquipGrid == null)
        {
            return;
        }

        UIGrid uiScrollViewEquipGrid = objScrollViewEquipGrid.GetComponent<UIGrid>();

        // Rows whose GUID is still in the material list are hidden; this must happen before the
        // list is cleared below.
        foreach (Transform child in objScrollViewEquipGrid.transform)
        {
            UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
            if (uiGuid != null)
            {
                bool bret = castSys.itfListMaterialsGuid.Exists(childT => childT.CompareTo(uiGuid.text) == 0);
                if (bret)
                {
                    child.gameObject.SetActive(false);
                }
            }
        }

        // Relayout waits a frame so the grid is repositioned after the rows hidden above have been
        // deactivated.
        StartCoroutine(WaitRefreshScrollViewPanel());

        // Clearing the list goes after the row loop and before the button refresh, so the buttons
        // see no materials selected.
        castSys.itfListMaterialsGuid.Clear();
        UpdateCastAndFastAddBtn();
        RefreshEquipCastingArea();
        RefreshScrollItemNumTip();
    }

    IEnumerator WaitRefreshScrollViewPanel()
    {
        // Skips one frame before repositioning the grid and resetting the scroll position.
        yield return null;
        UIGrid objEquipGrid = GuiManager.GetComponentOnParent<UIGrid>(m_uiScorllViewEquip.gameObject, "Grid");
        if (objEquipGrid == null)
        {
            yield return null;
        }

        objEquipGrid.Reposition();
        m_uiScorllViewEquip.ResetPosition();
    }

    /// <summary>
    /// Fast add: walks the bag equipment and adds each eligible item as material until
    /// OnMateralisCastEquipUpdateInfor returns false, then dims the rows of all selected materials
    /// and refreshes the buttons.
    /// </summary>
    public void OnFastAddBtnClick()
    {
        GameObject objScrollViewMaterilasGrid = GuiManager.GetPanelObj(m_uiScorllViewEquip.gameObject, "Grid");
        if (objScrollViewMaterilasGrid == null)
        {
            return;
        }

        List<AnyPlay.Item> listItemEquip = sysBag.itfItemMgr.GetListData(2);
        if (listItemEquip == null)
        {
            return;
        }

        for (int i = 0; i != listItemEquip.Count; ++i)
        {
            string strGuid = ((Equip)listItemEquip[i]).itfDynPropert.ToString(eEquipDynPropert.GUID);
            // The target itself and items already selected are skipped so that nothing is counted
            // twice.
            if (castSys.itfCastEquuiGuid.CompareTo(strGuid) == 0)
            {
                continue;
            }

            if (castSys.itfListMaterialsGuid.Exists(child => child.CompareTo(strGuid) == 0))
            {
                continue;
            }

            Equip itemEquip = (Equip)sysBag.itfItemMgr.GetItem(strGuid);
            if (itemEquip == null)
            {
                // A failed lookup returns from the whole method, skipping the row dimming and the
                // button refresh below.
                return;
            }

            List<int> listGem1 = itemEquip.itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);
            // Items with gems set are never used as material.
            if (listGem1 != null && listGem1.Count > 0)
            {
                continue;
            }

            int nQuality = itemEquip.itfDataPropert.ToInt(eEquipDataPropert.Quality);
            // Qualities with values at or above purple are left out of fast add, though a single
            // click can still select them.
            if (nQuality >= (int)eItemQuality.Purple)
            {
                continue;
            }

            // A false result ends the loop. When the cap was reached, the item that hit it has
            // still been added to the list.
            bool bret = OnMateralisCastEquipUpdateInfor(itemEquip, true, castSys.itfListMaterialsGuid);
            if (!bret)
            {
                break;
            }
        }

        // Dims every row whose GUID is now in the material list, including rows that were selected
        // before this click.
        foreach (Transform child in objScrollViewMaterilasGrid.transform)
        {
            UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
            if (uiGuid != null)
            {
                bool bret = castSys.itfListMaterialsGuid.Exists(childT => childT.CompareTo(uiGuid.text) == 0);
                if (bret)
                {
                    UISprite uiSpriteDark = GuiManager.GetComponentOnParent<UISprite>(child.gameObject, "SpriteMaterialsDark");
                    if (uiSpriteDark != null)
                    {
                        uiSpriteDark.gameObject.SetActive(true);
                    }
                }
            }
        }

        UpdateCastAndFastAddBtn();
    }

    /// <summary>
    /// Comparer that orders by quality value and then by NeedLevel, lower first. For example, two
    /// items of equal quality with NeedLevel 10 and 20 return -1, so 10 sorts first. A pair in
    /// which either item is not Equip compares as equal.
    /// </summary>
    public int SortEquipBaseRule(Item aItem, Item bItem)
    {
        Equip itfEquipA = aItem as Equip;
        Equip itfEquipB = bItem as Equip;

        if (itfEquipA == null || itfEquipB == null)
        {
            return 0;
        }

        eItemQuality eQualityA = (eItemQuality)(byte)itfEquipA.itfDataPropert.ToInt(eEquipDataPropert.Quality);
        eItemQuality eQualityB = (eItemQuality)(byte)itfEquipB.itfDataPropert.ToInt(eEquipDataPropert.Quality);
        if (eQualityA != eQualityB)
        {
            return eQualityA > eQualityB ? 1 : -1;
        }

        int nLevelA = itfEquipA.itfDataPropert.ToInt(eEquipDataPropert.NeedLevel);
        int nLevelB = itfEquipB.itfDataPropert.ToInt(eEquipDataPropert.NeedLevel);

        if (nLevelA != nLevelB)
        {
            return nLevelA > nLevelB ? 1 : -1;
        }

        return 0;
    }

    /// <summary>
    /// Drops all selected materials: undims their rows, clears the list, rebuilds the baseline
    /// preview and resets the forecast level. With no materials selected it does nothing, so the
    /// forecast level is then not reset.
    /// </summary>
    public void OnContainerClick()
    {
        if (castSys.itfListMaterialsGuid.Count > 0)
        {
            GameObject objScrollViewEquipGrid = GuiManager.GetPanelObj(m_uiScorllViewEquip.gameObject, "Grid");
            if (objScrollViewEquipGrid == null)
            {
                return;
            }

            // Rows are undimmed before the list is cleared, because the lookup depends on the
            // list.
            foreach (Transform child in objScrollViewEquipGrid.transform)
            {
                UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (uiGuid != null)
                {
                    bool bret = castSys.itfListMaterialsGuid.Exists(childT => childT.CompareTo(uiGuid.text) == 0);
                    if (bret)
                    {
                        UISprite uiSpriteDark = GuiManager.GetComponentOnParent<UISprite>(child.gameObject, "SpriteMaterialsDark");
                        if (uiSpriteDark != null)
                        {
                            uiSpriteDark.gameObject.SetActive(false);
                        }
                    }
                }
            }

            castSys.itfListMaterialsGuid.Clear();
            UpdateCastEquipInfor();
            castSys.itfNowCastEquipForcastLv = 0;
        }   
    }

    /// <summary>
    /// Adds a material to the running preview or removes it from it, and redraws the level, bonus,
    /// bar and cost labels. It returns false when there is no target, the target is already at its
    /// ceiling, row 1 is missing, or the forecast reached 15 levels or the target's ceiling. If a
    /// list is given and bAdd is true, the material's GUID is appended, including on the
    /// cap-reached return.
    /// </summary>
    public bool OnMateralisCastEquipUpdateInfor(Item materialItem, bool bAdd, List<string> listMaterials = null)
    {
        UILabel uiEquipGuid = GuiManager.GetComponentOnParent<UILabel>(m_objCastEquip, "LabelGuid");
        if (uiEquipGuid == null)
        {
            return false;
        }

        Equip itemEquip = (Equip)sysBag.itfItemMgr.GetItem(uiEquipGuid.text);
        if(itemEquip == null)
        {
            return false;
        }

        int nMaxLevel = itemEquip.itfDataPropert.ToInt(eEquipDataPropert.CastLvMax);

        // Uses the baseline from the last UpdateCastEquipInfor rather than the item's live level,
        // so that call must already have run for this target.
        if (nCastInitLevel >= nMaxLevel)
        {
            // bCanAdd set to false blocks single-click additions in OnEquipItemClick until a new
            // target resets it.
            castSys.bCanAdd = false;
            return false;
        }

        int nEquipExp = itemEquip.itfDynPropert.ToInt(eEquipDynPropert.CastingExp);
        int nEquipQuality = itemEquip.itfDataPropert.ToInt(eEquipDataPropert.Quality);

        float nPropertyPrecentInitValue = 0.0f;
        Property<eEquipCastExpDataPropert> itfPropertyInit = null;
        if (nCastInitLevel > 0)
        {
            itfPropertyInit = DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(nCastInitLevel);
            if (itfPropertyInit != null)
            {
                nPropertyPrecentInitValue = itfPropertyInit.ToFloat(eEquipCastExpDataPropert.PropertyAdd);
            }
        }

        // Despite the variable name, this is the material's CastBaseExp, the first term of its
        // experience worth.
        int nMaterilasGold = ((Equip)materialItem).itfDataPropert.ToInt(eEquipDataPropert.CastBaseExp);
        int nMaterialsLevel = ((Equip)materialItem).itfDynPropert.ToInt(eEquipDynPropert.CastingLevel);
        int nValueLevelUp = 0;
        if (nMaterialsLevel > 0)
        {
            // Rows missing from the table add nothing here, unlike the target summing in
            // UpdateCastEquipInfor, which returns.
            for (int i = 1; i <= nMaterialsLevel; ++i)
            {
                Property<eEquipCastExpDataPropert> itfPropertyT = DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(i);
                if (itfPropertyT != null)
                {
                    int nLvTemp = 0;
                    int nQuality = ((Equip)materialItem).itfDataPropert.ToInt(eEquipDataPropert.Quality);
                    if (nQuality == (byte)eItemQuality.White)
                    {
                        nLvTemp = itfPropertyT.ToInt(eEquipCastExpDataPropert.WhiteExp);
                    }
                    else if (nQuality == (byte)eItemQuality.Green)
                    {
                        nLvTemp = itfPropertyT.ToInt(eEquipCastExpDataPropert.GreenExp);
                    }
                    else if (nQuality == (byte)eItemQuality.Blue)
                    {
                        nLvTemp = itfPropertyT.ToInt(eEquipCastExpDataPropert.BlueExp);
                    }
                    else if (nQuality == (byte)eItemQuality.Purple)
                    {
                        nLvTemp = itfPropertyT.ToInt(eEquipCastExpDataPropert.YellowExp);
                    }
                    else if (nQuality == (byte)eItemQuality.Unique)
                    {
                        nLvTemp = itfPropertyT.ToInt(eEquipCastExpDataPropert.GoldExp);
                    }
                    nValueLevelUp += nLvTemp;
                }
            }
        }

        int nMaterialExp = ((Equip)materialItem).itfDynPropert.ToInt(eEquipDynPropert.CastingExp);

        // A material is worth its CastBaseExp value, plus the experience rows of every cast level
        // it already has, plus its leftover experience. For example, a level 2 white material with
        // row 1 = 100, row 2 = 200, CastBaseExp 30 and CastingExp 10 gives 30 + 300 + 10 = 340.
        int nExp = nMaterilasGold + nValueLevelUp + nMaterialExp;

        // Gold is charged per material from its own CastNeedMoney, not from the target.
        int nMaterilasCastGold = ((Equip)materialItem).itfDataPropert.ToInt(eEquipDataPropert.CastNeedMoney);

        // The forecast starts from row 1, because nMaterialsExp already includes the target's
        // invested experience counted from level 0.
        Property<eEquipCastExpDataPropert> itfPropertyN = DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(1);
        if (itfPropertyN == null)
        {
            return false;
        }

        int nLvNToNext = 0;
        if (nEquipQuality == (byte)eItemQuality.White)
        {
            nLvNToNext = itfPropertyN.ToInt(eEquipCastExpDataPropert.WhiteExp);
        }
        else if (nEquipQuality == (byte)eItemQuality.Green)
        {
            nLvNToNext = itfPropertyN.ToInt(eEquipCastExpDataPropert.GreenExp);
        }
        else if (nEquipQuality == (byte)eItemQuality.Blue)
        {
            nLvNToNext = itfPropertyN.ToInt(eEquipCastExpDataPropert.BlueExp);
        }
        else if (nEquipQuality == (byte)eItemQuality.Purple)
        {
            nLvNToNext = itfPropertyN.ToInt(eEquipCastExpDataPropert.YellowExp);
        }
        else if (nEquipQuality == (byte)eItemQuality.Unique)
        {
            nLvNToNext = itfPropertyN.ToInt(eEquipCastExpDataPropert.GoldExp);
        }

        //update
        if (bAdd)
        {
            nMaterialsExp += nExp;
            nMaterialsGold += nMaterilasCastGold;
        }
        else
        {
            nMaterialsExp -= nExp;
            nMaterialsGold -= nMaterilasCastGold;
        }

        // Sums every row up to the target's CastLvMax, giving the total experience that fills the
        // target completely.
        nValueLevelUp = 0;
        for (int i = 1; i <= itemEquip.itfDataPropert.ToInt(eEquipDataPropert.CastLvMax); ++i)
        {
            Property<eEquipCastExpDataPropert> itfPropertyT = DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(i);
            if (itfPropertyT != null)
            {
                int nLvTemp = 0;
                int nQuality = itemEquip.itfDataPropert.ToInt(eEquipDataPropert.Quality);
                if (nQuality == (byte)eItemQuality.White)
                {
                    nLvTemp = itfPropertyT.ToInt(eEquipCastExpDataPropert.WhiteExp);
                }
                else if (nQuality == (byte)eItemQuality.Green)
                {
                    nLvTemp = itfPropertyT.ToInt(eEquipCastExpDataPropert.GreenExp);
                }
                else if (nQuality == (byte)eItemQuality.Blue)
                {
                    nLvTemp = itfPropertyT.ToInt(eEquipCastExpDataPropert.BlueExp);
                }
                else if (nQuality == (byte)eItemQuality.Purple)
                {
                    nLvTemp = itfPropertyT.ToInt(eEquipCastExpDataPropert.YellowExp);
                }
                else if (nQuality == (byte)eItemQuality.Unique)
                {
                    nLvTemp = itfPropertyT.ToInt(eEquipCastExpDataPropert.GoldExp);
                }
                nValueLevelUp += nLvTemp;
            }
        }

        // Past that total, once the forecast has already reached 15, an addition is undone and
        // rejected. A removal that reaches this point only returns false, and its subtraction
        // stays.
        if (nMaterialsExp > nValueLevelUp)
        {
            if (castSys.itfNowCastEquipForcastLv >= 15)
            {
                if (bAdd)
                {
                    nMaterialsExp -= nExp;
                    nMaterialsGold -= nMaterilasCastGold;
                }
                return false;
            }
        }

        // Converts the total experience into a level by spending each level's requirement in turn.
        // Trace for a white target at level 0 with rows 100, 200 and 300, CastLvMax 5 and 350
        // experience: after level 1, 250 is left; after level 2, 50 is left; 50 is below 300, so
        // the forecast is 2 with a remainder of 50.
        int nForecastLv = 0;
        int nExpT = nMaterialsExp;
        if ((nExpT - nLvNToNext) >= 0)
        {
            while ((nExpT - nLvNToNext) >= 0 && nForecastLv < 15)
            {
                ++nForecastLv;
                // On reaching CastLvMax the forecast is clamped there and the loop stops before
                // spending that level's requirement, so nExpT keeps the unspent experience.
                if (nForecastLv >= itemEquip.itfDataPropert.ToInt(eEquipDataPropert.CastLvMax))
                {
                    nForecastLv = itemEquip.itfDataPropert.ToInt(eEquipDataPropert.CastLvMax);
                    break;
                }
                nExpT -= nLvNToNext;

                // The next requirement comes from row forecast + 1, clamped to CastLvMax so that
                // no row beyond the ceiling is read.
                int nLv = nForecastLv + 1;
                if (nLv >= itemEquip.itfDataPropert.ToInt(eEquipDataPropert.CastLvMax))
                {
                    nLv = itemEquip.itfDataPropert.ToInt(eEquipDataPropert.CastLvMax);
                }
                Property<eEquipCastExpDataPropert> itfPropertyTemp = DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(nLv);
                if (nEquipQuality == (byte)eItemQuality.White)
                {
                    nLvNToNext = itfPropertyTemp.ToInt(eEquipCastExpDataPropert.WhiteExp);
                }
                else if (nEquipQuality == (byte)eItemQuality.Green)
                {
                    nLvNToNext = itfPropertyTemp.ToInt(eEquipCastExpDataPropert.GreenExp);
                }
                else if (nEquipQuality == (byte)eItemQuality.Blue)
                {
                    nLvNToNext = itfPropertyTemp.ToInt(eEquipCastExpDataPropert.BlueExp);
                }
                else if (nEquipQuality == (byte)eItemQuality.Purple)
                {
                    nLvNToNext = itfPropertyTemp.ToInt(eEquipCastExpDataPropert.YellowExp);
                }
                else if (nEquipQuality == (byte)eItemQuality.Unique)
                {
                    nLvNToNext = itfPropertyTemp.ToInt(eEquipCastExpDataPropert.GoldExp);
                }
            }
            // Stored so that OnEquipItemClick can refuse further additions once the forecast
            // reaches the target's ceiling.
            castSys.itfNowCastEquipForcastLv = nForecastLv;

            // The bonus shown for the forecast comes from the row at the forecast level.
            Property<eEquipCastExpDataPropert> itfProperty = DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(nForecastLv);
            float nProertyN = itfProperty.ToFloat(eEquipCastExpDataPropert.PropertyAdd);
            // Because nMaterialsExp counts from zero, the forecast is the target's absolute level,
            // and it exceeds the baseline only when materials bring a real gain.
            if (nForecastLv > nCastInitLevel)
            {
                m_uiLabelCastLevelTip.text = "+" + nCastInitLevel + "->+" + nForecastLv;
                m_uiLabePropertyAddTip.text = "+" + (nPropertyPrecentInitValue * 100) + "%->" + (nProertyN * 100) + "%";
                m_uiExpSlider.value = 1f;
                // Each level gained adds 100 to the percentage, plus the partial progress; in the
                // trace above, 2 levels plus 50 of 300 gives "216%".
                int nTemp = (nForecastLv - nCastInitLevel) * 100;
                if (nExpT > 0 && nForecastLv < 15)
                {
                    nTemp += (int)(((float)nExpT / (float)(nLvNToNext)) * 100);
                }
                m_uiLabelPrecent.text = nTemp + "%";
            }
            else
            {
                m_uiLabelCastLevelTip.text = "+" + nCastInitLevel;
                m_uiLabePropertyAddTip.text = "+" + (nPropertyPrecentInitValue * 100) + "%";
                // With no level gained, the bar shows the leftover experience against the next
                // requirement.
                m_uiExpSlider.value = (float)((float)(nExpT) / (float)(nLvNToNext));
                m_uiLabelPrecent.text = (int)(((float)(nExpT) / (float)(nLvNToNext)) * 100) + "%";
            }
            // The cost label is what OnBeginCastBtnClick later parses to check the player's gold.
            m_uiLabeNeedGoldTip.text = nMaterialsGold.ToString();

            // When the preview hits 15 levels or the target's ceiling, the material is still
            // recorded but false is returned. Fast add therefore stops right after the item that
            // reached the cap.
            if (castSys.itfNowCastEquipForcastLv >= 15 || castSys.itfNowCastEquipForcastLv >= nMaxLevel)
            {
                if (listMaterials != null && bAdd)
                {
                    string strTempGuid = ((Equip)materialItem).itfDynPropert.ToString(eEquipDynPropert.GUID);
                    listMaterials.Add(strTempGuid);
                }
                return false;
            }
        }
        else
        {
            // Total experience is below row 1's requirement, so the forecast stays at the baseline
            // and the bar is that total over row 1.
            castSys.itfNowCastEquipForcastLv = nCastInitLevel;

            m_uiLabelCastLevelTip.text = "+" + nCastInitLevel;
            m_uiLabePropertyAddTip.text = "+" + (nPropertyPrecentInitValue * 100) + "%";
            m_uiLabeNeedGoldTip.text = nMaterialsGold.ToString();
            m_uiExpSlider.value = (float)(nMaterialsExp) / (float)(nLvNToNext);
            m_uiLabelPrecent.text = (int)(((float)nMaterialsExp / (float)(nLvNToNext)) * 100) + "%";
        }

        // Successful additions record the GUID; removals pass no list, because callers take the
        // GUID out themselves.
        if (listMaterials != null && bAdd)
        {
            string strTempGuid = ((Equip)materialItem).itfDynPropert.ToString(eEquipDynPropert.GUID);
            listMaterials.Add(strTempGuid);
        }

        return true;
    }

    /// <summary>
    /// Click on a bag row: items with gems are refused with a message box. Otherwise the tip opens
    /// and the row toggles between selected and not selected as material, and it is remembered for
    /// the tip callback.
    /// </summary>
    public void OnEquipItemClick(GameObject objItem)
    {
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
        if (uiGuid == null)
        {
            return;
        }

        Equip itemEquip = (Equip)sysBag.itfItemMgr.GetItem(uiGuid.text);
        if (itemEquip == null)
            return;

        List<int> listGem1 = itemEquip.itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);
        if (listGem1 != null && listGem1.Count > 0)
        {
            MessageBoxPanel.GetSingel().Pop("*<28615>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            return;
        }

        TipsPanel.GetSingel().Show(itemEquip, OnCastBtnClickCallBack, ShowTipSourcePanelType.E_SOURCE_EQUIP_CAST, ShowTipPanelType.E_TIP_EQUIP);

        // Not yet selected: add it if there is a target, its forecast and live level are both
        // below CastLvMax, and bCanAdd is set. Already selected: remove it.
        if (!castSys.itfListMaterialsGuid.Exists(child => child.CompareTo(uiGuid.text) == 0))
        {
            string strGuid = uiGuid.text;
            Equip materialItem = (Equip)sysBag.itfItemMgr.GetItem(strGuid);
            if (materialItem == null)
            {
                return;
            }
            List<int> listGem = materialItem.itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);
            if (listGem != null && listGem.Count > 0)
            {
                //什么也不弹出，理由宝石相关
                return;
            }
            // The limit check uses the target GUID stored in castSys, not the one in the slot
            // label.
            Equip itemCastMian = (Equip)sysBag.itfItemMgr.GetItem(castSys.itfCastEquuiGuid);
            if (itemCastMian != null)
            {
                int nJinHuaMaxLv = itemCastMian.itfDataPropert.ToInt(eEquipDataPropert.CastLvMax);
                if (castSys.itfNowCastEquipForcastLv < nJinHuaMaxLv &&
                    itemCastMian.itfDynPropert.ToInt(eEquipDynPropert.CastingLevel) < nJinHuaMaxLv &&
                    castSys.bCanAdd)
                {
                    // Whatever the result, the row is dimmed below if its GUID made it into the
                    // list, which also happens on the cap-reached return.
                    bool bret = OnMateralisCastEquipUpdateInfor(materialItem, true, castSys.itfListMaterialsGuid);

                    GameObject objScrollViewEquipGrid = GuiManager.GetPanelObj(m_uiScorllViewEquip.gameObject, "Grid");
                    if (objScrollViewEquipGrid == null)
                    {
                        return;
                    }

                    foreach (Transform child in objScrollViewEquipGrid.transform)
                    {
                        bool bretT = castSys.itfListMaterialsGuid.Exists(childT => childT.CompareTo(uiGuid.text) == 0);
                        if (bretT)
                        {
                            UISprite uiSpriteDark = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteMaterialsDark");
                            if (uiSpriteDark != null)
                            {
                                uiSpriteDark.gameObject.SetActive(true);
                            }
                        }
                    }

                    UpdateCastAndFastAddBtn();
                }
            }
        }
        else
        {
            UISprite uiSpriteDark = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteMaterialsDark");
            if (uiSpriteDark != null)
            {
                uiSpriteDark.gameObject.SetActive(false);
            }

            // The GUID is removed first and no list is passed to the update call, so the material
            // is subtracted and not added back.
            castSys.itfListMaterialsGuid.Remove(uiGuid.text);
            Item itemTem = sysBag.itfItemMgr.GetItem(uiGuid.text);
            if (itemTem != null)
            {
                OnMateralisCastEquipUpdateInfor(itemTem, false);
            }

            UpdateCastAndFastAddBtn();
        }

        // Remembered even when the click was refused by the checks above.
        m_objLastSelectBagEquipItem = objItem;
    }

    /// <summary>
    /// Handles the tip's buttons for the remembered item. Cast makes it the new target, materials
    /// adds it as material, and take down either clears the target or deselects a material. The
    /// button pairs are refreshed at the end in every case.
    /// </summary>
    public void OnCastBtnClickCallBack(TipBtnType type)
    {
        if (type == TipBtnType.E_TIPBTN_CAST)
        {
            // Both labels are read before OnTakeDownCastEquip, which can blank the target label
            // and clears the material list.
            UILabel uiSelectEquipGuid = GuiManager.GetComponentOnParent<UILabel>(m_objCastEquip, "LabelGuid");
            UILabel uiWaitSelectEquipGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectBagEquipItem, "LabelGuid");
            OnTakeDownCastEquip();

            if (uiSelectEquipGuid != null &&
                uiWaitSelectEquipGuid != null)
            {
                // The new target's GUID is copied from the remembered item into the slot label and
                // then into castSys, so the two records of the target agree.
                uiSelectEquipGuid.text = uiWaitSelectEquipGuid.text;
            }

            castSys.itfCastEquuiGuid = uiSelectEquipGuid.text;

            Equip itemEquip = (Equip)sysBag.itfItemMgr.GetItem(uiSelectEquipGuid.text);
            if (itemEquip == null)
            {
                return;
            }

            UISprite uiSelectEquipIcon = GuiManager.GetComponentOnParent<UISprite>(m_objCastEquip, "SpritePic");
            UILabel uiSelectEquipName = GuiManager.GetComponentOnParent<UILabel>(m_objCastEquip, "LabelName");
            if (uiSelectEquipIcon != null &&
                uiSelectEquipName != null)
            {
                Property<eEquipDataPropert> itfPropertyCastEquipDataPropert = DataManager.GetSingel().itfEquipDataPropert.GetProperty(itemEquip.itfDataPropert.ToInt(eEquipDataPropert.Index));
                int nTemp1 = itfPropertyCastEquipDataPropert.ToInt(eEquipDataPropert.NeedLevel);
                uiSelectEquipName.text = "*<" + nTemp1.ToString() + ">*";

                uiSelectEquipIcon.gameObject.SetActive(true);
                uiSelectEquipIcon.spriteName = "" + itemEquip.itfDataPropert.ToString(eEquipDataPropert.Icon);
            }

            // Runs after the GUID is set, so that the baseline, nCastInitLevel and the seeded
            // experience all belong to the new target.
            UpdateCastEquipInfor();

            // The forecast and bCanAdd are reset after the baseline is rebuilt, so a previous
            // target's ceiling no longer blocks additions.
            castSys.itfNowCastEquipForcastLv = 0;
            castSys.bCanAdd = true;

            GameObject objBackGroudLight = GuiManager.GetPanelObj(m_objLastSelectBagEquipItem, "BackgroundLight");
            if (objBackGroudLight != null)
            {
                objBackGroudLight.SetActive(true);
            }

            // Switches from the choosing view to the operating view: operator area and info panel
            // on, guide, hint animations and choose tip off.
            m_objCastOperatorArea.SetActive(true);
            m_objGuideButton.SetActive(false);
            m_objChoseMaterialsLeftAniTip.SetActive(false);
            m_objChoseMaterialsRightAniTip.SetActive(false);
            m_objCastOperatorInforPanel.SetActive(true);
            m_objChoseCastTip.SetActive(false);

            // Slides the bag panel to x = 0 over one second with a single bounce.
            TweenPosition twPosition = TweenPosition.Begin(m_objBagPanel, 1.0f, new Vector3(0, 0, 0));
            twPosition.method = UITweener.Method.BounceIn;
            twPosition.style = UITweener.Style.Once;
        }
        else if (type == TipBtnType.E_TIPBTN_MATERIALS)
        {
            UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectBagEquipItem, "LabelGuid");
            if (uiGuid == null)
            {
                return;
            }

            string strGuid = uiGuid.text;
            Item itemEquip = sysBag.itfItemMgr.GetItem(strGuid);
            if (itemEquip == null)
            {
                return;
            }

            // The remembered item is added as material, and all selected rows are then dimmed from
            // the updated list.
            bool bret = OnMateralisCastEquipUpdateInfor(itemEquip, true, castSys.itfListMaterialsGuid);

            GameObject objScrollViewEquipGrid = GuiManager.GetPanelObj(m_uiScorllViewEquip.gameObject, "Grid");
            if (objScrollViewEquipGrid == null)
            {
                return;
            }

            foreach (Transform child in objScrollViewEquipGrid.transform)
            {
                UILabel uiGuidT = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (uiGuidT != null)
                {
                    bool bretT = castSys.itfListMaterialsGuid.Exists(childT => childT.CompareTo(uiGuidT.text) == 0);
                    if (bretT)
                    {
                        UISprite uiSpriteDark = GuiManager.GetComponentOnParent<UISprite>(child.gameObject, "SpriteMaterialsDark");
                        if (uiSpriteDark != null)
                        {
                            uiSpriteDark.gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
        else if (type == TipBtnType.E_TIPBTN_TAKEDOWN)
        {
            UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectBagEquipItem, "LabelGuid");
            if (uiGuid == null)
            {
                return;
            }

            // Take down of the target itself: clear the slot visuals, drop the target and its
            // materials, and return to the choosing view.
            if (castSys.itfCastEquuiGuid.CompareTo(uiGuid.text) == 0)
            {
                //Take down
                UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(m_objCastEquip, "LabelGuid");
                UISprite uiItemIcon = GuiManager.GetComponentOnParent<UISprite>(m_objCastEquip, "SpritePic");
                UILabel uiItemName = GuiManager.GetComponentOnParent<UILabel>(m_objCastEquip, "LabelName");
                GameObject objBackGroudLight = GuiManager.GetPanelObj(m_objCastEquip, "BackgroundLight");
                // The slot visuals are reset only when all four widgets are found.
                if (uiLabelGuid != null && uiItemIcon != null && uiItemName != null && objBackGroudLight != null)
                {
                    uiItemIcon.gameObject.SetActive(false);
                    uiItemName.text = string.Empty;
                    objBackGroudLight.SetActive(true);
                    m_objChoseCastTip.SetActive(false);
                }
                // The target is cleared before UpdateCastEquipInfor, so the preview falls back to
                // its zero state.
                OnTakeDownCastEquip();

                UpdateCastEquipInfor();

                m_objCastOperatorArea.SetActive(false);
                m_objGuideButton.SetActive(true);
                m_objChoseMaterialsLeftAniTip.SetActive(true);
                m_objChoseMaterialsRightAniTip.SetActive(true);
                m_objChoseCastTip.SetActive(true);
                m_objCastOperatorInforPanel.SetActive(false);

                castSys.itfNowCastEquipForcastLv = 0;
                castSys.bCanAdd = true;

                // Slides the bag panel back to x = -571, reversing the tween used when a target is
                // chosen.
                TweenPosition twPosition = TweenPosition.Begin(m_objBagPanel, 1.0f, new Vector3(-571, 0, 0));
                twPosition.method = UITweener.Method.BounceIn;
                twPosition.style = UITweener.Style.Once;
            }
            else
            {
                GameObject objScrollViewEquipGrid = GuiManager.GetPanelObj(m_uiScorllViewEquip.gameObject, "Grid");
                if (objScrollViewEquipGrid == null)
                {
                    return;
                }

                UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectBagEquipItem, "LabelGuid");
                // Take down of a material: undim its row, remove its GUID and subtract its worth
                // from the preview, but only if it is in the list.
                if (uiLabel != null && castSys.itfListMaterialsGuid.Exists(child => child.CompareTo(uiLabel.text) == 0))
                {
                    UISprite uiSpriteDark = GuiManager.GetComponentOnParent<UISprite>(m_objLastSelectBagEquipItem, "SpriteMaterialsDark");
                    if (uiSpriteDark != null)
                    {
                        uiSpriteDark.gameObject.SetActive(false);
                    }

                    castSys.itfListMaterialsGuid.Remove(uiLabel.text);
                    Item itemTemp = sysBag.itfItemMgr.GetItem(uiLabel.text);
                    if (itemTemp != null)
                    {
                        OnMateralisCastEquipUpdateInfor(itemTemp, false);
                    }
                }
            }

        }

        UpdateCastAndFastAddBtn();
    }

    /// <summary>
    /// Clears the current target if it is an equipped item: the matching slot among the eight loses
    /// its highlight, and both castSys's and the label's GUID are emptied. Materials are then
    /// dropped through OnContainerClick in either case.
    /// </summary>
    public void OnTakeDownCastEquip()
    {
        GameObject objScrollViewEquipGrid = GuiManager.GetPanelObj(m_uiScorllViewEquip.gameObject, "Grid");
        if (objScrollViewEquipGrid == null)
        {
            return;
        }

        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objCastEquip, "LabelGuid");
        if (uiGuid == null)
        {
            return;
        }

        // A target that IsUseEquip does not report as equipped keeps its GUID in this method.
        if(sysBag.itfItemMgr.IsUseEquip(uiGuid.text))
        {
            for (int i = 0; i != 8; ++i)
            {
                GameObject objItem = GuiManager.GetPanelObj(m_objChoseCastArea, "EquipType" + i);
                if (objItem != null)
                {
                    UISprite uiBack = GuiManager.GetComponentOnParent<UISprite>(objItem, "BackgroundLight");

                    UILabel uiEquipGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");

                    // The target is matched to its slot by GUID text, and the search stops at the
                    // first match.
                    if (uiBack != null &&
                        uiEquipGuid != null &&
                        uiGuid.text.CompareTo(uiEquipGuid.text) == 0)
                    {
                        uiBack.gameObject.SetActive(false);
                        castSys.itfCastEquuiGuid = string.Empty;
                        uiGuid.text = string.Empty;
                        break;
                    }
                }
            }
        }

        OnContainerClick();
    }

    /// <summary>
    /// Rebuilds the equipment list from scratch, walking the bag list from its end, so the last
    /// entry becomes the first row.
    /// </summary>
    public void UpdateEquipScrollview()
    {
        List<AnyPlay.Item> listItemTemp = sysBag.itfItemMgr.GetListData(eItemType.Equip, false);

        m_uiScorllViewEquip.ClearAllItem();
        int nIndex = 1;
        if (listItemTemp.Count > 0)
        {
            for (int i = listItemTemp.Count - 1; i >= 0; --i)
            {
                CreateItem(nIndex, m_uiScorllViewEquip, listItemTemp[i], m_objScrollViewItemTemp);

                ++nIndex;
            }
        }
    }

    /// <summary>
    /// Queues one row whose widgets are filled later by the callback. The closure captures this
    /// call's item, so each row keeps its own item.
    /// </summary>
    public void CreateItem(int nIndex, UIScorllViewEx uiUIScorllViewTemp, AnyPlay.Item child, GameObject itemTemp)
    {
        OnItemUpdateFucAutoInit funcUpdate = (GameObject objItem) =>
        {
            UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
            if (uiSid != null)
            {
                // The sid and GUID labels are written before the checks below, so a row can hold
                // its GUID even if its visuals fail to fill.
                uiSid.text = "" + ((Equip)child).itfDataPropert.ToString(eEquipDataPropert.Index);
            }

            UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
            if (uiGuid != null)
            {
                uiGuid.text = "" + ((Equip)child).itfDynPropert.ToString(eEquipDynPropert.GUID);
            }

            UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelItemName");
            if (uiName == null)
            {
                return;
            }

            UILabel uiValue = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelType");
            if (uiValue == null)
            {
                return;
            }

            UILabel uiGemCount = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelType");
            if (uiGemCount == null)
            {
                return;
            }

            UISprite uiSpritePic = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpritePic");
            if (uiSpritePic == null)
            {
                return;
            }

            UISprite uiSprite = GuiManager.GetComponentOnParent<UISprite>(objItem, "Sprite");
            if (uiSprite == null)
            {
                return;
            }

            UISprite uiSpriteGold = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteGold");
            if (uiSpriteGold == null)
            {
                return;
            }

            // The item is looked up again by the GUID just written; if the lookup fails, the row
            // keeps its template visuals.
            Equip equip = sysBag.itfItemMgr.GetEquip(uiGuid.text);
            if (equip == null)
            {
                return;
            }

            uiSpritePic.gameObject.SetActive(true);
            uiSpritePic.spriteName = "" + equip.itfDataPropert.ToString(eEquipDataPropert.Icon);
            // Equipment rows do not stack, so the amount always reads 1.
            uiValue.text = "1";

            if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == (byte)eItemQuality.White)
            {
                uiSprite.gameObject.SetActive(true);
                uiSpriteGold.gameObject.SetActive(false);
                uiSprite.color = WHITE;
            }
            else if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == (byte)eItemQuality.Green)
            {
                uiSprite.gameObject.SetActive(true);
                uiSpriteGold.gameObject.SetActive(false);
                uiSprite.color = GREEN;
            }
            else if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == (byte)eItemQuality.Blue)
            {
                uiSprite.gameObject.SetActive(true);
                uiSpriteGold.gameObject.SetActive(false);
                uiSprite.color = BLUE;
            }
            else if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == (byte)eItemQuality.Purple)
            {
                uiSprite.gameObject.SetActive(true);
                uiSpriteGold.gameObject.SetActive(false);
                uiSprite.color = PURPLE;
            }
            else if (equip.itfDataPropert.ToInt(eEquipDataPropert.Quality) == (byte)eItemQuality.Unique)
            {
                uiSprite.gameObject.SetActive(false);
                uiSpriteGold.gameObject.SetActive(true);
            }

            // MosaicHoleNum sets how many socket objects are shown, named objGem1 upward.
            int nPopSockets = equip.itfDataPropert.ToInt(eEquipDataPropert.MosaicHoleNum);

            List<int> listGem = equip.itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);

            for (int i = 0; i != nPopSockets; ++i)
            {
                GameObject objGem = GuiManager.GetPanelObj(objItem, "objGem" + (i + 1));
                if (objGem != null)
                {
                    objGem.SetActive(true);

                    UISprite uiGem = GuiManager.GetComponentOnParent<UISprite>(objGem, "SpriteGem");
                    if (uiGem != null)
                    {
                        // Each socket's gem icon is hidden first, then shown again only if a gem
                        // sits at that index and its data row exists.
                        uiGem.gameObject.SetActive(false);
                    }

                    if (listGem != null && listGem.Count > 0)
                    {
                        if (i < listGem.Count)
                        {
                            Property<eGemDataPropert> itfPropertyT = DataManager.GetSingel().itfGemDataPropert.GetProperty(listGem[i]);
                            if (itfPropertyT != null)
                            {
                                uiGem.gameObject.SetActive(true);
                                uiGem.spriteName = "" + itfPropertyT.ToString(eGemDataPropert.Icon);
                            }
                        }
                    }
                }
            }
            // No gem list counts as zero gems.
            uiGemCount.text = listGem == null? "0" : (listGem.Count).ToString();
        };

        m_uiScorllViewEquip.AddItemDelayEx(itemTemp, funcUpdate, "DefaultItem", null);
    }

    /// <summary>
    /// Resets castSys's selection state, namely the target GUID, both material lists and the
    /// forecast level, so the next opening starts clean, then hides this panel through GuiManager.
    /// </summary>
    public void OnClosePanlBtnClick()
    {
        if (castSys.itfCastEquuiGuid.CompareTo(string.Empty) != 0)
        {
            castSys.itfCastEquuiGuid = string.Empty;
        }

        if (castSys.itfListMaterialsGuid.Count > 0)
        {
            castSys.itfListMaterialsGuid.Clear();
        }

        if (castSys.itfListMaterialsPos.Count > 0)
        {
            castSys.itfListMaterialsPos.Clear();
        }

        castSys.itfNowCastEquipForcastLv = 0;


        GuiManager.GetSingel().ShowPanelObj("EquipCastPanel", false, true, true);
    }
}
