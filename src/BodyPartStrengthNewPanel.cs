/*
 * A Unity panel that lets the player raise the level of one of eight body or equipment slots by
 * paying gold or diamonds. Start resolves the widgets and the strengthening system, fills the
 * currency labels and the slot grid, and subscribes to dynamic-property changes. Clicking a slot
 * highlights it, stores it as the selection and redraws the right-hand detail area with level,
 * bonus, cost and success rate. A strengthen button checks the balance against the displayed cost
 * and starts a two-second progress bar; Update sends the request when the bar fills. When a
 * slot-level change event arrives, the result is shown as success or failure and the detail area
 * is redrawn.
 */
using AnyPlay;
using UnityEngine;


//身体强化界面
public class BodyPartStrengthNewPanel : BasePanel
{

    //===============================
	private const int POS_MAX_LV = 12;
    #region 成员变量

    //UI
    GameObject m_objObjPropertyInfor;
    GameObject m_objShowArea;
    GameObject objStrengthPart;
    GameObject objSuccess;
    GameObject objLose;//标明当前操作失败还是成功
    /// <summary>
    /// Currency labels under ObjPropertyInfor; Start must resolve them before
    /// RefreshRolePropertyInfor writes to them.
    /// </summary>
    UILabel uiGold;
    UILabel uiDiamond;
    UILabel uiAiXin;
    UILabel uiActivity;

    Color NONE = new Color(1.0f, 1.0f, 1.0f);
    Color WHITE = new Color(0.184f, 0.125f, 0.094f);
    /// <summary>
    /// Level colours used by RefreshBodyInforPanel: levels 0–3 are green, 4–7 blue, 8–11 purple.
    /// </summary>
    Color GREEN = new Color(0.0f, 0.471f, 0.247f);
    Color BLUE = new Color(0.0f, 0.443f, 0.808f);
    Color PURPLE = new Color(0.38f, 0.153f, 0.620f);
    /// <summary>
    /// Used for a slot's max-level label once its level reaches POS_MAX_LV.
    /// </summary>
    Color GOLD = new Color(0.953f, 0.282f, 0.004f);

    //身体部位面板区域
    GameObject m_objEquipAreaPanel;
	// 上次点击部件
    int m_nLastClickBodyPart = 0;
    /// <summary>
    /// Slot widget clicked last; its BackgroundLight is switched off when another slot is clicked.
    /// </summary>
    GameObject objLastClickBodyPart;

    //强化button
    GameObject objGoldStrengthBtn;
    GameObject objDiamondStrengthBtn;
    GameObject objGoldStrengthBtnNot;
    GameObject objDiamondStrengthBtnNot;


    //冷却进度条
    GameObject objGoldStrengthProbtyTip;
    GameObject objDiamondStrengthProbtyTip;
    UISlider m_uiSlider;

    /// <summary>
    /// Set by the two button handlers, read by Update to choose the request argument, and reset to
    /// -1 when a slot-level change event arrives.
    /// </summary>
    int m_nStrengthType = -1; // -1强化身体 0 金币强化 1 钻石强化
    /// <summary>
    /// True while the progress bar runs; while set, slot clicks and both strengthen buttons are
    /// ignored, so a second request cannot start.
    /// </summary>
    bool m_bIsPlay;
	
    /// <summary>
    /// Length of the progress bar in seconds.
    /// </summary>
    float m_fPlayTime = 2f;
	
    /// <summary>
    /// Seconds elapsed on the current bar, added to each frame and reset to 0 when the bar
    /// completes.
    /// </summary>
    float m_fPlayBeginTime;

    GameObject objLvAndPropertyTip;

    /// <summary>
    /// Success effect instance, created on the first success and then kept as a child of this
    /// panel.
    /// </summary>
    GameObject objEffPerfab;

    #endregion

    #region 成员函数

    //开始函数
	
	BodyPartStrengthSys sysPartStrength = null; //系统
	
