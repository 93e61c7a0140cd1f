/*
 * Drives a skill configuration panel with three views: a main view of four active and four passive
 * equipped slots, and two chooser views that list skills from the skill data table for the
 * player's profession. Clicking a slot stores it in m_objLastClickSkillBtn and opens a chooser,
 * whose grid is rebuilt from the data table. Clicking a grid item stores it in
 * m_objLastChoseSkillBtn, fills the description and lock labels and sets the equip button's state.
 * The equip handler reads the LabelId text of the chosen item and the LabelFields text of the
 * clicked slot, then sends a skill-change message. The main view and choosers are rebuilt only
 * when a skill-change event for the player arrives, and a separate handler keeps four property
 * labels in step with the player's dynamic properties.
 */
using System.Collections.Generic;
using AnyPlay;
using UnityEngine;
using GameMsg;

/// <summary>
/// Every UI reference is found once by InitPanel and then reused; the two m_objLast fields carry
/// the current slot and grid selection between click handlers, and both choosers share the same
/// grid selection field.
/// </summary>
public class SkillPanel : BasePanel
{
    //主界面
    private GameObject m_objCheckSkillPanel = null;

    //技能配置主动技能的界面
    private GameObject m_objActiveSkillPanel = null;

    //技能配置被动技能的界面
    private GameObject m_objPassiveSkillPanel = null;

    //上一次点击的技能按钮
    private GameObject m_objLastClickSkillBtn = null;

    //上一次选中的技能按钮
    private GameObject m_objLastChoseSkillBtn = null;

    //技能系统
    private SkillEntitySys sysSkill = null;

    //装备主动技能按钮
    private GameObject m_objEquipAcSkillBtn = null;

    //装备被动技能按钮
    private GameObject m_objEquipPsSkillBtn = null;

    //主界面的关闭按钮
    private GameObject m_objMainCloseBtn = null;

    //主动选择面板的关闭按钮
    private GameObject m_objAcCloseBtn = null;

    //被动选择面板的关闭按钮
    private GameObject m_objPasCloseBtn = null;

    //信息面板
    private GameObject m_objObjPropertyInfor = null;

    //金币
    private UILabel uiGold = null;

    //钻石
    private UILabel uiDiamond = null;

    //爱心
    private UILabel uiAiXin = null;

    //活力
    private UILabel uiActivity = null;

    //红色
    private Color RED = new Color(250.0f / 255.0f, 10.0f / 255.0f, 10.0f / 255.0f);

    //绿色
    private Color GREEN = new Color(0.0f, 115.0f / 255.0f, 28.0f / 255.0f);


