/*
 * Drives the mercenary roster screen: Start fetches the mercenary system from the main player,
 * caches widget references through InitPanel, then fills the currency labels, the sorted scroll
 * list and the owned and battle counters. Clicking a row fills the left detail panel from that
 * row's labels and the static NPC and skill tables, spawns a preview model that Update turns by
 * mouse drag, and shows or hides the battle, unbattle and delete buttons according to the battle
 * GUID list. The battle, delete and bulk-sell actions send requests through sysMercy and pass
 * handlers that refresh the rows and counters when they are called. Two pieces of state link the
 * handlers: m_objLastClickItem is the selected row, and the GUID in the left panel's LabelGuid is
 * read by delete, mix and strength. InitPanel has to run before any refresh method, because those
 * methods dereference the cached fields without checks.
 */
using System;
using System.Collections;
using UnityEngine;

public class MercenaryPanel : BasePanel
{
    public MercenaryPanel()
    {

    }

    private GameObject m_objObjPropertyInfor = null;
    private UILabel uiGold = null;          //金币
    private UILabel uiDiamond = null;       //钻石
    private UILabel uiAiXin = null;         //爱心
    private UILabel uiActivity = null;      //活力
    /// <summary>
    /// Row last passed to OnMercenaryClick. Its SelectLight is switched off on the next click, and
    /// the battle and unbattle handlers read the GUID from its LabelGuid.
    /// </summary>
    private GameObject m_objLastClickItem = null;
    private GameObject m_objLeftInforPanel = null;
    private GameObject m_objMercenaryListPanel = null;
    private UIScorllViewEx m_uiMercenaryListScrollview = null;
    private GameObject m_objMercenaryItem = null;
    private GameObject m_objButtonOkBattle = null;
    private GameObject m_objButtonUnBattle = null;
    private GameObject m_objButtonDelete = null;
    /// <summary>
    /// Skill button whose instruction popup is open, or the last one clicked. A second click on it
    /// does nothing, and OnBackClick resets it to null.
    /// </summary>
    private GameObject m_objLastChoseSkillBtn = null;
    /// <summary>
    /// Backdrop that is shown and hidden together with a skill instruction popup.
    /// </summary>
    private GameObject m_objSkillInstructBack = null;
    /// <summary>
    /// Preview instance parented under ModeNode and replaced on each detail display. Update ignores
    /// input while it is null.
    /// </summary>
    private GameObject m_objModel = null;          //佣兵模型相关
    /// <summary>
    /// Drag state. isRotaton is set by a left press over SpriteModeNode and cleared on release.
    /// formerPosition is the mouse position the last applied rotation was measured from.
    /// </summary>
    private float RotationY;
    private bool isRotaton;
    private Vector3 formerPosition;
    private Vector3 currentPosition;
    /// <summary>
    /// Text colours for the quality label, chosen by star level in ShowMercenaryInfro. The names do
    /// not describe the RGB values: NONE is (1,1,1), which is white, and it is the colour used for
    /// one star.
    /// </summary>
    private Color NONE = new Color(1.0f, 1.0f, 1.0f);
    private Color WHITE = new Color(0.184f, 0.125f, 0.094f);
    private Color GREEN = new Color(0.0f, 0.471f, 0.247f);
    private Color BLUE = new Color(0.0f, 0.443f, 0.808f);
    private Color PURPLE = new Color(0.38f, 0.153f, 0.620f);
    private Color GOLD = new Color(0.953f, 0.282f, 0.004f);

    /// <summary>
    /// Source of every list shown here: owned mercenaries, battle GUIDs, battle entries and new
    /// entries. It stays null when Start returns early.
    /// </summary>
    private MercenaryEntitySys sysMercy = null;

    private GameObject m_objBtnTween = null;                                    //ButtonTween
    private GameObject m_objBtnMore = null;                                     //ButtonMore
    /// <summary>
    /// True while ButtonTween is shown. Only OnTwennClick flips it, and it starts false, so the
    /// first click opens the list.
    /// </summary>
    private bool m_bOpenList = false;

	private void Start()
	{
        sysMercy = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY) as MercenaryEntitySys;
        // Without the mercenary system nothing else is set up: no widget cache, no list and no
        // event subscription.
        if(null == sysMercy)
        {
            return;
        }

		// Must come before the refresh calls, which write to the cached labels without null
		// checks.
		InitPanel();

        RefreshRolePropertyInfor();
        UpdateMercenaryListPanel();
        SetMercenaryNumTip();
        SetBattleMercenaryNumTip();

