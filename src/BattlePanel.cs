/*
 * Runs the in-battle HUD. Start subscribes handlers to the event server, calls InitData to find
 * widgets by child name, then fills in the main player's HP, level, name, portrait and EXP from
 * that player's dynamic properties. The handlers then add money, EXP and pickup lines to a
 * scrolling text list, refresh the bars, light skill buttons, track the boss bar and queue popups
 * for skills unlocked on level-up. LateUpdate draws skill cooldown fills and eases the boss bar
 * down toward the boss's real HP. Button methods pick the AI's skill slot, toggle auto fight,
 * build the exit menu from a flag set, and leave the map. Fields shared between handlers carry
 * state across calls: the boss target and bar value, the unlocked-skill queue with its cursor, and
 * the helper name held for a pending revive.
 */
using System.Collections.Generic;
using UnityEngine;

using AnyPlay;
using MsgId;

/// <summary>
/// A BasePanel whose Start, LateUpdate and OnDestroy are Unity callbacks. Most public methods take
/// no arguments and are not called from within this class.
/// </summary>
public class BattlePanel : BasePanel
{
	/// <summary>
	/// Root of the player's head-info block. Start and InitData look up the HP bar, HP label,
	/// level, name and portrait under it.
	/// </summary>
	GameObject m_objButtonHeadInfor;
	/// <summary>
	/// Slider for the player's HP fraction, set to HP divided by HP_MAX at Start and on HP, HP_MAX
	/// or Level changes.
	/// </summary>
	UISlider m_uiProgressBar;
	UISprite m_uiPlayerBloodBar;
	UILabel m_uiLabelBloodNowValue;
	UILabel m_uiLabelLevel;
	/// <summary>
	/// Slider for the EXP fraction, Exp divided by ExpMax. m_uiExpTip shows the same two numbers as
	/// text.
	/// </summary>
	UISlider m_uiExpSlider;
	UILabel m_uiExpTip;
	UISprite uiPic;
	UILabel m_uiName;

	/// <summary>
	/// Five skill slots indexed 0 to 4 follow. Slot 0 is the FlatCut skill, slots 1 to 3 are
	/// Initiative1 to Initiative3, and slot 4 is the SuperSkill. Each slot has a button, an icon
	/// texture used as the cooldown fill, a highlight object and a label holding the skill id.
	/// </summary>
	GameObject m_objBtn0;
	GameObject m_objBtn1;
	GameObject m_objBtn2;
	GameObject m_objBtn3;
	GameObject m_objBtn4;

	UITexture m_uiSp0;
	UITexture m_uiSp1;
	UITexture m_uiSp2;
	UITexture m_uiSp3;
	UITexture m_uiSp4;

	GameObject m_objBtnLight0;
	GameObject m_objBtnLight1;
	GameObject m_objBtnLight2;
	GameObject m_objBtnLight3;
	GameObject m_objBtnLight4;

	UILabel m_uiSkillId0;
	UILabel m_uiSkillId1;
	UILabel m_uiSkillId2;
	UILabel m_uiSkillId3;
	UILabel m_uiSkillId4;
	/// <summary>
	/// Cooldown data for slots 1 to 4, taken from GetInitiativeSkill in InitData. Slot 0 has no
	/// data field, so LateUpdate animates only slots 1 to 4.
	/// </summary>
	tagSkillData m_skillData1;
	tagSkillData m_skillData2;
	tagSkillData m_skillData3;
	tagSkillData m_skillData4;

	UILabel uilevelTip;

	/// <summary>
	/// Player AI system found in InitData. The ButtonSkill methods write the chosen skill position
	/// into it.
	/// </summary>
	PlayerAISys m_sysUserAttack;

	//-----------------------------------------------------
	GameObject m_objOutBattleMenuePanel;
	GameObject m_objGotInforPanel;

	/// <summary>
	/// Scroll list that receives every money, EXP and item-gain line this panel produces.
	/// </summary>
	UITextList m_uiTextList;
	//-----------------------------------------------------

	UISlider m_uiBoosBlood;
	/// <summary>
	/// Boss HP fraction currently drawn. It starts at 1.0, is seeded from the boss's real ratio
	/// when the bar first appears, and then LateUpdate lowers it in steps of 0.005 toward the real
	/// ratio.
	/// </summary>
	float m_fBloodCutDownValue = 1.0f;
	/// <summary>
	/// Set by OnBossClickEvent and cleared by a boss destroy or a click on a non-boss. LateUpdate
	/// shows or hides the boss slider from it.
	/// </summary>
	bool m_bShowBoosBlood = false;
	/// <summary>
	/// Boss whose HP LateUpdate reads while the bar is shown. It is replaced on each boss click.
	/// </summary>
	Monster entityTarget;

	UILabel m_AutoFightDesc;
	/// <summary>
	/// True while auto fight is on. The entity-touch and scene-touch handlers return early while it
	/// is set. Only Start and AutoFight write it.
	/// </summary>
	public bool m_bAuto = false;
	UISprite m_AutoFightBack;
	UISprite m_CancleFightBack;
	GameObject m_AutoBtn;
	GameObject m_ExitDungeonBtn;

	UILabel m_uiCountDown;
	CountDown m_CountDown;

	/// <summary>
	/// Queue of skills unlocked by the last level change, each marked active or passive.
	/// PlayeGetSkillEffict shows them one at a time, with fIndex as the index of the popup now
	/// playing.
	/// </summary>
	List<tagGetSkill> m_ListUnlockSkillId = new List<tagGetSkill>();
	int fIndex = 0;
	public GameObject m_objGotSkill = null;
	GameObject m_objJoystick;
	UISprite m_uiJoystickSelect;

	/// <summary>
	/// Static bit set of BtnSwitch values that SettingsSecondUI turns into enabled or disabled
	/// exit-menu buttons. The default 1|4|8 = 13 is GoOn, Major and Select. Being static, it is
	/// shared by every BattlePanel and kept between instances.
	/// </summary>
	public static BtnSwitch m_eBtnFlag = BtnSwitch.GoOn | BtnSwitch.Major | BtnSwitch.Select;
	/// <summary>
	/// Fired once by UpdateCountDown when the countdown goes negative, then set to null.
	/// </summary>
	public BattlePanel.CountDownCallBack EndCountDown;
	/// <summary>
	/// Name of the helper row picked in RebirthHelper. OnMessageReLiveCallback uses it and then
	/// clears it.
	/// </summary>
	string m_strReLiveId;

	/// <summary>
	/// Sprite names SetBtn uses for enabled (Opne) and disabled (Off) buttons, with separate names
	/// for the "goon" button. Each on/off pair holds the same name, so switching a button changes
	/// its collider but not its sprite.
	/// </summary>
	string m_szOpne = "button_Red01";
	string m_szOff = "button_Red01";

	string m_szGoOnOpne = "button_Green01";
	string m_szGoOnOff = "button_Green01";

	/// <summary>
	/// Runs the base initialisation, then sets the inherited itfNeedInitEff flag to false for this
	/// panel.
	/// </summary>
	public override void OnInit()
	{
		base.OnInit();
		itfNeedInitEff = false;
	}