    /// <summary>
    /// Widget lookups must finish before the two refresh calls at the end, because both write into
    /// the widgets found here.
    /// </summary>
    void Start()
    {
		// Resolved through the main player's system manager; the later send and the stored
		// selection both go through this instance.
		sysPartStrength = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem( eEntitySys.E_ES_BODY_STRENGTH ) as BodyPartStrengthSys;
		
        m_objEquipAreaPanel = GuiManager.GetPanelObj(gameObject, "EquipArea");
		objLvAndPropertyTip = GuiManager.GetPanelObj(gameObject, "ObjLvAndPropertyTip");
		objGoldStrengthBtn = GuiManager.GetPanelObj(gameObject, "ButtonGoldStrength");
		objDiamondStrengthBtn = GuiManager.GetPanelObj(gameObject, "ButtonDiamondStrength");
		objGoldStrengthBtnNot = GuiManager.GetPanelObj(gameObject, "ButtonGoldStrengthNot");
		objDiamondStrengthBtnNot = GuiManager.GetPanelObj(gameObject, "ButtonDiamondStrengthNot");
		objGoldStrengthProbtyTip = GuiManager.GetPanelObj(gameObject, "ObjGoldStrengthProbtyTip");
		objDiamondStrengthProbtyTip = GuiManager.GetPanelObj(gameObject, "ObjDiamondStrengthProbtyTip");
        // Progress bar driven by Update; it is shown only while a request is pending.
        m_uiSlider = GuiManager.GetComponentOnParent<UISlider>(gameObject, "Slider");

        // Each lookup in this block runs only if the field is still unset, so a value already
        // assigned is kept.
        if (m_objShowArea == null)
        {
            m_objShowArea = GuiManager.GetPanelObj(gameObject, "ShowArea");
        }
        if (objStrengthPart == null)
        {
            objStrengthPart = GuiManager.GetPanelObj(gameObject, "ObjStrengthPart");
        }
        if (objSuccess == null)
        {
            objSuccess = GuiManager.GetPanelObj(gameObject, "LabelSuccess");
        }
        if (objLose == null)
        {
            objLose = GuiManager.GetPanelObj(gameObject, "LabelLose");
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

        // Fills the currency labels first, then the eight-slot grid from the player's current
        // levels and lock value.
        RefreshRolePropertyInfor();
        RefreshBodyInforPanel();
        // Paired with the unsubscribe in OnDestroy so the handler does not outlive the panel.
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent, false);
    }

    //冷却时间
    void Update()
    {
        // With m_fPlayTime at 2, frames summing to 1 second give a slider value of 0.5; once the
        // value reaches 1 the request is sent.
        if (m_bIsPlay == true)
        {
            // Elapsed time is accumulated and divided by the duration on the next line.
            m_fPlayBeginTime += Time.deltaTime;
            m_uiSlider.value = m_fPlayBeginTime / m_fPlayTime;
            if (m_uiSlider.value >= 1f)
            {
                m_uiSlider.gameObject.SetActive(false);
                m_bIsPlay = false;
                // Argument 0 is sent for a gold request and 1 for a diamond request; when the type
                // is -1, nothing is sent but the bar still closes.
                if (m_nStrengthType == 0)
                {
                    sysPartStrength.SendEquuip_PosMsg(0);
                }
                else if (m_nStrengthType == 1)
                {
                    sysPartStrength.SendEquuip_PosMsg(1);
                }
                m_fPlayBeginTime = 0;
            }
        }
    }