		// Keeps the currency labels live. OnDestroy removes the same handler.
		AnyPlay.EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack, false);
	}
	
	public void OnDestroy()
	{
		// GetSingel is only called while the manager exists, so tearing down the panel does not
		// depend on whether the manager has already gone.
		if(AnyPlay.EventServerMgr.IsExits())
		{
			AnyPlay.EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack);
		}

        // Clears the handlers stored on the shared mercenary system so it no longer points at this
        // destroyed panel.
        sysMercy.BattleTeamChangeCallBack = null;
        sysMercy.DelMerCallBack = null;
    }
	
	/// <summary>
	/// Reacts only to dynamic property changes of the main player, and only when the changed
	/// property is gold, diamond, love or mobility. Any other event type, entity or property is
	/// ignored.
	/// </summary>
	private void OnMainPlayerPropertyChangedCallBack(AnyPlay.tagBaseEvent baseEvent)
	{
		tagEntityDynPropertChange tagEvent = baseEvent as tagEntityDynPropertChange;
		if(null != tagEvent)
		{
			Player player = Global.GetSingel().itfMianPlayer;
			if(tagEvent.entityTarget == player)
			{
				//金钱变化
				if(tagEvent.eType.Equals(ePlayerDynPropert.Gold) || 
				   tagEvent.eType.Equals(ePlayerDynPropert.Diamond) ||
				   tagEvent.eType.Equals(ePlayerDynPropert.Love) ||
				   tagEvent.eType.Equals(ePlayerDynPropert.Mobility))
				{
					RefreshRolePropertyInfor();
				}
			}
		}
	}

    /// <summary>
    /// Turns the preview model while the left button is held after a press over SpriteModeNode. The
    /// rotation follows horizontal mouse movement since the last applied step. For example, moving
    /// 50 px right gives 50 × 0.6 = 30, and the model turns −30° about Y. A jump of 200 px would
    /// give 120, which is capped at 80.
    /// </summary>
    private void Update()
    {
        if (m_objModel == null) return;
        // The release is tested before rotating, so the frame in which the button comes up applies
        // no more rotation.
        if (Input.GetMouseButtonUp(0))
        {
            isRotaton = false;
        }

        if (isRotaton)
        {
            currentPosition = Input.mousePosition;
            if (currentPosition != formerPosition)
            {
                float distance = currentPosition.x - formerPosition.x;
                // 0.6 degrees of turn per pixel of horizontal mouse travel.
                float rotationDistance = 0.6f * distance;
                RotationY = m_objModel.transform.eulerAngles.y;
                RotationY = Mathf.Clamp(RotationY, 100, 260);
                if (RotationY >= 100 && RotationY <= 260)
                {
                    // The step is capped to ±80° per frame in either direction, keeping its sign.
                    if (rotationDistance > 0)
                    {
                        rotationDistance = Mathf.Clamp(rotationDistance, 0, 80);
                    }
                    else
                    {
                        rotationDistance = Mathf.Clamp(rotationDistance, -80, 0);
                    }
                    m_objModel.transform.Rotate(0f, -rotationDistance, 0f);
                    // The baseline only moves after a rotation is applied, so each step measures
                    // from the previous applied position.
                    formerPosition = currentPosition;
                }
            }
        }

        // A drag only starts when the press lands on the SpriteModeNode widget. Because this test
        // runs after the rotation block, rotation begins on the following frame, with
        // formerPosition already set.
        if (UICamera.hoveredObject && UICamera.hoveredObject.name.CompareTo("SpriteModeNode") == 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                formerPosition = Input.mousePosition;
                isRotaton = true;
            }
        }
    }

    #region selfFunction

    /// <summary>
    /// Each lookup runs only while its field is null, so repeated calls keep the cached references.
    /// Order matters: m_objMercenaryListPanel must be resolved before MercenaryItem, ButtonOkBattle
    /// and ButtonUnBattle, which are searched under it, and ObjPropertyInfor must be resolved
    /// before the four currency labels.
    /// </summary>
    private void InitPanel()
    {
        if(null == m_objMercenaryListPanel)
        {
            m_objMercenaryListPanel = GuiManager.GetPanelObj(this.gameObject, "MercenaryListPanel");
        }

        if(null == m_objMercenaryItem)
        {
            m_objMercenaryItem = GuiManager.GetPanelObj(m_objMercenaryListPanel, "MercenaryItem");
        }

        if(null == m_uiMercenaryListScrollview)
        {
            m_uiMercenaryListScrollview = GuiManager.GetComponentOnParent<UIScorllViewEx>(this.gameObject, "MercenaryListScrollview");
        }

        if(null == m_objLeftInforPanel)
        {
            m_objLeftInforPanel = GuiManager.GetPanelObj(this.gameObject, "LeftInforPanel");
        }

        if(null == m_objButtonOkBattle)
        {
            m_objButtonOkBattle = GuiManager.GetPanelObj(m_objMercenaryListPanel, "ButtonOkBattle");
        }

        if (null == m_objButtonDelete)
        {
            m_objButtonDelete = GuiManager.GetPanelObj(this.gameObject, "ButtonDel");
        }

        if (null == m_objButtonUnBattle)
        {
            m_objButtonUnBattle = GuiManager.GetPanelObj(m_objMercenaryListPanel, "ButtonUnBattle");
        }

		if(null == m_objObjPropertyInfor)
		{
			m_objObjPropertyInfor = GuiManager.GetPanelObj(this.gameObject, "ObjPropertyInfor");
		}
		
		if(null == uiGold)
		{
			uiGold = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelGold");
		}
		
		if(null == uiDiamond)
		{
			uiDiamond = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelDiamond");
		}
		
		if(null == uiAiXin)
		{
			uiAiXin = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelAiXin");
		}
		
		if(null == uiActivity)
		{
			uiActivity = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelActivity");
		}

        if(null == m_objSkillInstructBack)
        {
            m_objSkillInstructBack = GuiManager.GetPanelObj(this.gameObject, "SkillInstructBackPanel");
        }

        //创建按钮
        if(null == m_objBtnTween)
        {
            m_objBtnTween = GuiManager.GetPanelObj(this.gameObject, "ButtonTween");
        }

        //合成,强化,特效,删除
        if(null == m_objBtnMore)
        {
            m_objBtnMore = GuiManager.GetPanelObj(this.gameObject, "ButtonMore");
        }
    }
	/// <summary>
	/// Writes the main player's gold, diamond, love and mobility values into their labels. Love is
	/// shown against a fixed 999 and mobility against a fixed 20, so a mobility of 15 reads
	/// "15/20".
	/// </summary>
	public void RefreshRolePropertyInfor()
	{
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold");
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/999";

        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility") + "/20";
	}

    public void SetMercenaryNumTip()
    {
        // The label is looked up on each call; if it is missing, nothing is written.
        UILabel uiNum = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelOwnNum");
        if(null != uiNum)
        {
            // Owned count against a fixed 50. For example, 12 entries reads "12/50".
            uiNum.text = sysMercy.itfListTagMercenaryInfor.Count.ToString() + "/50";
        }
    }

    public void SetBattleMercenaryNumTip()
    {
        UILabel uiNum = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelBattleNum");
        if (null != uiNum)
        {
            // Battle slots against a fixed 3, the same limit OnMercenaryClick tests before
            // offering the battle button.
            uiNum.text = sysMercy.itfListBattleMercenaryGuid.Count.ToString() + "/3";
        }
    }

    //当列表item被点击时
    public void OnMercenaryClick(GameObject obj)
    {
        // Fills the left panel first, then moves the SelectLight highlight from the previous row
        // to this one. The action buttons are then chosen from the battle GUID list. If the row is
        // in battle, only UnBattle is shown, with OkBattle and Delete hidden. If it is not in
        // battle and fewer than 3 are in battle, OkBattle is shown and enabled and UnBattle is
        // hidden. If 3 or more are in battle and it is not one of them, only UnBattle is hidden.
        m_objLeftInforPanel.SetActive(true);
        ShowMercenaryInfro(obj);

        if (null != m_objLastClickItem)
        {
            GameObject objLight = GuiManager.GetPanelObj(m_objLastClickItem, "SelectLight");
            if (null != objLight)
            {
                objLight.SetActive(false);
            }
        }

        GameObject objLightOn = GuiManager.GetPanelObj(obj, "SelectLight");
        if (null != objLightOn)
        {
            objLightOn.SetActive(true);
        }

        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelGuid");
        // A row without LabelGuid returns here, after the highlight has moved but before the
        // buttons change and before it is recorded as the selected row.
        if (null == uiGuid) return;

        if(!m_objBtnMore.activeInHierarchy)
        {
            m_objBtnMore.SetActive(true);
        }
        
        // Delete starts visible and is hidden again below only for a mercenary that is in battle.
        m_objButtonDelete.SetActive(true);

        // Battle team is full. For example, with 3 GUIDs listed, a fourth mercenary cannot be
        // added, so no branch turns OkBattle on.
        if (sysMercy.itfListBattleMercenaryGuid.Count >= 3)
        { 
            if(!sysMercy.itfListBattleMercenaryGuid.Exists(child=>child.CompareTo(uiGuid.text) == 0))
            {
                // OkBattle is left as it is in this case. UpdateMercenaryListPanel disables it on
                // every rebuild.
                m_objButtonUnBattle.SetActive(false);
            }
            else
            {
                m_objButtonOkBattle.SetActive(false);
                m_objButtonUnBattle.SetActive(true);
                m_objButtonDelete.SetActive(false);
            }
        }
        else
        {
            if (sysMercy.itfListBattleMercenaryGuid.Exists(child => child.CompareTo(uiGuid.text) == 0))
            {
                m_objButtonOkBattle.SetActive(false);
                m_objButtonUnBattle.SetActive(true);
                m_objButtonDelete.SetActive(false);
            }
            else
            {
                // The button is enabled explicitly because UpdateMercenaryListPanel disables it on
                // every rebuild.
                m_objButtonOkBattle.SetActive(true);
                UIButton uiButtonOkBattle = m_objButtonOkBattle.GetComponent<UIButton>();
                if (null != uiButtonOkBattle)
                {
                    uiButtonOkBattle.isEnabled = true;
                }
                m_objButtonUnBattle.SetActive(false);
            }
        }

        // Recorded last. OnBattleBtnClick and OnUnBattleBtnClick read the GUID from this row.
        m_objLastClickItem = obj;
    }

    //显示到达左侧详细信息
    public void ShowMercenaryInfro(GameObject objItem)
    {
        // Builds the detail view from the clicked row's labels: GUID, sid, name, level and
        // strength level. The static NPC data keyed by the sid supplies stars, quality, strategy
        // and up to three skills. A temporary NPC created from the same values supplies the combat
        // stats. Any missing widget aborts the method before anything is written, so the panel
        // keeps its previous contents.
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelGuid");
        if (null == uiGuid) return;

        UILabel uiModeName = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelName");
        if (null == uiModeName) return;

        UISprite uiLevel = GuiManager.GetComponentOnParent<UISprite>(m_objLeftInforPanel, "StarLevel");
        if (null == uiLevel) return;

        UILabel uiLvValue = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelLvValue");
        if (null == uiLvValue) return;

        UILabel uiQuilty = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelQuility");
        if (null == uiQuilty) return;

        UILabel uiStrategy = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelStrate");
        if (null == uiStrategy) return;

        UILabel uiLeftSid = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelLeftSid");
        if (null == uiLeftSid) return;

        UILabel uiHp = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelHp");
        if (null == uiHp) return;

        UILabel uiPhyAtk = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelPhyAtk");
        if (null == uiPhyAtk) return;

        UILabel uiPhyDfd = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelPhyDfd");
        if (null == uiPhyDfd) return;

        UILabel uiMagAtk = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelMagAtk");
        if (null == uiMagAtk) return;

        UILabel uiMagDfd = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelMagDfd");
        if (null == uiMagDfd) return;


        UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
        if (null == uiSid) return;

        UILabel uiGuidItem = GuiManager.GetComponentOnParent<UILabel>(objItem , "LabelGuid");

        UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelName");
        if (null == uiName) return;

        UILabel uiLv = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLv");
        if (null == uiLv) return;

        UILabel uiStrengLv = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelStrengLv");
        if (null == uiStrengLv) return;

        GameObject m_objButtonSkill1 = GuiManager.GetPanelObj(this.gameObject, "ButtonAcSkill1");
        if (null == m_objButtonSkill1) return;

        GameObject m_objButtonSkill2 = GuiManager.GetPanelObj(this.gameObject, "ButtonAcSkill2");
        if (null == m_objButtonSkill2) return;

        GameObject m_objButtonSkill3 = GuiManager.GetPanelObj(this.gameObject, "ButtonAcSkill3");
        if (null == m_objButtonSkill3) return;

        // All three skill buttons are hidden first. Each one reappears only if its skill id
        // resolves in the skill table.
        m_objButtonSkill1.SetActive(false);
        m_objButtonSkill2.SetActive(false);
        m_objButtonSkill3.SetActive(false);

        UITexture uiPic1 = GuiManager.GetComponentOnParent<UITexture>(m_objButtonSkill1, "SkillPic");
        if (null == uiPic1) return;

        UILabel uiSkill1Name = GuiManager.GetComponentOnParent<UILabel>(m_objButtonSkill1, "LabelName");
        if (null == uiSkill1Name) return;

        UILabel uiSkill1Id = GuiManager.GetComponentOnParent<UILabel>(m_objButtonSkill1, "LabelId");
        if (null == uiSkill1Id) return;



        UITexture uiPic2 = GuiManager.GetComponentOnParent<UITexture>(m_objButtonSkill2, "SkillPic");
        if (null == uiPic2) return;

        UILabel uiSkill2Name = GuiManager.GetComponentOnParent<UILabel>(m_objButtonSkill2, "LabelName");
        if (null == uiSkill2Name) return;

        UILabel uiSkill2Id = GuiManager.GetComponentOnParent<UILabel>(m_objButtonSkill2, "LabelId");
        if (null == uiSkill2Id) return;



        UITexture uiPic3 = GuiManager.GetComponentOnParent<UITexture>(m_objButtonSkill3, "SkillPic");
        if (null == uiPic3) return;

        UILabel uiSkill3Name = GuiManager.GetComponentOnParent<UILabel>(m_objButtonSkill3, "LabelName");
        if (null == uiSkill3Name) return;

        UILabel uiSkill3Id = GuiManager.GetComponentOnParent<UILabel>(m_objButtonSkill3, "LabelId");
        if (null == uiSkill3Id) return;


        // Fields are cleared before they are filled, so a sid with no NPC data does not keep the
        // previous mercenary's stars, quality, strategy or skills.
        uiModeName.text = string.Empty;
        uiLevel.width = 0;
        uiQuilty.text = string.Empty;
        uiStrategy.text = string.Empty;

        uiPic1.gameObject.SetActive(false);
        uiSkill1Name.text = string.Empty;
        uiSkill1Id.text = string.Empty;

        uiPic2.gameObject.SetActive(false);
        uiSkill2Name.text = string.Empty;
        uiSkill2Id.text = string.Empty;

        uiPic3.gameObject.SetActive(false);
        uiSkill3Name.text = string.Empty;
        uiSkill3Id.text = string.Empty;

        uiLeftSid.text = string.Empty;
        // The name is flattened to one line. "/n" is replaced, then the language adaptation runs,
        // then any literal backslash-n in the adapted text is also replaced with a space.
        string strResult = uiName.text.Replace("/n", " ");

        DataManager.GetSingel().AdaptationLabelLanguage(ref strResult);

        string strResultNew = strResult.Replace("\\n", " ");
        uiModeName.text = strResultNew;
	    
        // The sid text was written from an integer by CreateMercenaryListItem, so int.Parse
        // receives digits.
        AnyPlay.Property<eNpcDataPropert> pptNpcDataCash = DataManager.GetSingel().itfNPCDataPropert.GetProperty(int.Parse(uiSid.text));
        if (null != pptNpcDataCash)
        {
            // Copied only when NPC data exists. OnDeleteBtnClick later parses this label to look
            // up the delete cost.
            uiLeftSid.text = uiSid.text;

            // 星级
            int starLevel = pptNpcDataCash.ToInt(eNpcDataPropert.StarLv);
            // Each star is 32 px of sprite width, so 3 stars gives a width of 96.
            uiLevel.width = starLevel * 32;
            // Star levels 1 to 5 each set a quality text and colour. Any other level leaves the
            // text empty and keeps the label's previous colour.
            if (starLevel == 1)
            {
                uiQuilty.text = "*<28338>*";
                uiQuilty.color = NONE;
            }
            else if (starLevel == 2)
            {
                uiQuilty.text = "*<28339>*";
                uiQuilty.color = GREEN;
            }
            else if (starLevel == 3)
            {
                uiQuilty.text = "*<28340>*";
                uiQuilty.color = BLUE;
            }
            else if (starLevel == 4)
            {
                uiQuilty.text = "*<28341>*";
                uiQuilty.color = PURPLE;
            }
            else if (starLevel == 5)
            {
                uiQuilty.text = "*<28342>*";
                uiQuilty.color = GOLD;
            }

            // 策略
            int strategy = pptNpcDataCash.ToInt(eNpcDataPropert.Strategy);
            // Only strategy values 0, 1 and 2 have text. Other values leave the label empty.
            if (strategy == 0)
            {
                uiStrategy.text = "*<28352>*";//防卫型
            }
            else if (strategy == 1)
            {
                uiStrategy.text = "*<28353>*";//全力攻击型
            }
            else if (strategy == 2)
            {
                uiStrategy.text = "*<28354>*";//佯攻型
            }

            // 1技能
            int skill1 = pptNpcDataCash.ToInt(eNpcDataPropert.Skill_1);
            // If the id is not in the skill table, the button stays hidden and its LabelId stays
            // empty, which OnSkillClick treats as having no skill.
            AnyPlay.Property<eSkillDataPropert> pptSkill1 = DataManager.GetSingel().itfSkillDataPropert.GetProperty(skill1);
            if(null != pptSkill1)
            {
                uiSkill1Id.text = skill1.ToString();
                uiPic1.gameObject.SetActive(true);
                Texture uitexture1 = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SKILL, pptSkill1.ToString(eSkillDataPropert.Icon));
                uiPic1.mainTexture = uitexture1;
                // The name is wrapped in the same marker form used for the other localized texts
                // on this panel.
                uiSkill1Name.text = "*<" + pptSkill1.ToString(eSkillDataPropert.Name) + ">*";
                m_objButtonSkill1.SetActive(true);
            }

            // 2 技能
            int skill2 = pptNpcDataCash.ToInt(eNpcDataPropert.Skill_2);
            AnyPlay.Property<eSkillDataPropert> pptSkill2 = DataManager.GetSingel().itfSkillDataPropert.GetProperty(skill2);
            if (null != pptSkill2)
            {
                uiSkill2Id.text = skill2.ToString();
                uiPic2.gameObject.SetActive(true);
                Texture uitexture2 = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SKILL, pptSkill2.ToString(eSkillDataPropert.Icon));
                uiPic2.mainTexture = uitexture2;
                uiSkill2Name.text = "*<" + pptSkill2.ToString(eSkillDataPropert.Name) + ">*";
                m_objButtonSkill2.SetActive(true);
            }

            // 3 技能
            int skill3 = pptNpcDataCash.ToInt(eNpcDataPropert.Skill_3);
            AnyPlay.Property<eSkillDataPropert> pptSkill3 = DataManager.GetSingel().itfSkillDataPropert.GetProperty(skill3);
            if (null != pptSkill3)
            {
                uiSkill3Id.text = skill3.ToString();
                uiPic3.gameObject.SetActive(true);
                Texture uitexture3 = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SKILL, pptSkill3.ToString(eSkillDataPropert.Icon));
                uiPic3.mainTexture = uitexture3;
                uiSkill3Name.text = "*<" + pptSkill3.ToString(eSkillDataPropert.Name) + ">*";
                m_objButtonSkill3.SetActive(true);
            }
        }

        // The GUID goes into the left panel's LabelGuid. That label is what delete, mix and
        // strength act on.
        uiLvValue.text = uiLv.text;
        uiGuid.text = uiGuidItem.text;

        // A throwaway NPC is built at the origin from the row's GUID, sid, level and strength
        // level so that its computed stats can be read. Its link entity is released at the end of
        // this method.
        NPC pNpc = EntityManager.GetSingel().CreateNpc(uiGuidItem.text , int.Parse(uiSid.text), Vector3.zero, int.Parse(uiLvValue.text), int.Parse(uiStrengLv.text), false, false);
        if (null != pNpc)
        {
            uiHp.text = pNpc.itfDynPropert.ToInt(eNpcDynPropert.HP_MAX).ToString();
            uiPhyAtk.text = pNpc.itfDynPropert.ToInt(eNpcDynPropert.PhysicalAttacks).ToString();
            uiPhyDfd.text = pNpc.itfDynPropert.ToInt(eNpcDynPropert.PhysicalDefense).ToString();
            uiMagAtk.text = pNpc.itfDynPropert.ToInt(eNpcDynPropert.MagicAttack).ToString();
            uiMagDfd.text = pNpc.itfDynPropert.ToInt(eNpcDynPropert.MagicDefense).ToString();
        }

        // When no NPC can be created, the method returns before the model swap, so the previous
        // preview model stays on screen.
        if (null == pNpc)
        {
            Debug.LogError("无此npc");
            return;
        }
        
        // The old preview is destroyed before its replacement is created, so at most one instance
        // lives under ModeNode.
        GameObject.Destroy(m_objModel);
        if (null != pptNpcDataCash)
        {
            m_objModel = GameObject.Instantiate(ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_MONSTER, pptNpcDataCash.ToString(eNpcDataPropert.ModelID))) as GameObject;
        }

        GameObject objModeNode = GuiManager.GetPanelObj(this.gameObject, "ModeNode");
        if (null != objModeNode)
        {
            UnityEngine.NavMeshAgent agent = m_objModel.GetComponent<UnityEngine.NavMeshAgent>();	//拷贝模型,清导航
            if (null != agent)
                agent.enabled = false;

            m_objModel.SetActive(true);
            m_objModel.name = "BagMode";
            m_objModel.transform.parent = objModeNode.transform;
            m_objModel.transform.localPosition = Vector3.zero;
            // The scale is copied from the temporary NPC's own object so the preview matches it.
            m_objModel.transform.localScale = pNpc.itfObjTarget.transform.localScale;
            // Initial facing of −180°. Update's drag turns the model from here.
            m_objModel.transform.localEulerAngles = new Vector3(0f, -180f, 0f);
            // Autoplay is switched off and the default clip is cleared so that only the table's
            // stand animation plays.
            m_objModel.GetComponent<Animation>().playAutomatically = false;
            m_objModel.GetComponent<Animation>().clip = null;
            m_objModel.GetComponent<Animation>().Play(pptNpcDataCash.ToString(eNpcDataPropert.StandAni));
            // Layer 5 is Unity's built-in UI layer, so the model is drawn with the interface.
            NGUITools.SetLayer(m_objModel, 5);
            // The model's own collider is disabled so that it does not take the pointer.
            BoxCollider collider = m_objModel.GetComponent<BoxCollider>();
            if (null != collider)
                collider.enabled = false;
        }

        // Resets the drag baseline for the new model.
        RotationY = m_objModel.transform.eulerAngles.y;
        formerPosition = Input.mousePosition;

        //删除linkEntity
        EntityManager.DestoryLinkEntity(pNpc);
    }

    //技能按钮响应函数
    public void OnSkillClick(GameObject obj)
    {
        // A second click on the same skill button is ignored, so its popup stays open.
        if (null != m_objLastChoseSkillBtn && m_objLastChoseSkillBtn == obj)
        {
            return;
        }

        // Closes the previous button's popup and backdrop before opening another one, so at most
        // one is visible.
        if (null != m_objLastChoseSkillBtn)
        {
            GameObject instruct = GuiManager.GetPanelObj(m_objLastChoseSkillBtn, "SkillInstruct");
            if (null != instruct)
            {
                UILabel lbInstruct = GuiManager.GetComponentOnParent<UILabel>(instruct, "LabelInstruct");
                if (null != lbInstruct)
                    lbInstruct.text = string.Empty;

                instruct.SetActive(false);
                m_objSkillInstructBack.SetActive(false);
            }
        }

        UILabel uiSkillId = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelId");
        // An empty LabelId means ShowMercenaryInfro found no skill for that slot, so no popup
        // opens. The button is still recorded as chosen below.
        if (null != uiSkillId && uiSkillId.text.CompareTo(string.Empty) != 0)
        {
            AnyPlay.Property<eSkillDataPropert> pptSkill = DataManager.GetSingel().itfSkillDataPropert.GetProperty(int.Parse(uiSkillId.text));
            if (null != pptSkill)
            {
                GameObject instruct = GuiManager.GetPanelObj(obj, "SkillInstruct");
                if (null != instruct)
                {
                    UILabel lbInstruct = GuiManager.GetComponentOnParent<UILabel>(instruct, "LabelInstruct");
                    if (null != lbInstruct)
                        lbInstruct.text = "*<" + pptSkill.ToString(eSkillDataPropert.Info) + ">*";

                    instruct.SetActive(true);
                    m_objSkillInstructBack.SetActive(true);
                }
            }
        }

        m_objLastChoseSkillBtn = obj;
    }

    public void OnBackClick()
    {
        // Closes the open instruction popup and its backdrop, then forgets the chosen button so
        // the next click on any skill opens a popup again.
        if (null != m_objLastChoseSkillBtn)
        {
            GameObject instruct = GuiManager.GetPanelObj(m_objLastChoseSkillBtn, "SkillInstruct");
            if (null != instruct)
            {
                UILabel lbInstruct = GuiManager.GetComponentOnParent<UILabel>(instruct, "LabelInstruct");
                if (null != lbInstruct)
                    lbInstruct.text = string.Empty;

                instruct.SetActive(false);
                m_objSkillInstructBack.SetActive(false);
            }
        }

        m_objLastChoseSkillBtn = null;
        GuiManager.SimulationOnClick(Input.mousePosition, false);
    }

    //添加出战按钮
    public void OnBattleBtnClick()
    {
        // Uses the row recorded by OnMercenaryClick. Passing true asks for the mercenary to join
        // the battle team, and OnBattleTeamChangeCallBack is the completion handler.
        UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickItem, "LabelGuid");
        if (null == uiLabel) return;

        sysMercy.C2S_Mercenary_ChangeFightTeamMsg(uiLabel.text, true , OnBattleTeamChangeCallBack);
    }

    public void OnUnBattleBtnClick()
    {
        UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickItem, "LabelGuid");
        if (null == uiLabel) return;
        // Same request with false, to remove the mercenary from the battle team.
        sysMercy.C2S_Mercenary_ChangeFightTeamMsg(uiLabel.text, false , OnBattleTeamChangeCallBack);
    }

    public void OnBattleTeamChangeCallBack(string strguid , bool lineUp)
    {
        // A mercenary that is lined up cannot be deleted, so Delete is hidden when lineUp is true
        // and shown otherwise.
        m_objButtonDelete.SetActive(!lineUp);

        // Toggles the battle tip on the row whose GUID matches strguid.
        GameObject objGrid = GuiManager.GetPanelObj(m_uiMercenaryListScrollview.gameObject, "Grid");
        if (null != objGrid)
        {
            foreach (Transform child in objGrid.transform)
            {
                UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (null == uiGuid) return;
                if (uiGuid.text.CompareTo(strguid) == 0)
                {
                    GameObject objBtlTip = GuiManager.GetPanelObj(child.gameObject, "LabelBattleTip");
                    if (null != objBtlTip)
                    {
                        objBtlTip.SetActive(lineUp);
                    }
                }
            }
        }

        // Updates the battle counter, then re-sorts and rebuilds the whole list, which selects the
        // first row again.
        SetBattleMercenaryNumTip();
        UpdateMercenaryListPanel();
    }

    //删除按钮
    public void OnDeleteBtnClick()
    {                                                              
        // Asks for confirmation before deleting the mercenary shown in the left panel.
        UILabel uiSaveGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelGuid");
        if (null == uiSaveGuid) return;

        // The delegate captures the label rather than its text, so the GUID is read only when Yes
        // is pressed.
        OnMessageBoxCallBack OnCallOk = delegate(AnyPlay.tagBaseEvent baseEvent)
        {
            sysMercy.C2SDelMercenaryMsg(uiSaveGuid.text, OnDeleteMercenarySuccessCallBack);
        };

        string strContent = "*<28548>*";
        DataManager.GetSingel().AdaptationLabelLanguage(ref strContent);

        UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelName");
        if (null == uiName) return;

        UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelLeftSid");
        if (null == uiSid) return;
        // Stays 0 when the left panel's sid has no NPC data, so the prompt then shows a cost of 0.
        int nPeopleNeed = 0;
        AnyPlay.Property<eNpcDataPropert> pptNpcDataCash = DataManager.GetSingel().itfNPCDataPropert.GetProperty(int.Parse(uiSid.text));
        if (null != pptNpcDataCash)
        {
            nPeopleNeed = pptNpcDataCash.ToInt(eNpcDataPropert.DelMoney);
        }

        // The localized template receives the shown name as {0} and the table's DelMoney value as
        // {1}. For example, a name and a cost of 200 are both inserted into the confirmation text.
        string strAdaptationLabel = string.Format(strContent, uiName.text , nPeopleNeed);

        MessageBoxPanel.GetSingel().Pop(strAdaptationLabel, eMessageBoxStly.YES_OR_NO, OnCallOk, null, null, "*<28129>*", "*<28039>*");
    }

    /// <summary>
    /// Counts owned mercenaries of at most 3 stars and at most level 1 that are not in the battle
    /// entry list. The dialog appears only when at least one such mercenary exists. For example,
    /// with a 2-star level 1 reserve, a 4-star, and a 3-star level 1 that is in battle, the count
    /// is 1 and the prompt appears.
    /// </summary>
    public void OnOneKeySaleBtnClick()
    {
        if(sysMercy.itfListTagMercenaryInfor.Count <= 0)
        {
            return;
        }

        int nCount = 0;
        for(int i = 0 ; i!= sysMercy.itfListTagMercenaryInfor.Count ; ++i)
        {
            int nSid = sysMercy.itfListTagMercenaryInfor[i].nSid;

            AnyPlay.Property<eNpcDataPropert> pptNpcDataCash = DataManager.GetSingel().itfNPCDataPropert.GetProperty(nSid);
            if (null != pptNpcDataCash)
            {
                int nLevel = pptNpcDataCash.ToInt(eNpcDataPropert.StarLv);
                if(nLevel <= 3 && sysMercy.itfListTagMercenaryInfor[i].nLv <= 1)
                {
                    if(!sysMercy.itfListBattleMercenaryInfor.Exists(child=>child.strGuid.CompareTo(sysMercy.itfListTagMercenaryInfor[i].strGuid) == 0))
                    {
                        ++nCount;
                    }
                }
            }
        }

        if(nCount == 0)
        {
            return;
        }

        OnMessageBoxCallBack OnCallOk = delegate(AnyPlay.tagBaseEvent baseEvent)
        {
            // The request carries only the handler. The candidates counted above serve only to
            // decide whether to ask.
            sysMercy.C2SDelMoreMercenaryMsg(OnDeleteMercenarySuccessCallBack);
        };

        string strContent = "*<28608>*";

        MessageBoxPanel.GetSingel().Pop(strContent, eMessageBoxStly.YES_OR_NO, OnCallOk, null, null, "*<28129>*", "*<28039>*");   
    }

    //删除成功的回调
    public void OnDeleteMercenarySuccessCallBack(string strGuid)                      
    {
        // Removes a deleted row without rebuilding the list. The matching row is hidden and the
        // grid is repositioned to close the gap. The counters are updated, the left panel is
        // emptied and hidden, and then the first remaining row is selected.
        if (null == m_uiMercenaryListScrollview)
        {
            m_uiMercenaryListScrollview = GuiManager.GetComponentOnParent<UIScorllViewEx>(this.gameObject, "MercenaryListScrollview");
        }

        GameObject objGrid = GuiManager.GetPanelObj(m_uiMercenaryListScrollview.gameObject, "Grid");
        if (null != objGrid)
        {
            foreach (Transform child in objGrid.transform)
            {
                UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (null == uiGuid) return;
                if (uiGuid.text.CompareTo(strGuid) == 0)
                {
                    child.gameObject.SetActive(false);
                    UIGrid uiGrid = objGrid.GetComponent<UIGrid>();
                    if (null != uiGrid)
                    {
                        uiGrid.Reposition();
                    }
                    // Only the first row with a matching GUID is hidden.
                    break;
                }
            }
        }

        SetBattleMercenaryNumTip();
        SetMercenaryNumTip();

        UILabel uiSaveGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelGuid");
        if (null == uiSaveGuid) return;
        // Clearing the saved GUID means the hidden left panel no longer holds the deleted
        // mercenary's id.
        uiSaveGuid.text = string.Empty;
        m_objLeftInforPanel.SetActive(false);

        // The reselection runs in a coroutine, so it happens after this handler returns.
        StartCoroutine(WaitOnMercenaryClick());
    }

    /// <summary>
    /// Waits one frame, then selects the first child of Grid that is active, in transform order. If
    /// no rows remain, nothing is selected and the left panel stays hidden. The scroll view is
    /// reset in both cases.
    /// </summary>
    IEnumerator WaitOnMercenaryClick()
    {
        yield return null;

        GameObject objItem = null;

        GameObject objGrid = GuiManager.GetPanelObj(m_uiMercenaryListScrollview.gameObject, "Grid");
        if (null != objGrid)
        {
            foreach(Transform child in objGrid.transform)
            {
                if (child.gameObject.activeInHierarchy)
                {
                    objItem = child.gameObject;
                    break;
                }
            }

            if(null != objItem)
            {
                OnMercenaryClick(objItem);
            }
        }

        m_uiMercenaryListScrollview.ResetPosition();
    }

    //刷新列表
    public void UpdateMercenaryListPanel()
    {
        // OkBattle is disabled on every rebuild; OnMercenaryClick re-enables it when the selected
        // mercenary can join. Sort is disabled too and is re-enabled only when there is something
        // to sort.
        UIButton uiButtonOkBattle = m_objButtonOkBattle.GetComponent<UIButton>();
        if(null != uiButtonOkBattle)
        {
            uiButtonOkBattle.isEnabled = false;
        }
        UIButton uiriButtonSort = GuiManager.GetComponentOnParent<UIButton>(this.gameObject, "ButtonSort");
        if(null != uiriButtonSort)
        {
            uiriButtonSort.isEnabled = false;
        }
        if (sysMercy.itfListTagMercenaryInfor.Count > 0)
        {
            // Sorts the system's list in place, so the new order stays in the shared list for
            // later readers.
            sysMercy.itfListTagMercenaryInfor.Sort(ItemManager.SortMercenaryRule);
            if (null != uiriButtonSort)
            {
                uiriButtonSort.isEnabled = true;
            }
        }

        CreatScrollViewPanel();
    }

    /// <summary>
    /// Clears the scroll view and adds one row per owned mercenary, in list order. The names run
    /// "Mercenary1", "Mercenary2" and so on, starting from 1. An empty list leaves the view empty.
    /// </summary>
    public void CreatScrollViewPanel()
    {
        m_uiMercenaryListScrollview.ClearAllItem();
        int nIndex = 1;
        if (sysMercy.itfListTagMercenaryInfor.Count > 0)
        {
            foreach (tagMercenaryInfor item in sysMercy.itfListTagMercenaryInfor)
            {
                CreateMercenaryListItem(nIndex, m_uiMercenaryListScrollview, item, m_objMercenaryItem);
                ++nIndex;
            }
        }
    }

    /// <summary>
    /// Registers the row template with a delegate that fills a created row from tagItem. The row is
    /// named "Mercenary" plus the index, so the first entry becomes "Mercenary1".
    /// </summary>
    public void CreateMercenaryListItem(int nIndex, UIScorllViewEx uiscroll, tagMercenaryInfor tagItem, GameObject itemTemp)
    {
        OnItemUpdateFucAutoInit pFun = delegate(GameObject objItem)
        {
            UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
            if (null == uiLabelGuid) return;

            UILabel uiLabelSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
            if (null == uiLabelSid) return;

            UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelName");
            if (null == uiLabelName) return;

            UISprite uiHead = GuiManager.GetComponentOnParent<UISprite>(objItem, "PlayerPic");
            if (null == uiHead) return;

            UISprite uiLevel = GuiManager.GetComponentOnParent<UISprite>(objItem, "StarLevel");
            if (null == uiLevel) return;

            UILabel uiLvLable = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLv");
            if (null == uiLvLable) return;

            UILabel uiStrengLable = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelStrengLv");
            if (null == uiStrengLable) return;

            UILabel uiLabelNew = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelNew");
            if (null == uiLabelNew) return;

            GameObject objLabelBattleTip = GuiManager.GetPanelObj(objItem, "LabelBattleTip");
            if (null == objLabelBattleTip) return;

            uiLabelGuid.text = tagItem.strGuid;
            uiLabelSid.text = tagItem.nSid.ToString();
            uiLvLable.text = tagItem.nLv.ToString();
            uiStrengLable.text = tagItem.nStrengLv.ToString();

            // The New badge is set only while the new-mercenary list has entries. Otherwise the
            // row keeps the template's badge state.
            if (sysMercy.itfListNewMercenaryInfor.Count > 0)
            {
                if (sysMercy.itfListNewMercenaryInfor.Exists(child => child == tagItem))
                {
                    uiLabelNew.gameObject.SetActive(true);
                }
                else
                {
                    uiLabelNew.gameObject.SetActive(false);
                }
            }

            AnyPlay.Property<eNpcDataPropert> pptNpcDataCash = DataManager.GetSingel().itfNPCDataPropert.GetProperty(tagItem.nSid);
            if (null != pptNpcDataCash)
            {
                uiHead.spriteName = pptNpcDataCash.ToString(eNpcDataPropert.Icon);
                uiLabelName.text = "*<" + pptNpcDataCash.ToString(eNpcDataPropert.Name) + ">*";
                int starLevel = pptNpcDataCash.ToInt(eNpcDataPropert.StarLv);
                // Same 32 px per star as the detail panel.
                uiLevel.width = starLevel * 32;
            }

            // The battle tip follows the battle GUID list, matched by exact string comparison.
            if (sysMercy.itfListBattleMercenaryGuid.Exists(child => child.CompareTo(tagItem.strGuid) == 0))
            {
                objLabelBattleTip.SetActive(true);
            }
            else
            {
                objLabelBattleTip.SetActive(false);
            }

            //刷新列表时,直接选中第一个
            if (objItem.name.CompareTo("Mercenary1") == 0)
            {
                OnMercenaryClick(objItem);
            }
        };

        uiscroll.AddItemDelayEx(itemTemp, pFun, "Mercenary" + nIndex.ToString(), null);
    }   
	   
    //排序按钮
    public void OnSortBtnClick()                            
    {
        // Re-sorts with the same rule and rebuilds the list. The Sort button is disabled while the
        // list is empty.
        UpdateMercenaryListPanel();
    }

    //关闭按钮
    public void OnClosePanelBtnClick()                  
    {
        // Shows the main panel, hides this one, and clears the new-mercenary list so those badges
        // are not shown the next time the list is built.
        GuiManager.GetSingel().ShowPanelObj("MainPanel", true, false, true);
        GuiManager.GetSingel().ShowPanelObj("MercenaryPanel", false, true, true);
        sysMercy.itfListNewMercenaryInfor.Clear();
    }

    //界面动画效果
    public void OnTwennClick()
    {
        // Toggles ButtonTween. Scale y is set to 1 when it is shown and to 0 when it is hidden.
        if(!m_bOpenList)
        {
            m_objBtnTween.SetActive(true);
            m_objBtnTween.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
            m_bOpenList = true;
        }
        else
        {
            m_objBtnTween.SetActive(false);
            m_objBtnTween.transform.localScale = new Vector3(1.0f,0.0f,1.0f);
            m_bOpenList = false;
        }
    }

    //合成按钮
    public void OnMixBtnClick()
    {
        // Stores the shown mercenary's GUID as the mix system's default, then opens the mix panel.
        // A mercenary of 5 or more stars gets a message box and stays on this panel. The GUID has
        // already been written at that point.
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelGuid");
        if (null == uiGuid) return;

        MercenaryMixEntitySys sysMerMix = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY_MIX) as MercenaryMixEntitySys;
        if (null == sysMerMix) return;

        sysMerMix.itfStrDefaultMixMercenaryGuid = uiGuid.text;

        tagMercenaryInfor minfor = sysMercy.GetMercyByGuid(sysMerMix.itfStrDefaultMixMercenaryGuid);
        if (null == minfor) return;
        AnyPlay.Property<eNpcDataPropert> pptNpcDataCash = DataManager.GetSingel().itfNPCDataPropert.GetProperty(minfor.nSid);
        if (null != pptNpcDataCash)
        {
            int nLevel = pptNpcDataCash.ToInt(eNpcDataPropert.StarLv);
            // For example, a 5-star mercenary stops here and the mix panel is not opened.
            if (nLevel >= 5)
            {
                MessageBoxPanel.GetSingel().Pop("*<28749>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                return;
            }
        }

        GuiManager.GetSingel().ShowPanelObj("MercenaryPanel", false, true, true);
        GuiManager.GetSingel().ShowPanelObj("MercenaryMixPanel", true, false, true);
    }

    //强化按钮
    public void OnStrengBtnClick()
    {
        // Passes the shown mercenary's GUID to the strength system, then switches to the strength
        // panel. There is no star or battle check on this path.
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelGuid");
        if (null == uiGuid) return;

        MercenaryStrengthEntitySys sysMerStreng = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY_STRENGTH) as MercenaryStrengthEntitySys;
        if (null == sysMerStreng) return;

        sysMerStreng.itfStrStrengthMercenaryGuid = uiGuid.text;

        GuiManager.GetSingel().ShowPanelObj("MercenaryPanel", false, true, true);
        GuiManager.GetSingel().ShowPanelObj("MercenaryStrengthPanel", true, false, true);
    }
	#endregion
}