	private void Start()
	{
		// Each of the eleven subscriptions here has a matching UnSubscribeEvent in OnDestroy.
		// Adding or removing a handler means changing both lists.
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent);
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_CREATE, OnReceiveItemCreatChangeEvent);
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveItemDypropertyChangeEvent);
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MONSTER_BOSS_CLICK, OnBossClickEvent);
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MONSTER_BOSS_DESTROY, OnBossDestroyEvent);
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVNET_ATTACK_SKILLID, OnAttackSkillIdEvent);
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_TOUCH, OnEntityTouchEvent);
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_SENCE_TOUCH, OnSenceTouchEvent);
		EventServerMgr.GetSingel().SubscribeEvent(eMsgType.S2C_Plyaer_MoneyGet, S2C_Plyaer_MoneyGetCallBack);
		EventServerMgr.GetSingel().SubscribeEvent(eMsgType.S2C_Player_ExpGet, S2C_Player_ExpGetCallBack);
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_ATTACK, OnEntityAttack);

		// Must run before the reads below, because InitData is where the labels, sliders and
		// portrait sprite they write to are looked up.
		InitData();

		// The property values are strings. int.Parse throws if one is not an integer. With HP
		// "350" and HP_MAX "500" the bar gets 350 / 500f = 0.7. An HP_MAX of "0" gives a float
		// division by zero, which does not throw.
		string hp_max = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "HP_MAX");
		m_uiLabelBloodNowValue.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "HP") + "/" + hp_max;
		m_uiProgressBar.value = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "HP")) / (float)int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "HP_MAX"));

		m_uiLabelLevel.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Level");
		m_uiName.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "NAME");
		// The portrait sprite name comes from the Profession and SEX values, both parsed as
		// integers.
		uiPic.spriteName = GuiManager.GetSingel().GetHeadPic(int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Profession")),
															int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "SEX")));

		m_uiExpSlider.value = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Exp")) / (float)int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "ExpMax"));
		m_uiExpTip.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Exp") + "/" + EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "ExpMax");

		SetLevelTip();

		// Auto fight always starts off here: the fight sprite is shown and the cancel sprite
		// hidden. AutoFight flips this pair on each toggle.
		m_bAuto = false;
		if (m_AutoFightDesc != null) m_AutoFightDesc.text = "*<28529>*";
		m_AutoFightBack.gameObject.SetActive(true);
		m_CancleFightBack.gameObject.SetActive(false);

		//-------------------设置助战玩家头像-------------------------------
		InitHelperInfos();
		//-------------------设置助战玩家头像-------------------------------
	}

	/// <summary>
	/// Each singleton is touched only after its IsExits check passes. This method also removes the
	/// OnCacheHelperInfoChanged handler that InitHelperInfos added.
	/// </summary>
	public void OnDestroy()
	{
		if (EventServerMgr.IsExits())
		{
			EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent);
			EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_CREATE, OnReceiveItemCreatChangeEvent);
			EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveItemDypropertyChangeEvent);
			EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVNET_ATTACK_SKILLID, OnAttackSkillIdEvent);
			EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_TOUCH, OnEntityTouchEvent);
			EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_SENCE_TOUCH, OnSenceTouchEvent);
			EventServerMgr.GetSingel().UnSubscribeEvent(eMsgType.S2C_Player_ExpGet, S2C_Player_ExpGetCallBack);
			EventServerMgr.GetSingel().UnSubscribeEvent(eMsgType.S2C_Plyaer_MoneyGet, S2C_Plyaer_MoneyGetCallBack);
			EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MONSTER_BOSS_CLICK, OnBossClickEvent);
			EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MONSTER_BOSS_DESTROY, OnBossDestroyEvent);
			EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_ATTACK, OnEntityAttack);
		}

		if (Global.IsExits())
		{
			MemberSys mSys = Global.GetSingel().GetSys(GlobalSys.Member) as MemberSys;
			if (mSys != null)
			{
				mSys.OnCacheHelperInfoChanged -= OnHelperChanged;
			}
		}
	}

	/// <summary>
	/// Handles money gained from the server. A non-negative amount is also stored as the PVP
	/// plunder total, but only while the current map is PVP. A negative amount logs a warning and
	/// uses a different caption. Either way, one line goes to the text list. For example, num 120
	/// adds the FFFC18-coloured caption followed by "120". [RRGGBB]…[-] is NGUI colour markup.
	/// </summary>
	public void S2C_Plyaer_MoneyGetCallBack(tagBaseEvent baseEvent)
	{
		tagProtoMsg eventMsg = baseEvent as tagProtoMsg;
		if (eventMsg != null)
		{
			GameMsg.MsgS2C_Plyaer_MoneyGet msg = eventMsg.GetMsg<GameMsg.MsgS2C_Plyaer_MoneyGet>();
			if (msg != null)
			{
				int nMoney = (int)msg.num;
				if (nMoney >= 0)
				{
					MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
					if (mapSys != null)
					{
						BaseMap baseMap = mapSys.itfMap;
						if (baseMap != null && baseMap.m_eMapType == MapType.PVP)
						{
							PVPSys pvpSys = Global.GetSingel().GetSys(GlobalSys.PVP) as PVPSys;
							if (pvpSys != null)
							{
								pvpSys.m_nPlunderGetMoney = (int)msg.num;
							}
						}
					}

					m_uiTextList.Add("[FFFC18]*<28328>*:[-]" + ((int)msg.num).ToString());
				}
				else
				{
					Debug.LogWarning("掠夺是负数");
					m_uiTextList.Add("[FFFC18]*<28621>*:[-]" + ((int)msg.num).ToString());
				}
			}
		}
	}

	/// <summary>
	/// Shows the boss bar when a monster of type BOSS is clicked. The drawn value is seeded from
	/// the boss's HP ratio only when the bar was hidden. If another boss is clicked while the bar
	/// is up, the old drawn value stays, and LateUpdate only ever moves it downward.
	/// </summary>
	public void OnBossClickEvent(tagBaseEvent baseEvent)
	{
		tagMonsterBoosClick msg = baseEvent as tagMonsterBoosClick;
		if (msg != null)
		{
			if (msg.entityTarget.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
			{
				// Only monsters whose Type data value is exactly 3 (BOSS) get the boss bar. Any other
				// touched entity hides it, including other monsters.
				if (((Monster)msg.entityTarget).itfDataPropert.ToInt(eMonsterDataPropert.Type) == (int)eMonsterType.BOSS)
				{
					entityTarget = (Monster)msg.entityTarget;
					if (!m_bShowBoosBlood)
					{
						m_fBloodCutDownValue = entityTarget.itfDynPropert.ToFloat(eMonsterDynPropert.HP) / entityTarget.itfDataPropert.ToFloat(eMonsterDataPropert.HP_MAX);
					}
					m_bShowBoosBlood = true;
					// The boss name label is a child of the boss slider. Its text is the language
					// string for the monster's Name id.
					UILabel slider_desstring = GuiManager.GetComponentOnParent<UILabel>(m_uiBoosBlood.gameObject, "LabelBossName");
					if (slider_desstring != null)
					{
						slider_desstring.text = DataManager.GetSingel().GetLanguageString(entityTarget.itfDataPropert.ToInt(eMonsterDataPropert.Name));
					}
				}
				else
					m_bShowBoosBlood = false;
			}
			else
				m_bShowBoosBlood = false;
		}
	}

	/// <summary>
	/// Any destroyed BOSS-type monster clears the flag. LateUpdate hides the slider on its next
	/// run.
	/// </summary>
	public void OnBossDestroyEvent(tagBaseEvent baseEvent)
	{
		tagMonsterBoosDestroy msg = baseEvent as tagMonsterBoosDestroy;
		if (msg != null && msg.entityTarget.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
		{
			// The bar is hidden only when the destroyed monster is also of Type 3 (BOSS), whichever
			// boss it was.
			if (((Monster)msg.entityTarget).itfDataPropert.ToInt(eMonsterDataPropert.Type) == (int)eMonsterType.BOSS)
			{
				m_bShowBoosBlood = false;
			}
		}
	}


	/// <summary>
	/// Raises the dyc property change event event.
	/// </summary>
	/// <param name="baseEvent">Base event.</param>
	public void OnDycPropertyChangeEvent(tagBaseEvent baseEvent)
	{
		// The event is cast with as, and eType is then read without a null check. Registration in
		// Start ties this handler to the dynamic-property-change event only.
		tagEntityDynPropertChange msg = baseEvent as tagEntityDynPropertChange;
		// HP and HP_MAX changes both redraw the HP text and bar from the current values, not from
		// the event's old and new values. The level label is refreshed here too.
		if (msg.eType.Equals(ePlayerDynPropert.HP) || msg.eType.Equals(ePlayerDynPropert.HP_MAX))
		{
			string hp_max = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "HP_MAX");
			m_uiLabelBloodNowValue.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "HP") + "/" + hp_max;
			m_uiProgressBar.value = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "HP")) / (float)int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "HP_MAX"));
			m_uiLabelLevel.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Level");
		}
		else if (msg.eType.Equals(ePlayerDynPropert.Exp))
		{
			m_uiExpSlider.value = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Exp")) / (float)int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "ExpMax"));
			m_uiExpTip.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Exp") + "/" + EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "ExpMax");
		}
		else if (msg.eType.Equals(ePlayerDynPropert.Level))
		{
			string hp_max = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "HP_MAX");
			m_uiLabelBloodNowValue.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "HP") + "/" + hp_max;
			m_uiProgressBar.value = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "HP")) / (float)int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "HP_MAX"));
			m_uiLabelLevel.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Level");

			SkillEntitySys skillSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
			int old = (int)msg.oldVal;
			int new_level = (int)msg.newVal;

			int PlayerProfession = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Profession);

			// Walks every skill row. A skill counts as newly unlocked when its profession matches
			// the player's and its NeedLevel lies in (old, new]. Going from 9 to 11 queues skills
			// needing 10 or 11, skips those needing 9 or less, and skips those needing 12 or more.
			Dictionary<int, Property<eSkillDataPropert>> skillDic = DataManager.GetSingel().itfSkillDataPropert.GetDictionary();
			if (skillDic != null)
			{
				foreach (KeyValuePair<int, Property<eSkillDataPropert>> p in skillDic)
				{
					// Looks the row up again by its own Index field. Rows whose index finds no
					// property are skipped.
					Property<eSkillDataPropert> skillP = DataManager.GetSingel().itfSkillDataPropert.GetProperty(p.Value.ToInt(eSkillDataPropert.Index));
					if (skillP == null)
						continue;

					if (PlayerProfession != skillP.ToInt(eSkillDataPropert.NeedEntityProfession))
						continue;

					int nNeedLevel = skillP.ToInt(eSkillDataPropert.NeedLevel);
					if (nNeedLevel <= old)
						continue;

					if (nNeedLevel > old && nNeedLevel <= new_level)
					{
						int nSkillId = skillP.ToInt(eSkillDataPropert.Index);

						tagGetSkill getSkill = new tagGetSkill();
						getSkill.nSkillId = nSkillId;

						// Skills of PassiveType Passive are flagged as not active.
						// PlayeGetSkillEffict uses this flag to pick the BackgroundPass or
						// BackgroundAc background.
						if (skillP.ToInt(eSkillDataPropert.PassiveType) == (int)eSkillPassiveType.Passive)
						{
							getSkill.bAcSkill = false;
						}
						else
						{
							getSkill.bAcSkill = true;
						}

						m_ListUnlockSkillId.Add(getSkill);

						if (skillSys != null)
						{
							// Each unlocked id is also appended to the skill system's unlock list,
							// if that system exists, as well as being queued locally for the
							// popup.
							skillSys.itfListUnlockSkillId.Add(getSkill.nSkillId);
						}
					}
				}
			}

			if (m_ListUnlockSkillId.Count > 0)
			{
				// Starts the popup chain at the current cursor. The chain then advances itself
				// from tween callbacks.
				PlayeGetSkillEffict(fIndex);
			}
		}
	}

	/// <summary>
	/// Shows popup i of the unlock queue and schedules popup i+1. Once i reaches the queue length,
	/// it clears the queue and resets the cursor to 0, which ends the chain. Each popup clones
	/// m_objGotSkill, fades to alpha 1 over 6 seconds, then to 0 over 1 second, and is then
	/// destroyed. Three unlocked skills therefore take about 21 seconds.
	/// </summary>
	private void PlayeGetSkillEffict(int i)
	{
		if (i >= m_ListUnlockSkillId.Count)
		{
			m_ListUnlockSkillId.Clear();
			fIndex = 0;
			return;
		}

		// Works on a clone each time, so the m_objGotSkill template found in InitData is never
		// changed.
		GameObject objSkill = Instantiate(m_objGotSkill) as GameObject;
		if (objSkill != null)
		{
			UITexture uitexture = objSkill.GetComponent<UITexture>();
			if (uitexture == null)
				return;
			// The icon is loaded from the skill resource path using the skill's Icon value. If no
			// property is found, the clone keeps its template texture.
			Property<eSkillDataPropert> skillProperty = DataManager.GetSingel().itfSkillDataPropert.GetProperty(m_ListUnlockSkillId[i].nSkillId);
			if (skillProperty != null)
			{
				Texture texBack = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SKILL, skillProperty.ToString(eSkillDataPropert.Icon));
				uitexture.mainTexture = texBack;
			}

			UILabel name = GuiManager.GetComponentOnParent<UILabel>(objSkill, "LabelName");
			if (name != null)
			{
				name.text = "*<" + skillProperty.ToString(eSkillDataPropert.Name) + ">*";
			}

			// Both background children must exist. If either is missing, the method returns before
			// the tweens are set up, so no later popup is scheduled.
			GameObject unlockBack = GuiManager.GetPanelObj(objSkill, "BackgroundAc");
			GameObject unPassBack = GuiManager.GetPanelObj(objSkill, "BackgroundPass");
			if (unlockBack == null || unPassBack == null)
			{
				return;
			}

			if (m_ListUnlockSkillId[i].bAcSkill)
			{
				unlockBack.SetActive(true);
				unPassBack.SetActive(false);
			}
			else
			{
				unlockBack.SetActive(false);
				unPassBack.SetActive(true);
			}

			// The popup is parented under the "BR" object at local position (-608, 131, 0) with
			// unit scale. Without that parent, it stays where Instantiate placed it.
			GameObject objParentTmp = GuiManager.GetPanelObj(gameObject, "BR");
			if (objParentTmp != null)
			{
				objSkill.transform.parent = objParentTmp.transform;
				objSkill.transform.localPosition = new Vector3(-608, 131, 0);
				objSkill.transform.localScale = Vector3.one;
			}

			objSkill.SetActive(true);
		}
		TweenAlpha tweenAlpha = TweenAlpha.Begin(objSkill, 6f, 1f);
		// The fade-in's finish callback starts the fade-out. The fade-out's finish destroys the
		// popup, advances the shared cursor and recurses, so only one popup is on screen at a
		// time.
		EventDelegate.Callback onTween = () =>
		{
			TweenAlpha tweenF = TweenAlpha.Begin(objSkill, 1f, 0f);
			EventDelegate.Callback onTweenF = () =>
			{
				Destroy(objSkill);
				fIndex++;
				PlayeGetSkillEffict(fIndex);
			};
			tweenF.SetOnFinished(onTweenF);
		};
		tweenAlpha.SetOnFinished(onTween);
	}

	/// <summary>
	/// Raises the receive item creat change event event.
	/// </summary>
	/// <param name="baseEvent">Base event.</param>
	public void OnReceiveItemCreatChangeEvent(tagBaseEvent baseEvent)
	{
		tagPlayerItemCreate msg = baseEvent as tagPlayerItemCreate;
		if (msg != null && msg.playerTarget != null)
		{
			if (msg.playerTarget.itfMianPlayer)
			{
				//创建则是获得，需显示
				string desString = "[00ff00]*<28329>*:[-]";
				string itemName = string.Empty;
				if (msg.eType == eItemType.Gem)
				{
					itemName = "*<" + ((Gem)msg.itemTarget).itfDataPropert.ToString(eGemDataPropert.Name) + ">*";
					itemName = SetNameColor(itemName, (eItemQuality)((Gem)msg.itemTarget).itfDataPropert.ToInt(eGemDataPropert.Quality));
				}
				else if (msg.eType == eItemType.Equip)
				{
					itemName = "*<" + ((Equip)msg.itemTarget).itfDataPropert.ToString(eEquipDataPropert.Name) + ">*";
					itemName = SetNameColor(itemName, (eItemQuality)((Equip)msg.itemTarget).itfDataPropert.ToInt(eEquipDataPropert.Quality));
				}
				else if (msg.eType == eItemType.Goods)
				{
					itemName = "*<" + ((Goods)msg.itemTarget).itfDataPropert.ToString(eGoodsDataPropert.Name) + ">*";
					itemName = SetNameColor(itemName, (eItemQuality)((Goods)msg.itemTarget).itfDataPropert.ToInt(eGoodsDataPropert.Quality));
				}
				else if (msg.eType == eItemType.Depot)
				{
					int sid = ((Depot)msg.itemTarget).itfDynPropert.ToInt(eDepotDynPropert.Sid);
					eItemType type = ItemManager.GetItemTypeBySid(sid);
					// Only the Equip lookup is nested under the MAX check. The Gem and Goods
					// checks below run on the resolved type either way, and a MAX type matches
					// none of them.
					if (type != eItemType.MAX)
					{
						if (type == eItemType.Equip)
						{
							Property<eEquipDataPropert> data = DataManager.GetSingel().itfEquipDataPropert.GetProperty(sid);
							if (data != null)
							{
								itemName = "*<" + data.ToString(eEquipDataPropert.Name) + ">*";
								itemName = SetNameColor(itemName, (eItemQuality)data.ToInt(eEquipDataPropert.Quality));
							}
						}
					}
					if (type == eItemType.Gem)
					{
						Property<eGemDataPropert> data = DataManager.GetSingel().itfGemDataPropert.GetProperty(sid);
						if (data != null)
						{
							itemName = "*<" + data.ToString(eGemDataPropert.Name) + ">*";
							itemName = SetNameColor(itemName, (eItemQuality)data.ToInt(eGemDataPropert.Quality));
						}
					}
					if (type == eItemType.Goods)
					{
						Property<eGoodsDataPropert> data = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(sid);
						if (data != null)
						{
							itemName = "*<" + data.ToString(eGoodsDataPropert.Name) + ">*";
							itemName = SetNameColor(itemName, (eItemQuality)data.ToInt(eGoodsDataPropert.Quality));
						}
					}

				}
				desString += itemName;
				m_uiTextList.Add(desString);
			}
		}
	}//OnReceiveItemCreatChangeEvent

	/// <summary>
	/// Wraps the name in NGUI colour markup by quality, with the name itself inside square
	/// brackets. For example, Blue turns N into "[85CFE7][N][-]". Qualities other than White,
	/// Green, Blue, Purple and Unique come back unchanged.
	/// </summary>
	public string SetNameColor(string strName, eItemQuality type)
	{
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
			strName = "[F1A521][" + strName + "][-]";
		}

		return strName;
	}

	/// <summary>
	/// Raises the receive item dypropert change event event.
	/// </summary>
	/// <param name="baseEvent">Base event.</param>
	public void OnReceiveItemDypropertyChangeEvent(tagBaseEvent baseEvent)
	{
		tagEntityItemDynPropertChange msg = baseEvent as tagEntityItemDynPropertChange;
		if (msg != null && msg.entityTarget.itfMianPlayer)
		{
			string desString = "[00ff00]*<28329>*:[-]";
			string itemName = string.Empty;
			if (msg.itemType == eItemType.Gem)
			{
				itemName = "*<" + ((Gem)msg.itemTarget).itfDataPropert.ToString(eGemDataPropert.Name) + ">*";
				itemName = SetNameColor(itemName, (eItemQuality)((Gem)msg.itemTarget).itfDataPropert.ToInt(eGemDataPropert.Quality));
			}
			else if (msg.itemType == eItemType.Goods)
			{
				itemName = "*<" + ((Goods)msg.itemTarget).itfDataPropert.ToString(eGoodsDataPropert.Name) + ">*";
				itemName = SetNameColor(itemName, (eItemQuality)((Goods)msg.itemTarget).itfDataPropert.ToInt(eGoodsDataPropert.Quality));
			}

			desString += itemName;
			m_uiTextList.Add(desString);
		}
	}//OnReceiveItemDypropertyChangeEvent

	/// <summary>
	/// Raises the attack skill identifier event event.
	/// </summary>
	/// <param name="baseEvent">Base event.</param>
	public void OnAttackSkillIdEvent(tagBaseEvent baseEvent)
	{
		AttackSkillID msg = baseEvent as AttackSkillID;
		if (msg != null)
		{
			for (int i = 0; i != 4; i++)
			{
				GameObject objBtn = GuiManager.GetPanelObj(gameObject, "ButtonSkill" + i.ToString());
				if (objBtn != null)
				{
					GameObject objLight = GuiManager.GetPanelObj(objBtn, "BackgroundLight");
					if (objLight != null)
						objLight.SetActive(false);
				}
			}

			for (int i = 0; i != 4; ++i)
			{
				GameObject objBtn = GuiManager.GetPanelObj(gameObject, "ButtonSkill" + i.ToString());
				if (objBtn != null)
				{
					GameObject objLight = GuiManager.GetPanelObj(objBtn, "BackgroundLight");
					UILabel idLabel = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelId");
					if (idLabel != null && int.Parse(idLabel.text) == msg.m_iSkillID && objLight != null)
					{
						objLight.SetActive(true);
						break;
					}
				}
			}
		}
	}//OnAttackSkillIdEvent

	/// <summary>
	/// Touching a monster clears the highlight on ButtonSkill0 to ButtonSkill3. It does nothing
	/// during auto fight or when the touched entity is not a Monster.
	/// </summary>
	private void OnEntityTouchEvent(tagBaseEvent baseEvent)
	{
		if (m_bAuto)
			return;

		tagEntityTouch msg = baseEvent as tagEntityTouch;
		if (msg != null)
		{
			if (!(msg.entityTarget is Monster))
			{
				return;
			}

			if (msg.entityTarget != Global.GetSingel().itfMianPlayer)
			{
				for (int i = 0; i != 4; i++)
				{
					GameObject objBtn = GuiManager.GetPanelObj(gameObject, "ButtonSkill" + i.ToString());
					if (objBtn != null)
					{
						GameObject objLight = GuiManager.GetPanelObj(objBtn, "BackgroundLight");
						if (objLight != null)
							objLight.SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Touching the scene clears the same four highlights. It is skipped during auto fight and
	/// while the level loader reports loading.
	/// </summary>
	private void OnSenceTouchEvent(tagBaseEvent baseEvent)
	{
		if (m_bAuto)
			return;

		if (LoadLevelManager.GetSingel().itfLoading)
		{
			return;
		}
		tagSenceTouch msg = baseEvent as tagSenceTouch;
		if (msg != null)
		{
			for (int i = 0; i != 4; i++)
			{
				GameObject objBtn = GuiManager.GetPanelObj(gameObject, "ButtonSkill" + i.ToString());
				if (objBtn != null)
				{
					GameObject objLight = GuiManager.GetPanelObj(objBtn, "BackgroundLight");
					if (objLight != null)
						objLight.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Raises the s2 c_ player_ exp get event event.
	/// </summary>
	/// <param name="baseEvent">Base event.</param>
	private void S2C_Player_ExpGetCallBack(tagBaseEvent baseEvent)
	{
		tagProtoMsg eventMsg = baseEvent as tagProtoMsg;
		if (eventMsg != null)
		{
			GameMsg.MsgS2C_Player_ExpGet msg = eventMsg.GetMsg<GameMsg.MsgS2C_Player_ExpGet>();
			if (msg != null)
			{
				m_uiTextList.Add("*<28330>*:" + msg.num.ToString());
			}
		}
	}

	/// <summary>
	/// Runs after every Update. For slots 1 to 4, the icon fill is 1 - fCD / fAllCD, so fCD 3 of
	/// fAllCD 10 draws 0.7. A slot that is cooling also has its highlight forced off. A slot with
	/// no data or zero cooldown is drawn full at 1.0.
	/// </summary>
	private void LateUpdate()
	{
		if (m_skillData1 != null && m_skillData1.fCD != 0.0f && m_uiSp1 != null)
		{
			m_uiSp1.fillAmount = 1.0f - m_skillData1.fCD / m_skillData1.fAllCD;
			if (m_objBtnLight1.activeInHierarchy)
			{
				m_objBtnLight1.SetActive(false);
			}
		}
		else
		{
			m_uiSp1.fillAmount = 1.0f;
		}

		if (m_skillData2 != null && m_skillData2.fCD != 0.0f && m_uiSp2 != null)
		{
			m_uiSp2.fillAmount = 1.0f - m_skillData2.fCD / m_skillData2.fAllCD;
			if (m_objBtnLight2.activeInHierarchy)
			{
				m_objBtnLight2.SetActive(false);
			}
		}
		else
		{
			m_uiSp2.fillAmount = 1.0f;
		}

		if (m_skillData3 != null && m_skillData3.fCD != 0.0f && m_uiSp3 != null)
		{
			m_uiSp3.fillAmount = 1.0f - m_skillData3.fCD / m_skillData3.fAllCD;
			if (m_objBtnLight3.activeInHierarchy)
			{
				m_objBtnLight3.SetActive(false);
			}
		}
		else
		{
			m_uiSp3.fillAmount = 1.0f;
		}

		if (m_skillData4 != null && m_skillData4.fCD != 0.0f && m_uiSp4 != null)
		{
			m_uiSp4.fillAmount = 1.0f - m_skillData4.fCD / m_skillData4.fAllCD;
			if (m_objBtnLight4.activeInHierarchy)
			{
				m_objBtnLight4.SetActive(false);
			}
		}
		else
		{
			m_uiSp4.fillAmount = 1.0f;
		}

		#region 显示血条

		// Boss bar: the drawn value follows the real HP ratio downward by 0.005 per frame and
		// snaps onto it on the last step. Going from 1.0 to 0.5 takes 100 frames. It never moves
		// upward. The early return only skips the rest of this method, because this block is last.
		if (m_bShowBoosBlood)
		{
			if (m_uiBoosBlood == null || entityTarget == null)
			{
				return;
			}
			if (!m_uiBoosBlood.gameObject.activeSelf)
			{
				m_uiBoosBlood.gameObject.SetActive(true);
			}

			float rhs = entityTarget.itfDynPropert.ToFloat(eMonsterDynPropert.HP) / entityTarget.itfDataPropert.ToFloat(eMonsterDataPropert.HP_MAX);
			if (m_fBloodCutDownValue > rhs)
			{
				m_fBloodCutDownValue = m_fBloodCutDownValue - 0.005f;
				if (m_fBloodCutDownValue <= rhs)
				{
					m_fBloodCutDownValue = rhs;
				}
			}
			m_uiBoosBlood.value = m_fBloodCutDownValue;
		}
		else
		{
			// When the flag is clear, the slider object is hidden every frame.
			m_uiBoosBlood.gameObject.SetActive(false);
		}
		#endregion
	}

	#region 初始数据
	/// <summary>
	/// Finds widgets by child name. Most lookups run only while the field is still null, so calling
	/// this again keeps earlier references. The five skill buttons are looked up again on every
	/// call. The countdown object is reset to null and its label hidden. The auto and exit buttons
	/// start hidden when first found. The skill slots are then filled from the player's equipped
	/// skills.
	/// </summary>
	void InitData()
	{
		if (m_AutoBtn == null)
		{
			m_AutoBtn = GuiManager.GetComponentOnParent<UIButton>(gameObject, "BtnAutoFight").gameObject;
			OpenAutoBattleBtn(false);
		}

		if (m_ExitDungeonBtn == null)
		{
			m_ExitDungeonBtn = GuiManager.GetComponentOnParent<UIButton>(gameObject, "BtnExit").gameObject;
			OpenExitDugeonBtn(false);
		}

		// The fight and cancel sprites are looked up under the auto button, so m_AutoBtn must be
		// set before these lines run.
		if (m_AutoFightDesc == null)
			m_AutoFightDesc = GuiManager.GetComponentOnParent<UILabel>(gameObject, "desc");
		if (m_AutoFightBack == null)
			m_AutoFightBack = GuiManager.GetComponentOnParent<UISprite>(m_AutoBtn, "FightBack");
		if (m_CancleFightBack == null)
			m_CancleFightBack = GuiManager.GetComponentOnParent<UISprite>(m_AutoBtn, "CancleBack");

		if (m_uiBoosBlood == null)
		{
			m_uiBoosBlood = GuiManager.GetComponentOnParent<UISlider>(gameObject, "BossBloodInfor");
		}

		if (m_objButtonHeadInfor == null)
		{
			m_objButtonHeadInfor = GuiManager.GetPanelObj(gameObject, "ButtonHeadInfor");
		}

		if (m_uiProgressBar == null)
		{
			m_uiProgressBar = GuiManager.GetComponentOnParent<UISlider>(m_objButtonHeadInfor, "Progress Bar");
		}

		if (m_uiPlayerBloodBar == null)
		{
			m_uiPlayerBloodBar = GuiManager.GetComponentOnParent<UISprite>(m_uiProgressBar.gameObject, "Foreground");
		}

		if (m_uiLabelBloodNowValue == null)
		{
			m_uiLabelBloodNowValue = GuiManager.GetComponentOnParent<UILabel>(m_objButtonHeadInfor, "LabelBloodNowValue");
		}

		if (m_uiExpSlider == null)
		{
			m_uiExpSlider = GuiManager.GetComponentOnParent<UISlider>(gameObject, "ExpProgress Bar");
		}

		if (m_uiLabelLevel == null)
		{
			m_uiLabelLevel = GuiManager.GetComponentOnParent<UILabel>(m_objButtonHeadInfor, "LabelLevel");
		}

		if (m_uiName == null)
		{
			m_uiName = GuiManager.GetComponentOnParent<UILabel>(m_objButtonHeadInfor, "LabelName");
		}

		if (m_uiExpTip == null)
		{
			m_uiExpTip = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelExpTip");
		}
		if (uilevelTip == null)
		{
			uilevelTip = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelevelTip");
		}

		// Dropping the countdown object makes StartCoutDown build a fresh one the next time it is
		// called.
		m_CountDown = null;
		if (m_uiCountDown == null)
		{
			m_uiCountDown = GuiManager.GetComponentOnParent<UILabel>(gameObject, "CountDown");
			if (m_uiCountDown != null) m_uiCountDown.enabled = false;
		}

		if (null == m_objGotSkill)
		{
			m_objGotSkill = GuiManager.GetPanelObj(gameObject, "ButtonSkillGet");
		}

		if (uiPic == null)
		{
			uiPic = GuiManager.GetComponentOnParent<UISprite>(m_objButtonHeadInfor, "SpriteHeadPic");
		}



		m_objBtn0 = GuiManager.GetPanelObj(gameObject, "ButtonSkill0");
		if (m_objBtn0 != null)
		{
			m_uiSp0 = GuiManager.GetComponentOnParent<UITexture>(m_objBtn0, "SkillPic");
			m_uiSkillId0 = GuiManager.GetComponentOnParent<UILabel>(m_objBtn0, "LabelId");
			m_objBtnLight0 = GuiManager.GetPanelObj(m_objBtn0, "BackgroundLight");
		}

		m_objBtn1 = GuiManager.GetPanelObj(gameObject, "ButtonSkill1");
		if (m_objBtn1 != null)
		{
			m_uiSp1 = GuiManager.GetComponentOnParent<UITexture>(m_objBtn1, "SkillPic");
			m_uiSkillId1 = GuiManager.GetComponentOnParent<UILabel>(m_objBtn1, "LabelId");
			m_objBtnLight1 = GuiManager.GetPanelObj(m_objBtn1, "BackgroundLight");
		}

		m_objBtn2 = GuiManager.GetPanelObj(gameObject, "ButtonSkill2");
		if (m_objBtn2 != null)
		{
			m_uiSp2 = GuiManager.GetComponentOnParent<UITexture>(m_objBtn2, "SkillPic");
			m_uiSkillId2 = GuiManager.GetComponentOnParent<UILabel>(m_objBtn2, "LabelId");
			m_objBtnLight2 = GuiManager.GetPanelObj(m_objBtn2, "BackgroundLight");
		}

		m_objBtn3 = GuiManager.GetPanelObj(gameObject, "ButtonSkill3");
		if (m_objBtn3 != null)
		{
			m_uiSp3 = GuiManager.GetComponentOnParent<UITexture>(m_objBtn3, "SkillPic");
			m_uiSkillId3 = GuiManager.GetComponentOnParent<UILabel>(m_objBtn3, "LabelId");
			m_objBtnLight3 = GuiManager.GetPanelObj(m_objBtn3, "BackgroundLight");
		}

		m_objBtn4 = GuiManager.GetPanelObj(gameObject, "ButtonSkill4");
		if (m_objBtn4 != null)
		{
			m_uiSp4 = GuiManager.GetComponentOnParent<UITexture>(m_objBtn4, "SkillPic");
			m_uiSkillId4 = GuiManager.GetComponentOnParent<UILabel>(m_objBtn4, "LabelId");
			m_objBtnLight4 = GuiManager.GetPanelObj(m_objBtn4, "BackgroundLight");
		}

		if (m_objOutBattleMenuePanel == null)
		{
			m_objOutBattleMenuePanel = GuiManager.GetPanelObj(gameObject, "OutBattleMenue");
		}

		if (m_objGotInforPanel == null)
		{
			m_objGotInforPanel = GuiManager.GetPanelObj(gameObject, "GotInforWindown");
		}

		if (m_uiTextList == null)
		{
			m_uiTextList = GuiManager.GetComponentOnParent<UITextList>(m_objGotInforPanel, "ScrollArea");
		}

		// Slot 0 is always shown with the FlatCut icon. Slots 1 to 4 are hidden when
		// GetInitiativeSkill returns null for their position, and their id label is set to "0".
		// Otherwise they are shown with the skill's icon and id.
		if (Global.GetSingel().itfMianPlayer != null)
		{
			SkillEntitySys skillEntitySys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
			if (skillEntitySys != null)
			{
				int simpleSkillId = skillEntitySys.GetActiveSkillId(eSkillPosType.FlatCut);
				int initiativeSkillId1 = skillEntitySys.GetActiveSkillId(eSkillPosType.Initiative1);
				int initiativeSkillId2 = skillEntitySys.GetActiveSkillId(eSkillPosType.Initiative2);
				int initiativeSkillId3 = skillEntitySys.GetActiveSkillId(eSkillPosType.Initiative3);
				int superSkillId = skillEntitySys.GetActiveSkillId(eSkillPosType.SuperSkill);

				m_skillData1 = skillEntitySys.GetInitiativeSkill(initiativeSkillId1);
				m_skillData2 = skillEntitySys.GetInitiativeSkill(initiativeSkillId2);
				m_skillData3 = skillEntitySys.GetInitiativeSkill(initiativeSkillId3);
				m_skillData4 = skillEntitySys.GetInitiativeSkill(superSkillId);

				m_objBtn0.SetActive(true);
				Property<eSkillDataPropert> propertyS0 = DataManager.GetSingel().itfSkillDataPropert.GetProperty(simpleSkillId);
				if (propertyS0 != null)
				{
					Texture textureS0 = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SKILL, propertyS0.ToString(eSkillDataPropert.Icon));
					m_uiSp0.mainTexture = textureS0;
					m_uiSkillId0.text = simpleSkillId.ToString();
				}

				// The "0" label keeps OnAttackSkillIdEvent's int.Parse valid for an empty slot,
				// and it cannot equal a real skill id unless a skill has id 0.
				if (m_skillData1 == null)
				{
					m_objBtn1.SetActive(false);
					m_uiSkillId1.text = "0";
				}
				else
				{
					m_objBtn1.SetActive(true);
					Property<eSkillDataPropert> propertyS1 = DataManager.GetSingel().itfSkillDataPropert.GetProperty(initiativeSkillId1);
					if (propertyS1 != null)
					{
						Texture textureS1 = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SKILL, propertyS1.ToString(eSkillDataPropert.Icon));
						m_uiSp1.mainTexture = textureS1;
						m_uiSkillId1.text = initiativeSkillId1.ToString();
					}
				}

				if (m_skillData2 == null)
				{
					m_objBtn2.SetActive(false);
					m_uiSkillId2.text = "0";
				}
				else
				{
					m_objBtn2.SetActive(true);
					Property<eSkillDataPropert> propertyS2 = DataManager.GetSingel().itfSkillDataPropert.GetProperty(initiativeSkillId2);
					if (propertyS2 != null)
					{
						Texture textureS2 = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SKILL, propertyS2.ToString(eSkillDataPropert.Icon));
						m_uiSp2.mainTexture = textureS2;
						m_uiSkillId2.text = initiativeSkillId2.ToString();
					}
				}

				if (m_skillData3 == null)
				{
					m_objBtn3.SetActive(false);
					m_uiSkillId3.text = "0";
				}
				else
				{
					m_objBtn3.SetActive(true);
					Property<eSkillDataPropert> propertyS3 = DataManager.GetSingel().itfSkillDataPropert.GetProperty(initiativeSkillId3);
					if (propertyS3 != null)
					{
						Texture textureS3 = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SKILL, propertyS3.ToString(eSkillDataPropert.Icon));
						m_uiSp3.mainTexture = textureS3;
						m_uiSkillId3.text = initiativeSkillId3.ToString();
					}
				}

				if (m_skillData4 == null)
				{
					m_objBtn4.SetActive(false);
					m_uiSkillId4.text = "0";
				}
				else
				{
					m_objBtn4.SetActive(true);
					Property<eSkillDataPropert> propertyS4 = DataManager.GetSingel().itfSkillDataPropert.GetProperty(superSkillId);
					if (propertyS4 != null)
					{
						Texture textureS4 = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SKILL, propertyS4.ToString(eSkillDataPropert.Icon));
						m_uiSp4.mainTexture = textureS4;
						m_uiSkillId4.text = superSkillId.ToString();
					}
				}
			}
		}

		// The AI system is taken from the main player without a null check, unlike the skill block
		// above.
		if (m_sysUserAttack == null)
		{
			m_sysUserAttack = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as PlayerAISys;
		}
	}
	#endregion

	void OnMenueButtonClick()
	{

	}

	/// <summary>
	/// ButtonSkill0 to ButtonSkill4 map slots 0 to 4 to FlatCut, Initiative1 to Initiative3 and
	/// SuperSkill, the same order InitData uses to fill the slots. Each one only sets the AI's
	/// skill position, and does nothing if the AI system was not found.
	/// </summary>
	public void ButtonSkill0()
	{
		if (m_sysUserAttack != null)
		{
			m_sysUserAttack.itfSkillPos = eSkillPosType.FlatCut;
		}
	}//ButtonSkill0

	public void ButtonSkill1()
	{
		if (m_sysUserAttack != null)
		{
			m_sysUserAttack.itfSkillPos = eSkillPosType.Initiative1;
		}
	}//ButtonSkill1

	public void ButtonSkill2()
	{
		if (m_sysUserAttack != null)
		{
			m_sysUserAttack.itfSkillPos = eSkillPosType.Initiative2;
		}
	}//ButtonSkill2

	public void ButtonSkill3()
	{
		if (m_sysUserAttack != null)
		{
			m_sysUserAttack.itfSkillPos = eSkillPosType.Initiative3;
		}
	}//ButtonSkill3

	public void ButtonSkill4()
	{
		if (m_sysUserAttack != null)
		{
			m_sysUserAttack.itfSkillPos = eSkillPosType.SuperSkill;
		}
	}//ButtonSkill4

	/// <summary>
	/// Shows the current level's name from the chapter-select system's current level id, then hides
	/// the tip on PVP, Defense and Demon maps. PVP also hides slot 4, the SuperSkill button.
	/// Without the chapter-select system, it returns before touching the tip.
	/// </summary>
	public void SetLevelTip()
	{
		SelectChapterEntitySys selectSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_SELECT_CHAPTER) as SelectChapterEntitySys;
		if (selectSys == null)
		{
			return;
		}
		Property<eLevelSelectDataPropert> dataPptStr = DataManager.GetSingel().itfeLevelSelectDataPropert.GetProperty(selectSys.itfNowPlayLevelId);
		if (dataPptStr != null)
		{
			uilevelTip.text = "*<" + dataPptStr.ToString(eLevelSelectDataPropert.Lv_NameID) + ">*";
		}

		uilevelTip.transform.gameObject.SetActive(true);

		MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
		if (mapSys != null)
		{
			BaseMap baseMap = mapSys.itfMap;
			if (baseMap != null)
			{
				switch (baseMap.m_eMapType)
				{
					case MapType.PVP:
						uilevelTip.transform.gameObject.SetActive(false);
						m_objBtn4.SetActive(false);
						break;

					case MapType.Defense:
						uilevelTip.transform.gameObject.SetActive(false);
						break;

					case MapType.Demon:
						uilevelTip.transform.gameObject.SetActive(false);
						break;
				}
			}
		}
	}//SetLevelTip

	#region 头像点击
	/// <summary>
	/// A head click takes a screenshot, but only while the player is inside a dungeon.
	/// </summary>
	public void OnHeadClick()
	{
		if (Global.GetSingel().IsEnterInDungeon())
		{
			Global.GetSingel().ScreenShot();
		}
	}
	#endregion

	#region 二级按钮 ，点出菜单，返回玩家主界面，设置，返回主城，退出当前副本
	/// <summary>
	/// Opens the exit menu and picks which of its buttons are usable. The default is all four:
	/// GoOn, Setting, Major and Select. Later checks overwrite earlier ones: activity type, then
	/// PVP, then Guild map. For example, a Boss activity during PVP ends with GoOn|Setting = 3, and
	/// a Guild map always ends with 7. With no map system, the menu opens but the buttons keep the
	/// previous flags.
	/// </summary>
	public void OnOutBtnClick()
	{
		m_objOutBattleMenuePanel.SetActive(true);

		MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
		if (mapSys == null)
		{
			return;
		}

		m_eBtnFlag = BtnSwitch.GoOn | BtnSwitch.Setting | BtnSwitch.Major | BtnSwitch.Select;

		ActivityDungeonSys activDunSys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
		if (activDunSys != null)
		{
			switch (activDunSys.itfActivity)
			{
				case ActivityDungeonSys.ActivityIn.None:
					break;
				case ActivityDungeonSys.ActivityIn.Demon:
				case ActivityDungeonSys.ActivityIn.Defense:
				case ActivityDungeonSys.ActivityIn.Hero:
					m_eBtnFlag = BtnSwitch.GoOn | BtnSwitch.Setting | BtnSwitch.Major;
					break;
				case ActivityDungeonSys.ActivityIn.Boss:
					m_eBtnFlag = BtnSwitch.GoOn;
					break;
				default:
					break;
			}
		}

		PVPSys pvp = Global.GetSingel().GetSys(GlobalSys.PVP) as PVPSys;
		if (pvp != null)
		{
			if (pvp.m_bPVPING)
			{
				m_eBtnFlag = BtnSwitch.GoOn | BtnSwitch.Setting;
			}
		}

		MapSys PlayerMap = (MapSys)Global.GetSingel().GetSys(GlobalSys.Map);
		if (PlayerMap != null)
		{
			BaseMap gMap = PlayerMap.itfMap;
			if (gMap != null && gMap.m_eMapType.Equals(MapType.Guild))
			{
				m_eBtnFlag = BtnSwitch.GoOn | BtnSwitch.Setting | BtnSwitch.Major;
			}
		}

		SettingsSecondUI(m_eBtnFlag);

	}//OnOutBtnClick

	/// <summary>
	/// Closes the exit menu and does nothing else.
	/// </summary>
	public void OnGoOnBtnClick()
	{
		m_objOutBattleMenuePanel.SetActive(false);
	}//OnGoOnBtnClick

	/// <summary>
	/// Closes the exit menu and opens SettingPanel, marked as opened from battle so it knows its
	/// source. Only when that panel object was obtained does it call ShowPanelObj for BattlePanel
	/// with a false second argument.
	/// </summary>
	public void OnSettingBtnClick()
	{
		m_objOutBattleMenuePanel.SetActive(false);
		GameObject panelObject = GuiManager.GetSingel().ShowPanelObj("SettingPanel", true, false, false);
		if (panelObject != null)
		{
			SettingPanel p = panelObject.GetComponent<SettingPanel>();
			if (p != null)
			{
				p.itfSourceOpenPanelType = eSourceOpenPanelType.E_Battle;
			}
			GuiManager.GetSingel().ShowPanelObj("BattlePanel", false, false, true);
		}
	}//OnSettingBtnClick

	/// <summary>
	/// Sets the map system's exit type to E_HOME first, then picks one exit path. A Guild map calls
	/// FailExit. Demon, Defense and Hero activities call their own exit, with Hero passing its
	/// current damage. Anything else, including a Boss activity or no activity, sends
	/// C2S_Region_Exit to the server.
	/// </summary>
	public void OnGoHomeBtnClick()
	{
		MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
		if (mapSys == null)
		{
			return;
		}

		mapSys.itfExitType = eExitType.E_HOME;
		if (Global.GetSingel().GetSys(GlobalSys.Map) is MapSys)
		{
			MapSys map = (MapSys)Global.GetSingel().GetSys(GlobalSys.Map);

			if (map != null)
			{
				BaseMap gMap = map.itfMap;
				if (gMap != null && gMap.m_eMapType.Equals(MapType.Guild))
				{
					GuildMap guildMap = gMap as GuildMap;
					if (guildMap != null)
					{
						guildMap.FailExit();
					}
					return;
				}
			}
		}

		ActivityDungeonSys activityDungeonSys = (ActivityDungeonSys)Global.GetSingel().GetSys(GlobalSys.ActivityDungeon);
		if (activityDungeonSys != null)
		{
			switch (activityDungeonSys.itfActivity)
			{
				case ActivityDungeonSys.ActivityIn.Demon:
					activityDungeonSys.DemonExit();
					return;

				case ActivityDungeonSys.ActivityIn.Defense:
					activityDungeonSys.DefenseExit();
					return;

				case ActivityDungeonSys.ActivityIn.Hero:
					activityDungeonSys.HeroExit(activityDungeonSys.itfHeroCurDamage);
					return;
			}
		}

		GameMsg.MsgC2S_Region_Exit exitMsg = new GameMsg.MsgC2S_Region_Exit();
		MsgManager.GetSingel().SendMessage(eMsgType.C2S_Region_Exit, exitMsg);
	}//OnGoHomeBtnClick

	/// <summary>
	/// Sets the exit type to E_CHAPTER and sends C2S_Region_Exit straight away, without the guild
	/// or activity checks that OnGoHomeBtnClick makes.
	/// </summary>
	public void OnGoChapterBtnClick()
	{
		MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
		if (mapSys == null)
		{
			return;
		}

		mapSys.itfExitType = eExitType.E_CHAPTER;
		GameMsg.MsgC2S_Region_Exit exitMsg = new GameMsg.MsgC2S_Region_Exit();
		MsgManager.GetSingel().SendMessage(eMsgType.C2S_Region_Exit, exitMsg);
	}//OnGoChapterBtnClick


	/// <summary>
	/// Each value is its own power of two, so several can be combined with | into one set and
	/// tested with &amp;.
	/// </summary>
	public enum BtnSwitch
	{
		Unknow = 0x0,
		GoOn = 0x1,
		Setting = 0x2,
		Major = 0x4,
		Select = 0x8
	}

	/// <summary>
	/// Turns one menu button on or off. The bit test (flag &amp; swit) == swit gives, for example,
	/// flag 7 with Select (8): 7 &amp; 8 = 0, so the button is off. The BoxCollider on the UIButton
	/// of the sprite's parent is enabled to match. Sprite names change only when both the sprite
	/// and that parent button exist, with the "goon" sprite using the green names.
	/// </summary>
	private void SetBtn(BtnSwitch flag, BtnSwitch swit, GameObject go, UISprite sp)
	{
		bool bSwitch = true;
		if ((flag & swit) == swit)
		{
			bSwitch = true;
		}
		else
		{
			bSwitch = false;
		}

		UIButton btn = null;
		if (go.transform.parent != null)
		{
			btn = go.transform.parent.GetComponent<UIButton>();
			if (btn != null)
			{
				BoxCollider box = btn.GetComponent<BoxCollider>();
				if (box != null)
				{
					box.enabled = bSwitch;
				}
			}
		}

		if (sp != null && btn != null)
		{
			if (bSwitch)
			{
				if (sp.gameObject.name.CompareTo("goon") == 0)
				{
					sp.spriteName = m_szGoOnOpne;
					btn.normalSprite = m_szGoOnOpne;
				}
				else
				{
					sp.spriteName = m_szOpne;
					btn.normalSprite = m_szOpne;
				}

			}
			else
			{
				if (sp.gameObject.name.CompareTo("goon") == 0)
				{
					sp.spriteName = m_szGoOnOff;
					btn.normalSprite = m_szGoOnOff;
				}
				else
				{
					sp.spriteName = m_szOff;
					btn.normalSprite = m_szOff;
				}
			}
		}
	}

	/// <summary>
	/// Finds "Center/OutBattleMenue" under this panel and applies the flag set to each child
	/// UISprite named goon, setting, major or select. Other sprites are left alone.
	/// GetComponentsInChildren without arguments skips inactive children.
	/// </summary>
	public void SettingsSecondUI(BtnSwitch flag)
	{
		Transform tran = transform.gameObject.transform.Find("Center/OutBattleMenue");

		if (tran != null)
		{
			UISprite[] uiSPs = tran.GetComponentsInChildren<UISprite>();
			foreach (var VARIABLE in uiSPs)
			{
				switch (VARIABLE.name)
				{
					case "goon":
						SetBtn(flag, BtnSwitch.GoOn, VARIABLE.gameObject, VARIABLE);
						break;
					case "setting":
						SetBtn(flag, BtnSwitch.Setting, VARIABLE.gameObject, VARIABLE);
						break;
					case "major":
						SetBtn(flag, BtnSwitch.Major, VARIABLE.gameObject, VARIABLE);
						break;
					case "select":
						SetBtn(flag, BtnSwitch.Select, VARIABLE.gameObject, VARIABLE);
						break;
				}
			}
		}
	}

	#endregion

	#region 自动战斗
	/// <summary>
	/// Toggles auto fight. The caption, caption position and the two sprites are chosen from the
	/// value before the toggle, so they show the state being switched to: off to on shows the
	/// cancel sprite. The flag itself flips, and is passed to the AI, only when the player AI
	/// system is found.
	/// </summary>
	public void AutoFight()
	{
		if (Global.GetSingel().itfMianPlayer != null)
		{
			if (m_AutoFightDesc != null)
				m_AutoFightDesc.text = m_bAuto ? "*<28529>*" : "*<28530>*";

			if (m_bAuto)
			{
				m_AutoFightDesc.transform.localPosition = Vector3.zero;
			}
			else
			{
				m_AutoFightDesc.transform.localPosition = new Vector3(-2.85f, 0, 0);
			}

			m_AutoFightBack.gameObject.SetActive(m_bAuto);
			m_CancleFightBack.gameObject.SetActive(!m_bAuto);

			PlayerAISys player = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as PlayerAISys;
			if (player != null)
			{
				m_bAuto = !m_bAuto;
				player.itfAuto = m_bAuto;
			}
		}
	}
	#endregion

	#region 返回
	/// <summary>
	/// Opens BattleEndPanel with empty content, then calls ShowPanelObj with this panel's own
	/// object name and a false second argument.
	/// </summary>
	public void BackTo()
	{
		GameObject objPanel = GuiManager.GetSingel().ShowPanelObj("BattleEndPanel", true);

		if (objPanel)
		{
			BattleEndPanel pBEP = objPanel.GetComponentInChildren<BattleEndPanel>();
			if (pBEP != null)
			{
				pBEP.SettingContent(string.Empty);
			}
		}

		GuiManager.GetSingel().ShowPanelObj(gameObject.name, false, true, true);
	}
	#endregion

	/// <summary>
	/// Does nothing until InitData has found the auto-fight button.
	/// </summary>
	public void OpenAutoBattleBtn(bool flag)
	{
		if (m_AutoBtn != null)
			m_AutoBtn.SetActive(flag);
	}
	/// <summary>
	/// Looks up the exit button itself if InitData has not yet set the field.
	/// </summary>
	public void OpenExitDugeonBtn(bool flag)
	{
		if (m_ExitDungeonBtn == null)
			m_ExitDungeonBtn = GuiManager.GetComponentOnParent<UIButton>(gameObject, "BtnExit").gameObject;
		if (m_ExitDungeonBtn != null)
			m_ExitDungeonBtn.SetActive(flag);
	}//OpenExitDugeonBtn

	/// <summary>
	/// 进入倒计时
	/// </summary>
	/// <param name="count"></param>
	public void StartCoutDown(float count, float step, BattlePanel.CountDownCallBack call_back)
	{
		EndCountDown = call_back;

		if (m_CountDown == null)
		{
			m_CountDown = new CountDown();
		}
		if (m_CountDown != null)
		{
			m_CountDown.InitData(count, step);
			m_CountDown.BeginCountDown(UpdateCountDown);
		}
		if (m_uiCountDown == null)
		{
			m_uiCountDown = GuiManager.GetComponentOnParent<UILabel>(gameObject, "CountDown");
		}
		if (m_uiCountDown != null)
		{
			m_uiCountDown.enabled = true;
		}
	}

	/// <summary>
	/// Shows each non-negative tick as float text, so 3 prints "3" and 2.5 prints "2.5". On the
	/// first negative tick, the label is hidden and the stored callback runs once and is then set
	/// to null, so later negative ticks do nothing.
	/// </summary>
	private void UpdateCountDown(float times, string guid)
	{
		if (m_uiCountDown != null)
		{
			if (times >= 0)
			{
				m_uiCountDown.text = times.ToString();
			}

			if (times < 0 && EndCountDown != null)
			{
				m_uiCountDown.enabled = false;
				EndCountDown();
				EndCountDown = null;
			}
		}
	}

	#region 复活
	/// <summary>
	/// Asks to revive a helper, only on Dungeon, Demon and Defense maps. The helper's row name is
	/// stored for the callback, and the revive price is formatted into the localised message with
	/// string.Format before a yes/no box is shown.
	/// </summary>
	public void RebirthHelper(GameObject helper)
	{
		MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
		if (mapSys != null && mapSys.itfMap != null)
		{
			if (mapSys.itfMap.m_eMapType == MapType.Dungeon || mapSys.itfMap.m_eMapType == MapType.Demon || mapSys.itfMap.m_eMapType == MapType.Defense)
			{
				MemberSys sys = Global.GetSingel().GetSys(GlobalSys.Member) as MemberSys;
				if (sys != null)
				{
					m_strReLiveId = helper.name;
					string message = "*<28618>*";

					DataManager.GetSingel().AdaptationLabelLanguage(ref message);
					message = string.Format(message, sys.itfReLivePrice);

					MessageBoxPanel.GetSingel().Pop(message, eMessageBoxStly.YES_OR_NO, OnMessageReLiveCallback, null, null, "*<28129>*", "*<28039>*");
				}
			}
		}
	}

	/// <summary>
	/// Raises the message relive callback event.
	/// </summary>
	/// <param name="baseEvent">Base event.</param>
	private void OnMessageReLiveCallback(tagBaseEvent baseEvent)
	{
		MemberSys sys = Global.GetSingel().GetSys(GlobalSys.Member) as MemberSys;
		if (sys != null && !string.IsNullOrEmpty(m_strReLiveId))
		{
			sys.ReLiveHelper(m_strReLiveId);
			m_strReLiveId = null;
		}
	}
	#endregion

	#region 助战玩家信息
	/// <summary>
	/// Builds one grid row per current helper by cloning the HelperItem template, filling it,
	/// naming it and parenting it to the grid at unit scale. The change handler is added even when
	/// there are no helpers. OnDestroy removes it.
	/// </summary>
	public void InitHelperInfos()
	{
		MemberSys sys = Global.GetSingel().GetSys(GlobalSys.Member) as MemberSys;
		if (sys != null)
		{
			UIGrid grid = GuiManager.GetComponentOnParent<UIGrid>(gameObject, "HelpeiesGrid");
			GameObject item = GuiManager.GetPanelObj(gameObject, "HelperItem");

			List<tagHelperInfo> helpers = sys.itfCurHelpList;

			if (helpers != null && grid != null && item != null)
			{
				for (int i = 0; i < helpers.Count; i++)
				{
					GameObject go = Instantiate(item) as GameObject;
					tagHelperInfo info = helpers[i];

					if (go != null && info != null)
					{
						go.gameObject.SetActive(true);
						RefreshHelperInfo(info, go);
						// Helper rows are named by the part of the guid before "&", and
						// OnHelperChanged finds rows by that name. Two helpers with the same
						// prefix collide. A helper dead at init has no guid and keeps the
						// template's name.
						if (info.guid != null)
							go.name = info.guid.Split("&".ToCharArray())[0];

						go.transform.parent = grid.transform;
						go.transform.localScale = Vector3.one;
					}
				}
			}
			sys.OnCacheHelperInfoChanged += OnHelperChanged;
			// Reposition lays out the rows just added to the grid.
			grid.Reposition();
		}
	}

	/// <summary>
	/// Refreshes a helper's row when its cached info changes. The row is found by the part of the
	/// guid before "&amp;". A helper with no guid, or with no row of that name, is skipped.
	/// </summary>
	private void OnHelperChanged(tagHelperInfo helpInfo)
	{
		if (helpInfo != null && helpInfo.guid != null)
		{
			GameObject helpObj = GuiManager.GetPanelObj(gameObject, helpInfo.guid.Split("&".ToCharArray())[0]);
			if (helpObj != null)
			{
				RefreshHelperInfo(helpInfo, helpObj);
			}
		}
	}

	//每项属性是固定的
	private void RefreshHelperInfo(tagHelperInfo info, GameObject target)
	{
		UISprite headPic = GuiManager.GetComponentOnParent<UISprite>(target, "SpriteHeadPic");
		UILabel level = GuiManager.GetComponentOnParent<UILabel>(target, "LabelLevel");
		UILabel helpName = GuiManager.GetComponentOnParent<UILabel>(target, "LabelHelperName");
		UISlider progress = GuiManager.GetComponentOnParent<UISlider>(target, "BloodInfor");
		GameObject lockObj = GuiManager.GetPanelObj(target, "SpriteLock");


		if (headPic != null && level != null && helpName != null && progress != null && lockObj != null)
		{
			headPic.spriteName = info.headPic;
			level.text = info.level;
			helpName.text = info.name;
			helpName.color = info.mainColor;
			progress.value = info.curHp / info.maxHp;

			lockObj.SetActive(info.curHp <= 0);
		}
	}
	#endregion

	#region 助战相关逻辑
	/// <summary>
	/// Adds up damage per participant, only on Dungeon maps. Damage from the main player goes to
	/// itfMainPlayerOutData. Damage from another player or an NPC goes to that helper's nOutData.
	/// Damage from a monster to the main player goes to itfMainPlayerHurtData, and to a helper goes
	/// to that helper's nHurtData. Events that match no helper are dropped.
	/// </summary>
	private void OnEntityAttack(tagBaseEvent baseEvent)
	{
		if (baseEvent != null)
		{
			tagEventAttack msg = baseEvent as tagEventAttack;
			if (msg != null)
			{
				MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
				if (mapSys != null)
				{
					BaseMap map = mapSys.itfMap;
					if (map != null && map.m_eMapType == MapType.Dungeon)
					{
						MemberSys sys = Global.GetSingel().GetSys(GlobalSys.Member) as MemberSys;
						if (sys == null)
						{
							return;
						}
						if (msg.srcEntity is Player)
						{
							// Players are compared by their GUID strings. CompareTo returning 0
							// means the two are equal.
							if (((Player)msg.srcEntity).itfDynPropert.ToString(ePlayerDynPropert.GUID).CompareTo(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID)) == 0)
							{
								sys.itfMainPlayerOutData += msg.nVal;
							}
							else
							{
								// A helper matches when the part of its guid before "&" equals the
								// entity's GUID. A guid of "abc&1" matches entity "abc", and a
								// guid with no "&" must match in full.
								tagHelperInfo info = sys.itfCurHelpList.Find(delegate (tagHelperInfo child)
								{
									if (child.guid != null && child.guid.Split("&".ToCharArray())[0].CompareTo(((Player)msg.srcEntity).itfDynPropert.ToString(ePlayerDynPropert.GUID)) == 0)
										return true;
									return false;
								});
								if (info != null)
								{
									info.nOutData += msg.nVal;
								}
							}
						}
						else if (msg.srcEntity is NPC)
						{
							string uiname = ((NPC)msg.srcEntity).itfDynPropert.ToString(eNpcDynPropert.GUID);
							List<tagHelperInfo> infos = sys.itfCurHelpList;
							tagHelperInfo info = infos.Find(delegate (tagHelperInfo child)
							{
								if (child.guid != null && child.guid.Split("&".ToCharArray())[0].CompareTo(((NPC)msg.srcEntity).itfDynPropert.ToString(eNpcDynPropert.GUID)) == 0)
									return true;
								return false;
							});
							if (info != null)
							{
								info.nOutData += msg.nVal;
							}
						}
						else if (msg.srcEntity is Monster)
						{
							if (msg.desEntity is Player)
							{
								if (((Player)msg.desEntity).itfDynPropert.ToString(ePlayerDynPropert.GUID).CompareTo(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID)) == 0)
								{
									sys.itfMainPlayerHurtData += msg.nVal;
								}
								else
								{
									tagHelperInfo info = sys.itfCurHelpList.Find(delegate (tagHelperInfo child)
									{
										if (child.guid != null && child.guid.Split("&".ToCharArray())[0].CompareTo(((Player)msg.desEntity).itfDynPropert.ToString(ePlayerDynPropert.GUID)) == 0)
											return true;
										return false;
									});
									if (info != null)
									{
										info.nHurtData += msg.nVal;
									}
								}
							}
							else if (msg.desEntity is NPC)
							{
								tagHelperInfo info = sys.itfCurHelpList.Find(delegate (tagHelperInfo child)
								{
									if (child.guid != null && child.guid.Split("&".ToCharArray())[0].CompareTo(((NPC)msg.desEntity).itfDynPropert.ToString(eNpcDynPropert.GUID)) == 0)
										return true;
									return false;
								});
								if (info != null)
								{
									info.nHurtData += msg.nVal;
								}
							}
						}
					}
				}
			}
		}
	}
	#endregion

	/// <summary>
	/// Signature for the callback that StartCoutDown stores in EndCountDown and that
	/// UpdateCountDown invokes once.
	/// </summary>
	public delegate void CountDownCallBack();
}
