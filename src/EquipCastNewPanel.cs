/*
 * Drives the equipment refining panel. The player picks a piece of equipment from a list and moves
 * to a refine view. There they choose other equipment as materials, see a predicted refine level,
 * gold cost and progress bar, and confirm to send the refine request through castSys. The choose,
 * refine and material views are switched by the button handlers, and all of them share the target
 * guid and material guid list kept on castSys. UpdateCastEquipInfor must run before materials are
 * added: it resets nMaterialsExp to the experience the target already holds, and
 * OnMateralisCastEquipUpdateInfor then adds or subtracts each material on top of that total. The
 * lower half renders an equipment tooltip (header, main, gem, random, transform and combat
 * sections) into whichever property panel it is given.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using AnyPlay;
/// <summary>
/// 淬化面板类
/// </summary>

public class EquipCastNewPanel : BasePanel {
	#region 数据成员变量
	private Color NONE = new Color(1f,1f,1f);						// 默认颜色
	private Color WHITE = new Color(0.184f,0.125f,0.094f);			// 白色
	private Color Name_GREEN = new Color(0.0f, 0.471f, 0.247f);	// 绿色
	private Color Name_BLUE = new Color(0.0f, 0.443f, 0.808f);		// 蓝色
	private Color Name_PURPLE = new Color(0.38f, 0.153f, 0.62f);	// 紫色
	private Color Name_GOLD = new Color(0.953f, 0.282f, 0.004f);	// 金色
	/// <summary>
	/// Hard cap on the predicted refine level in the forecast loop. It applies alongside each
	/// item's own CastLvMax, and whichever of the two is reached first stops the loop.
	/// </summary>
	private const int EQUIP_CAST_MAX_LV = 60;

	/// <summary>
	/// Resource bar: the parent object and the four labels that RefreshRolePropertyInfor fills.
	/// </summary>
	private GameObject m_objObjPropertyInfor = null;
	private UILabel uiGold = null;
	private UILabel uiDiamond = null;
	private UILabel uiAiXin = null;
	private UILabel uiActivity = null;

	/// <summary>
	/// Objects of the choose view: the equipment list, its item template, the property panel for
	/// the highlighted entry and the button that enters the refine view.
	/// m_objLastSelectCastEquipItem is the entry last clicked, and ToCastBtnClick reads its guid
	/// from it.
	/// </summary>
	private GameObject m_objChoseCastPanel=null;
	private GameObject m_objChoseCastBagPanel=null;
	private UIScorllViewEx m_uiScorllViewCastEquip=null;
	private GameObject m_objScrollViewCastItemTemp=null;
	private GameObject m_objCastEquipPropertyPanel=null;
	private GameObject m_objToCastEquipbtn=null;
	private GameObject m_objLastSelectCastEquipItem=null;

	/// <summary>
	/// Objects of the refine view. m_objCastEquip is the slot whose LabelGuid child holds the
	/// target's guid, and several methods read the target back through that label rather than from
	/// castSys.
	/// </summary>
	private GameObject m_objShowCastPanel=null;
	private GameObject m_objShowCastPropertyPanel=null;
	private GameObject m_objCastEquip=null;
	private GameObject m_objCastOperatorArea=null;
	private GameObject m_objCastOperatorInforPanel=null;
	private UILabel m_uiLabelCastLevelTip=null;
	private UILabel m_uiLabePropertyAddTip=null;
	private UILabel m_uiLabeNeedGoldTip=null;
	private UISlider m_uiExpSlider=null;
	private UILabel m_uiLabelPrecent=null;
	private UILabel m_uiShowPanelLabelNumTip=null;

	/// <summary>
	/// Objects of the material selection view, including a gold label that mirrors
	/// m_uiLabeNeedGoldTip.
	/// </summary>
	private GameObject m_objSelectMaterailPanel=null;
	private UIScorllViewEx m_uiScorllViewMaterail=null;
	private GameObject m_objScrollViewMaterailItemTemp=null;
	private GameObject m_objMaterailPropertyPanel=null;
	private GameObject m_objLastSelectMaterailItem=null;
	private UILabel m_uiLabelNumTip=null;
	private UILabel m_uiLabeSelectNeedGoldTip=null;

	private 	bool				m_bCreat= false;			// 是否已经创建
	BagEntitySys sysBag = null;								// 玩家背包系统
	EuipCastEntitySys castSys = null;						// 装备淬化系统

	/// <summary>
	/// Refine level of the target as read by UpdateCastEquipInfor. The forecast compares against it
	/// to decide whether to show a level change.
	/// </summary>
	int nCastInitLevel=0;									// 淬化等级初始值
	/// <summary>
	/// nMaterialsExp is measured from level 0. UpdateCastEquipInfor seeds it with the target's own
	/// accumulated experience, and each material added or removed moves it up or down.
	/// nMaterialsGold sums the CastNeedMoney of the selected materials.
	/// </summary>
	int nMaterialsExp = 0;									// 本次总计被吸经验
	int nMaterialsGold = 0;									// 本次总计被吸金钱

	/// <summary>
	/// Holds the grow-back tween started by OnSmallOver.
	/// </summary>
	TweenScale scaleToSamall = null;						// 缩小动画
	#endregion

	#region Mono
	// 初始化
	void Start(){
		// InitPanel must run first because it fetches the bag and refine systems and every label
		// the next calls write to. If it returns early for a missing system, those fields stay
		// null for the calls below.
		InitPanel ();
		RefreshRolePropertyInfor();
		// The bag's equipment is sorted before the list is built, so the list order follows the
		// bag manager's sort.
		sysBag.itfItemMgr.SortEquipBaseRule(); 

		UpdateChoseEquipScrollView();//初始化装备列表

		// 订阅事件
		if (Global.GetSingel ().itfMianPlayer != null) {
			// Handlers are subscribed only when a main player exists. OnDestroy removes the same
			// two handlers.
			EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveEquipChangeEvent, false);
			EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent, false);
		}
	}

	// 停止
	public void OnDestroy(){ 
		// 取消事件订阅
		if (EventServerMgr.IsExits ()) {
			// The IsExits check keeps teardown from asking for the event manager singleton when it
			// no longer exists.
			EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveEquipChangeEvent);
			EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent);
		}

		// Stops any coroutine still running on this behaviour so that none outlives the panel.
		StopAllCoroutines ();
	}

	// 收到角色动态属性改变事件
	public void OnDycPropertyChangeEvent(tagBaseEvent baseEvent){
		// The event is cast with as and its target compared with the main player, so changes on
		// other entities fall through.
		tagEntityDynPropertChange entityDyp = baseEvent as tagEntityDynPropertChange;
		if (entityDyp.entityTarget == Global.GetSingel ().itfMianPlayer) {
			// Only the four resources shown in the top bar cause a refresh. Other property changes
			// on the main player are ignored.
			if (entityDyp.eType.Equals (ePlayerDynPropert.Gold) ||
			    	entityDyp.eType.Equals (ePlayerDynPropert.Diamond) ||
			    		entityDyp.eType.Equals (ePlayerDynPropert.Love) ||
			    			entityDyp.eType.Equals (ePlayerDynPropert.Mobility)) {
				RefreshRolePropertyInfor();
			}
		}
	}

	// 收到装备动态属性改变事件
	public void OnReceiveEquipChangeEvent(tagBaseEvent baseEvent){
		// Any equipment-type item property change that passes this check is treated as a refine
		// result. OnCastSuccess then redraws the refine view from the item's new state and drops
		// the material selection.
		tagEntityItemDynPropertChange equip = baseEvent as tagEntityItemDynPropertChange;
		if(equip!=null && equip.entityTarget.itfMianPlayer && equip.itemType == eItemType.Equip){
			OnCastSuccess();

			return;
		}
	}

	// 帧计算执行
	void Update () {
	}
	#endregion

	#region 初始化操作
	/// <summary>
	/// 初始化面板
	/// </summary>
	void InitPanel(){

		// Both entity systems are required. If either is missing, the method returns before any
		// widget lookup, so every widget field stays null.
		sysBag = Global.GetSingel ().itfMianPlayer.itfSysMgr.GetSystem (eEntitySys.E_ES_BAG) as BagEntitySys;
		if (sysBag == null) {
			return; 
		}

		castSys = Global.GetSingel ().itfMianPlayer.itfSysMgr.GetSystem (eEntitySys.E_ES_EQUIPCAST) as EuipCastEntitySys;
		if (castSys == null) {
			return;
		}

		#region 获取面板组件
		// Each lookup runs only while its field is null, so a repeated call keeps the earlier
		// references. Parents are fetched before their children because each child search starts
		// from the parent object found just above.
		if(m_objChoseCastPanel==null){
			m_objChoseCastPanel = GuiManager.GetPanelObj(gameObject, "ChoseCastPanel");
		}
		if(m_objChoseCastBagPanel==null){
			m_objChoseCastBagPanel = GuiManager.GetPanelObj(m_objChoseCastPanel,"BagInforPanel");
		}
		if(m_uiScorllViewCastEquip==null){
			m_uiScorllViewCastEquip = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objChoseCastBagPanel, "Scroll ViewEquip");
		}
		if(m_objScrollViewCastItemTemp==null){
			m_objScrollViewCastItemTemp = GuiManager.GetPanelObj(m_objChoseCastBagPanel,"BagInforItemTemp");
		}
		if(m_objCastEquipPropertyPanel==null){
			m_objCastEquipPropertyPanel = GuiManager.GetPanelObj(m_objChoseCastPanel,"CastEquipPropertyPanel");
		}
		if(m_objToCastEquipbtn==null){
			m_objToCastEquipbtn = GuiManager.GetPanelObj(m_objChoseCastPanel,"ButtonBeginCast");
		}
			
		// The refine view's labels and slider sit under CastOperatorArea and its info panel, so
		// those two are resolved first.
		if(m_objShowCastPanel==null){
			m_objShowCastPanel = GuiManager.GetPanelObj(gameObject, "ShowCastPanel");
		}
		if(m_objShowCastPropertyPanel==null){
			m_objShowCastPropertyPanel = GuiManager.GetPanelObj(m_objShowCastPanel,"CastPropertyPanel");
		}
		if(m_objCastOperatorArea==null){
			m_objCastOperatorArea = GuiManager.GetPanelObj(m_objShowCastPanel,"CastOperatorArea");
		}
		if(m_objCastEquip==null){
			m_objCastEquip = GuiManager.GetPanelObj(m_objCastOperatorArea,"EquipCastColumn");
		}
		if(m_objCastOperatorInforPanel==null){
			m_objCastOperatorInforPanel = GuiManager.GetPanelObj(m_objCastOperatorArea,"CastOperatorInforPanel");
		}
		if(m_uiLabelCastLevelTip==null){
			m_uiLabelCastLevelTip = GuiManager.GetComponentOnParent<UILabel>(m_objCastOperatorInforPanel, "LabelCastEquipLevel");
		}
		if(m_uiLabePropertyAddTip==null){
			m_uiLabePropertyAddTip = GuiManager.GetComponentOnParent<UILabel>(m_objCastOperatorInforPanel, "LabePropertyAdd");
		}
		if(m_uiLabeNeedGoldTip==null){
			m_uiLabeNeedGoldTip = GuiManager.GetComponentOnParent<UILabel>(m_objCastOperatorInforPanel, "LabeNeedGold");
		}
		if(m_uiLabelPrecent==null){
			m_uiLabelPrecent=GuiManager.GetComponentOnParent<UILabel>(m_objCastOperatorInforPanel, "LabelPrecent");
		}
		if(m_uiExpSlider==null){
			m_uiExpSlider = GuiManager.GetComponentOnParent<UISlider>(m_objCastOperatorInforPanel, "Slider");
		}
		if(m_uiShowPanelLabelNumTip==null){
			m_uiShowPanelLabelNumTip = GuiManager.GetComponentOnParent<UILabel>(m_objShowCastPanel, "LabelNumTip");
		}

		// Both list views use a child called Scroll ViewEquip and an item template named
		// BagInforItemTemp. Only the search root, the choose bag panel or the material panel,
		// tells them apart.
		if(m_objSelectMaterailPanel==null){
			m_objSelectMaterailPanel = GuiManager.GetPanelObj(gameObject, "SelectMaterailPanel");
		}
		if(m_uiScorllViewMaterail==null){
			m_uiScorllViewMaterail = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objSelectMaterailPanel, "Scroll ViewEquip");
		}
		if(m_objScrollViewMaterailItemTemp==null){
			m_objScrollViewMaterailItemTemp = GuiManager.GetPanelObj(m_objSelectMaterailPanel,"BagInforItemTemp");
		}
		if(m_objMaterailPropertyPanel==null){
			m_objMaterailPropertyPanel = GuiManager.GetPanelObj(m_objSelectMaterailPanel,"MaterailPropertyPanel");
		}
		if(m_uiLabelNumTip==null){
			m_uiLabelNumTip = GuiManager.GetComponentOnParent<UILabel>(m_objSelectMaterailPanel, "LabelNumTip");
		}
		if(m_uiLabeSelectNeedGoldTip==null){
			m_uiLabeSelectNeedGoldTip = GuiManager.GetComponentOnParent<UILabel>(m_objSelectMaterailPanel, "LabeSelectNeedGold");
		}
		#endregion

		#region 获取角色资源相关组件
		// The resource labels sit under ObjPropertyInfor, which is resolved first.
		if(m_objObjPropertyInfor==null){
			m_objObjPropertyInfor = GuiManager.GetPanelObj(gameObject, "ObjPropertyInfor");
		}
		if(uiGold==null){
			uiGold = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor,"LabelGold");
		}
		if(uiDiamond==null){
			uiDiamond = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor,"LabelDiamond");
		}
		if(uiAiXin==null){
			uiAiXin = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor,"LabelAiXin");
		}
		if(uiActivity==null){
			uiActivity = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor,"LabelActivity");
		}
		#endregion
	}
	#endregion


	#region 逻辑操作函数
	/// <summary>
	/// 角色资源
	/// </summary>
	public void RefreshRolePropertyInfor()
	{
		// Values are read as strings from the main player's dynamic properties. Love and Mobility
		// are shown against fixed maxima of 999 and 20 written into the text.
		uiGold.text = EntityManager.GetEntityDynPptVal (Global.GetSingel ().itfMianPlayer, "Gold");
		uiDiamond.text = EntityManager.GetEntityDynPptVal (Global.GetSingel ().itfMianPlayer, "Diamond");
		uiAiXin.text = EntityManager.GetEntityDynPptVal (Global.GetSingel ().itfMianPlayer, "Love")+"/999";
		uiActivity.text = EntityManager.GetEntityDynPptVal (Global.GetSingel ().itfMianPlayer, "Mobility")+"/20";
	}

	/// <summary>
	/// 更新选择装备ScrollView
	/// </summary>
	public void UpdateChoseEquipScrollView(){
		// Worn equipment (second argument true) is listed first. CreateItem returns false for the
		// current refine target, and the index only advances when an entry is actually added.
		List<Item> itemUnWearEquipList=null;
		List<Item> itemWearEquipList = sysBag.itfItemMgr.GetListData(eItemType.Equip,true);
		List<Item> itemEquipList=sysBag.itfItemMgr.GetListData(eItemType.Equip,false);

		m_uiScorllViewCastEquip.ClearAllItem ();
		int nIndex = 1;
		if (itemWearEquipList.Count > 0) {
			for (int i = 0; i != itemWearEquipList.Count; i++) {
				if (CreateItem (nIndex, m_uiScorllViewCastEquip, itemWearEquipList [i], m_objScrollViewCastItemTemp) == true) {
					nIndex++;
					// Once the last worn entry has been added, the unworn list is appended walking
					// from its end, with numbering continuing from nIndex.
					if (i == itemWearEquipList.Count - 1) {
						itemUnWearEquipList = itemEquipList;
						int nCount = nIndex;
						for (int j = itemUnWearEquipList.Count-1; j >= 0; j--) {
							if (CreateItem (nCount, m_uiScorllViewCastEquip, itemUnWearEquipList [j], m_objScrollViewCastItemTemp) == true) {
								nCount++;
							}
						}
					}
				} 
			}
		} else {
			// With nothing worn, only unworn equipment is listed, again walking from the end of
			// the list.
			int nCount = 1;
			itemUnWearEquipList = itemEquipList;
			for (int j = itemUnWearEquipList.Count-1; j >= 0; j--) {
				if (CreateItem (nCount, m_uiScorllViewCastEquip, itemUnWearEquipList [j], m_objScrollViewCastItemTemp) == true) {
					nCount++;
				}
			}
		}
	}

	/// <summary>
	/// item选中后更新属性面板
	/// </summary>
	/// <param name="objItem">Ui item.</param>
	public void OnEquipItemClick(GameObject objItem){
		// Clicking the entry that is already highlighted does nothing.
		if(m_objLastSelectCastEquipItem!=null && m_objLastSelectCastEquipItem==objItem){
			return;
		}

		// Each list entry stores its item guid in a LabelGuid child written by CreateItem, and
		// that text is the key for the bag lookup.
		UILabel uiLabelTemp = GuiManager.GetComponentOnParent<UILabel> (objItem, "LabelGuid");
		if (uiLabelTemp == null) {
			return;
		}

		Item item= sysBag.itfItemMgr.GetItem (uiLabelTemp.text);
		if (item == null) {
			return;
		}

		// The refine button shows only while the equipment is below its own CastLvMax. For
		// example, level 5 on an item whose maximum is 5 hides the button.
		int nForPotialCastLv=((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.CastLvMax);
		int nNowCastLv=((Equip)item).itfDynPropert.ToInt(eEquipDynPropert.CastingLevel);
		if (nNowCastLv < nForPotialCastLv) {
			m_objToCastEquipbtn.SetActive(true);
		}else{
			m_objToCastEquipbtn.SetActive(false);
		}

		// Moves the highlight: the previous entry's SpriteChooseLight is turned off before the
		// clicked entry's is turned on.
		if(m_objLastSelectCastEquipItem!=null){
			GameObject objUnClick = GuiManager.GetPanelObj (m_objLastSelectCastEquipItem, "SpriteChooseLight");
			if(objUnClick!=null ){
				objUnClick.SetActive(false);
			}
		}

		GameObject objClick=GuiManager.GetPanelObj(objItem,"SpriteChooseLight");
		if(objClick!=null ){
			objClick.SetActive(true);
		}

		UpdatePropertyPanel (m_objCastEquipPropertyPanel, (Equip)item);

		// Remembered both for the next click and for ToCastBtnClick, which copies this entry's
		// guid into the refine slot.
		m_objLastSelectCastEquipItem = objItem;
	}

	/// <summary>
	/// 进入淬化界面
	/// </summary>
	public void ToCastBtnClick(){
	
		// Needs OnEquipItemClick to have set m_objLastSelectCastEquipItem first, because that
		// entry supplies the guid of the new target.
		m_objChoseCastPanel.SetActive (false);
		m_objShowCastPanel.SetActive (true);

		// Clears materials left over from an earlier target before the slot guid changes. At this
		// point OnContainerClick still recomputes with the slot's old guid.
		OnTakeDownCastEquip ();

		UILabel uiEquipGuid = GuiManager.GetComponentOnParent<UILabel> (m_objCastEquip, "LabelGuid");
		UILabel uiItemGuid = GuiManager.GetComponentOnParent<UILabel> (m_objLastSelectCastEquipItem, "LabelGuid");

		// The guid must be in the slot's LabelGuid before UpdateCastEquipInfor runs, because that
		// method reads the target back through this label.
		if (uiEquipGuid!=null && uiItemGuid!=null) {
			uiEquipGuid.text=uiItemGuid.text;
		}

		castSys.itfCastEquuiGuid=uiEquipGuid.text;
		// Resets the forecast level and re-allows adding for the new target.
		// OnMateralisCastEquipUpdateInfor clears bCanAdd when the target is already at its
		// ceiling.
		castSys.itfNowCastEquipForcastLv=0;
		castSys.bCanAdd = true;

		UpdateCastEquipInfor();
		UpdateShowSelectMaterialsTip();

		// Fills the refine view's property panel for the new target.
		OnCastEquipClick ();
	}



	/// <summary>
	/// 更新被淬化装备信息
	/// </summary>
	public void UpdateCastEquipInfor(){
		// Resetting both totals here makes later material additions start from the target's own
		// experience rather than from any earlier selection.
		nMaterialsExp = 0;										// 本次被选择总经验值
		nMaterialsGold = 0;										// 本次被选择的装备总价值

		// The slot needs three child widgets. If any one is missing, the method ends right after
		// the totals are reset.
		UILabel uiLabelTemp = GuiManager.GetComponentOnParent<UILabel> (m_objCastEquip, "LabelGuid");
		if (uiLabelTemp == null) {
			return;
		}

		UISprite spriteBack = GuiManager.GetComponentOnParent<UISprite> (m_objCastEquip, "SpritePicBack");
		if (spriteBack == null) {
			return;
		}

		UISprite spriteIcon = GuiManager.GetComponentOnParent<UISprite> (m_objCastEquip, "SpritePic");
		if (spriteIcon == null) {
			return;
		}

		Item itemCast = sysBag.itfItemMgr.GetItem (uiLabelTemp.text);
		// When no item lies behind the guid, the view shows level +0, no bonus, zero gold and an
		// empty bar, and it hides the slot's frame and icon.
		if (itemCast == null) {
			m_uiLabelCastLevelTip.text="+0";
			m_uiLabePropertyAddTip.text="+0";
			m_uiLabeNeedGoldTip.text="0";
			m_uiExpSlider.value=0f;

			UISprite uiLevelSpriteTip=GuiManager.GetComponentOnParent<UISprite>(m_uiExpSlider.gameObject,"Foreground");
			if(uiLevelSpriteTip!=null){
				uiLevelSpriteTip.gameObject.SetActive(false);
			}
			
			m_uiLabelPrecent.text="0%";

			spriteBack.gameObject.SetActive(false);
			spriteIcon.gameObject.SetActive (false);
		} else {
			spriteIcon.spriteName=((Equip)itemCast).itfDataPropert.ToString(eEquipDataPropert.Icon);
			nCastInitLevel=((Equip)itemCast).itfDynPropert.ToInt(eEquipDynPropert.CastingLevel);
			// Below the item's ceiling, the view shows progress toward the next level. At or above
			// it, the else branch shows a full bar and MAX.
			if(nCastInitLevel<((Equip)itemCast).itfDataPropert.ToInt(eEquipDataPropert.CastLvMax))
			{
				float fAddPropertyAdd=0.0f;
				Property<eEquipCastExpDataPropert> castPropertyLast=null;
				// The bonus shown is the PropertyAdd of the current level's row. Level 0 skips the
				// lookup and shows +0%.
				if(nCastInitLevel>0){
					castPropertyLast=DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(nCastInitLevel);
					if(castPropertyLast!=null){
						fAddPropertyAdd=castPropertyLast.ToFloat(eEquipCastExpDataPropert.PropertyAdd);
					}
				}

				int nHaveValForCastNow=((Equip)itemCast).itfDynPropert.ToInt(eEquipDynPropert.CastingExp);
				int nQuaity=((Equip)itemCast).itfDataPropert.ToInt(eEquipDataPropert.Quality);

				// Quality picks the slot frame sprite. A quality outside these five leaves the
				// previous sprite in place.
				if((eItemQuality)nQuaity==eItemQuality.White){
					spriteBack.spriteName="base_frame64";
				}else if((eItemQuality)nQuaity==eItemQuality.Green){
					spriteBack.spriteName="base_frame63";
				}else if((eItemQuality)nQuaity==eItemQuality.Blue){
					spriteBack.spriteName="base_frame62";
				}else if((eItemQuality)nQuaity==eItemQuality.Purple){
					spriteBack.spriteName="base_frame61";
				}else if((eItemQuality)nQuaity==eItemQuality.Unique){
					spriteBack.spriteName="base_frame60";
				}

				// Row nCastInitLevel+1 holds the experience needed for the next level. If the
				// table has no such row, the method stops and the labels keep their previous text.
				Property<eEquipCastExpDataPropert> castPropertyNext=DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(nCastInitLevel+1);
				if (castPropertyNext == null) {
					return;
				}
				int nNeedVal=0;
				// Each quality reads its own column: Green, Blue, Purple from YellowExp, Unique
				// from GoldExp, and White. Any other quality leaves nNeedVal at 0.
				if(nQuaity==(int)eItemQuality.Green){
					nNeedVal=castPropertyNext.ToInt(eEquipCastExpDataPropert.GreenExp);
				}else if(nQuaity==(int)eItemQuality.Blue){
					nNeedVal=castPropertyNext.ToInt(eEquipCastExpDataPropert.BlueExp);
				}else if(nQuaity==(int)eItemQuality.Purple){
					nNeedVal=castPropertyNext.ToInt(eEquipCastExpDataPropert.YellowExp);
				}else if(nQuaity==(int)eItemQuality.Unique){
					nNeedVal=castPropertyNext.ToInt(eEquipCastExpDataPropert.GoldExp);
				}else if(nQuaity==(int)eItemQuality.White){
					nNeedVal=castPropertyNext.ToInt(eEquipCastExpDataPropert.WhiteExp);
				}

				m_uiLabelCastLevelTip.text="+"+nCastInitLevel.ToString();
				m_uiLabePropertyAddTip.text="+"+(fAddPropertyAdd*100f).ToString()+"%";
				if(nCastInitLevel==0){
					m_uiLabePropertyAddTip.text="+0%";
				}
				m_uiLabeNeedGoldTip.text="0";
				// Example: CastingExp 60 against a next-level need of 300 gives a bar value of 0.2
				// and the text 20%.
				m_uiExpSlider.value=(float)nHaveValForCastNow/(float)nNeedVal;

				UISprite uiLevelSpriteTip=GuiManager.GetComponentOnParent<UISprite>(m_uiExpSlider.gameObject,"Foreground");
				// The bar's Foreground sprite is hidden when the value is zero or below and shown
				// otherwise.
				if(m_uiExpSlider.value<=0){
					if(uiLevelSpriteTip!=null){
						uiLevelSpriteTip.gameObject.SetActive(false);
					}
				}else{
					if(uiLevelSpriteTip!=null){
						uiLevelSpriteTip.gameObject.SetActive(true);
					}
				}

				m_uiLabelPrecent.text=((int)((float)nHaveValForCastNow/(float)nNeedVal*100f)).ToString()+"%";

				// Sums the cost of every level already reached, at the target's own quality, and
				// then adds the current CastingExp. With level costs 100 and 200 and 60 in
				// progress, nMaterialsExp starts at 360, which is the same scale the forecast loop
				// walks from level 0.
				if(nCastInitLevel>=1){
					for(int i=1;i<=nCastInitLevel;i++){
						Property<eEquipCastExpDataPropert> castPropertyTemp=DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(i);
						
						if (castPropertyTemp == null) {
							return;
						}
						
						int nTempNeedVal=0;
						if(nQuaity==(int)eItemQuality.Green){
							nTempNeedVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.GreenExp);
						}else if(nQuaity==(int)eItemQuality.Blue){
							nTempNeedVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.BlueExp);
						}else if(nQuaity==(int)eItemQuality.Purple){
							nTempNeedVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.YellowExp);
						}else if(nQuaity==(int)eItemQuality.Unique){
							nTempNeedVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.GoldExp);
						}else if(nQuaity==(int)eItemQuality.White){
							nTempNeedVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.WhiteExp);
						}
						
						nMaterialsExp +=nTempNeedVal;
					}
				}
				nMaterialsExp+=nHaveValForCastNow;
			}
			else {
				// At the ceiling, the current level's PropertyAdd is shown as a whole percent, the
				// gold label is emptied and the bar is full.
				m_uiLabelCastLevelTip.text="+"+nCastInitLevel.ToString();

				float fAddLevelUpIsMaxPropertyAdd=0.0f;
				Property<eEquipCastExpDataPropert>	upIsMaxPropertyAddPropert=DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(nCastInitLevel);
				if(upIsMaxPropertyAddPropert!=null){
					fAddLevelUpIsMaxPropertyAdd=upIsMaxPropertyAddPropert.ToFloat(eEquipCastExpDataPropert.PropertyAdd);
				}

				m_uiLabePropertyAddTip.text="+"+((int)(fAddLevelUpIsMaxPropertyAdd*100f)).ToString()+"%";
				m_uiLabeNeedGoldTip.text=string.Empty;
				m_uiExpSlider.value=1f;
				UISprite uiLevelSpriteTip=GuiManager.GetComponentOnParent<UISprite>(m_uiExpSlider.gameObject,"Foreground");
				if(uiLevelSpriteTip!=null){
					uiLevelSpriteTip.gameObject.SetActive(true);
				}
				m_uiLabelPrecent.text="MAX";
			}
		}
	}

	/// <summary>
	/// 淬化装备点击
	/// </summary>
	public void OnCastEquipClick(){
		// Reads the target from castSys rather than from the slot label.
		Item itemTemp = sysBag.itfItemMgr.GetItem (castSys.itfCastEquuiGuid);
		if (itemTemp != null) {
			UpdatePropertyPanel (m_objShowCastPropertyPanel, (Equip)itemTemp);
		}
	}

	/// <summary>
	/// 发送开始淬化协议
	/// </summary>
	public void OnBeginCastBtnClick(){

		// A refine needs at least one material. With none selected, a message box is shown and
		// nothing is sent.
		if (castSys.itfListMaterialsGuid.Count <= 0) {
			MessageBoxPanel.GetSingel().Pop("*<28682>*",eMessageBoxStly.YES,null,null,null,"*<28129>*","*<28039>*");

			return;
		}

		// The player's gold and the predicted cost are both parsed from label text. The cost label
		// is the one OnMateralisCastEquipUpdateInfor writes from nMaterialsGold.
		int nNowGold = int.Parse (EntityManager.GetEntityDynPptVal (Global.GetSingel ().itfMianPlayer, "Gold"));
		if (nNowGold < int.Parse (m_uiLabeNeedGoldTip.text)) {
			MessageBoxPanel.GetSingel().Pop("*<1000103>*",eMessageBoxStly.YES,null,null,null,"*<28129>*","*<28039>*");
			
			return;
		}

		// The request is sent only from the callback passed to the yes/no box, never directly from
		// this click.
		OnMessageBoxCallBack incomsureAry = (tagBaseEvent baseEvent) => {

			castSys.SendCastMsg ();

		};
		MessageBoxPanel.GetSingel().Pop("*<28614>*",eMessageBoxStly.YES_OR_NO,incomsureAry,null,null,"*<28129>*","*<28039>*");
	}

	/// <summary>
	/// 淬化后，更新淬化结果
	/// </summary>
	public void OnCastSuccess(){

		// Goes straight to the end-of-animation refresh; the OnLargeOver, OnSmallOver, OnScaleOver
		// chain is not started here.
		OnScaleOver ();
	}

	/// <summary>
	/// 放大动画执行完后，开始执行缩小动画
	/// </summary>
	public void OnLargeOver(){
		// Shrinks the slot to zero over 0.3 seconds. The true flag on EventDelegate.Add makes
		// OnSmallOver a one-shot finish callback.
		TweenScale scale = TweenScale.Begin (m_objCastEquip, 0.3f, Vector3.zero);
		scale.method = UITweener.Method.EaseInOut;
		EventDelegate.Add (scale.onFinished, OnSmallOver, true);
	}
	/// <summary>
	/// 缩小动画执行完，更新UI
	/// </summary>
	public void OnSmallOver(){
		// Grows the slot back to unit scale over 0.3 seconds and then runs OnScaleOver once.
		scaleToSamall = TweenScale.Begin (m_objCastEquip, 0.3f, new Vector3 (1f,1f,1f));
		scaleToSamall.method = UITweener.Method.EaseInOut;
		EventDelegate.Add (scaleToSamall.onFinished, OnScaleOver, true);
	}

	/// <summary>
	/// 缩放动画做完
	/// </summary>
	public void OnScaleOver(){
		int nTempCastNow = 0;
		// The item is looked up by castSys.strCastEquipGuid. If it is not found, nothing is
		// refreshed and the material list is kept.
		Item itemTemp = sysBag.itfItemMgr.GetItem (castSys.strCastEquipGuid);
		if (itemTemp == null) {
			return;
		}

		if (itemTemp != null) {
			nTempCastNow = ((Equip)itemTemp).itfDynPropert.ToInt (eEquipDynPropert.CastingLevel);
		}

		// If the level rose above the value recorded before the refine, the refine effect and
		// sound play. A non-null objEffPerfab blocks another spawn.
		if (nCastInitLevel < nTempCastNow && objEffPerfab==null) {
			objEffPerfab = EffectEntitySys.PlayObjectEff("EF_Smelting",gameObject);
			
			if (objEffPerfab != null) {
				// Fixed local position and scale place the effect relative to this panel's
				// transform.
				objEffPerfab.transform.localPosition = new Vector3 (272f,-42f,-700f);
				objEffPerfab.transform.localScale = new Vector3 (360f,360f,360f);
				AudioManager.GetSingel().PlaySound(eAudioID.ui_Button_MetalFire, false);
			}		
		}
	
		// UpdateCastEquipInfor re-reads the new level and experience and reseeds nMaterialsExp.
		// The material list is emptied afterward so the selection matches the reseeded totals.
		UpdateCastEquipInfor ();
		Item itemCast = sysBag.itfItemMgr.GetItem (castSys.itfCastEquuiGuid);
		if (itemCast != null) {
			UpdatePropertyPanel (m_objShowCastPropertyPanel, (Equip)itemCast);
		}
			
		castSys.itfListMaterialsGuid.Clear ();
		UpdateSelectMaterialsTip ();
		UpdateShowSelectMaterialsTip ();
	}

	/// <summary>
	/// Effect instance spawned by OnScaleOver. While it is non-null, no further effect is spawned.
	/// </summary>
	GameObject objEffPerfab=null;

	/// <summary>
	/// 点击重新选择
	/// </summary>
	public void OnReChoiceBtnClick(){
		// Returns to the choose view without clearing the materials or the target guid.
		// ToCastBtnClick clears them when the next target is entered.
		m_objShowCastPanel.SetActive (false);
		m_objShowCastPropertyPanel.SetActive (false);
		m_objChoseCastPanel.SetActive (true);
	}

	/// <summary>
	/// 一键添加材料
	/// </summary>
	public void OnFastAddBtnClick(){

		// Walks the list from the bag manager and adds each eligible piece in order. It stops as
		// soon as OnMateralisCastEquipUpdateInfor returns false, which happens once the forecast
		// reaches the cap or the target's ceiling.
		List<Item> itemList = sysBag.itfItemMgr.GetListData (2);
		if (itemList == null) {
			return;
		}
			
		for (int i = 0; i != itemList.Count; i++) {
			string strMaterialGuid=((Equip)itemList [i]).itfDynPropert.ToString(eEquipDynPropert.GUID);

			// The refine target itself and anything already selected are skipped.
			if (castSys.itfCastEquuiGuid.CompareTo (strMaterialGuid) == 0) {
				continue;
			}

			if (castSys.itfListMaterialsGuid.Exists (delegate (string child) {
				return child.CompareTo(strMaterialGuid)==0;
			})) {
				continue;
			}
				
			Item itemTarget = sysBag.itfItemMgr.GetItem (strMaterialGuid);
			// A guid with no item ends the whole method, so the panel switch and tip updates below
			// do not run.
			if (itemTarget == null) {
				return;
			}

			List<int> listDiamond= ((Equip)itemTarget).itfDynPropert.ToVal <List<int>>(eEquipDynPropert.GemList);
			// Socketed equipment and anything of Unique quality or higher is passed over by this
			// auto-selection.
			if (listDiamond != null && listDiamond.Count > 0 || 
			    ((Equip)itemTarget).itfDataPropert.ToInt(eEquipDataPropert.Quality)>=(int)eItemQuality.Unique) {
				continue;
			}
		
			bool result=OnMateralisCastEquipUpdateInfor(itemTarget,true,castSys.itfListMaterialsGuid);
			if(result==false){
				break;	
			}
		}
		// Opens the material view so the player sees the result, then refreshes both counters.
		OnHandAddBtnClick ();
		UpdateSelectMaterialsTip ();	
		UpdateShowSelectMaterialsTip ();
	}

	/// <summary>
	/// 更新展示的界面中的材料数量
	/// </summary>
	public void UpdateShowSelectMaterialsTip(){
		// The base tip is resolved in place by AdaptationLabelLanguage and then used as a
		// string.Format pattern, so the count appears where the resolved text has {0}. The
		// [rrggbb] and [-] markers are NGUI colour tags.
		string strBaseTip = "*<28675>*";
		DataManager.GetSingel ().AdaptationLabelLanguage (ref strBaseTip);

		int nCount=castSys.itfListMaterialsGuid.Count;
		m_uiShowPanelLabelNumTip.text=string.Format("[2f2018]"+strBaseTip+"[-]","[A05A00]"+nCount.ToString()+"[-]");
	}

	/// <summary>
	/// 手动添加触发
	/// </summary>
	public void OnHandAddBtnClick(){
		// Switches to the material view, refreshes its counters and rebuilds its list from the
		// current bag.
		m_objShowCastPanel.SetActive (false);
		m_objSelectMaterailPanel.SetActive (true);
		RefreshScrollItemNumTip ();
		UpdateSelectMaterialsTip ();
		UpdateEquipScrollview ();
	}

	/// <summary>
	/// 更新选择材料提示
	/// </summary>
	public void UpdateSelectMaterialsTip(){
		string strBaseTip = "*<28675>*";
		DataManager.GetSingel ().AdaptationLabelLanguage (ref strBaseTip);

		int nCount=castSys.itfListMaterialsGuid.Count;
		m_uiLabelNumTip.text=string.Format("[2f2018]"+strBaseTip+"[-]","[A05A00]"+nCount.ToString()+"[-]");

		// The material view mirrors the refine view's gold cost by copying that label's text.
		m_uiLabeSelectNeedGoldTip.text=m_uiLabeNeedGoldTip.text;
	}

	/// <summary>
	/// 更新装备
	/// </summary>
	public void UpdateEquipScrollview(){
		// The false argument selects unworn equipment, the same set used by the unworn pass of the
		// choose list. The list is walked from its end.
		List<Item> itemWearEquipList = sysBag.itfItemMgr.GetListData(eItemType.Equip,false);
		m_uiScorllViewMaterail.ClearAllItem ();

		int nIndex = 1;
		if (itemWearEquipList.Count > 0) {
			for (int i = itemWearEquipList.Count-1; i >=0; i--) {
				if (CreateItem (nIndex, m_uiScorllViewMaterail, itemWearEquipList [i], m_objScrollViewMaterailItemTemp) == true) {
					nIndex++;
				}
			}
		} 
	}

	/// <summary>
	/// 更新滚动
	/// </summary>
	private void RefreshScrollItemNumTip(){
		
		// Shows the unworn equipment count against a fixed 80 written into the text.
		UILabel uiLabelTemp=GuiManager.GetComponentOnParent<UILabel>(m_objSelectMaterailPanel,"LabelItemNumTip");
		if(uiLabelTemp==null){
			return;
		}
		List<Item> itemWearEquipList = sysBag.itfItemMgr.GetListData(eItemType.Equip,false);
		uiLabelTemp.text = itemWearEquipList.Count.ToString ()+"/80";		
	}

	/// <summary>
	/// item选中后更新属性面板
	/// </summary>
	/// <param name="objItem">Ui item.</param>
	public void OnMaterialsItemClick(GameObject objItem){
		// Toggles one entry in the material list. The refine target is refused silently, and
		// socketed equipment is refused with a message box.
		UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel> (objItem, "LabelGuid");
		if (uiGuid == null) {
			return;
		}
		if (castSys.itfCastEquuiGuid.CompareTo (uiGuid.text) == 0) {
			return;
		}
		Item itemMaterials = sysBag.itfItemMgr.GetItem (uiGuid.text);
		if (itemMaterials == null) {
			return;
		}
		List<int>intList =((Equip)itemMaterials).itfDynPropert.ToVal<List<int>> (eEquipDynPropert.GemList);
		if (intList != null && intList.Count > 0) {
			MessageBoxPanel.GetSingel().Pop("*<28615>*",eMessageBoxStly.YES,null,null,null,"*<28129>*","*<28039>*");
				
			return;
		}

		UpdatePropertyPanel (m_objMaterailPropertyPanel, (Equip)itemMaterials);

		// When the entry is not yet selected, it is added only while the forecast level and the
		// target's current level are both below CastLvMax and bCanAdd is still set.
		if (!castSys.itfListMaterialsGuid.Exists (delegate (string child) {
			return child.CompareTo(uiGuid.text)==0;
		})) {
			string itemMaterialsGuid=uiGuid.text;
			Item itemTemp = sysBag.itfItemMgr.GetItem (itemMaterialsGuid);
			if (itemTemp == null) {
				return;
			}
			List<int>intListTemp =((Equip)itemTemp).itfDynPropert.ToVal<List<int>> (eEquipDynPropert.GemList);
			if (intListTemp == null || intListTemp.Count==0) {
				Item itemCast = sysBag.itfItemMgr.GetItem (castSys.itfCastEquuiGuid);
				if (itemCast != null) {
					int nForPotialCastLvTemp=((Equip)itemCast).itfDataPropert.ToInt(eEquipDataPropert.CastLvMax);
					int nPotialCastLvNow=((Equip)itemCast).itfDynPropert.ToInt(eEquipDynPropert.CastingLevel);
					if(castSys.itfNowCastEquipForcastLv<nForPotialCastLvTemp && nPotialCastLvNow<nForPotialCastLvTemp && castSys.bCanAdd){
						// The result is not checked. At the cap the guid is recorded even though
						// false comes back, and the highlight check below follows the list, not
						// the result.
						bool result=OnMateralisCastEquipUpdateInfor(itemTemp,true,castSys.itfListMaterialsGuid);
						GameObject obj=GuiManager.GetPanelObj(m_uiScorllViewMaterail.gameObject,"Grid");
						if(obj==null){
							return;
						}
						// Every pass of this loop checks the clicked guid, so only the clicked
						// entry is ever lit here.
						foreach(Transform info in obj.transform){
							if(castSys.itfListMaterialsGuid.Exists(delegate (string child) {
								return child.CompareTo(uiGuid.text)==0;
							}))
							{
								UISprite uiSpriteComplet=GuiManager.GetComponentOnParent<UISprite> (objItem, "SpriteChooseLight");
								if(uiSpriteComplet!=null){
									uiSpriteComplet.gameObject.SetActive(true);
								}
							}
						}
					}
				}
			}
		} else {
			// When the entry is already selected, this clears its highlight and removes the guid.
			// It then subtracts the material through the bAdd=false path, which adjusts the totals
			// and labels without touching the list.
			UISprite uiSpriteComplet=GuiManager.GetComponentOnParent<UISprite> (objItem, "SpriteChooseLight");
			if(uiSpriteComplet!=null){
				uiSpriteComplet.gameObject.SetActive(false);
			}
			castSys.itfListMaterialsGuid.Remove (uiGuid.text);

			Item itemTemp = sysBag.itfItemMgr.GetItem (uiGuid.text);
			if (itemTemp != null) {
				OnMateralisCastEquipUpdateInfor(itemTemp,false);
			}
		}

		// Remembers the clicked entry and mirrors the new count and gold into this view.
		m_objLastSelectMaterailItem = objItem;
		UpdateSelectMaterialsTip ();
	}

	/// <summary>
	/// 快速添加材料
	/// </summary>
	public void OnFastAddMaterialsBtnClick(){
		// Uses the same selection rule as OnFastAddBtnClick, but the view stays open and each grid
		// entry whose guid ended up in the list is highlighted afterward.
		GameObject obj=GuiManager.GetPanelObj(m_uiScorllViewMaterail.gameObject,"Grid");
		if(obj==null){
			return;
		}

		List<Item> itemEquipList = sysBag.itfItemMgr.GetListData(2);
		if (itemEquipList == null) {
			return;
		}
		for (int i = 0; i != itemEquipList.Count; i++) {
			string strMaterialGuid=((Equip)itemEquipList [i]).itfDynPropert.ToString(eEquipDynPropert.GUID);

			if (castSys.itfCastEquuiGuid.CompareTo (strMaterialGuid) == 0) {
				continue;
			}

			if (castSys.itfListMaterialsGuid.Exists (delegate (string child) {
				return child.CompareTo(strMaterialGuid)==0;
			})) {
				continue;
			}

			Item itemTarget = sysBag.itfItemMgr.GetItem (strMaterialGuid);
			if (itemTarget == null) {
				return;
			}

			List<int> listDiamond= ((Equip)itemTarget).itfDynPropert.ToVal<List<int>>(eEquipDynPropert.GemList);
			if (listDiamond != null && listDiamond.Count > 0 || 
			    ((Equip)itemTarget).itfDataPropert.ToInt(eEquipDataPropert.Quality)>=(int)eItemQuality.Unique) {
				continue;
			}
			
			bool result=OnMateralisCastEquipUpdateInfor(itemTarget,true,castSys.itfListMaterialsGuid);
			if(result==false){
				break;	
			}
		}
		// Highlights are matched by the LabelGuid text each entry received in CreateItem.
		foreach(Transform info in obj.transform){
			UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel> (info.gameObject, "LabelGuid");
			if(uiGuid!=null && castSys.itfListMaterialsGuid.Exists(delegate (string child) {
				return child.CompareTo(uiGuid.text)==0;
			}))
			{
				UISprite uiSpriteComplet=GuiManager.GetComponentOnParent<UISprite> (info.gameObject, "SpriteChooseLight");
				if(uiSpriteComplet!=null){
					uiSpriteComplet.gameObject.SetActive(true);
				}
			}
		}
		UpdateSelectMaterialsTip ();
	}

	/// <summary>
	/// 选择完成
	/// </summary>
	public void OnOkChoiceBtnClick(){
		// Goes back to the refine view. The selection and the forecast stay as they are.
		m_objShowCastPanel.SetActive (true);
		m_objSelectMaterailPanel.SetActive (false);
		m_objMaterailPropertyPanel.SetActive (false);
		UpdateShowSelectMaterialsTip ();
	}
	/// <summary>
	/// 清空所有装备列表
	/// </summary>
	public void OnContainerClick(){
		
		// 检查材料是否为空
		if (castSys.itfListMaterialsGuid.Count > 0) {
			// Does nothing when no materials are selected. Otherwise it unlights the selected
			// entries in the material grid, empties the list and reseeds the totals from the
			// target's own state.
			GameObject obj=GuiManager.GetPanelObj(m_uiScorllViewMaterail.gameObject,"Grid");
			if(obj==null){
				return;
			}
			
			foreach(Transform info in obj.transform){
				UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel> (info.gameObject, "LabelGuid");
				if(uiGuid!=null && castSys.itfListMaterialsGuid.Exists(delegate (string child) {
					return child.CompareTo(uiGuid.text)==0;
				}))
				{
					UISprite uiSpriteComplet=GuiManager.GetComponentOnParent<UISprite> (info.gameObject, "SpriteChooseLight");
					if(uiSpriteComplet!=null){
						uiSpriteComplet.gameObject.SetActive(false);
					}
				}
			}

			castSys.itfListMaterialsGuid.Clear ();
			// UpdateCastEquipInfor resets nMaterialsExp and nMaterialsGold and redraws the labels
			// without materials. The forecast level is then cleared to match.
			UpdateCastEquipInfor ();
			castSys.itfNowCastEquipForcastLv=0;
			UpdateSelectMaterialsTip ();	
		}
	}

	/// <summary>
	/// 根据逻辑排序
	/// </summary>
	/// <returns><c>true</c>, if equip base rule was sorted, <c>false</c> otherwise.</returns>
	/// <param name="aItem">A item.</param>
	/// <param name="bItem">B item.</param>
	public int SortEquipBaseRule(Item aItem,Item bItem){
		// Comparison for sorting equipment: higher quality enum value sorts after lower, and equal
		// quality falls back to NeedLevel. Items that are not Equip compare equal. For example, at
		// equal quality NeedLevel 10 sorts before 20, and ties on both return 0.
		Equip itemA = aItem as Equip;
		Equip itemB = bItem as Equip;

		if (itemA == null || itemB == null) {
			return 0;
		}

		//品阶
		eItemQuality eQualityA=(eItemQuality)itemA.itfDataPropert.ToInt(eEquipDataPropert.Quality);
		eItemQuality eQualityB=(eItemQuality)itemB.itfDataPropert.ToInt(eEquipDataPropert.Quality);
		if (eQualityA != eQualityB) {
			return (byte)eQualityA > (byte)eQualityB ? 1 : -1;
		}

		//等级
		int nLeveA=itemA.itfDataPropert.ToInt(eEquipDataPropert.NeedLevel);
		int nLeveB=itemB.itfDataPropert.ToInt(eEquipDataPropert.NeedLevel);
		if (nLeveA != nLeveB) {
			return nLeveA > nLeveB ? 1 : -1;
		}
		return 0;
	}

	#region 淬化

	/// <summary>
	/// 更新淬化装备所需的属性
	/// </summary>
	/// <param name="materialItem">Material item.</param>
	public bool OnMateralisCastEquipUpdateInfor(Item materialItem ,bool bAdd,List<string> listMaterials=null){

		#region 淬化计算

		// The target is read through the slot's LabelGuid. The method returns false when the
		// target is missing, or when it is already at its ceiling, in which case bCanAdd is also
		// cleared so click selection stops.
		UILabel uiLabelTemp = GuiManager.GetComponentOnParent<UILabel> (m_objCastEquip, "LabelGuid");
		if (uiLabelTemp == null) {
			return false;
		}

		Item itemCast = sysBag.itfItemMgr.GetItem (uiLabelTemp.text);
		if (itemCast == null) {
			return false;
		}

		if (nCastInitLevel >= ((Equip)itemCast).itfDataPropert.ToInt (eEquipDataPropert.CastLvMax)) {
			castSys.bCanAdd=false;
			return false;
		}

		int nQuaityRangaTemp = ((Equip)itemCast).itfDynPropert.ToInt (eEquipDynPropert.CastingExp);
		// The target's quality selects which experience column of the refine table applies to it,
		// both for the first step and for the forecast loop.
		int nQuaityCast = ((Equip)itemCast).itfDataPropert.ToInt (eEquipDataPropert.Quality);

		// PropertyAdd of the target's current level, shown as the before bonus. At level 0 it
		// stays 0.
		float fAddPropertyAdd=0.0f;
		Property<eEquipCastExpDataPropert> castPropertyLast=null;
		if(nCastInitLevel>0){
			castPropertyLast=DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(nCastInitLevel);
			if(castPropertyLast!=null){
				fAddPropertyAdd=castPropertyLast.ToFloat(eEquipCastExpDataPropert.PropertyAdd);
			}
		}

		// A material gives its CastBaseExp, plus the summed cost of every refine level it holds at its
		// own quality, plus its current refine experience. For example, 50 + (100 + 200) + 20 =
		// 370.
		int nMaterialAExpVal = ((Equip)materialItem).itfDataPropert.ToInt(eEquipDataPropert.CastBaseExp);
		int nMaterialNowLv = ((Equip)materialItem).itfDynPropert.ToInt (eEquipDynPropert.CastingLevel);

		//计算装备淬化等级带有的淬化等级经验
		int nMaterialAExpAdd = 0;			// 当前所用材料带有的淬化等级的经验

		// Each level the material already holds adds that level's cost at the material's own
		// quality, not at the target's.
		if (nMaterialNowLv > 0) {
			for (int i = 1; i <= nMaterialNowLv; i++) {
				Property<eEquipCastExpDataPropert> castMaterialProperty = DataManager.GetSingel ().itfEquipCastExpDataPropert.GetProperty (i);
				if (castMaterialProperty != null) {
					int nOneLvVal = 0;
					
					int nMaterialQuaity = ((Equip)materialItem).itfDataPropert.ToInt (eEquipDataPropert.Quality);
					if (nMaterialQuaity == (int)eItemQuality.Green) {
						nOneLvVal = castMaterialProperty.ToInt (eEquipCastExpDataPropert.GreenExp);
					} else if (nMaterialQuaity == (int)eItemQuality.Blue) {
						nOneLvVal = castMaterialProperty.ToInt (eEquipCastExpDataPropert.BlueExp);
					} else if (nMaterialQuaity == (int)eItemQuality.Purple) {
						nOneLvVal = castMaterialProperty.ToInt (eEquipCastExpDataPropert.YellowExp);
					} else if (nMaterialQuaity == (int)eItemQuality.Unique) {
						nOneLvVal = castMaterialProperty.ToInt (eEquipCastExpDataPropert.GoldExp);
					} else if (nMaterialQuaity == (int)eItemQuality.White) {
						nOneLvVal = castMaterialProperty.ToInt (eEquipCastExpDataPropert.WhiteExp);
					}

					nMaterialAExpAdd += nOneLvVal;
				}
			}
		}

		int nMaterialNowVal = ((Equip)materialItem).itfDynPropert.ToInt (eEquipDynPropert.CastingExp);
		int nAdd=nMaterialAExpVal+nMaterialAExpAdd+nMaterialNowVal;

		// The gold cost is the material's CastNeedMoney, summed over all materials.
		int nCastUpVal=((Equip)materialItem).itfDataPropert.ToInt (eEquipDataPropert.CastNeedMoney);

		// Row 1 gives the first step of the forecast, the experience from level 0 to 1 at the
		// target's quality. If row 1 is missing, the method returns false before the totals
		// change.
		Property<eEquipCastExpDataPropert> castProperty = DataManager.GetSingel ().itfEquipCastExpDataPropert.GetProperty (1);
		if (castProperty == null) {
			return false;
		}

		// 需要经验值
		int nNeedCastVal=0;
		if(nQuaityCast==(int)eItemQuality.Green){
			nNeedCastVal=castProperty.ToInt(eEquipCastExpDataPropert.GreenExp);
		}else if(nQuaityCast==(int)eItemQuality.Blue){
			nNeedCastVal=castProperty.ToInt(eEquipCastExpDataPropert.BlueExp);
		}else if(nQuaityCast==(int)eItemQuality.Purple){
			nNeedCastVal=castProperty.ToInt(eEquipCastExpDataPropert.YellowExp);
		}else if(nQuaityCast==(int)eItemQuality.Unique){
			nNeedCastVal=castProperty.ToInt(eEquipCastExpDataPropert.GoldExp);
		}else if(nQuaityCast==(int)eItemQuality.White){
			nNeedCastVal=castProperty.ToInt(eEquipCastExpDataPropert.WhiteExp);
		}

		// 本次淬化总被吸收经验和金钱
		if (bAdd) {
			// Both totals change here, before any check below, so every later return leaves them
			// updated.
			nMaterialsExp += nAdd;
			nMaterialsGold+=nCastUpVal;
		} else {
			nMaterialsExp -= nAdd;
			nMaterialsGold-=nCastUpVal;
		}

		int nNeedValTemp=0;
		// Sum of all level costs up to the target's CastLvMax at its quality. It tells whether the
		// totals already exceed everything the target can absorb.
		for(int i=1;i<=((Equip)itemCast).itfDataPropert.ToInt(eEquipDataPropert.CastLvMax);i++){
			Property<eEquipCastExpDataPropert> castPropertyTemp=DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(i);
			if(castPropertyTemp!=null){
				int nTempNeedVal=0;
				int nQuaityCastInforTemp = ((Equip)itemCast).itfDataPropert.ToInt (eEquipDataPropert.Quality);
				if(nQuaityCastInforTemp==(int)eItemQuality.Green){
					nTempNeedVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.GreenExp);
				}else if(nQuaityCastInforTemp==(int)eItemQuality.Blue){
					nTempNeedVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.BlueExp);
				}else if(nQuaityCastInforTemp==(int)eItemQuality.Purple){
					nTempNeedVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.YellowExp);
				}else if(nQuaityCastInforTemp==(int)eItemQuality.Unique){
					nTempNeedVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.GoldExp);
				}else if(nQuaityCastInforTemp==(int)eItemQuality.White){
					nTempNeedVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.WhiteExp);
				}
				
				nNeedValTemp+=nTempNeedVal;
			}
		}

		//无法吸收的装备经验
		if (nMaterialsExp > nNeedValTemp && castSys.itfNowCastEquipForcastLv>=EQUIP_CAST_MAX_LV) {
			// When that sum is exceeded and the forecast from an earlier call is already at the
			// cap, the material is not recorded and false is returned.
			return false;
		}

		//预测等级
		int nForcastCastLv = 0;
		//可以使用的经验值
		int nCanUseCastVal = nMaterialsExp;
		// Forecast walk from level 0: while the remaining experience covers the current step, the
		// level rises, the step is paid, and the step becomes the next level's cost. The walk
		// stops at the cap of 60, or at CastLvMax, where the level is clamped without paying that
		// step.
		if (nCanUseCastVal - nNeedCastVal >= 0) {
			while (nCanUseCastVal - nNeedCastVal >= 0 && nForcastCastLv<EQUIP_CAST_MAX_LV) {

				// Example: a Green target at level 1 holding 50 experience, level costs 100, 200
				// and 300, and CastLvMax 5 gives nMaterialsExp 150. A 370 material makes it 520.
				// Step 1 pays 100 (420 left) and step 2 pays 200 (220 left). 220 is short of 300,
				// so the forecast is level 2 with 220 carried.
				nForcastCastLv += 1;
				if(nForcastCastLv>=((Equip)itemCast).itfDataPropert.ToInt(eEquipDataPropert.CastLvMax))
				{
					nForcastCastLv=((Equip)itemCast).itfDataPropert.ToInt(eEquipDataPropert.CastLvMax);
					break;
				}
				nCanUseCastVal -= nNeedCastVal;

				// The next row index is clamped to CastLvMax so the lookup does not pass the
				// item's last level.
				int nForcastNeedVal=nForcastCastLv+1;
				if(nForcastNeedVal >= ((Equip)itemCast).itfDataPropert.ToInt(eEquipDataPropert.CastLvMax)){
					nForcastNeedVal=((Equip)itemCast).itfDataPropert.ToInt(eEquipDataPropert.CastLvMax);
				}
				Property<eEquipCastExpDataPropert> castPropertyTemp = DataManager.GetSingel ().itfEquipCastExpDataPropert.GetProperty (nForcastNeedVal);
				if(nQuaityCast==(int)eItemQuality.Green){
					nNeedCastVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.GreenExp);
				}else if(nQuaityCast==(int)eItemQuality.Blue){
					nNeedCastVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.BlueExp);
				}else if(nQuaityCast==(int)eItemQuality.Purple){
					nNeedCastVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.YellowExp);
				}else if(nQuaityCast==(int)eItemQuality.Unique){
					nNeedCastVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.GoldExp);
				}else if(nQuaityCast==(int)eItemQuality.White){
					nNeedCastVal=castPropertyTemp.ToInt(eEquipCastExpDataPropert.WhiteExp);
				}
			}
					
			// The forecast level is kept on castSys, where click selection and the cap checks read
			// it back.
			castSys.itfNowCastEquipForcastLv = nForcastCastLv;
			// Bonus of the forecast level, shown as the after value.
			Property<eEquipCastExpDataPropert> castPropertyNext=DataManager.GetSingel().itfEquipCastExpDataPropert.GetProperty(nForcastCastLv);
			float fAddPropertyNextLv=castPropertyNext.ToFloat(eEquipCastExpDataPropert.PropertyAdd);


			if (nForcastCastLv > nCastInitLevel) {

				m_uiLabelCastLevelTip.text = "+" + nCastInitLevel.ToString () + "->+" + nForcastCastLv.ToString ();
				m_uiLabePropertyAddTip.text="+"+(fAddPropertyAdd*100f).ToString()+"%"+"->"+(fAddPropertyNextLv*100f).ToString()+"%";

				m_uiExpSlider.value=1f;
				UISprite uiLevelSpriteTip=GuiManager.GetComponentOnParent<UISprite>(m_uiExpSlider.gameObject,"Foreground");
				if(uiLevelSpriteTip!=null){
					uiLevelSpriteTip.gameObject.SetActive(true);
				}

				// The percent is 100 per level gained plus the fraction toward the next step.
				// Continuing the example: (2-1)*100 + (int)(220/300*100) = 100 + 73 = 173%.
				int nGap=(nForcastCastLv-nCastInitLevel)*100;
				if(nCanUseCastVal>0 && nForcastCastLv<EQUIP_CAST_MAX_LV){
					nGap+=(int)((float)nCanUseCastVal/(float)nNeedCastVal*100);
				}

				m_uiLabelPrecent.text=nGap.ToString()+"%";
			} else {
				// When the forecast equals the current level, the bar shows the carried experience
				// against the current step.
				m_uiLabelCastLevelTip.text = "+" + nCastInitLevel.ToString ();
				m_uiLabePropertyAddTip.text="+"+(fAddPropertyAdd*100f).ToString()+"%";
				m_uiExpSlider.value = (float)nCanUseCastVal / (float)nNeedCastVal;
				UISprite uiLevelSpriteTip=GuiManager.GetComponentOnParent<UISprite>(m_uiExpSlider.gameObject,"Foreground");
				if(m_uiExpSlider.value<=0){
					if(uiLevelSpriteTip!=null){
						uiLevelSpriteTip.gameObject.SetActive(false);
					}
				}else{
					if(uiLevelSpriteTip!=null){
						uiLevelSpriteTip.gameObject.SetActive(true);
					}
				}
				m_uiLabelPrecent.text=((int)((float)nCanUseCastVal/(float)nNeedCastVal*100))+"%";
			}
			// The gold cost shown is the running nMaterialsGold total.
			m_uiLabeNeedGoldTip.text=nMaterialsGold.ToString();

			// At the cap or the item's ceiling the material is still recorded, but false is
			// returned so the fast-add loops stop.
			if (castSys.itfNowCastEquipForcastLv >= EQUIP_CAST_MAX_LV ||
			    castSys.itfNowCastEquipForcastLv >= ((Equip)itemCast).itfDataPropert.ToInt(eEquipDataPropert.CastLvMax)) {
				// Here the material is recorded before the false return, so a caller sees it in
				// the list even though adding stops.
				if (listMaterials != null && bAdd) {
					string strGuid=((Equip)materialItem).itfDynPropert.ToString(eEquipDynPropert.GUID);
					listMaterials.Add(strGuid);
				}
				return false;
			}

			
		} else {
			// When there is not enough for even the first step, the forecast stays at the current
			// level and the bar shows nMaterialsExp against the level-1 cost.
			castSys.itfNowCastEquipForcastLv=nCastInitLevel;

			m_uiLabelCastLevelTip.text="+"+nCastInitLevel.ToString();
			m_uiLabePropertyAddTip.text="+"+(fAddPropertyAdd*100f).ToString()+"%";
			m_uiLabeNeedGoldTip.text=nMaterialsGold.ToString();
			m_uiExpSlider.value=(float)nMaterialsExp/(float)nNeedCastVal;
			UISprite uiLevelSpriteTip=GuiManager.GetComponentOnParent<UISprite>(m_uiExpSlider.gameObject,"Foreground");
			if(m_uiExpSlider.value<=0){
				if(uiLevelSpriteTip!=null){
					uiLevelSpriteTip.gameObject.SetActive(false);
				}
			}else{
				if(uiLevelSpriteTip!=null){
					uiLevelSpriteTip.gameObject.SetActive(true);
				}
			}
			m_uiLabelPrecent.text=((int)((float)nMaterialsExp/(float)nNeedCastVal*100))+"%";
		}

		// The guid is recorded only when adding and when a list was passed. Removal passes no
		// list.
		if (listMaterials != null && bAdd) {
			string strGuid=((Equip)materialItem).itfDynPropert.ToString(eEquipDynPropert.GUID);
			listMaterials.Add(strGuid);
		}

		#endregion

		// True tells the fast-add loops they may keep adding materials.
		return true;
	}
	#endregion

	/// <summary>
	/// 取消淬化装备，清空已选材料
	/// </summary>
	public void OnTakeDownCastEquip(){

		// Delegates to OnContainerClick, so nothing happens when no material is selected.
		OnContainerClick ();
	}
	#endregion
	
	#region 创建列表函数
	/// <summary>
	/// 更新item
	/// </summary>
	/// <param name="uiUIScorllViewTemp">Ui U IScorll view temp.</param>
	public bool CreateItem(int nIndex,UIScorllViewEx uiUIScorllViewTemp,Item childItem,GameObject itemTemp){

		// The refine target is never listed in either view, and false tells the caller not to
		// advance its index. Otherwise the entry is queued on the scroll view and true is
		// returned.
		if (castSys.itfCastEquuiGuid.CompareTo (((Equip)childItem).itfDynPropert.ToString(eEquipDynPropert.GUID))==0) {
			return false;
		}
		// Fills a created list entry from the captured item: sid, guid, icon, quality frame, a
		// highlight if it is already selected, the worn marker and the gem count.
		OnItemUpdateFucAutoInit onCreat = (GameObject objItem)=>{

			//--------------------------------------设置属性
			UILabel uiLabelItmeName = GuiManager.GetComponentOnParent<UILabel> (objItem, "LabelSid");
			if (uiLabelItmeName != null) {
				uiLabelItmeName.text=((Equip)childItem).itfDataPropert.ToString(eEquipDataPropert.Index);
			}

			UILabel uiLabelItemGuid = GuiManager.GetComponentOnParent<UILabel> (objItem, "LabelGuid");
			if (uiLabelItemGuid != null) {
				uiLabelItemGuid.text=((Equip)childItem).itfDynPropert.ToString(eEquipDynPropert.GUID);
			}
			
			// Both lookups fetch LabelType, so the gem count written at the end replaces the 1
			// written to it earlier.
			UILabel uiLableItemNum=GuiManager.GetComponentOnParent<UILabel> (objItem, "LabelType");
			if(uiLableItemNum==null){
				return;
			}
			
			UILabel uiLableItemLevel=GuiManager.GetComponentOnParent<UILabel> (objItem, "LabelType");
			if(uiLableItemLevel==null){
				return;
			}

			UISprite uiItemIcon=GuiManager.GetComponentOnParent<UISprite> (objItem, "SpritePic");
			if (uiItemIcon == null) {
				return;
			}
			UISprite uiSpriteBack=GuiManager.GetComponentOnParent<UISprite>(objItem, "Sprite");
			if (uiSpriteBack == null) {
				return;
			}
			
			UISprite uiSpriteComplet=GuiManager.GetComponentOnParent<UISprite> (objItem, "SpriteChooseLight");
			
			// The item is re-read from the bag by the guid just written into the entry.
			Item itemShowEquip = sysBag.itfItemMgr.GetItem (uiLabelItemGuid.text);
			if(itemShowEquip==null){
				return;
			}
			
			uiItemIcon.gameObject.SetActive(true);
			uiItemIcon.spriteName=((Equip)itemShowEquip).itfDataPropert.ToString(eEquipDataPropert.Icon);
			uiLableItemNum.text="1";
			
			if(((Equip)itemShowEquip).itfDataPropert.ToInt(eEquipDataPropert.Quality)==(int)eItemQuality.White){
				uiSpriteBack.spriteName="base_frame64";
			}else if(((Equip)itemShowEquip).itfDataPropert.ToInt(eEquipDataPropert.Quality)==(int)eItemQuality.Green){
				uiSpriteBack.spriteName="base_frame63";
			}else if(((Equip)itemShowEquip).itfDataPropert.ToInt(eEquipDataPropert.Quality)==(int)eItemQuality.Blue){
				uiSpriteBack.spriteName="base_frame62";
			}else if(((Equip)itemShowEquip).itfDataPropert.ToInt(eEquipDataPropert.Quality)==(int)eItemQuality.Purple){
				uiSpriteBack.spriteName="base_frame61";
			}else if(((Equip)itemShowEquip).itfDataPropert.ToInt(eEquipDataPropert.Quality)==(int)eItemQuality.Unique){
				uiSpriteBack.spriteName="base_frame60";
			}	
			
			// Re-applies the highlight for entries already in the material list, so a rebuilt list
			// keeps showing the current selection.
			if(castSys.itfListMaterialsGuid.Exists(delegate (string child) {
				return child.CompareTo(uiLabelItemGuid.text)==0;
			})){
				if(uiSpriteComplet!=null){
					uiSpriteComplet.gameObject.SetActive(true);
				}
			}

			// The worn marker is only switched on here, for items the bag manager reports as in
			// use.
			GameObject objItemEquip=GuiManager.GetPanelObj(objItem,"SpriteQuipTip");
			if(objItemEquip!=null && sysBag.itfItemMgr.IsUseEquip(uiLabelItemGuid.text) == true){
				objItemEquip.SetActive(true);
			}
			
			int nDiamondCount=((Equip)itemShowEquip).itfDataPropert.ToInt(eEquipDataPropert.MosaicHoleNum);
			List<int> listDiamond= ((Equip)itemShowEquip).itfDynPropert.ToVal<List<int>> (eEquipDynPropert.GemList);
			uiLableItemLevel.text=(listDiamond == null ? "0" : listDiamond.Count.ToString ());
			return ;
		};
		
		uiUIScorllViewTemp.AddItemDelayEx (itemTemp, onCreat, "DefaultItem", null);
		return true;
	}

	/// <summary>
	/// 更新属性面板
	/// </summary>
	/// <param name="panel">Panel.</param>
	public void UpdatePropertyPanel(GameObject panel,Equip item){


		#region 装备基础信息
		// Activates the panel if it is hidden. The header is filled from the equipment data row
		// keyed by the item's Index, and the sections below from the item's own properties.
		if( panel.activeInHierarchy == false )
			panel.SetActive( true );
		
		Property<eEquipDataPropert> itemProperty = DataManager.GetSingel ().itfEquipDataPropert.GetProperty (item.itfDataPropert.ToInt(eEquipDataPropert.Index));
		
		// 物品图标
		UISprite uiSpriteItemIcon = GuiManager.GetComponentOnParent<UISprite> (panel, "SpritePic");
		if (uiSpriteItemIcon != null) {
			uiSpriteItemIcon.spriteName=itemProperty.ToString(eEquipDataPropert.Icon);
		}
		
		// 品质底框
		UISprite uiSpriteItemBack=GuiManager.GetComponentOnParent<UISprite>(panel,"SpriteItemBack");
		if(uiSpriteItemBack!=null){
			if(item.itfDataPropert.ToInt(eEquipDataPropert.Quality)==(int)eItemQuality.White){
				uiSpriteItemBack.spriteName="base_frame64";
			}else if(item.itfDataPropert.ToInt(eEquipDataPropert.Quality)==(int)eItemQuality.Green){
				uiSpriteItemBack.spriteName="base_frame63";
			}else if(item.itfDataPropert.ToInt(eEquipDataPropert.Quality)==(int)eItemQuality.Blue){
				uiSpriteItemBack.spriteName="base_frame62";
			}else if(item.itfDataPropert.ToInt(eEquipDataPropert.Quality)==(int)eItemQuality.Purple){
				uiSpriteItemBack.spriteName="base_frame61";
			}else if(item.itfDataPropert.ToInt(eEquipDataPropert.Quality)==(int)eItemQuality.Unique){
				uiSpriteItemBack.spriteName="base_frame60";
			}	
		}

		// 物品名称
		UILabel uiLabelItemName = GuiManager.GetComponentOnParent<UILabel> (panel, "LabelNameAndOther");
		if (uiLabelItemName != null) {
			int nNameId=itemProperty.ToInt(eEquipDataPropert.Name);
			// The name id is wrapped in *< >* like the other text keys here. The refine level is
			// appended as +N only when it is above 0.
			uiLabelItemName.text = "*<"+nNameId.ToString()+">*";
		}

		uiLabelItemName.text=item.itfDynPropert.ToInt(eEquipDynPropert.CastingLevel)>0?uiLabelItemName.text+"+"+item.itfDynPropert.ToString(eEquipDynPropert.CastingLevel):uiLabelItemName.text;
	

		// 穿戴位置
		UILabel uiLabelItemWear=GuiManager.GetComponentOnParent<UILabel>(panel,"LabelType");
		if(uiLabelItemWear!=null){
			// Slot type picks one fixed text key. An unknown type leaves the label's previous
			// text.
			int nWearType=itemProperty.ToInt(eEquipDataPropert.EquipType);
			if(nWearType==(int)eEquipType.MainHand){
				uiLabelItemWear.text="*<28043>*";
			}else if(nWearType==(int)eEquipType.SubHand){
				uiLabelItemWear.text="*<28044>*";
			}else if(nWearType==(int)eEquipType.Head){
				uiLabelItemWear.text="*<28045>*";
			}else if(nWearType==(int)eEquipType.Body){
				uiLabelItemWear.text="*<28046>*";
			}else if(nWearType==(int)eEquipType.Back){
				uiLabelItemWear.text="*<28047>*";
			}else if(nWearType==(int)eEquipType.Necklace){
				uiLabelItemWear.text="*<28048>*";
			}else if(nWearType==(int)eEquipType.Ring){
				uiLabelItemWear.text="*<28049>*";
			}else if(nWearType==(int)eEquipType.Artifact){
				uiLabelItemWear.text="*<28050>*";
			}
		}

		// The required profession is appended to the slot text after a slash.
		int nJob=itemProperty.ToInt(eEquipDataPropert.NeedEntityProfession);
		if(nJob==(int)eEntityProfession.Beginner){
			uiLabelItemWear.text=uiLabelItemWear.text+"/*<28231>*";
		}else if(nJob==(int)eEntityProfession.Knight){
			uiLabelItemWear.text=uiLabelItemWear.text+"/*<28232>*";
		}else if(nJob==(int)eEntityProfession.Magician){
			uiLabelItemWear.text=uiLabelItemWear.text+"/*<28233>*";
		}else if(nJob==(int)eEntityProfession.Pastor){
			uiLabelItemWear.text=uiLabelItemWear.text+"/*<28234>*";
		}else if(nJob==(int)eEntityProfession.Hunter){
			uiLabelItemWear.text=uiLabelItemWear.text+"/*<28235>*";
		}else if(nJob==(int)eEntityProfession.ALL){
			uiLabelItemWear.text=uiLabelItemWear.text+"/*<28230>*";
		}
		
		// 绑定信息
		UILabel uiLabelItemBond=GuiManager.GetComponentOnParent<UILabel>(panel,"LabelBond");
		// IsBind equal to 1 selects the first text, and any other value selects the second.
		bool bBind=(itemProperty.ToInt(eEquipDataPropert.IsBind)-1==0)?true:false;
		uiLabelItemBond.text=bBind?"*<28060>*":"*<28061>*";
		uiLabelItemBond.effectColor=new Color(0f,0f,0f);
		uiLabelItemBond.gameObject.SetActive(true);
		
		// 物品等级
		UILabel uiLabelItemLv=GuiManager.GetComponentOnParent<UILabel>(panel,"LabelLv");
		if(uiLabelItemLv!=null){
			uiLabelItemLv.gameObject.SetActive(true);
			uiLabelItemLv.text="Lv"+itemProperty.ToString(eEquipDataPropert.NeedLevel);
		}
		
		// 物品品质
		UILabel uiLabelItemQuality=GuiManager.GetComponentOnParent<UILabel>(panel,"LabelQuality");
		if(uiLabelItemQuality!=null){
			SetQuality(uiLabelItemQuality,(eItemQuality)itemProperty.ToInt(eEquipDataPropert.Quality));
		}

		#endregion

		#region 更新主属性
		// The five sections below each hide or fill their own part of the panel, so panels without
		// a given area are skipped.
		SetEquipMainProperty (item, panel);
		#endregion

		#region 更新宝石镶嵌属性
		SetEquipGemMosaicProperty (item, panel);
		#endregion

		#region 更新随机属性
		SetEquipRandProperty (item, panel);
		#endregion

		#region 转化属性
		SetEquipTrsformProperty (item, panel);
		#endregion

		#region 战力
		SetEquipBattleVal (item, panel);
		#endregion
	}
	
	/// <summary>
	/// 设置主属性
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="objShowPanel">Obj show panel.</param>
	public void SetEquipMainProperty(Item item,GameObject objShowPanel){
		// 主属性
		GameObject objEquipMainProperty=GuiManager.GetPanelObj(objShowPanel,"MainPropertyTip");
		// Base values come from BaseMianPropertList and totals from MianPropertList, paired by
		// index. If either list is missing, the section is hidden.
		if (objEquipMainProperty == null) {
			return;
		}
		//主属性动态
		List<tagItemAddPropert> astAddPropertList = ((Equip)item).itfDynPropert.ToVal<List<tagItemAddPropert>> (eEquipDynPropert.BaseMianPropertList);
		if (astAddPropertList == null) {
			objEquipMainProperty.SetActive(false);
			return;
		}

		//主属性动态百分比
		List<tagItemAddPropert> listAddPropertyPrecent = ((Equip)item).itfDynPropert.ToVal<List<tagItemAddPropert>> (eEquipDynPropert.MianPropertList);
		if (listAddPropertyPrecent == null) {
			objEquipMainProperty.SetActive(false);
			return;
		}
		
		// 主属性
		for (int i = 0; i != 2; i++) {
			UILabel uiLabelItemAttribute=GuiManager.GetComponentOnParent<UILabel>(objEquipMainProperty,"LabeEquipFirstAreaT"+(i+1).ToString());
			if(uiLabelItemAttribute==null){
				return;
			}
			uiLabelItemAttribute.gameObject.SetActive(false);
		}
		
		for (int i = 0; i != listAddPropertyPrecent.Count; i++) {
			UILabel uiLabelItemAttribute=GuiManager.GetComponentOnParent<UILabel>(objEquipMainProperty,"LabeEquipFirstAreaT"+(i+1).ToString());
			if(uiLabelItemAttribute==null){
				return;
			}
			uiLabelItemAttribute.gameObject.SetActive(true);
			string strAddVal=string.Empty;
			// View style 0 shows whole numbers: base 120 with total 135.6 shows 120(+15). A
			// nonzero gap smaller than 1, such as 120 against 120.4, is shown as +1.
			if(ItemManager.GetPropertViewStly(astAddPropertList[i].strPptName,listAddPropertyPrecent[i].eStly)==0){

				if(listAddPropertyPrecent[i].fVal!=astAddPropertList[i].fVal){
					int nVal=(int)listAddPropertyPrecent[i].fVal-(int)astAddPropertList[i].fVal;
					if(nVal<1){
						nVal=1;
					}
					strAddVal=((int)astAddPropertList[i].fVal).ToString()+ "(+"+nVal.ToString()+")";
				}
				else{
					strAddVal=((int)astAddPropertList[i].fVal).ToString();
				}
			}
			else{
				// Other styles show percents with two decimals: base 0.05 with total 0.0575 shows
				// 5.00%(+0.75%).
				if(listAddPropertyPrecent[i].fVal!=astAddPropertList[i].fVal){
					strAddVal=(astAddPropertList[i].fVal*100f).ToString("#0.00")+ "%(+"+((listAddPropertyPrecent[i].fVal-astAddPropertList[i].fVal)*100f).ToString("#0.00")+"%)";
				}else{
					strAddVal=(astAddPropertList[i].fVal*100f).ToString("#0.00")+ "%";
				}
			}

			// Property names map to text ids through ItemManager, and the id is wrapped as *<id>*
			// before the value.
			uiLabelItemAttribute.text ="*<"+ItemManager.GetPropertLanguageId(listAddPropertyPrecent[i].strPptName).ToString()+">*" 
				+ strAddVal;
		}
	}
	
	/// <summary>
	/// 设置装备镶嵌宝石属性
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="objShowPanel">Obj show panel.</param>
	public void SetEquipGemMosaicProperty(Item item,GameObject objShowPanel){
		// 镶嵌宝石
		List<int> listDiamond= ((Equip)item).itfDynPropert.ToVal <List<int>>(eEquipDynPropert.GemList);
		
		GameObject objEquipDiamond=GuiManager.GetPanelObj(objShowPanel,"EquipDiamondAreaTip");
		if (objEquipDiamond == null) {
			return;
		}
		// Slot type groups the equipment into both hands, head with artifact, and body, necklace,
		// back and ring. Each group reads different gem stats.
		int nWearType=((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.EquipType);
		int nCount = ((Equip)item).itfDataPropert.ToVal<int> (eEquipDataPropert.MosaicHoleNum);
		// Three gem slots are cleared. Then MosaicHoleNum slots are shown, with the gem data
		// for socketed slots and the empty-slot text for the rest.
		for (int i = 0; i != 3; i++) {
			UILabel uiLabelItemDiamond=GuiManager.GetComponentOnParent<UILabel>(objEquipDiamond,"LabelEquipDiamondT"+(i+1).ToString());
			if (uiLabelItemDiamond != null) {
				uiLabelItemDiamond.gameObject.SetActive(false);
			}
			UISprite uiSpriteDiamondBack=GuiManager.GetComponentOnParent<UISprite>(objEquipDiamond,"SpriteDiamond"+(i+1).ToString());
			if (uiSpriteDiamondBack != null) {
				uiSpriteDiamondBack.gameObject.SetActive(false);
			}
			UISprite uiSpriteDiamond=GuiManager.GetComponentOnParent<UISprite>(objEquipDiamond,"SpriteGemPic"+(i+1).ToString());
			if(uiSpriteDiamond!=null){
				uiSpriteDiamond.gameObject.SetActive(false);
			}
		}
		
		for (int i = 0; i != nCount; i++) {
			UILabel uiLabelItemDiamond=GuiManager.GetComponentOnParent<UILabel>(objEquipDiamond,"LabelEquipDiamondT"+(i+1).ToString());
			if(uiLabelItemDiamond==null){
				return;
			}
			
			UISprite uiSpriteDiamondBack=GuiManager.GetComponentOnParent<UISprite>(objEquipDiamond,"SpriteDiamond"+(i+1).ToString());
			UISprite uiSpriteDiamond=GuiManager.GetComponentOnParent<UISprite>(objEquipDiamond,"SpriteGemPic"+(i+1).ToString());
			if(uiSpriteDiamond!=null){
				uiSpriteDiamond.gameObject.SetActive(true);
			}
			
			uiLabelItemDiamond.gameObject.SetActive(true);
			if(listDiamond!= null && listDiamond.Count>0){
				if(i<listDiamond.Count){
					// The gem id in the list selects the gem table row. Its GemType, 0 to 4, picks
					// which stat is printed for this slot group.
					Property<eGemDataPropert> gemProperty=DataManager.GetSingel().itfGemDataPropert.GetProperty(listDiamond[i]);
					if(gemProperty!=null){
						
						uiSpriteDiamondBack.spriteName=gemProperty.ToString(eGemDataPropert.Icon);
						if(uiSpriteDiamondBack!=null){
							uiSpriteDiamondBack.gameObject.SetActive(true);
						}
						
						int nAdd=gemProperty.ToInt(eGemDataPropert.GemType);
						if(nWearType==(int)eEquipType.MainHand || nWearType==(int)eEquipType.SubHand){
							
							if(nAdd==0){
								uiLabelItemDiamond.text="*<40015>*+"+(gemProperty.ToFloat(eGemDataPropert.Restore)*100f).ToString("#0.00")+"%";
							}
							else if(nAdd==1){
								uiLabelItemDiamond.text="*<40005>*+"+gemProperty.ToInt(eGemDataPropert.PhysicalAttacks).ToString();
							}
							else if(nAdd==2){
								uiLabelItemDiamond.text="*<40006>*+"+gemProperty.ToInt(eGemDataPropert.MagicAttack).ToString();
							}
							else if(nAdd==3){
								uiLabelItemDiamond.text="*<40016>*+"+(gemProperty.ToFloat(eGemDataPropert.Critical)*100f).ToString("#0.00")+"%";
							}
							else if(nAdd==4){
								uiLabelItemDiamond.text="*<40014>*+"+(gemProperty.ToFloat(eGemDataPropert.HitRate)*100f).ToString("#0.00")+"%";
							}
						
						}
						else if(nWearType==(int)eEquipType.Head || nWearType==(int)eEquipType.Artifact){
							
							if(nAdd==0){
								uiLabelItemDiamond.text="*<40012>*+"+(gemProperty.ToFloat(eGemDataPropert.Evade)*100f).ToString("#0.00")+"%";
							}
							else if(nAdd==1){
								uiLabelItemDiamond.text="*<40018>*+"+(gemProperty.ToFloat(eGemDataPropert.BlockRate)*100f).ToString("#0.00")+"%";
							}
							else if(nAdd==2){
								uiLabelItemDiamond.text="*<40013>*+"+(gemProperty.ToFloat(eGemDataPropert.Resilience)*100f).ToString("#0.00")+"%";
							}
							else if(nAdd==3){
								// For head and artifact, HP_MAX is read as text. The part before
								// the first & is parsed, scaled by 100 and passed through
								// ChangeHpVal.
								string str=gemProperty.ToString(eGemDataPropert.HP_MAX);
								float fAdd=float.Parse(str.Split(new string[]{"&"},System.StringSplitOptions.RemoveEmptyEntries)[0]);
								uiLabelItemDiamond.text="*<40004>*+"+ChangeHpVal(fAdd*100f).ToString("#0.00")+"%";
							}
							else if(nAdd==4){
								uiLabelItemDiamond.text="*<40026>*"+(gemProperty.ToFloat(eGemDataPropert.CoolDown)*100f).ToString("#0.00")+"%";
							}
						}
						else if(nWearType==(int)eEquipType.Body || nWearType==(int)eEquipType.Necklace ||
						        nWearType==(int)eEquipType.Back || nWearType==(int)eEquipType.Ring){

							if(nAdd==0){
								uiLabelItemDiamond.text="*<40001>*+"+gemProperty.ToInt(eGemDataPropert.PhysicalDefense).ToString();
							}
							else if(nAdd==1){
								uiLabelItemDiamond.text="*<40000>*+"+gemProperty.ToInt(eGemDataPropert.Break).ToString();
							}
							else if(nAdd==2){
								uiLabelItemDiamond.text="*<40002>*+"+gemProperty.ToInt(eGemDataPropert.MagicDefense).ToString();
							}
							else if(nAdd==3){
								uiLabelItemDiamond.text="*<40003>*+"+gemProperty.ToInt(eGemDataPropert.HP_MAX).ToString();
							}
							else if(nAdd==4){
								uiLabelItemDiamond.text="*<40029>*+"+gemProperty.ToInt(eGemDataPropert.AttackSpeed).ToString();
							}
						}

					}else{
						// A socket whose gem row is missing, one beyond the gem list, or any
						// socket on an item with no gems shows the empty-socket text.
						uiLabelItemDiamond.text="*<28238>*";
					}
				}else{
					uiLabelItemDiamond.text="*<28238>*";
				}
			}else if(listDiamond==null || listDiamond.Count==0){
				uiLabelItemDiamond.text="*<28238>*";
			}
		}
	}
	
	/// <summary>
	/// 设置装备随机属性加成
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="objShowPanel">Obj show panel.</param>
	public void SetEquipRandProperty(Item item,GameObject objShowPanel){

		// Random bonuses come from RandPropertList, and the section is hidden when the list is
		// missing. Five labels are hidden first, then one is shown per entry.
		GameObject objEquipAddProperty=GuiManager.GetPanelObj(objShowPanel,"RoundPropertyTip");
		if (objEquipAddProperty == null) {
			return;
		}
		// 随机属性
		List<tagItemAddPropert> artAddItemList = ((Equip)item).itfDynPropert.ToVal<List<tagItemAddPropert>> (eEquipDynPropert.RandPropertList);
		if (artAddItemList == null) {

			objEquipAddProperty.SetActive(false);
			return;
		}
		for (int i = 0; i != 5; i++) {
			UILabel uiLabelItemAttribute=GuiManager.GetComponentOnParent<UILabel>(objEquipAddProperty,"LabeEquipAddPropertyT"+(i+1).ToString());
			if(uiLabelItemAttribute==null){
				return;
			}
			uiLabelItemAttribute.gameObject.SetActive(false);
		}
		
		for (int i = 0; i != artAddItemList.Count; i++) {
			UILabel uiLabelItemAttribute=GuiManager.GetComponentOnParent<UILabel>(objEquipAddProperty,"LabeEquipAddPropertyT"+(i+1).ToString());
			if(uiLabelItemAttribute==null){
				return;
			}
			
			uiLabelItemAttribute.gameObject.SetActive(true);
			string strParam=string.Empty;
			// Style 0 shows a signed whole number, and other styles show a signed percent with two
			// decimals. HP_MAX goes through ChangeHpVal and is always prefixed with +.
			if(ItemManager.GetPropertViewStly(artAddItemList[i].strPptName,artAddItemList[i].eStly)==0){
				strParam=artAddItemList[i].fVal>=0?"+"+((int)artAddItemList[i].fVal).ToString():((int)artAddItemList[i].fVal).ToString();
				if(artAddItemList[i].strPptName.CompareTo("HP_MAX")==0){
					strParam="+"+((int)ChangeHpVal(artAddItemList[i].fVal)).ToString();
				}
			}
			else{
				strParam=artAddItemList[i].fVal>=0?"+"+(artAddItemList[i].fVal*100f).ToString("#0.00")+"%":(artAddItemList[i].fVal*100f).ToString("#0.00")+"%";
				
				if(artAddItemList[i].strPptName.CompareTo("HP_MAX")==0){
					strParam="+"+ChangeHpVal(artAddItemList[i].fVal*100f).ToString("#0.00")+"%";
				}
			}
			uiLabelItemAttribute.text ="*<"+ItemManager.GetPropertLanguageId(artAddItemList[i].strPptName).ToString()+">*" 
				+ strParam;
		}
	}
	
	/// <summary>
	/// 转化
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="objShowPanel">Obj show panel.</param>
	public void SetEquipTrsformProperty(Item item,GameObject objShowPanel){
		// The section starts hidden. It is shown only when Magic is above 0 and names an existing
		// equipment row, which is then used to look up the name shown in the line.
		GameObject objShowTrsformEquip = GuiManager.GetPanelObj (objShowPanel, "TransformedAreaTip");
		if (objShowTrsformEquip != null) {
			objShowTrsformEquip.SetActive(false);
		}
		UILabel uiLabelTrsformEquip = GuiManager.GetComponentOnParent<UILabel> (objShowTrsformEquip, "LabeEquipTransformedAreaT");
		if (uiLabelTrsformEquip == null) {
			return;
		}
		
		int nTrsformCount = ((Equip)item).itfDynPropert.ToVal<int> (eEquipDynPropert.Magic);
		if (nTrsformCount > 0) {
			// Magic is used as an equipment-table id to look up the name shown in the
			// transform line.
			Property<eEquipDataPropert> itemProperty = DataManager.GetSingel ().itfEquipDataPropert.GetProperty (nTrsformCount);
			if (itemProperty != null) {
				objShowTrsformEquip.SetActive(true);

				uiLabelTrsformEquip.text="*<28420>*: *<"+itemProperty.ToString(eEquipDataPropert.Name)+">*";
			}
		}
	}
	
	/// <summary>
	/// 战力
	/// </summary>
	/// <param name="item">Item.</param>
	/// <param name="objShowPanel">Obj show panel.</param>
	public void SetEquipBattleVal(Item item,GameObject objShowPanel){

		// The section is shown only when Combat is nonzero. A difference from BaseCombat is added
		// in parentheses, so 500 and 560 show 500(+60).
		int nBattleForceVal = ((Equip)item).itfDynPropert.ToVal<int> (eEquipDynPropert.BaseCombat);
		int nBattleForceValChange=((Equip)item).itfDynPropert.ToVal<int> (eEquipDynPropert.Combat);

		GameObject objBattleForceValTip = GuiManager.GetPanelObj (objShowPanel, "BattleForceAreaTip");
		if (objBattleForceValTip != null) {
			objBattleForceValTip.SetActive(false);
		}
		UILabel uiLableBattleForceVal = GuiManager.GetComponentOnParent<UILabel> (objBattleForceValTip, "LabeBattleForceT");
		if (uiLableBattleForceVal == null) {
			return;
		}
		
		if(nBattleForceValChange!=0){
			objBattleForceValTip.SetActive(true);
			if(nBattleForceValChange!=nBattleForceVal){
				uiLableBattleForceVal.text="[2F2018]*<28000>*[-][b20000]"+nBattleForceVal.ToString()+"(+"+(nBattleForceValChange-nBattleForceVal).ToString()+")[-]";
			}else{
				uiLableBattleForceVal.text="[2F2018]*<28000>*[-][b20000]"+nBattleForceVal.ToString()+"[-]";
			}
		}
	}

	/// <summary>
	/// 更新气血上限
	/// </summary>
	/// <returns>The hp range.</returns>
	/// <param name="fHpMax">F hp max.</param>
	public float ChangeHpVal(float fHpMax){
		// Returns the floating remainder after dividing by 100, so 125 becomes 25 and 0.4 stays
		// 0.4.
		float fTemp=fHpMax%100;
		return fTemp;
	}
	
	/// <summary>
	/// 品阶颜色
	/// </summary>
	/// <param name="uiQuality">Ui quality.</param>
	/// <param name="type">Type.</param>
	public void SetQuality(UILabel uiQuality,eItemQuality type){
		// Each of the five known qualities sets a text key and one of the colour fields. Any other
		// value leaves the label unchanged.
		if (type == eItemQuality.White) {
			uiQuality.text="*<28338>*";
			uiQuality.color=WHITE;
		}else if( type == eItemQuality.Green ){
			uiQuality.text="*<28339>*";
			uiQuality.color=Name_GREEN;
		}
		else if (type == eItemQuality.Blue) {
			uiQuality.text="*<28340>*";
			uiQuality.color=Name_BLUE;
		}
		else if (type == eItemQuality.Purple) {
			uiQuality.text="*<28341>*";
			uiQuality.color=Name_PURPLE;
		}
		else if (type == eItemQuality.Unique) {
			uiQuality.text="*<28342>*";
			uiQuality.color=Name_GOLD;
		}
		
	}
	#endregion

	/// <summary>
	/// 点击界面的关闭按钮
	/// </summary>
	public void OnClosePanlBtnClick(){
		// Clears every piece of refine state kept on castSys (target guid, material guids and
		// positions, forecast level) before hiding the panel, so the next opening starts empty.
		if (castSys.itfCastEquuiGuid.CompareTo (string.Empty) != 0) {
			castSys.itfCastEquuiGuid=string.Empty;
		}
	
		if (castSys.itfListMaterialsGuid.Count > 0) {
			castSys.itfListMaterialsGuid.Clear();
		}
		if (castSys.itfListMaterialsPos.Count > 0) {
			castSys.itfListMaterialsPos.Clear();
		}

		castSys.itfNowCastEquipForcastLv = 0;

		// Hides this panel through GuiManager by its registered name.
		GuiManager.GetSingel ().ShowPanelObj ("EquipCastNewPanel", false, true,true);
	}
}