	// Use this for initialization
	void Start ()
    {
        // The skill system must be fetched before UpdateSkillCheckPanel below, which reads the
        // equipped ids from it; the null check keeps a system that is already assigned.
        if (sysSkill == null)
        {
            sysSkill = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
        }

        // InitPanel has to run first because the two refresh calls below use the cached panels and
        // labels without checking them for null.
        InitPanel();

        // Fills the main view's eight slots from the skill system before any event can arrive.
        UpdateSkillCheckPanel();

        RefreshRolePropertyInfor();

        if (Global.GetSingel().itfMianPlayer != null)
        {
            // A skill change for the main player rebuilds the slot view and closes both choosers
            // through OnEquipSkillSuccess.
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_SKILL_CHANGE,
                    new AnyPlay.tagEventData.CallBackFuntion(OnEquipSkillSuccess), false);

            // Dynamic property changes are filtered in OnDycPropertyChangeEvent down to the four
            // values shown in the info panel.
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE,
                    new AnyPlay.tagEventData.CallBackFuntion(OnDycPropertyChangeEvent), false);
        }
	}
	
	void Update ()
    {
	}

    public void OnDestroy()
    {
        // Removes the two handlers registered in Start, passing the same event ids and handler
        // methods.
        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_SKILL_CHANGE,
                    new AnyPlay.tagEventData.CallBackFuntion(OnEquipSkillSuccess));

        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE,
                    new AnyPlay.tagEventData.CallBackFuntion(OnDycPropertyChangeEvent));
    }

    //初始化界面
    private void InitPanel()
    {
        // Each lookup is guarded so repeat calls keep references already found. The two equip
        // buttons are searched under their chooser panels, so those panels must be found before
        // them; the close buttons and the info panel are searched from this object's root.
        if (m_objCheckSkillPanel == null)
        {
            m_objCheckSkillPanel = GuiManager.GetPanelObj(gameObject, "ObjCheckSkillPanel");
        }

        if (m_objActiveSkillPanel == null)
        {
            m_objActiveSkillPanel = GuiManager.GetPanelObj(gameObject, "ActiveSkillChoosePanel");
        }

        if (m_objEquipAcSkillBtn == null)
        {
            m_objEquipAcSkillBtn = GuiManager.GetPanelObj(m_objActiveSkillPanel, "ButtonEquipmentAcSkill");
        }

        if (m_objPassiveSkillPanel == null)
        {
            m_objPassiveSkillPanel = GuiManager.GetPanelObj(gameObject, "PassiveSkillChoosePanel");
        }

        if (m_objEquipPsSkillBtn == null)
        {
            m_objEquipPsSkillBtn = GuiManager.GetPanelObj(m_objPassiveSkillPanel, "ButtonEquipmentPasSkill");
        }

        if (m_objMainCloseBtn == null)
        {
            m_objMainCloseBtn = GuiManager.GetPanelObj(gameObject, "ButtonMainClose");
        }

        if (m_objAcCloseBtn == null)
        {
            m_objAcCloseBtn = GuiManager.GetPanelObj(gameObject, "ButtonAcClose");
        }

        if (m_objPasCloseBtn == null)
        {
            m_objPasCloseBtn = GuiManager.GetPanelObj(gameObject, "ButtonPasClose");
        }

        if (m_objObjPropertyInfor == null)
        {
            m_objObjPropertyInfor = GuiManager.GetPanelObj(gameObject, "ObjPropertyInfor");
        }

        // The four property labels are looked up under the info panel found just above, so that
        // panel has to be resolved first.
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

    //动态属性变化事件
    public void OnDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange tagBase = baseEvent as tagEntityDynPropertChange;
        // Only changes whose target is the main player are handled; changes on other entities
        // leave the labels alone.
        if (tagBase.entityTarget == Global.GetSingel().itfMianPlayer)
        {
            // Of the player's dynamic properties, only Gold, Diamond, Love and Mobility trigger a
            // refresh, since those are the four values the labels show.
            if (tagBase.eType.Equals(ePlayerDynPropert.Gold)
                || tagBase.eType.Equals(ePlayerDynPropert.Diamond)
                || tagBase.eType.Equals(ePlayerDynPropert.Love)
                || tagBase.eType.Equals(ePlayerDynPropert.Mobility))
            {
                RefreshRolePropertyInfor();
            }
        }
    }

    /// <summary>
    /// Reads each value as text from the main player's dynamic properties, keyed by the enum
    /// member's name, so the labels show whatever string EntityManager returns. The last two labels
    /// get fixed suffixes: a Love value of 5 shows as 5/999 and a Mobility value of 12 shows as
    /// 12/20. The labels must have been found by InitPanel first.
    /// </summary>
    public void RefreshRolePropertyInfor()
    {
        //金币
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Gold.ToString());

        //钻石
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Diamond.ToString());
        
        //爱心
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Love.ToString()) + "/999";
        
        //活力值
        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer,
                ePlayerDynPropert.Mobility.ToString()) + "/20";
    }

    //更新技能列表
    private void UpdateSkillCheckPanel()
    {
        // In the main view only the main close button is visible; the two chooser close buttons
        // are hidden so exactly one close button shows per view.
        m_objMainCloseBtn.SetActive(true);
        m_objAcCloseBtn.SetActive(false);
        m_objPasCloseBtn.SetActive(false);

        // Active slots ButtonAcSkill1 to 4 map in order to FlatCut, Initiative1, Initiative2 and
        // Initiative3; for example i = 2 reads ButtonAcSkill3 and the Initiative2 position.
        for (int i = 0; i != 4; ++i)
        {
            GameObject objSkill = GuiManager.GetPanelObj(m_objCheckSkillPanel, "ButtonAcSkill" + (i + 1));
            if (objSkill == null)
            {
                // A missing slot or child ends the whole method, so the passive loop below is
                // skipped as well.
                return;
            }

            UITexture uiIcon = GuiManager.GetComponentOnParent<UITexture>(objSkill, "SkillPic");
            UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objSkill, "Label");
            UILabel uiSkillId = GuiManager.GetComponentOnParent<UILabel>(objSkill, "LabelId");

            if (uiIcon == null || uiName == null || uiSkillId == null)
            {
                return;
            }

            int nSkillId = 0;
            if (i == 0)
            {
                nSkillId = sysSkill.GetActiveSkillId(eSkillPosType.FlatCut);
            }
            else if (i == 1)
            {
                nSkillId = sysSkill.GetActiveSkillId(eSkillPosType.Initiative1);
            }
            else if (i == 2)
            {
                nSkillId = sysSkill.GetActiveSkillId(eSkillPosType.Initiative2);
            }
            else if (i == 3)
            {
                nSkillId = sysSkill.GetActiveSkillId(eSkillPosType.Initiative3);
            }

            // Only a positive id that has a row in the skill data table updates the slot's icon
            // and name.
            if (nSkillId > 0)
            {
                Property<eSkillDataPropert> skillProperty = DataManager.GetSingel().itfSkillDataPropert.GetProperty(nSkillId);
                if (skillProperty != null)
                {
                    // The Icon field of the data row is used as a resource name under the skill
                    // texture path.
                    Texture tex = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SKILL,
                            skillProperty.ToString(eSkillDataPropert.Icon));
                    uiIcon.mainTexture = tex;
                    uiIcon.gameObject.SetActive(true);
                    uiName.gameObject.SetActive(true);
                    uiName.text = "*<" + skillProperty.ToString(eSkillDataPropert.Name) + ">*";
                }
            }

            // LabelId keeps the equipped id as text, 0 included; when this slot is clicked, the
            // chooser parses it back to preselect the equipped skill.
            uiSkillId.text = nSkillId.ToString();
        }


        // Passive slots ButtonPasSkill1 to 4 map in order to Passive1 to Passive4, read through
        // the same GetActiveSkillId call as the active slots.
        for (int i = 0; i != 4; ++i)
        {
            GameObject objSkill = GuiManager.GetPanelObj(m_objCheckSkillPanel, "ButtonPasSkill" + (i + 1));
            if (objSkill == null)
            {
                return;
            }

            UITexture uiIcon = GuiManager.GetComponentOnParent<UITexture>(objSkill, "SkillPic");
            UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objSkill, "Label");
            UILabel uiSkillId = GuiManager.GetComponentOnParent<UILabel>(objSkill, "LabelId");

            if (uiIcon == null || uiName == null || uiSkillId == null)
            {
                return;
            }

            int nSkillId = 0;
            if (i == 0)
            {
                nSkillId = sysSkill.GetActiveSkillId(eSkillPosType.Passive1);
            }
            else if (i == 1)
            {
                nSkillId = sysSkill.GetActiveSkillId(eSkillPosType.Passive2);
            }
            else if (i == 2)
            {
                nSkillId = sysSkill.GetActiveSkillId(eSkillPosType.Passive3);
            }
            else if (i == 3)
            {
                nSkillId = sysSkill.GetActiveSkillId(eSkillPosType.Passive4);
            }

            if (nSkillId > 0)
            {
                Property<eSkillDataPropert> skillProperty = DataManager.GetSingel().itfSkillDataPropert.GetProperty(nSkillId);
                if (skillProperty != null)
                {
                    Texture tex = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SKILL,
                            skillProperty.ToString(eSkillDataPropert.Icon));
                    uiIcon.mainTexture = tex;
                    uiIcon.gameObject.SetActive(true);
                    uiName.gameObject.SetActive(true);
                    uiName.text = "*<" + skillProperty.ToString(eSkillDataPropert.Name) + ">*";
                }
            }

            else
            {
                // An empty passive slot, with an id of 0 or less, hides its icon and name.
                uiIcon.gameObject.SetActive(false);
                uiName.gameObject.SetActive(false);
            }

            // As with the active slots, the id text is kept for the chooser's preselection.
            uiSkillId.text = nSkillId.ToString();
        }
    }

    //主动技能按钮响应
    public void OnActiveBtnClick(GameObject objItem)
    {
        // Swaps the main view for the active chooser and shows only that chooser's close button.
        // The clicked slot is stored before the rebuild because UpdateActiveChoosePanel reads its
        // LabelFields and LabelId children.
        m_objCheckSkillPanel.SetActive(false);
        m_objActiveSkillPanel.SetActive(true);

        m_objMainCloseBtn.SetActive(false);
        m_objAcCloseBtn.SetActive(true);
        m_objPasCloseBtn.SetActive(false);

        m_objLastClickSkillBtn = objItem;

        UpdateActiveChoosePanel();
    }

    //被动技能按钮响应
    public void OnPassiveBtnClick(GameObject objItem)
    {
        // Same flow as the active slot click, but it opens the passive chooser, whose rebuild also
        // reads the stored slot.
        m_objCheckSkillPanel.SetActive(false);
        m_objPassiveSkillPanel.SetActive(true);

        m_objMainCloseBtn.SetActive(false);
        m_objAcCloseBtn.SetActive(false);
        m_objPasCloseBtn.SetActive(true);

        m_objLastClickSkillBtn = objItem;

        UpdatePassiveChoosePanel();
    }

    //更新主动技能选择面板
    private void UpdateActiveChoosePanel()
    {
        // Clearing the grid selection lets the preselect call further down run, because
        // OnAcChoseSkillItemBtnClick returns early when its button is already the last chosen one;
        // the passive chooser shares this field.
        if (m_objLastChoseSkillBtn != null)
        {
            m_objLastChoseSkillBtn = null;
        }

        // Resets the three grid buttons ButtonAcChoseSkill1 to 3 by hiding icon, name, highlight
        // and lock overlay, before the matching skills are drawn again.
        for (int i = 0; i != 3; ++i)
        {
            GameObject objSkill = GuiManager.GetPanelObj(m_objActiveSkillPanel, "ButtonAcChoseSkill" + (i + 1));
            if (objSkill != null)
            {
                UITexture uiIcon = GuiManager.GetComponentOnParent<UITexture>(objSkill, "SkillPic");
                UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objSkill, "LabelName");
                if (uiIcon == null || uiName == null)
                {
                    // A grid button without its icon or name child ends the rebuild at this point.
                    return;
                }

                uiIcon.gameObject.SetActive(false);
                uiName.gameObject.SetActive(false);

                GameObject objBgLight = GuiManager.GetPanelObj(objSkill, "BackgroundLight");
                if (objBgLight != null)
                {
                    objBgLight.SetActive(false);
                }

                GameObject objBgLock = GuiManager.GetPanelObj(objSkill, "BackgroundLock");
                if (objBgLock != null)
                {
                    objBgLock.SetActive(false);
                }
            }
        }

        UILabel uiInstruct = GuiManager.GetComponentOnParent<UILabel>(m_objActiveSkillPanel, "LabelSkillInstruct");
        UILabel uiCdKeyTip = GuiManager.GetComponentOnParent<UILabel>(m_objActiveSkillPanel, "LabelCdKeyTip");
        UILabel uiCdKeyValue = GuiManager.GetComponentOnParent<UILabel>(m_objActiveSkillPanel, "LabelCdKeyValue");
        UILabel uiLockTip = GuiManager.GetComponentOnParent<UILabel>(m_objActiveSkillPanel, "LabelLockTip");

        // All four text labels must exist, otherwise nothing further is drawn; they are blanked
        // until a grid item is chosen.
        if (uiInstruct == null || uiCdKeyTip == null || uiCdKeyValue == null || uiLockTip == null)
        {
            return;
        }
        uiInstruct.text = string.Empty;
        uiCdKeyTip.text = string.Empty;
        uiCdKeyValue.text = string.Empty;
        uiLockTip.text = string.Empty;

        // The equip button starts hidden and not highlighted; only a grid item click makes it
        // visible.
        UpdateEquipAcSkillBtn(false, false);

        UILabel uiPosField = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickSkillBtn, "LabelFields");
        if (uiPosField == null)
        {
            return;
        }
        // LabelFields on the clicked slot holds its position number as text, and int.Parse throws
        // a FormatException when that text is not a number. This number selects which skills
        // appear in the grid.
        int nUiType = int.Parse(uiPosField.text);

        //获取玩家职业
        int nProfessionType = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Profession);

        // The whole skill data table is scanned, and the dictionary's enumeration order decides
        // which matching skill lands in which grid button.
        Dictionary<int, Property<eSkillDataPropert>> skillProperty = DataManager.GetSingel().itfSkillDataPropert.GetDictionary();
        //选中的技能Id
        int nSelSkillId = 0;
        if (m_objLastClickSkillBtn != null)
        {
            UILabel uiSelSkill = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickSkillBtn, "LabelId");
            // TryParse sets nSelSkillId to 0 when the text does not parse, so an unreadable id
            // preselects nothing unless a skill's index is 0.
            int.TryParse(uiSelSkill.text, out nSelSkillId);
        }
        if (skillProperty != null)
        {
            // i counts matching skills from 1 and names the grid button ButtonAcChoseSkill plus i;
            // a skill is drawn only when a button with that name exists.
            int i = 1;
            foreach (var v in skillProperty)
            {
                // Each row is fetched again through GetProperty by its own Index value, so the row
                // drawn is whatever GetProperty returns for that index.
                Property<eSkillDataPropert> onSkill = DataManager.GetSingel().itfSkillDataPropert.
                        GetProperty(v.Value.ToInt(eSkillDataPropert.Index));
                // A skill is listed only when its required profession equals the player's
                // profession and its PosType equals the clicked slot's position number.
                if (onSkill != null 
                    && nProfessionType == onSkill.ToInt(eSkillDataPropert.NeedEntityProfession)
                    && nUiType == onSkill.ToInt(eSkillDataPropert.PosType))
                {
                    GameObject objAcSkillBtn = GuiManager.GetPanelObj(m_objActiveSkillPanel, "ButtonAcChoseSkill" + i);
                    if (objAcSkillBtn != null)
                    {
                        UITexture uiIcon = GuiManager.GetComponentOnParent<UITexture>(objAcSkillBtn, "SkillPic");
                        UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objAcSkillBtn, "LabelName");
                        UILabel uiSkillId = GuiManager.GetComponentOnParent<UILabel>(objAcSkillBtn, "LabelId");
                        GameObject objLock = GuiManager.GetPanelObj(objAcSkillBtn, "BackgroundLock");
                        GameObject objNew = GuiManager.GetPanelObj(objAcSkillBtn, "BackgroundNew");
                        if (uiIcon == null || uiName == null || uiSkillId == null || objLock == null
                            || objNew == null)
                        {
                            // A grid button missing any of these children stops the whole rebuild,
                            // so the matches after it are not drawn.
                            return;
                        }

                        uiIcon.gameObject.SetActive(true);
                        Texture tex = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SKILL, 
                            onSkill.ToString(eSkillDataPropert.Icon));
                        uiIcon.mainTexture = tex;
                        uiName.gameObject.SetActive(true);
                        uiName.text = "*<" + onSkill.ToString(eSkillDataPropert.Name) + ">*";
                        // LabelId receives the skill's Index so the item click and equip handlers
                        // can parse it back into an id.
                        uiSkillId.text = onSkill.ToString(eSkillDataPropert.Index);

                        //玩家等级
                        int nPlayerLvl = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Level"));

                        //技能释放需要的等级
                        int nNeedLvl = onSkill.ToInt(eSkillDataPropert.NeedLevel);
                        bool bUnlock = false;
                        if(nPlayerLvl >= nNeedLvl)
                        {
                            bUnlock = true;
                        }

                        // The lock overlay shows while the player's level is below NeedLevel; for
                        // example level 10 against NeedLevel 12 leaves bUnlock false and the
                        // overlay visible.
                        objLock.SetActive(!bUnlock);

                        // When this skill is the one equipped in the clicked slot, it is selected
                        // at once, which fills the description labels and sets the equip button's
                        // state.
                        if (nSelSkillId == onSkill.ToInt(eSkillDataPropert.Index))
                        {
                            OnAcChoseSkillItemBtnClick(objAcSkillBtn);
                        }

                        // Skills in the skill system's unlock id list get the new marker; the
                        // markers are hidden again when the chooser closes.
                        if (sysSkill.itfListUnlockSkillId.Contains(onSkill.ToInt(eSkillDataPropert.Index)))
                        {
                            objNew.SetActive(true);
                        }
                    }
                    // i advances for every matching skill, including one whose button was not
                    // found.
                    ++i;
                }
            }
        }
    }

    //显示选择的技能的装备状态
    public void UpdateEquipAcSkillBtn(bool isSelect, bool isShow)
    {
        // isShow sets the equip button's visibility and isSelect swaps which background is shown.
        // OnEquipSkillBtnClick ignores clicks while the plain Background is active, so only
        // isSelect true makes the button send a request.
        m_objEquipAcSkillBtn.SetActive(isShow);
        UISprite uiBg = GuiManager.GetComponentOnParent<UISprite>(m_objEquipAcSkillBtn, "Background");
        UISprite uiBgLight = GuiManager.GetComponentOnParent<UISprite>(m_objEquipAcSkillBtn, "BackgroundLight");
        if (uiBg != null && uiBgLight != null)
        {
            uiBg.gameObject.SetActive(!isSelect);
            uiBgLight.gameObject.SetActive(isSelect);
        }
    }

    //关闭主动技能选择面板
    public void OnCloseActiveChoosePanelBtnClick()
    {
        // Restores the main view and its close button and hides the equip button, so the equip
        // button is not left visible when a chooser opens again.
        m_objCheckSkillPanel.SetActive(true);
        m_objActiveSkillPanel.SetActive(false);

        //关闭装备按钮
        m_objEquipAcSkillBtn.SetActive(false);

        m_objMainCloseBtn.SetActive(true);
        m_objAcCloseBtn.SetActive(false);
        m_objPasCloseBtn.SetActive(false);

        // Hides the new markers on the three grid buttons; a grid button without a marker ends the
        // loop early.
        for(int i = 0; i != 3; ++i)
        {
            GameObject objSkill = GuiManager.GetPanelObj(m_objActiveSkillPanel, "ButtonAcChoseSkill" + (i + 1));
            if (objSkill != null)
            {
                GameObject objNew = GuiManager.GetPanelObj(objSkill, "BackgroundNew");

                if (objNew == null)
                {
                    return;
                }

                objNew.SetActive(false);
            }
        }
    }

    //更新被动技能选择面板
    private void UpdatePassiveChoosePanel()
    {
        // Same shared selection reset as in the active chooser, so the preselect call below is not
        // skipped.
        if (m_objLastChoseSkillBtn != null)
        {
            m_objLastChoseSkillBtn = null;
        }

        // The passive grid has six buttons, ButtonPasChoseSkill1 to 6, reset the same way as the
        // active grid.
        for(int i = 0; i != 6; ++i)
        {
            GameObject objSkill = GuiManager.GetPanelObj(m_objPassiveSkillPanel, "ButtonPasChoseSkill" + (i + 1));
            if (objSkill != null)
            {
                UITexture uiIcon = GuiManager.GetComponentOnParent<UITexture>(objSkill, "SkillPic");
                UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objSkill, "LabelName");
                if (uiIcon == null || uiName == null)
                {
                    return;
                }

                uiIcon.gameObject.SetActive(false);
                uiName.gameObject.SetActive(false);

                GameObject objBgLight = GuiManager.GetPanelObj(objSkill, "BackgroundLight");
                if (objBgLight != null)
                {
                    objBgLight.SetActive(false);
                }

                GameObject objBgLock = GuiManager.GetPanelObj(objSkill, "BackgroundLock");
                if (objBgLock != null)
                {
                    objBgLock.SetActive(false);
                }
            }
        }

        UILabel uiInstruct = GuiManager.GetComponentOnParent<UILabel>(m_objPassiveSkillPanel, "LabelSkillInstruct");
        // The passive chooser uses LabelSkillLockTip for its lock text and has no cooldown labels.
        UILabel uiLockTip = GuiManager.GetComponentOnParent<UILabel>(m_objPassiveSkillPanel, "LabelSkillLockTip");

        if (uiInstruct == null || uiLockTip == null)
        {
            return;
        }
        uiInstruct.text = string.Empty;
        uiLockTip.text = string.Empty;

        UpdateEquipPsSkillBtn(false, false);

        // LabelFields is only checked for presence here; unlike in the active chooser, the
        // position number does not filter which skills are listed.
        UILabel uiPosField = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickSkillBtn, "LabelFields");
        if (uiPosField == null)
        {
            return;
        }

        //获取玩家职业
        int nProfessionType = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Profession);

        Dictionary<int, Property<eSkillDataPropert>> skillProperty = DataManager.GetSingel().itfSkillDataPropert.GetDictionary();

        //选中的技能Id
        int nSelSkillId = 0;
        if (m_objLastClickSkillBtn != null)
        {
            UILabel uiSelSkill = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickSkillBtn, "LabelId");
            int.TryParse(uiSelSkill.text, out nSelSkillId);
        }

        if (skillProperty != null)
        {
            int i = 1;
            foreach (var v in skillProperty)
            {
                Property<eSkillDataPropert> onSkill = DataManager.GetSingel().itfSkillDataPropert.
                GetProperty(v.Value.ToInt(eSkillDataPropert.Index));
                // A skill is listed when its profession matches the player's and its PassiveType
                // is Passive; slot position plays no part, so every passive slot shows the same
                // list.
                if (onSkill == null || nProfessionType != onSkill.ToInt(eSkillDataPropert.NeedEntityProfession)
                    || onSkill.ToInt(eSkillDataPropert.PassiveType) != (int)eSkillPassiveType.Passive)
                {
                    continue;
                }

                // i advances for each skill that passes the filter, and only skills whose counter
                // names an existing button are drawn.
                GameObject objPasSkillBtn = GuiManager.GetPanelObj(m_objPassiveSkillPanel, "ButtonPasChoseSkill" + i);
                if (objPasSkillBtn != null)
                {
                    UITexture uiIcon = GuiManager.GetComponentOnParent<UITexture>(objPasSkillBtn, "SkillPic");
                    UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objPasSkillBtn, "LabelName");
                    UILabel uiSkillId = GuiManager.GetComponentOnParent<UILabel>(objPasSkillBtn, "LabelId");
                    GameObject objLock = GuiManager.GetPanelObj(objPasSkillBtn, "BackgroundLock");
                    GameObject objNew = GuiManager.GetPanelObj(objPasSkillBtn, "BackgroundNew");
                    if (uiIcon == null || uiName == null || uiSkillId == null || objLock == null
                            || objNew == null)
                    {
                        return;
                    }

                    uiIcon.gameObject.SetActive(true);
                    Texture tex = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SKILL,
                            onSkill.ToString(eSkillDataPropert.Icon));
                    uiIcon.mainTexture = tex;
                    uiName.gameObject.SetActive(true);
                    uiName.text = "*<" + onSkill.ToString(eSkillDataPropert.Name) + ">*";
                    uiSkillId.text = onSkill.ToString(eSkillDataPropert.Index);

                    int nPlayerLvl = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Level"));
                    int nNeedLvl = onSkill.ToInt(eSkillDataPropert.NeedLevel);
                    bool bUnLock = false;
                    if (nPlayerLvl >= nNeedLvl)
                    {
                        bUnLock = true;
                    }

                    // Same level rule as the active grid: a player level at or above NeedLevel
                    // hides the lock overlay.
                    objLock.SetActive(!bUnLock);

                    if (nSelSkillId == onSkill.ToInt(eSkillDataPropert.Index))
                    {
                        // Preselects the skill already equipped in the clicked passive slot.
                        OnPasChoseSkillItemBtnClick(objPasSkillBtn);
                    }

                    if (sysSkill.itfListUnlockSkillId.Contains(onSkill.ToInt(eSkillDataPropert.Index)))
                    {
                        // Marks skills in the unlock id list as new until the passive chooser
                        // closes.
                        objNew.SetActive(true);
                    }
                }
               
                ++i;
            }
        }
    }

    //关闭被动技能选择面板
    public void OnClosePassiveChoosePanelBtnClick()
    {
        // Mirrors the active close handler: it restores the main view, hides the passive equip
        // button and hides the new markers on the six passive grid buttons.
        m_objCheckSkillPanel.SetActive(true);
        m_objPassiveSkillPanel.SetActive(false);

        //关闭装备按钮
        m_objEquipPsSkillBtn.SetActive(false);

        m_objMainCloseBtn.SetActive(true);
        m_objAcCloseBtn.SetActive(false);
        m_objPasCloseBtn.SetActive(false);

        for (int i = 0; i != 6; ++i)
        {
            GameObject objSkill = GuiManager.GetPanelObj(m_objPassiveSkillPanel, "ButtonPasChoseSkill" + (i + 1));
            if (objSkill != null)
            {
                GameObject objNew = GuiManager.GetPanelObj(objSkill, "BackgroundNew");

                if (objNew == null)
                {
                    return;
                }

                objNew.SetActive(false);
            }
        }
    }

    //显示选择的技能的装备状态
    public void UpdateEquipPsSkillBtn(bool isSelect, bool isShow)
    {
        // Mirrors UpdateEquipAcSkillBtn for the passive equip button, and OnEquipSkillBtnClick
        // applies the same Background rule to it.
        m_objEquipPsSkillBtn.SetActive(isShow);
        UISprite uiBg = GuiManager.GetComponentOnParent<UISprite>(m_objEquipPsSkillBtn, "Background");
        UISprite uiBgLight = GuiManager.GetComponentOnParent<UISprite>(m_objEquipPsSkillBtn, "BackgroundLight");
        if (uiBg != null && uiBgLight != null)
        {
            uiBg.gameObject.SetActive(!isSelect);
            uiBgLight.gameObject.SetActive(isSelect);
        }
    }

    //主动技能的的格子按钮响应
    public void OnAcChoseSkillItemBtnClick(GameObject objBtn)
    {
        //判断是否已经选中
        if (m_objLastChoseSkillBtn != null)
        {
            // Clicking the already chosen button does nothing, so its highlight and labels are not
            // redrawn.
            if (m_objLastChoseSkillBtn == objBtn)
            {
                return;
            }
        }

        UILabel uiSkillId = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelId");
        if (uiSkillId == null)
        {
            return;
        }

        GameObject objEquipSkillBtn = GuiManager.GetPanelObj(m_objActiveSkillPanel, "ButtonEquipmentAcSkill");
        if (objEquipSkillBtn == null)
        {
            return;
        }

        // A LabelId of "0" stops here, before the equip button is shown or the highlight moves, so
        // such an item can't be chosen.
        if(uiSkillId.text.CompareTo("0") == 0)
        {
            return;
        }

        // The equip button is made visible here, but UpdateEquipAcSkillBtn further down sets its
        // final visibility from the lock state.
        objEquipSkillBtn.SetActive(true);

        bool bUnlock = false;

        // The grid's LabelId text is parsed back into the skill id to fetch its row; without a
        // row, bUnlock stays false and the equip button ends up hidden.
        Property<eSkillDataPropert> propert = DataManager.GetSingel().itfSkillDataPropert.GetProperty(int.Parse(uiSkillId.text));
        if (propert != null)
        {
            UILabel uiInstr = GuiManager.GetComponentOnParent<UILabel>(m_objActiveSkillPanel, "LabelSkillInstruct");
            UILabel uiCdKeyTip = GuiManager.GetComponentOnParent<UILabel>(m_objActiveSkillPanel, "LabelCdKeyTip");
            UILabel uiCdKeyVal = GuiManager.GetComponentOnParent<UILabel>(m_objActiveSkillPanel, "LabelCdKeyValue");
            UILabel uiLockTip = GuiManager.GetComponentOnParent<UILabel>(m_objActiveSkillPanel, "LabelLockTip");

            if (uiInstr != null)
            {
                // The [RRGGBB] prefix and the [-] close are NGUI label color tags, so the info
                // text is tinted while the cooldown value and its suffix get their own colors.
                uiInstr.text = "[E3D6B9]*<" + propert.ToString(eSkillDataPropert.Info) + ">*";
            }
            if (uiCdKeyTip != null)
            {
                uiCdKeyTip.text = "*<28522>*:";
            }
            if (uiCdKeyVal != null)
            {
                // The cooldown is shown as CouldTime divided by 1000 with integer division, so
                // 2500 shows as 2 and 999 shows as 0.
                uiCdKeyVal.text = "[a05a00]" 
                    + (propert.ToInt(eSkillDataPropert.CouldTime)/1000).ToString() 
                    + "[-][2f2018]*<28241>*[-]";
            }

            int nPlayerLvl = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Level"));
            int nNeedLvl = propert.ToInt(eSkillDataPropert.NeedLevel);
            bUnlock = false;
            // Unlocked means player level at or above NeedLevel; for example level 15 against
            // NeedLevel 20 gives the red tip ending in :20 and, further down, a hidden equip
            // button.
            if (nPlayerLvl >= nNeedLvl)
            {
                bUnlock = true;
            }
            if (uiLockTip != null)
            {
                if (bUnlock)
                {
                    uiLockTip.text = "*<28524>*";
                    uiLockTip.color = GREEN;
                }
                else
                {
                    uiLockTip.text = "*<28523>*:" + nNeedLvl;
                    uiLockTip.color = RED;
                }
            }
        }

        // The previous choice loses its highlight, and its name goes back to the dark brown (47,
        // 33, 23) color before the new choice is marked.
        if (m_objLastChoseSkillBtn != null)
        {
            UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(m_objLastChoseSkillBtn, "LabelName");
            if (uiName != null)
            {
                Color nameColor = new Color(47.0f / 255.0f, 33.0f / 255.0f, 23.0f / 255.0f);
                uiName.color = nameColor;
            }

            GameObject objBgLight = GuiManager.GetPanelObj(m_objLastChoseSkillBtn, "BackgroundLight");
            if (objBgLight != null)
            {
                objBgLight.SetActive(false);
            }
        }

        // The new choice gets a red (178, 0, 0) name and its highlight background.
        UILabel uiLightName = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelName");
        if (uiLightName != null)
        {
            Color nameColor = new Color(178.0f / 255.0f, 0.0f / 255.0f, 0.0f / 255.0f);
            uiLightName.color = nameColor;
        }

        GameObject objLightBg = GuiManager.GetPanelObj(objBtn, "BackgroundLight");
        if (objLightBg != null)
        {
            objLightBg.SetActive(true);
        }

        int nPostion = 0;
        // The position number of the clicked slot is used to check what is already equipped there;
        // it stays 0 when the label is missing.
        UILabel uiPostionType = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickSkillBtn, "LabelFields");
        if (uiPostionType != null)
        {
            nPostion = int.Parse(uiPostionType.text);
        }

        if (bUnlock)
        {
            // The equip button's caption is set from language entry 28014 on the button found by
            // name under this panel's root.
            GameObject objEquipBtn = GuiManager.GetPanelObj(this.gameObject, "ButtonEquipmentAcSkill");
            UILabel uiEquipLabel = null;
            if (objEquipBtn != null)
            {
                uiEquipLabel = GuiManager.GetComponentOnParent<UILabel>(objEquipBtn, "Label");
                if (uiEquipLabel != null)
                {
                    uiEquipLabel.text = DataManager.GetSingel().GetLanguageString(28014);
                }
            }
            // If the chosen skill is already equipped at this position, the button shows its plain
            // background, which OnEquipSkillBtnClick treats as inactive; otherwise it shows
            // highlighted and can be clicked. The byte cast keeps only the low 8 bits of the
            // position before it becomes an enum value.
            if (sysSkill.GetActiveSkillId((eSkillPosType)(byte)nPostion) == int.Parse(uiSkillId.text))
            {
                UpdateEquipAcSkillBtn(false, true);
            }
            else
            {
                UpdateEquipAcSkillBtn(true, true);
            }
        }
        else
        {
            UpdateEquipAcSkillBtn(false, false);
        }

        // Stored last so the next item click can clear this button's highlight and the equip
        // handler can read its LabelId.
        m_objLastChoseSkillBtn = objBtn;
    }
    
    //被动技能的的格子按钮响应
    public void OnPasChoseSkillItemBtnClick(GameObject objBtn)
    {
        //判断是否已经选中
        if (m_objLastChoseSkillBtn != null)
        {
            // Same flow as OnAcChoseSkillItemBtnClick, but against the passive panel and its equip
            // button, without the cooldown labels.
            if (m_objLastChoseSkillBtn == objBtn)
            {
                return;
            }
        }

        UILabel uiSkillId = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelId");
        if (uiSkillId == null)
        {
            return;
        }

        GameObject objEquipSkillBtn = GuiManager.GetPanelObj(m_objPassiveSkillPanel, "ButtonEquipmentPasSkill");
        if (objEquipSkillBtn == null)
        {
            return;
        }

        // A LabelId of "0" is rejected before the equip button or the highlight change.
        if (uiSkillId.text.CompareTo("0") == 0)
        {
            return;
        }

        objEquipSkillBtn.SetActive(true);

        bool bUnlock = false;

        Property<eSkillDataPropert> propert = DataManager.GetSingel().itfSkillDataPropert.GetProperty(int.Parse(uiSkillId.text));
        if (propert != null)
        {
            UILabel uiInstr = GuiManager.GetComponentOnParent<UILabel>(m_objPassiveSkillPanel, "LabelSkillInstruct");
            UILabel uiLockTip = GuiManager.GetComponentOnParent<UILabel>(m_objPassiveSkillPanel, "LabelSkillLockTip");

            if (uiInstr != null)
            {
                uiInstr.text = "[E3D6B9]*<" + propert.ToString(eSkillDataPropert.Info) + ">*";
            }
            int nPlayerLvl = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Level"));
            int nNeedLvl = propert.ToInt(eSkillDataPropert.NeedLevel);
            bUnlock = false;
            // The same level rule decides the lock tip's text and color and whether the equip
            // button is shown.
            if (nPlayerLvl >= nNeedLvl)
            {
                bUnlock = true;
            }
            if (uiLockTip != null)
            {
                if (bUnlock)
                {
                    uiLockTip.text = "*<28524>*";
                    uiLockTip.color = GREEN;
                }
                else
                {
                    uiLockTip.text = "*<28523>*:" + nNeedLvl;
                    uiLockTip.color = RED;
                }
            }
        }

        // The previous choice is reset to the dark brown name color and loses its highlight.
        if (m_objLastChoseSkillBtn != null)
        {
            UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(m_objLastChoseSkillBtn, "LabelName");
            if (uiName != null)
            {
                Color nameColor = new Color(47.0f / 255.0f, 33.0f / 255.0f, 23.0f / 255.0f);
                uiName.color = nameColor;
            }

            GameObject objBgLight = GuiManager.GetPanelObj(m_objLastChoseSkillBtn, "BackgroundLight");
            if (objBgLight != null)
            {
                objBgLight.SetActive(false);
            }
        }

        UILabel uiLightName = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelName");
        if (uiLightName != null)
        {
            Color nameColor = new Color(178.0f / 255.0f, 0.0f / 255.0f, 0.0f / 255.0f);
            uiLightName.color = nameColor;
        }

        GameObject objLightBg = GuiManager.GetPanelObj(objBtn, "BackgroundLight");
        if (objLightBg != null)
        {
            objLightBg.SetActive(true);
        }

        int nPostion = 0;
        // Position of the clicked passive slot, compared below with the id already equipped there.
        UILabel uiPostionType = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickSkillBtn, "LabelFields");
        if (uiPostionType != null)
        {
            nPostion = int.Parse(uiPostionType.text);
        }

        if (bUnlock)
        {
            GameObject objEquipBtn = GuiManager.GetPanelObj(this.gameObject, "ButtonEquipmentPasSkill");
            UILabel uiEquipLabel = null;
            if (objEquipBtn != null)
            {
                uiEquipLabel = GuiManager.GetComponentOnParent<UILabel>(objEquipBtn, "Label");
                if (uiEquipLabel != null)
                {
                    uiEquipLabel.text = DataManager.GetSingel().GetLanguageString(28014);
                }
            }
            // An already equipped choice gets the plain background, so the equip click is ignored;
            // any other unlocked choice is shown highlighted.
            if (sysSkill.GetActiveSkillId((eSkillPosType)(byte)nPostion) == int.Parse(uiSkillId.text))
            {
                UpdateEquipPsSkillBtn(false, true);
            }
            else
            {
                UpdateEquipPsSkillBtn(true, true);
            }
        }
        else
        {
            UpdateEquipPsSkillBtn(false, false);
        }

        // Kept so the next click can clear this highlight and the equip handler can find the
        // chosen id.
        m_objLastChoseSkillBtn = objBtn;
    }


    //技能格子点击后的说明更新
    private void OnSelectSkillUpdateInstruct()
    {

    }

    //装备按钮事件
    public void OnEquipSkillBtnClick(GameObject objBtn)
    {
        // Acts only while the button shows its highlighted background; the plain Background being
        // active means the choice is already equipped at this position, as set by
        // UpdateEquipAcSkillBtn or UpdateEquipPsSkillBtn.
        UISprite uiBg = GuiManager.GetComponentOnParent<UISprite>(objBtn, "Background");
        if (uiBg != null && uiBg.gameObject.activeInHierarchy)
        {
            return;
        }

        // The skill id comes from the chosen grid button and the position from the clicked slot,
        // so a slot must have been clicked and a grid item chosen before this runs.
        UILabel uiSkillId = GuiManager.GetComponentOnParent<UILabel>(m_objLastChoseSkillBtn, "LabelId");
        if (uiSkillId == null)
        {
            return;
        }

        int nPosType = 0;
        UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickSkillBtn, "LabelFields");
        if (uiLabelType != null)
        {
            nPosType = int.Parse(uiLabelType.text);
        }

        // For position numbers up to 3 the equipped id is compared again, and an unchanged choice
        // sends nothing; for example position 2 already holding skill 105 with 105 chosen returns
        // here.
        if(nPosType <= 3 
            && sysSkill.GetActiveSkillId((eSkillPosType)(byte)nPosType) ==
                int.Parse(uiSkillId.text))
        {
            return;
        }
        
        // The request carries the skill id and the position as unsigned values. The view is not
        // changed here; OnEquipSkillSuccess redraws it when the skill-change event arrives.
        MsgC2S_Skill_Change msg = new MsgC2S_Skill_Change();
        msg.skillid = (uint)int.Parse(uiSkillId.text);
        msg.skillpos = (uint)nPosType;
        MsgManager.GetSingel().SendMessage<MsgC2S_Skill_Change>(MsgId.eMsgType.C2S_Skill_Change, msg);

        return;
    }

    //技能装备成功
    private void OnEquipSkillSuccess(tagBaseEvent baseEvent)
    {
        // Rebuilds the slot view, then closes both choosers, which also brings back the main close
        // button and hides the equip buttons and new markers.
        tagEntitySkillChange skillChange = baseEvent as tagEntitySkillChange;
        if (skillChange != null)
        {
            if (skillChange.entityTarget.itfMianPlayer)
            {
                UpdateSkillCheckPanel();

                OnCloseActiveChoosePanelBtnClick();

                OnClosePassiveChoosePanelBtnClick();
            }
        }
    }

    //关闭按钮的响应
    public void OnCloseBtnClick()
    {
        // Clearing the unlock id list means no new markers are shown the next time a chooser is
        // built.
        sysSkill.itfListUnlockSkillId.Clear();
        // Shows the main panel first, then hides this panel.
        GuiManager.GetSingel().ShowPanelObj("MainPanel", true, false, true);       
        GuiManager.GetSingel().ShowPanelObj("SkillPanel",false,true,true);
    }
}