    /// <summary>
    /// Removes the subscription made in Start.
    /// </summary>
    public void OnDestroy()
    {
        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent);
    }
    /// <summary>
    /// Reacts to dynamic-property events: slot-level changes redraw the result and detail area, and
    /// currency changes of the main player refresh the top labels.
    /// </summary>
    public void OnDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange head = baseEvent as tagEntityDynPropertChange;
        // The level branch does not check which entity changed. It uses m_nLastClickBodyPart,
        // which is 0 until a slot is clicked.
        if (head.eType.Equals(ePlayerDynPropert.PosLevel)) //如果是部位等级变化
        {
            // Must run before UpdateShowArea: it compares the new level with the LabeLv text,
            // which still shows the old level until UpdateShowArea rewrites it.
            UpdateShowTip((eEquipType)m_nLastClickBodyPart);
			UpdateShowArea((eEquipType)m_nLastClickBodyPart);
			m_nStrengthType = -1;
        }
        // Only changes to the main player's gold, diamonds, love or mobility refresh the labels.
        if (head.entityTarget == Global.GetSingel().itfMianPlayer) //如果是玩家自己
        {
            if (head.eType.Equals(ePlayerDynPropert.Gold) || head.eType.Equals(ePlayerDynPropert.Diamond)
                || head.eType.Equals(ePlayerDynPropert.Love) || head.eType.Equals(ePlayerDynPropert.Mobility))
            {
                RefreshRolePropertyInfor();
            }
        }
    }

    /// <summary>
    /// Reads each value as a string from the main player. Love and mobility are shown with fixed
    /// "/999" and "/20" suffixes, for example "35/999".
    /// </summary>
    public void RefreshRolePropertyInfor()
    {
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold");
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/999";
        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility") + "/20";
    }


    //身体部位Icon点击
    public void OnBodyPartClick(GameObject objItem)
    {
		
		
        // Slot clicks are ignored while a request is pending, so the selection cannot change under
        // it.
        if (m_bIsPlay == true)
        {
            return;
        }
        
        // A slot whose lock sprite is active in the hierarchy cannot be selected.
        UISprite pLockIcon = GuiManager.GetComponentOnParent<UISprite>(objItem, "BackgroundLock");
        if (pLockIcon != null && pLockIcon.gameObject.activeInHierarchy == true)
        {
            return;
        }

        objSuccess.SetActive(false);
        objLose.SetActive(false);

        // A slot's type number is stored as text in its LabelType label and parsed as an
        // eEquipType index; a slot without that label is ignored.
        UILabel uiItemType = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelType");
        if (uiItemType == null)
        {
            return;
        }

        int nItemType = int.Parse(uiItemType.text);
        // Moves the highlight from the previous slot to this one.
        GameObject objLight = GuiManager.GetPanelObj(objLastClickBodyPart, "BackgroundLight");
        if (objLight != null)
        {
            objLight.SetActive(false);
        }
        GameObject objCurLight = GuiManager.GetPanelObj(objItem, "BackgroundLight");
        if (objCurLight != null)
        {
            objCurLight.SetActive(true);
        }

        UILabel pTips = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelTips");
        if (pTips != null)
        {
            pTips.text = "点击进行强化";
        }

		// Redraws the detail area for the new slot before the selection fields are updated.
		UpdateShowArea((eEquipType)nItemType);

        //上次point
        m_nLastClickBodyPart = nItemType;
		// Update's send passes only the currency type, so the selected slot is stored on the
		// system here before a button can be pressed.
		sysPartStrength.itfStrengthPos = m_nLastClickBodyPart;
        objLastClickBodyPart = objItem;
    }


    //刷新身体部分面板
    public void RefreshBodyInforPanel()
    {
        // Rebuilds the eight slot widgets EquipType0 to EquipType7 from the player's PosLevel
        // array, indexed by slot number, and from the single PosLock value.
        int[] aryPosLv = new int[8];
        aryPosLv = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<int[]>(ePlayerDynPropert.PosLevel);

        // Lock value that decides below which slot shows its lock sprite.
        int nCurrPosLock = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<int>(ePlayerDynPropert.PosLock);

        for (int i = 0; i < 8; i++)
        {
			
            GameObject pItem = GuiManager.GetPanelObj(m_objEquipAreaPanel, "EquipType" + i.ToString());
            if (pItem != null)
            {
                UILabel pLabelEquipType = GuiManager.GetComponentOnParent<UILabel>(pItem, "LabelMaxTip");
                UILabel pLabelLv = GuiManager.GetComponentOnParent<UILabel>(pItem, "LabelLv");

                UISprite pUILockBkg = GuiManager.GetComponentOnParent<UISprite>(pItem, "BackgroundLock");
                if (pLabelEquipType != null && pLabelLv != null && pUILockBkg != null)
                {
                    // A slot is skipped unless all three of its labels and sprites are found.
                    int nLv = aryPosLv[i];
                    // At POS_MAX_LV (12) or above, the max label replaces the number. Below it,
                    // the number is shown in its band colour; for example level 5 shows "5" in
                    // blue.
                    if (nLv >= POS_MAX_LV)
                    {
                        pLabelEquipType.color = GOLD;
                        pLabelEquipType.gameObject.SetActive(true);
                        pLabelLv.gameObject.SetActive(false);
                    }
                    else
                    {
                        if (pLabelEquipType.gameObject.activeInHierarchy == true)
                        {
                            pLabelEquipType.gameObject.SetActive(false);
                        }
                        pLabelLv.gameObject.SetActive(true);

                        // Levels outside 0–11 below the maximum keep whatever colour the label
                        // already had.
                        if (nLv >= 0 && nLv <= 3)
                        {
                            pLabelLv.color = GREEN;
                        }
                        else if (nLv >= 4 && nLv <= 7)
                        {
                            pLabelLv.color = BLUE;
                        }
                        else if (nLv >= 8 && nLv <= 11)
                        {
                            pLabelLv.color = PURPLE;
                        }
                        pLabelLv.text = nLv.ToString();
                    }

                    // Lock value 2 shows the lock on slot 1 and value 4 on slot 0; other values
                    // change nothing. This loop only ever activates a lock sprite.
                    switch (nCurrPosLock)
                    {
                        case 2:
                            if (i == 1)
                            {
                                pUILockBkg.gameObject.SetActive(true);
                            }
                            break;
                        case 4:
                            if (i == 0)
                            {
                                pUILockBkg.gameObject.SetActive(true);
                            }
                            break;
                    }
                }
            }
        }
    }

    //右边区域更新函数
    public void UpdateShowArea(eEquipType type)
	{
    	// Fills the right-hand area for one slot: name and picture, current level, bonus text, and
    	// either disabled buttons at max level or the costs and success rates for the next level.
    	// Any missing widget ends the method early, leaving the rest unchanged.
    	if (objLvAndPropertyTip.activeInHierarchy != true)
        {
            objLvAndPropertyTip.SetActive(true);
        }
        // Looked up by name on each call rather than through the objStrengthPart field.
        GameObject objArea = GuiManager.GetPanelObj(gameObject, "ObjStrengthPart");
        if (objArea == null)
        {
            return;
        }
        UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objArea, "LabelName");
        if (uiName == null)
        {
            return;
        }
        //右边最大提示文字
        UILabel uiChangeTip = GuiManager.GetComponentOnParent<UILabel>(objArea, "LabelMaxTip");
        if (uiChangeTip == null)
        {
            return;
        }
        UISprite uiPic = GuiManager.GetComponentOnParent<UISprite>(objArea, "SpritePic");
        if (uiPic == null)
        {
            return;
        }
        objArea.SetActive(true);
        uiPic.gameObject.SetActive(true);
        // Each slot type maps to a fixed display name and picture sprite; a type not listed keeps
        // the previous ones.
        if (type == eEquipType.MainHand)
        {
			uiName.text = "主手";
			uiPic.spriteName = "icon_EquipUp1";
        }
        else if (type == eEquipType.SubHand)
        {
			uiName.text = "副手";
			uiPic.spriteName = "icon_EquipUp5";
        }
        else if (type == eEquipType.Head)
        {
			uiName.text = "头部";
			uiPic.spriteName = "icon_EquipUp2";
		}
		else if (type == eEquipType.Body)
		{
			uiName.text = "身体";
            uiPic.spriteName = "icon_EquipUp3";
        }
        else if (type == eEquipType.Back)
        {
			uiName.text = "背部";
			uiPic.spriteName = "icon_EquipUp4";
		}
		else if (type == eEquipType.Necklace)
		{
			uiName.text = "项链";
			uiPic.spriteName = "icon_EquipUp6";
        }
        else if (type == eEquipType.Ring)
        {
			uiName.text = "指环";
			uiPic.spriteName = "icon_EquipUp7";
        }
        else if (type == eEquipType.Artifact)
        {
			uiName.text = "武宝";
			uiPic.spriteName = "icon_EquipUp8";
		}
		
        //获得右边提示

        int[] aryPosLv = new int[8];
        aryPosLv = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<int[]>(ePlayerDynPropert.PosLevel);

        // Current level of this slot; it is written to LabeLv below, which UpdateShowTip later
        // reads as the previous level.
        int nCurrPosLevel = aryPosLv[(int)type];

        GameObject objRing = GuiManager.GetPanelObj(gameObject, "ObjLvAndPropertyTip");
        if (objRing == null)
        {
            return;
        }
        UILabel uiLv = GuiManager.GetComponentOnParent<UILabel>(objRing, "LabePartLvTip");
        if (uiLv == null)
        {
            return;
        }
        UILabel uiNum = GuiManager.GetComponentOnParent<UILabel>(objRing, "LabeLv");
        if (uiNum == null)
        {
            return;
        }
        UILabel uiProperty = GuiManager.GetComponentOnParent<UILabel>(objRing, "LabePropertyAdditionTip");
        if (uiProperty == null)
        {
            return;
        }

        //获得属性数值

        System.Collections.Generic.Dictionary<int, Property<eBodyPartDataPropert>> dicProperty =
            DataManager.GetSingel().itfBodyPartDataPropert.GetDictionary();
        // LabeLv is written before the branch, so the level is shown in both cases.
        uiNum.text = nCurrPosLevel.ToString();

        // At max level, the bonus shown is that of the first table row whose level is POS_MAX_LV,
        // and both strengthen buttons are swapped for their disabled variants.
        if (nCurrPosLevel >= POS_MAX_LV)
        {
			uiLv.text = POS_MAX_LV+ "级最大";
            uiChangeTip.gameObject.SetActive(true);


            // Each entry is looked up again by its own level; the loop stops at the first row
            // whose level equals 12.
            foreach (System.Collections.Generic.KeyValuePair<int, Property<eBodyPartDataPropert>> pair in dicProperty)
            {
                // Bonus values are fractions shown as percentages, for example 0.15 becomes "15%".
                Property<eBodyPartDataPropert> pro = DataManager.GetSingel().itfBodyPartDataPropert.GetProperty(pair.Value.ToInt(eBodyPartDataPropert.Index_lv));
                if (pro != null && pro.ToInt(eBodyPartDataPropert.Index_lv) == POS_MAX_LV)
                {
                    if (type == eEquipType.MainHand)
                    {
                        uiProperty.text = (pro.ToFloat(eBodyPartDataPropert.MainHand_PropertyAddition) * 100).ToString() + "%";
                    }
                    else if (type == eEquipType.SubHand)
                    {
                        uiProperty.text = (pro.ToFloat(eBodyPartDataPropert.SubHand_PropertyAddition) * 100).ToString() + "%";
                    }
                    else if (type == eEquipType.Head)
                    {
                        uiProperty.text = (pro.ToFloat(eBodyPartDataPropert.Head_PropertyAddition) * 100).ToString() + "%";
                    }
                    else if (type == eEquipType.Body)
                    {
                        uiProperty.text = (pro.ToFloat(eBodyPartDataPropert.Body_PropertyAddition) * 100).ToString() + "%";
                    }
                    else if (type == eEquipType.Back)
                    {
                        // The table's bonus columns put Necklace and Ring before Back, not in
                        // slot order, so keep this mapping the same in all three lookups.
                        uiProperty.text = (pro.ToFloat(eBodyPartDataPropert.Back_PropertyAddition) * 100).ToString() + "%";
                    }
                    else if (type == eEquipType.Necklace)
                    {
                        uiProperty.text = (pro.ToFloat(eBodyPartDataPropert.Necklace_PropertyAddition) * 100).ToString() + "%";
                    }
                    else if (type == eEquipType.Ring)
                    {
                        uiProperty.text = (pro.ToFloat(eBodyPartDataPropert.Ring_PropertyAddition) * 100).ToString() + "%";
                    }
                    else if (type == eEquipType.Artifact)
                    {
                        uiProperty.text = (pro.ToFloat(eBodyPartDataPropert.Artifact_PropertyAddition) * 100).ToString() + "%";
                    }
                    break;
                }
            }
            // The disabled "Not" variants replace the active buttons, so no request can start at
            // max level.
            objGoldStrengthBtnNot.gameObject.SetActive(true);
            objGoldStrengthBtn.gameObject.SetActive(false);
            objDiamondStrengthBtnNot.gameObject.SetActive(true);
            objDiamondStrengthBtn.gameObject.SetActive(false);
            objGoldStrengthProbtyTip.SetActive(true);
            objDiamondStrengthProbtyTip.SetActive(true);
        }
        else
        {
            if (uiChangeTip.gameObject.activeInHierarchy == true)
            {
                uiChangeTip.gameObject.SetActive(false);
            }

            objGoldStrengthBtnNot.gameObject.SetActive(false);
            objGoldStrengthBtn.gameObject.SetActive(true);

            objDiamondStrengthBtnNot.gameObject.SetActive(false);
            objDiamondStrengthBtn.gameObject.SetActive(true);

            string strCurrChange = string.Empty;
            string strNextChange = string.Empty;

            // Shows the step, for example "5->6" at level 5.
            uiLv.text = nCurrPosLevel.ToString() + "->" + (nCurrPosLevel + 1).ToString();


            // Level 0 has no table row to read, so its current bonus is fixed at "0%".
            if (nCurrPosLevel == 0)
            {
                strCurrChange = "0%";
            }
            else
            {
                // The row is used only if its stored level matches the level asked for; otherwise
                // the current bonus text stays empty.
                Property<eBodyPartDataPropert> pro = DataManager.GetSingel().itfBodyPartDataPropert.GetProperty(nCurrPosLevel);

                if (pro != null && pro.ToInt(eBodyPartDataPropert.Index_lv) == nCurrPosLevel)
                {
                    if (type == eEquipType.MainHand)
                    {
                        strCurrChange = (pro.ToFloat(eBodyPartDataPropert.MainHand_PropertyAddition) * 100).ToString() + "%";
                    }
                    else if (type == eEquipType.SubHand)
                    {
                        strCurrChange = (pro.ToFloat(eBodyPartDataPropert.SubHand_PropertyAddition) * 100).ToString() + "%";
                    }
                    else if (type == eEquipType.Head)
                    {
                        strCurrChange = (pro.ToFloat(eBodyPartDataPropert.Head_PropertyAddition) * 100).ToString() + "%";
                    }
                    else if (type == eEquipType.Body)
                    {
                        strCurrChange = (pro.ToFloat(eBodyPartDataPropert.Body_PropertyAddition) * 100).ToString() + "%";
                    }
                    else if (type == eEquipType.Back)
                    {
                        strCurrChange = (pro.ToFloat(eBodyPartDataPropert.Back_PropertyAddition) * 100).ToString() + "%";
                    }
                    else if (type == eEquipType.Necklace)
                    {
                        strCurrChange = (pro.ToFloat(eBodyPartDataPropert.Necklace_PropertyAddition) * 100).ToString() + "%";
                    }
                    else if (type == eEquipType.Ring)
                    {
                        strCurrChange = (pro.ToFloat(eBodyPartDataPropert.Ring_PropertyAddition) * 100).ToString() + "%";
                    }
                    else if (type == eEquipType.Artifact)
                    {
                        strCurrChange = (pro.ToFloat(eBodyPartDataPropert.Artifact_PropertyAddition) * 100).ToString() + "%";
                    }
                }
            }
            // The row for the next level supplies the next bonus, both costs and both success
            // rates below.
            Property<eBodyPartDataPropert> proCurr = DataManager.GetSingel().itfBodyPartDataPropert.GetProperty(nCurrPosLevel + 1);
            if (proCurr != null)
            {
                if (type == eEquipType.MainHand)
                {
                    strNextChange = (proCurr.ToFloat(eBodyPartDataPropert.MainHand_PropertyAddition) * 100).ToString() + "%";
                }
                else if (type == eEquipType.SubHand)
                {
                    strNextChange = (proCurr.ToFloat(eBodyPartDataPropert.SubHand_PropertyAddition) * 100).ToString() + "%";
                }
                else if (type == eEquipType.Head)
                {
                    strNextChange = (proCurr.ToFloat(eBodyPartDataPropert.Head_PropertyAddition) * 100).ToString() + "%";
                }
                else if (type == eEquipType.Body)
                {
                    strNextChange = (proCurr.ToFloat(eBodyPartDataPropert.Body_PropertyAddition) * 100).ToString() + "%";
                }
                else if (type == eEquipType.Back)
                {
                    strNextChange = (proCurr.ToFloat(eBodyPartDataPropert.Back_PropertyAddition) * 100).ToString() + "%";
                }
                else if (type == eEquipType.Necklace)
                {
                    strNextChange = (proCurr.ToFloat(eBodyPartDataPropert.Necklace_PropertyAddition) * 100).ToString() + "%";
                }
                else if (type == eEquipType.Ring)
                {
                    strNextChange = (proCurr.ToFloat(eBodyPartDataPropert.Ring_PropertyAddition) * 100).ToString() + "%";
                }
                else if (type == eEquipType.Artifact)
                {
                    strNextChange = (proCurr.ToFloat(eBodyPartDataPropert.Artifact_PropertyAddition) * 100).ToString() + "%";
                }
            }
            // Produces text such as "10%->15%"; either side is empty when its row was not found.
            uiProperty.text = strCurrChange + "->" + strNextChange;

            UILabel uiGoldStrengthNumber = GuiManager.GetComponentOnParent<UILabel>(objGoldStrengthProbtyTip, "LabelGold");
            UILabel uiGoldStrengthPro = GuiManager.GetComponentOnParent<UILabel>(objGoldStrengthProbtyTip, "LabelGoldStrengthTip");
            if (uiGoldStrengthNumber == null || uiGoldStrengthPro == null)
            {
                return;
            }
            // The button handlers parse this label's text as the gold cost, so it must be filled
            // here before a button is pressed.
            uiGoldStrengthNumber.text = proCurr.ToString(eBodyPartDataPropert.GoldNeeds);
            // The stored rate is divided by 100 to get a percentage. For example, 2500 gives 25
            // and is shown as "25.00%成功率".
            uiGoldStrengthPro.text = (proCurr.ToFloat(eBodyPartDataPropert.GoldProbty) / 100f).ToString("#00.00") + "%成功率";
            // Rates under 10 are formatted again without the leading zero. For example, 850 gives
            // 8.5, which "#00.00" would show as "08.50", so it is shown as "8.50%成功率" instead.
            if ((proCurr.ToFloat(eBodyPartDataPropert.GoldProbty) / 100f) < 10f)
            {
                uiGoldStrengthPro.text = (proCurr.ToFloat(eBodyPartDataPropert.GoldProbty) / 100f).ToString("#0.00") + "%成功率";
            }
            UILabel uiDiamondStrengthNumber = GuiManager.GetComponentOnParent<UILabel>(objDiamondStrengthProbtyTip, "LabelDiamond");
            UILabel uiDiamondStrengthPro = GuiManager.GetComponentOnParent<UILabel>(objDiamondStrengthProbtyTip, "LabelDiamondStrengthTip");
            if (uiDiamondStrengthNumber == null || uiDiamondStrengthPro == null)
            {
                return;
            }
            uiDiamondStrengthNumber.text = proCurr.ToString(eBodyPartDataPropert.DiamondNeeds);
            uiDiamondStrengthPro.text = (proCurr.ToFloat(eBodyPartDataPropert.DiamondProbty) / 100f).ToString("#00.00") + "%成功率";
            if ((proCurr.ToFloat(eBodyPartDataPropert.DiamondProbty) / 100f) < 10f)
            {
                uiDiamondStrengthPro.text = (proCurr.ToFloat(eBodyPartDataPropert.DiamondProbty) / 100f).ToString("#0.00") + "%成功率";
            }
        }
        // Both cost tips are shown again at the end of every call that reaches this point.
        objGoldStrengthProbtyTip.SetActive(true);
        objDiamondStrengthProbtyTip.SetActive(true);
        // Every detail redraw also rebuilds the whole slot grid, so grid colours and locks follow
        // the latest levels.
        RefreshBodyInforPanel();
    }


    /// <summary>
    /// Decides the outcome of a request by comparing the slot's new level with the level still
    /// shown in LabeLv; any level not above it counts as a failure.
    /// </summary>
    public void UpdateShowTip(eEquipType type)
    {
        int[] aryPosLv = new int[8];
        aryPosLv = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<int[]>(ePlayerDynPropert.PosLevel);
        // New level from the player's dynamic properties, indexed by slot number.
        int nCurrPos = aryPosLv[(int)type];

        GameObject objRing = GuiManager.GetPanelObj(gameObject, "ObjLvAndPropertyTip");
        if (objRing == null)
        {
            return;
        }
        UILabel uiNum = GuiManager.GetComponentOnParent<UILabel>(objRing, "LabeLv");
        if (uiNum == null)
        {
            return;
        }
        //提升成功
		if (nCurrPos > int.Parse(uiNum.text))
		{
			// On success, the success label scales to 1 over one second with a bounce-in, played
			// once.
			objSuccess.SetActive(true);
            TweenScale pTweenScale2 = TweenScale.Begin(objSuccess, 1.0f, new Vector3(1.0f, 1.0f, 1.0f));
            pTweenScale2.method = UITweener.Method.BounceIn;
            pTweenScale2.style = UITweener.Style.Once;
            //播放特效
            if (objEffPerfab == null)
            {
                // The effect is created only when none exists yet, and is placed at a fixed local
                // position and scale under this panel.
                objEffPerfab = EffectEntitySys.CreateEffect("EF_Smelting");
                if (objEffPerfab != null)
                {
                    objEffPerfab.transform.parent = transform;
                    objEffPerfab.transform.localPosition = new Vector3(572f, -53f, -360f);
                    objEffPerfab.transform.localScale = new Vector3(360f, 360f, 360f);

                    AudioManager.GetSingel().PlaySound(eAudioID.ui_Success, false);
                }
            }
		}
		//提升失败
		else
		{
            // On failure, the failure label gets the same one-second bounce-in and the failure
            // sound plays.
            objLose.SetActive(true);

            TweenScale pTweenScale2 = TweenScale.Begin(objLose, 1.0f, new Vector3(1.0f, 1.0f, 1.0f));
            pTweenScale2.method = UITweener.Method.BounceIn;
            pTweenScale2.style = UITweener.Style.Once;

            AudioManager.GetSingel().PlaySound(eAudioID.ui_Failure, false);
        }
    }

	#region 按钮点击事件
    //金币强化按钮点击
    public void OnGoldStrengthClick(GameObject objBtn)
    {
        // Starts a gold request: it checks the balance against the displayed cost, then starts the
        // progress bar. The request itself is sent later by Update.
        if (m_bIsPlay == true)
        {
            return;
        }
        // Balance and cost are both parsed from text, the cost from the label filled by
        // UpdateShowArea.
        int nCurrStrengNum = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold"));
        UILabel pLabelStrengthGold = GuiManager.GetComponentOnParent<UILabel>(objGoldStrengthProbtyTip, "LabelGold");
        if (pLabelStrengthGold == null)
        {
            return;
        }
        // For example, with 800 gold and a cost of 1000, the top-up prompt is shown and no request
        // starts.
        if (nCurrStrengNum < int.Parse(pLabelStrengthGold.text))
        {
            // The prompt gets no callbacks here, so neither of its buttons triggers an action from
            // this panel.
            MessageBoxPanel.GetSingel().Pop("您的金币不足，是否立即充值？", eMessageBoxStly.YES, null, null, null, "马上充值", "取消");
            return;
        }
		objSuccess.SetActive(false);
		objLose.SetActive(false);
		
        // Clears any earlier result labels, resets the bar to 0 and marks a gold request as
        // pending for Update.
        m_uiSlider.gameObject.SetActive(true);
        m_uiSlider.value = 0;
        m_bIsPlay = true;
        m_nStrengthType = 0;
    }

    //钻石强化按钮点击
    public void OnDiamondStrengthClick(GameObject objBtn)
    {
        if (m_bIsPlay == true)
        {
            return;
        }
        // Diamond counterpart of the gold handler: same checks, but against the diamond balance
        // and the diamond cost label.
        int nCurrStrengNum = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond"));
        UILabel pLabelStrengthGold = GuiManager.GetComponentOnParent<UILabel>(objDiamondStrengthProbtyTip, "LabelDiamond");
        if (pLabelStrengthGold == null)
        {
            return;
        }
        if (nCurrStrengNum < int.Parse(pLabelStrengthGold.text))
        {
            MessageBoxPanel.GetSingel().Pop("您的钻石不足，是否立即充值？", eMessageBoxStly.YES, null, null, null, "马上充值", "取消");
            return;
        }
		objSuccess.SetActive(false);
		objLose.SetActive(false);
		
        m_uiSlider.gameObject.SetActive(true);
        m_uiSlider.value = 0;
        m_bIsPlay = true;
        // Type 1 makes Update send the diamond variant of the request.
        m_nStrengthType = 1;
    }
	#endregion

    #region 界面关闭按钮
    /// <summary>
    /// Hides this panel through GuiManager using its registered name.
    /// </summary>
    public void OnClosePanelBtnClick()
    {
        GuiManager.GetSingel().ShowPanelObj("BodyPartStrengthNewPanel", false, true, true);
    }
	#endregion
    #endregion
}
