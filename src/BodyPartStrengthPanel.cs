/*
 * Drives the panel where the main player raises the level of eight body-part slots, paying with
 * either gold or diamonds. Start caches child objects by name, fills the currency labels and the
 * slot-level grid, and subscribes to dynamic-property changes; OnDestroy removes that
 * subscription. Clicking a slot records it in the strength system and fills the detail area with
 * the current and next bonus, cost and success chance. A strength button checks the balance, then
 * runs a two-second slider, and Update sends the request when it fills. The server's PosLevel
 * change then drives the success or failure tip and a redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using AnyPlay;

public class BodyPartStrengthPanel : BasePanel
{

    /// <summary>
    /// Level cap shared by the grid and the detail area: at 12 or above a slot shows the max marker
    /// and the strength buttons are swapped for their disabled versions.
    /// </summary>
    private const int POS_MAX_LV = 12;
    private GameObject m_objObjPropertyInfor;
    private GameObject m_objShowArea;
    private GameObject m_objFirstShow;

    private GameObject objStrengthPart;
    private GameObject objSuccess;
    private GameObject objLose;

    //人物属性信息
    private UILabel uiGold;
    private UILabel uiDiamond;
    private UILabel uiAiXin;
    private UILabel uiActivity;

    private GameObject m_objEquipAreaPanel;
    /// <summary>
    /// Index of the selected slot, 0–7. It indexes the PosLevel array and is cast to eEquipType. It
    /// stays 0 until the first click, so a level change before any click redraws slot 0.
    /// </summary>
    private int m_nLastClickBodyPart;
    /// <summary>
    /// Slot object clicked last, kept so its BackgroundLight highlight can be turned off when
    /// another slot is clicked.
    /// </summary>
    private GameObject objLastClickBodyPart;
    private GameObject objGoldStrengthBtn;
    private GameObject objDiamondStrengthBtn;

    private GameObject objGoldStrengthBtnNot;
    private GameObject objDiamondStrengthBtnNot;

    private GameObject objGoldStrengthProbtyTip;
    private GameObject objDiamondStrengthProbtyTip;

    /// <summary>
    /// Progress bar shown while a strength request is pending. It is only visible between a
    /// successful button click and the moment Update sends the request.
    /// </summary>
    private UISlider m_uiSlider;
    /// <summary>
    /// True while the slider is filling. OnBodyPartClick and both strength buttons return at once
    /// while it is set, so the selection cannot change mid-request.
    /// </summary>
    private bool m_bIsPlay = false;
    /// <summary>
    /// Seconds elapsed since the slider started. Despite its name it is a running total, reset to 0
    /// once the request is sent.
    /// </summary>
    private float m_fPlayBeginTime = 0;
    private float m_fPlayTime = 2.0f;

    private GameObject objLvAndPropertyTip;

    /// <summary>
    /// Payment kind for the pending request: 0 for gold, 1 for diamond, -1 for none. Update
    /// forwards it to SendEquuip_PosMsg, and a PosLevel change resets it to -1.
    /// </summary>
    private int m_nStrengthType = -1;

    BodyPartStrengthSys sysPartStrength;

    //宝石颜色
    private Color NONE = new Color(1, 1, 1);
    /// <summary>
    /// Tier colours for the level labels: GREEN for 0–3, BLUE for 4–7, PURPLE for 8–11, and GOLD
    /// for the max marker.
    /// </summary>
    private Color WHITE = new Color(1, 1, 1);
    private Color GREEN = new Color(133f / 255f, 231f / 255f, 135f / 255f);
    private Color BLUE = new Color(133f / 255f, 207f / 255f, 231f / 255f);
    private Color PURPLE = new Color(228f / 255f, 133f / 255f, 231f / 255f);
    private Color GOLD = new Color(241f / 255f, 181f / 255f, 33f / 255f);

    //强化特效prefab
    private GameObject objEffPerfab;

    private void Start()
    {
        // Each lookup below finds a child by name under this panel. The detail methods depend on
        // these references, so Start must run before any click or event is handled.
        sysPartStrength = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BODY_STRENGTH) as BodyPartStrengthSys;
        m_objEquipAreaPanel = GuiManager.GetPanelObj(gameObject, "EquipArea");
        objLvAndPropertyTip = GuiManager.GetPanelObj(gameObject, "ObjLvAndPropertyTip");
        objGoldStrengthBtn = GuiManager.GetPanelObj(gameObject, "ButtonGoldStrength");
        objDiamondStrengthBtn = GuiManager.GetPanelObj(gameObject, "ButtonDiamondStrength");
        objGoldStrengthBtnNot = GuiManager.GetPanelObj(gameObject, "ButtonGoldStrengthNot");
        objDiamondStrengthBtnNot = GuiManager.GetPanelObj(gameObject, "ButtonDiamondStrengthNot");
        objGoldStrengthProbtyTip = GuiManager.GetPanelObj(gameObject, "ObjGoldStrengthProbtyTip");
        objDiamondStrengthProbtyTip = GuiManager.GetPanelObj(gameObject, "ObjDiamondStrengthProbtyTip");
        m_uiSlider = GuiManager.GetComponentOnParent<UISlider>(gameObject, "Slider");

        // Each of these fields is looked up only if it is still null, so any value already
        // assigned is kept.
        if (m_objShowArea == null)
        {
            m_objShowArea = GuiManager.GetPanelObj(gameObject, "ShowArea");
        }

        if (m_objFirstShow == null)
        {
            m_objFirstShow = GuiManager.GetPanelObj(gameObject, "LabelFristOpen");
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

        // The currency labels are searched under ObjPropertyInfor rather than the panel root, so
        // that object must be found first.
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


        // Both labels and the grid are filled from the player's current values before any event
        // arrives.
        RefreshRolePropertyInfor();  

        RefreshBodyInforPanel();

        // Subscribed last so the handler never runs against references that are still null;
        // OnDestroy removes the subscription.
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent, false);
    }

    private void Update()
    {

        if (m_bIsPlay)
        {
            // Worked example: with m_fPlayTime at 2, after 0.5 s the slider reads 0.25 and after 2
            // s it reaches 1. At that point the bar is hidden, the flag cleared, the request sent
            // once and the timer reset.
            m_fPlayBeginTime += Time.deltaTime;

            m_uiSlider.value = m_fPlayBeginTime / m_fPlayTime;
            if (m_uiSlider.value >= 1.0f)
            {
                m_uiSlider.gameObject.SetActive(false);
                m_bIsPlay = false;
                // Only types 0 and 1 send a request. The type is not cleared here but when the
                // PosLevel change arrives.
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

    public void OnDestroy()
    {
        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent);
    }

    public void OnDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        // The cast assumes every event on this channel carries a tagEntityDynPropertChange.
        tagEntityDynPropertChange eventData = baseEvent as tagEntityDynPropertChange;
        // The PosLevel branch is not filtered by target entity, unlike the currency branch below.
        // UpdateShowTip must run before UpdateShowArea: it compares the new level with the old one
        // still shown in LabeLv, which UpdateShowArea then overwrites.
        if (eventData.eType.Equals(ePlayerDynPropert.PosLevel))
        {
            UpdateShowTip((eEquipType)(byte)m_nLastClickBodyPart);
            UpdateShowArea((eEquipType)(byte)m_nLastClickBodyPart);
            m_nStrengthType = -1;
        }

        if (eventData.entityTarget == Global.GetSingel().itfMianPlayer)
        {
            // Only these four properties of the main player refresh the currency labels; other
            // changes are ignored here.
            if (eventData.eType.Equals(ePlayerDynPropert.Gold) ||
                eventData.eType.Equals(ePlayerDynPropert.Diamond) ||
                eventData.eType.Equals(ePlayerDynPropert.Love) ||
                eventData.eType.Equals(ePlayerDynPropert.Mobility))
            {
                RefreshRolePropertyInfor();
            }
        }
    }

    public void RefreshRolePropertyInfor()
    {
        // Values are shown as strings straight from the entity. Love and Mobility get fixed
        // denominators appended, e.g. a value of 5 shows as "5/20" for Mobility.
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold");
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/999";
        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility") + "/20";
    }


    public void OnBodyPartClick(GameObject objItem)
    {
        // Ignored while a request is pending, so the selection and the request's target slot stay
        // the same.
        if (m_bIsPlay)
        {
            return;
        }
        //播放选中动画
        if (m_objFirstShow.activeInHierarchy)
        {
            m_objFirstShow.SetActive(false);
            objStrengthPart.SetActive(true);

            TweenPosition tPos = TweenPosition.Begin(m_objShowArea, 1.0f, new Vector3(0, 0, 0));
            tPos.method = UITweener.Method.BounceIn;
            tPos.style = UITweener.Style.Once;
        }
        // Any success or failure tip from an earlier attempt is cleared when a slot is picked.
        objSuccess.SetActive(false);
        objLose.SetActive(false);

        UILabel labelType = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelType");
        if (labelType == null)
        {
            return;
        }

        // The slot index comes from the LabelType text, so that label must hold an integer;
        // int.Parse throws otherwise.
        int bodyPart = int.Parse(labelType.text);

        GameObject lastHighBG = GuiManager.GetPanelObj(objLastClickBodyPart, "BackgroundLight");
        if (lastHighBG != null)
        {
            lastHighBG.SetActive(false);
        }

        GameObject cur = GuiManager.GetPanelObj(objItem, "BackgroundLight");
        if (cur != null)
        {
            cur.SetActive(true);
        }

        // The detail area is filled before the selection fields are updated. The same index is
        // then handed to the strength system as the position the next request applies to.
        UpdateShowArea((eEquipType)(byte)bodyPart);

        m_nLastClickBodyPart = bodyPart;
        sysPartStrength.itfStrengthPos = m_nLastClickBodyPart;
        objLastClickBodyPart = objItem;
    }

    public void RefreshBodyInforPanel()
    {
        // PosLevel is read as an int array indexed by slot; the loop assumes it has at least eight
        // entries.
        int[] arrPut = new int[8];
        arrPut = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<int[]>(ePlayerDynPropert.PosLevel);
        for (int i = 0; i != 8; ++i)
        {
            GameObject objType = GuiManager.GetPanelObj(m_objEquipAreaPanel, "EquipType"+i.ToString());
            if (objType != null)
            {
                //强化等级满级标识
                UILabel labelMax = GuiManager.GetComponentOnParent<UILabel>(objType, "LabelMaxTip");
                //等级
                UILabel labelLv = GuiManager.GetComponentOnParent<UILabel>(objType, "LabelLv");
                if (labelMax == null || labelLv == null)
                {
                    continue;
                }

                // Worked example: level 5 hides the max marker and shows "5" in BLUE, while level
                // 12 hides the number and shows the marker in GOLD. A negative level keeps
                // whatever colour the label had before.
                int nLv = arrPut[i];

                if (nLv >= POS_MAX_LV)
                {
                    labelMax.color = GOLD;
                    labelMax.gameObject.SetActive(true);
                    labelLv.gameObject.SetActive(false);
                }
                else
                {
                    if (labelMax.gameObject.activeInHierarchy)
                    {
                        labelMax.gameObject.SetActive(false);
                    }
                    labelLv.gameObject.SetActive(true);
                    if (nLv >= 0 && nLv <= 3)
                    {
                        labelLv.color = GREEN;
                    }
                    else if (nLv >= 4 && nLv <= 7)
                    {
                        labelLv.color = BLUE;
                    }
                    else if (nLv >= 8 && nLv <= 11)
                    {
                        labelLv.color = PURPLE;
                    }
                    labelLv.text = nLv.ToString();
                }
            }
        }
    }

    public void UpdateShowArea(eEquipType type)
    {
        // The three tip groups are reactivated on every call, since nothing here hides them once
        // shown.
        if (!objGoldStrengthProbtyTip.activeInHierarchy)
        {
            objGoldStrengthProbtyTip.SetActive(true);
        }
        if (!objDiamondStrengthProbtyTip.activeInHierarchy)
        {
            objDiamondStrengthProbtyTip.SetActive(true);
        }
        if (!objLvAndPropertyTip.activeInHierarchy)
        {
            objLvAndPropertyTip.SetActive(true);
        }
        // Any missing child makes the method return early. In that case the later button states
        // and the closing RefreshBodyInforPanel call are skipped too.
        GameObject objSmltDetail = GuiManager.GetPanelObj(gameObject, "ObjStrengthPart");
        if (objSmltDetail == null)
        {
            return;
        }

        //部位名称
        UILabel label = GuiManager.GetComponentOnParent<UILabel>(objSmltDetail, "LabelName");
        if (label == null)
        {
            return;
        }
        //最大值
        UILabel labelTip = GuiManager.GetComponentOnParent<UILabel>(objSmltDetail, "LabelMaxTip");
        if (labelTip == null)
        {
            return;
        }
        //精力图片
        UISprite sprite = GuiManager.GetComponentOnParent<UISprite>(objSmltDetail, "SpritePic");
        if (sprite == null)
        {
            return;
        }
        sprite.gameObject.SetActive(true);
        // Sets the slot name and icon. A type outside these eight cases leaves the previous name
        // and icon in place.
        switch (type)
        {
            case eEquipType.MainHand:
                label.text = "*<28043>*";
                sprite.spriteName = "icon_equip01";
                break;
            case eEquipType.SubHand:
                label.text = "*<28044>*";
                sprite.spriteName = "icon_equip05";
                break;
            case eEquipType.Head:
                label.text = "*<28045>*";
                sprite.spriteName = "icon_equip02";
                break;
            case eEquipType.Body:
                label.text = "*<28046>*";
                sprite.spriteName = "icon_equip03";
                break;
            case eEquipType.Back:
                label.text = "*<28047>*";
                sprite.spriteName = "icon_equip04";
                break;
            case eEquipType.Necklace:
                label.text = "*<28048>*";
                sprite.spriteName = "icon_equip06";
                break;
            case eEquipType.Ring:
                label.text = "*<28049>*";
                sprite.spriteName = "icon_equip07";
                break;
            case eEquipType.Artifact:
                label.text = "*<28050>*";
                sprite.spriteName = "icon_equip08";
                break;
        }
        int[] arrPut = new int[8];
        arrPut = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<int[]>(ePlayerDynPropert.PosLevel);
        // Casting to byte ties each eEquipType value to its position in the PosLevel array, so the
        // enum values must run 0–7 in array order.
        int nLv = arrPut[(byte)type];

        GameObject objPartDetail = GuiManager.GetPanelObj(gameObject, "ObjLvAndPropertyTip");
        if (objPartDetail == null)
        {
            return;
        }
        UILabel labePartLvTip = GuiManager.GetComponentOnParent<UILabel>(objPartDetail, "LabePartLvTip");
        if (labePartLvTip == null)
        {
            return;
        }

        UILabel labeLv = GuiManager.GetComponentOnParent<UILabel>(objPartDetail, "LabeLv");
        if (labeLv == null)
        {
            return;
        }

        UILabel labePropertyAdditionTip = GuiManager.GetComponentOnParent<UILabel>(objPartDetail, "LabePropertyAdditionTip");
        if (labePropertyAdditionTip == null)
        {
            return;
        }
       
        Dictionary<int, Property<eBodyPartDataPropert>> tmpDict = DataManager.GetSingel().itfBodyPartDataPropert.GetDictionary();
        // LabeLv holds the level shown before any upgrade; UpdateShowTip later reads it back to
        // decide between success and failure.
        labeLv.text = nLv.ToString();
        if (nLv >= POS_MAX_LV)
        {
            labePartLvTip.text =  POS_MAX_LV.ToString() + "*<28001>*";
            labelTip.gameObject.SetActive(true);
            // At the cap, the table is scanned for the row whose Index_lv equals 12, and that
            // row's bonus for this slot is shown. Bonuses are stored as fractions, e.g. 0.25 shows
            // as "25%".
            foreach (KeyValuePair<int, Property<eBodyPartDataPropert>> it in tmpDict)
            {
                Property<eBodyPartDataPropert> tmpPropert = DataManager.GetSingel().itfBodyPartDataPropert.GetProperty(it.Value.ToInt(eBodyPartDataPropert.Index_lv));
                if (tmpPropert == null)
                {
                    continue;
                }

                if (tmpPropert.ToInt( eBodyPartDataPropert.Index_lv ) == POS_MAX_LV)
                {
                    if (type == eEquipType.MainHand)
                    {
                        labePropertyAdditionTip.text = (tmpPropert.ToFloat(eBodyPartDataPropert.MainHand_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    else if (type == eEquipType.SubHand)
                    {
                        labePropertyAdditionTip.text = (tmpPropert.ToFloat(eBodyPartDataPropert.SubHand_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    else if (type == eEquipType.Head)
                    {
                        labePropertyAdditionTip.text = (tmpPropert.ToFloat(eBodyPartDataPropert.Head_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    else if (type == eEquipType.Body)
                    {
                        labePropertyAdditionTip.text = (tmpPropert.ToFloat(eBodyPartDataPropert.Body_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    else if (type == eEquipType.Back)
                    {
                        labePropertyAdditionTip.text = (tmpPropert.ToFloat(eBodyPartDataPropert.Back_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    else if (type == eEquipType.Necklace)
                    {
                        labePropertyAdditionTip.text = (tmpPropert.ToFloat(eBodyPartDataPropert.Necklace_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    else if (type == eEquipType.Ring)
                    {
                        labePropertyAdditionTip.text = (tmpPropert.ToFloat(eBodyPartDataPropert.Ring_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    else if (type == eEquipType.Artifact)
                    {
                        labePropertyAdditionTip.text = (tmpPropert.ToFloat(eBodyPartDataPropert.Artifact_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    break;
                }
            }

            // At the cap both payment buttons are replaced by their disabled versions, so no
            // further request can start from this slot.
            objGoldStrengthBtnNot.gameObject.SetActive(true);
            objGoldStrengthBtn.gameObject.SetActive(false);

            objDiamondStrengthBtnNot.gameObject.SetActive(true);
            objDiamondStrengthBtn.gameObject.SetActive(false);

            objGoldStrengthProbtyTip.SetActive(true);
            objDiamondStrengthProbtyTip.SetActive(true);
        }
        else
        {
            if (labelTip.gameObject.activeInHierarchy)
            {
                labelTip.gameObject.SetActive(false);
            }
            objGoldStrengthBtnNot.gameObject.SetActive(false);
            objGoldStrengthBtn.gameObject.SetActive(true);

            objDiamondStrengthBtnNot.gameObject.SetActive(false);
            objDiamondStrengthBtn.gameObject.SetActive(true);

            string strBefore = string.Empty;
            string strAfter = string.Empty;
            // NGUI colour codes: the current level is shown in white and the next in green, e.g.
            // "5->6". "[-]" closes each colour.
            labePartLvTip.text = "[ffffff]" + nLv.ToString() + "->[-][00ff00]" + (nLv + 1).ToString() +"[-]";

            // Level 0 has no row of its own, so its bonus is shown as a fixed 0%. Any other level
            // uses its row only when that row's Index_lv matches the level; otherwise the "before"
            // part stays empty.
            if (nLv == 0)
            {
                strBefore = "[ffffff]0%[-]";
            }
            else
            {
                Property<eBodyPartDataPropert> tmpBeforeProperty = DataManager.GetSingel().itfBodyPartDataPropert.GetProperty(nLv);
                if (tmpBeforeProperty != null && tmpBeforeProperty.ToInt(eBodyPartDataPropert.Index_lv) == nLv)
                {
                    if (type == eEquipType.MainHand)
                    {
                        strBefore = (tmpBeforeProperty.ToFloat(eBodyPartDataPropert.MainHand_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    else if (type == eEquipType.SubHand)
                    {
                        strBefore = (tmpBeforeProperty.ToFloat(eBodyPartDataPropert.SubHand_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    else if (type == eEquipType.Head)
                    {
                        strBefore = (tmpBeforeProperty.ToFloat(eBodyPartDataPropert.Head_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    else if (type == eEquipType.Body)
                    {
                        strBefore = (tmpBeforeProperty.ToFloat(eBodyPartDataPropert.Body_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    else if (type == eEquipType.Back)
                    {
                        strBefore = (tmpBeforeProperty.ToFloat(eBodyPartDataPropert.Back_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    else if (type == eEquipType.Necklace)
                    {
                        strBefore = (tmpBeforeProperty.ToFloat(eBodyPartDataPropert.Necklace_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    else if (type == eEquipType.Ring)
                    {
                        strBefore = (tmpBeforeProperty.ToFloat(eBodyPartDataPropert.Ring_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                    else if (type == eEquipType.Artifact)
                    {
                        strBefore = (tmpBeforeProperty.ToFloat(eBodyPartDataPropert.Artifact_PropertyAddition) * 100.0f).ToString() + "%";
                    }
                }
            }
            // The next level's row supplies the "after" bonus and also the gold and diamond costs
            // and chances shown below. The table is looked up directly by level number.
            Property<eBodyPartDataPropert> tmpAfterProperty = DataManager.GetSingel().itfBodyPartDataPropert.GetProperty(nLv + 1);
            if (tmpAfterProperty != null)
            {
                if (type == eEquipType.MainHand)
                {
                    strAfter = (tmpAfterProperty.ToFloat(eBodyPartDataPropert.MainHand_PropertyAddition) * 100.0f).ToString() + "%";
                }
                else if (type == eEquipType.SubHand)
                {
                    strAfter = (tmpAfterProperty.ToFloat(eBodyPartDataPropert.SubHand_PropertyAddition) * 100.0f).ToString() + "%";
                }
                else if (type == eEquipType.Head)
                {
                    strAfter = (tmpAfterProperty.ToFloat(eBodyPartDataPropert.Head_PropertyAddition) * 100.0f).ToString() + "%";
                }
                else if (type == eEquipType.Body)
                {
                    strAfter = (tmpAfterProperty.ToFloat(eBodyPartDataPropert.Body_PropertyAddition) * 100.0f).ToString() + "%";
                }
                else if (type == eEquipType.Back)
                {
                    strAfter = (tmpAfterProperty.ToFloat(eBodyPartDataPropert.Back_PropertyAddition) * 100.0f).ToString() + "%";
                }
                else if (type == eEquipType.Necklace)
                {
                    strAfter = (tmpAfterProperty.ToFloat(eBodyPartDataPropert.Necklace_PropertyAddition) * 100.0f).ToString() + "%";
                }
                else if (type == eEquipType.Ring)
                {
                    strAfter = (tmpAfterProperty.ToFloat(eBodyPartDataPropert.Ring_PropertyAddition) * 100.0f).ToString() + "%";
                }
                else if (type == eEquipType.Artifact)
                {
                    strAfter = (tmpAfterProperty.ToFloat(eBodyPartDataPropert.Artifact_PropertyAddition) * 100.0f).ToString() + "%";
                }    
            }
            labePropertyAdditionTip.text = "[ffffff]" + strBefore + "->[-][00ff00]" + strAfter + "[-]";

            //处理强化信息
            UILabel tmpLabel = GuiManager.GetComponentOnParent<UILabel>(objGoldStrengthProbtyTip, "LabelGold");
            UILabel tmpLabelProb = GuiManager.GetComponentOnParent<UILabel>(objGoldStrengthProbtyTip, "LabelGoldStrengthTip");
            if (tmpLabel == null || tmpLabelProb == null)
            {
                return;
            }
            // The gold cost shown here is the value OnGoldStrengthClick later parses and compares
            // with the player's gold.
            tmpLabel.text = tmpAfterProperty.ToString(eBodyPartDataPropert.GoldNeeds);
            // Chances are stored scaled by 100, e.g. 2500 shows as "25.00%". Below 10 the shorter
            // format avoids a leading zero: 550 shows as "5.50%" rather than "05.50%".
            tmpLabelProb.text = "[00ff00]" + (tmpAfterProperty.ToFloat(eBodyPartDataPropert.GoldProbty) / 100.0f).ToString("#00.00") + "%[-]"+"*<28052>*";
            if ( tmpAfterProperty.ToFloat ( eBodyPartDataPropert.GoldProbty)/ 100.0f < 10.0f )
            {
                tmpLabelProb.text = "[00ff00]" + (tmpAfterProperty.ToFloat(eBodyPartDataPropert.GoldProbty) / 100.0f).ToString("#0.00") + "%[-]"+"*<28052>*";
            }

            UILabel tmpLabel2 = GuiManager.GetComponentOnParent<UILabel>(objDiamondStrengthProbtyTip, "LabelDiamond");
            UILabel tmpLabelProb2 = GuiManager.GetComponentOnParent<UILabel>(objDiamondStrengthProbtyTip, "LabelDiamondStrengthTip");
            if (tmpLabel2 == null || tmpLabelProb2 == null)
            {
                return;
            }
            // The diamond cost and chance follow the same rules as the gold ones above;
            // OnDiamondStrengthClick reads this cost back.
            tmpLabel2.text = tmpAfterProperty.ToString(eBodyPartDataPropert.DiamondNeeds);
            tmpLabelProb2.text = "[00ff00]" +( tmpAfterProperty.ToFloat(eBodyPartDataPropert.DiamondProbty) / 100.0f).ToString("#00.00") + "%[-]" +"*<28052>*"; 
            if (tmpAfterProperty.ToFloat(eBodyPartDataPropert.DiamondProbty) / 100.0f < 10.0f)
            {
                tmpLabelProb2.text = "[00ff00]" + (tmpAfterProperty.ToFloat(eBodyPartDataPropert.DiamondProbty) / 100.0f).ToString("#0.00") + "%[-]" + "*<28052>*"; 
            }
        }

        // The grid is redrawn after every detail update, so the slot label picks up a new level or
        // tier colour.
        RefreshBodyInforPanel();
    }

    //用以控制显示强化相关的提示(成功失败提示等)
    public void UpdateShowTip(eEquipType type)
    {
        int[] arrPut = new int[8];
        arrPut = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<int[]>(ePlayerDynPropert.PosLevel);
        // The new level from the player's properties is compared with the old one still in LabeLv.
        // Any level that is not higher, including an unchanged one, shows the failure tip.
        int nLv = arrPut[(byte)type];


        GameObject objPartDetail = GuiManager.GetPanelObj(gameObject, "ObjLvAndPropertyTip");
        if (objPartDetail == null)
        {
            return;
        }

        UILabel labeLv = GuiManager.GetComponentOnParent<UILabel>(objPartDetail, "LabeLv");
        if (labeLv == null)
        {
            return;
        }

      
        if (nLv > int.Parse(labeLv.text))
        {
            objSuccess.SetActive(true);
            // The tip scales to full size with a one-second bounce and plays once.
            TweenScale tScale = TweenScale.Begin(objSuccess, 1.0f, new Vector3(1, 1, 1));
            tScale.method = UITweener.Method.BounceIn;
            tScale.style = UITweener.Style.Once;

            // The success sound is inside this creation branch, so it plays only on the success
            // that first creates the effect. Later successes show the tip and the kept effect
            // without the sound.
            if (objEffPerfab == null)
            {
                objEffPerfab = EffectEntitySys.CreateEffect("EF_Smelting");
                if (objEffPerfab != null)
                {
                    objEffPerfab.transform.parent = transform;
                    // The effect is placed 360 units toward the camera from the panel's origin and
                    // scaled by 360 to match the panel's units.
                    objEffPerfab.transform.localPosition = new Vector3(0.0f, 0.0f, -360.0f);
                    objEffPerfab.transform.localScale = new Vector3(360.0f, 360.0f, 360.0f);
                    //播放成功音效
                    AudioManager.GetSingel().PlaySound(eAudioID.ui_Success, false);
                }
            }
        }
        else
        {
            objLose.SetActive(true);
            TweenScale tScale = TweenScale.Begin(objLose, 1.0f, new Vector3(1, 1, 1));
            tScale.method = UITweener.Method.BounceIn;
            tScale.style = UITweener.Style.Once;
            //播放失败音效
            AudioManager.GetSingel().PlaySound(eAudioID.ui_Failure, false);
        }
    }


    public void OnGoldStrengthClick(GameObject objBtn)
    {
        if (m_bIsPlay)
        {
            return;
        }
        // The player's gold is parsed from its string value and compared with the cost text that
        // UpdateShowArea wrote, so a slot must have been shown first for the label to hold a
        // number.
        int nMyGold = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold"));
        UILabel label = GuiManager.GetComponentOnParent<UILabel>(objGoldStrengthProbtyTip, "LabelGold");
        if (label == null)
        {
            return;
        }

        // If the player cannot pay, only a message box appears and no state changes; the check is
        // strictly less-than, so an exact balance is enough.
        if (nMyGold < int.Parse(label.text))
        {
            MessageBoxPanel.GetSingel().Pop("*<1000103>*",eMessageBoxStly.YES,null,null,null,"*<28129>*","*<28039>*");
            return;
        }
        else
        {
            objSuccess.SetActive(false);
            objLose.SetActive(false);

            // Nothing is sent here. This only starts the slider, and Update sends the gold request
            // (type 0) once it fills.
            m_uiSlider.gameObject.SetActive(true);
            m_uiSlider.value = 0;
            m_bIsPlay = true;
            m_nStrengthType = 0;


        }
    }

    public void OnDiamondStrengthClick(GameObject objBtn)
    {
        if (m_bIsPlay)
        {
            return;
        }
        int nMyDiamond = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond"));
        UILabel label = GuiManager.GetComponentOnParent<UILabel>(objDiamondStrengthProbtyTip, "LabelDiamond");
        if (label == null)
        {
            return;
        }

        // Same check as the gold path, comparing diamonds against the LabelDiamond cost, with a
        // different message id.
        if (nMyDiamond < int.Parse(label.text))
        {
            MessageBoxPanel.GetSingel().Pop("*<1000171>*",eMessageBoxStly.YES,null,null,null,"*<28129>*","*<28039>*");
            return;
        }
        else
        {
            objSuccess.SetActive(false);
            objLose.SetActive(false);

            // Starts the slider with type 1, so Update sends the diamond request when it fills.
            m_uiSlider.gameObject.SetActive(true);
            m_uiSlider.value = 0;
            m_bIsPlay = true;
            m_nStrengthType = 1;

        }
    }

    public void OnClosePanelBtnClick()
    {
        // Hides this panel through GuiManager by its registered name.
        GuiManager.GetSingel().ShowPanelObj("BodyPartStrengthPanel", false, true,true);
    }
}
