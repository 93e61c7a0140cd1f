/*
 * Runs a panel where the player merges two helper entries: a target preset in the mix subsystem
 * and a material picked from a scrolling list. Start fetches the helper, mix and strength
 * subsystems, finds the child widgets, fills the currency labels, builds the list and shows the
 * target, then subscribes to player property and helper add/delete events. Clicking a list item
 * checks that both helpers have the same star level, previews the success chance and cost, and
 * stores the item's guid in the mix subsystem. The mix button starts a progress bar that Update
 * advances; when the bar fills, the compose request goes out and OnMixResultCallBack hides the
 * consumed item, clears the preview and shows failure feedback unless the result is 1. The target
 * and selected guids live in the mix subsystem and are cleared when the panel closes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AnyPlay;


public class MercenaryMixPanel:BasePanel
{
    GameObject 	m_objObjPropertyInfor;										//角色属性信息面板
	UILabel   	uiGold;														//金币
    UILabel   	uiDiamond;													//钻石
    UILabel   	uiAiXin;													//爱心
    UILabel   	uiActivity;													//活动度

	/// <summary>
	/// Remembers the list item selected last, so OnMercenaryClick can turn off its SelectLight
	/// before lighting the new one.
	/// </summary>
	GameObject 	m_objLastClickItem;						//前次点击的装备项
	GameObject 	m_objDefaultMercy;						//被助手的坐骑
	GameObject 	m_objSelectMercy;						// 助手(被消耗)
	GameObject 	m_objToMixMercy;						//助手合成的坐骑
    GameObject m_objMercenaryListPanel;//助手列表
    UIScorllViewEx m_uiMercenaryListScrollview;//助手列表
    GameObject m_objMercenaryItem;//助手列表ITEM模型
    UISlider m_uiSlider;//助手合成动画播放进度条
    /// <summary>
    /// Seconds the progress bar takes to go from 0 to 1; Update divides elapsed time by it, so 2.0
    /// gives a value of 0.5 after one second.
    /// </summary>
    float m_fPlayTime = 2.0f;//助手合成动画播放时间
    /// <summary>
    /// True while the bar is filling; Update only advances the bar then, and OnMercenaryClick and
    /// OnSortBtnClick ignore input while it is set.
    /// </summary>
    bool m_bIsPlay = false;//助手动画是否播放
    /// <summary>
    /// Set by OnMixBtnClick and cleared at the end of OnMixResultCallBack, so a second press cannot
    /// start another animation before the result arrives.
    /// </summary>
    bool m_bIsOverMix = false;//助手是否合成完成
    /// <summary>
    /// Despite its name, holds the elapsed seconds since the animation began; it is reset to 0 once
    /// the request is sent.
    /// </summary>
    float m_fPlayBeginTime = 0.0f;//助手合成动画播放开始时间

    /// <summary>
    /// Hidden and shrunk to zero scale on each accepted list click, then shown and tweened to full
    /// scale when a mix result is not 1.
    /// </summary>
    GameObject objLose = null;//会变大而合成失败的特效对象
    MercenaryEntitySys sysMercy = null;//助手子系统
    MercenaryMixEntitySys sysMercyMix = null;//助手合成子系统
    MercenaryStrengthEntitySys sysMercyStrength = null;//助手强化子系统
    void Start()
	{
        //获取助手子系统
        sysMercy = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY) as MercenaryEntitySys;
        // Each subsystem lookup returns early when it fails, so the panel then finds no widgets
        // and subscribes to no events.
        if (sysMercy == null)
            return;

        //获取助手合成子系统
        sysMercyMix = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY_MIX) as MercenaryMixEntitySys;
        if (sysMercyMix == null)
            return;

        //获取助手强化子系统
        sysMercyStrength = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY_STRENGTH) as MercenaryStrengthEntitySys;
        if (sysMercyStrength == null)
            return;
		
		// InitPanel must run first, because the refresh and list methods below write to the
		// widgets it finds.
		InitPanel();
		RefreshRolePropertyInfor();
        UpdateMercenaryListPanel();//更新助手列表
        SetMercenaryNumTip();//设置助手总数提示
        SetBattleMercenaryNumTip();//设置出战助手总数提示
        ShowDefaultMercenaryInfro();//显示被合成助手信息

		// 订阅玩家属性改变事件
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack, false);

        // 订阅助手增加事件
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ADD_MERCENARY, OnADD_MERCENARYCallBack, false);

        // 订阅助手删除事件
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_DEL_MERCENARY, OnDEL_MERCENARYCallBack, false);
	}
	
	public void OnDestroy()
	{
		// Removes the three subscriptions made in Start, and is skipped when IsExits reports no
		// event manager.
		if(EventServerMgr.IsExits())
		{
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack);

            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ADD_MERCENARY, OnADD_MERCENARYCallBack);

            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_DEL_MERCENARY, OnDEL_MERCENARYCallBack);
		}
	}
	
	//----------------------------------------------------
	// 主玩家属性改变的事件回调
	private void OnMainPlayerPropertyChangedCallBack(tagBaseEvent baseEvent)
	{
        tagEntityDynPropertChange refreshEvent = baseEvent as tagEntityDynPropertChange;

		if(refreshEvent != null)
		{
			Player mainPlayer = Global.GetSingel().itfMianPlayer;

			// Only gold, diamond, love or mobility changes on the main player refresh the labels;
			// other entities and properties are ignored.
			if(refreshEvent.entityTarget == mainPlayer)
			{
				if(refreshEvent.eType.Equals(ePlayerDynPropert.Gold) ||
					refreshEvent.eType.Equals(ePlayerDynPropert.Diamond) ||
					refreshEvent.eType.Equals(ePlayerDynPropert.Love) ||
					refreshEvent.eType.Equals(ePlayerDynPropert.Mobility))
				{
					// 刷新界面属性信息
					RefreshRolePropertyInfor();
				}
			}
		}
	}

    // 助手增加事件回调
    private void OnADD_MERCENARYCallBack(tagBaseEvent baseEvent)
    {
        tagPlayerAddMercenary refreshEvent = baseEvent as tagPlayerAddMercenary;

        if (refreshEvent != null)
        {
            // Any event that casts to the add-helper type closes this panel and returns to the
            // helper panel, which discards the current target and selection.
            OnClosePanelBtnClick();
        }
    }

    // 更新助手总数
    private void OnDEL_MERCENARYCallBack(tagBaseEvent baseEvent)
    {
        // Deletions only refresh the owned count here; list items are hidden separately in
        // OnDeleteMercenarySuccessCallBack.
        SetMercenaryNumTip();
    }

    void Update()
    {
        if (m_bIsPlay)
        {
            //播放助手合成动画
            m_fPlayBeginTime += Time.deltaTime;
            // Progress is elapsed time over play time. With 2 seconds and 0.3 s frames, the value
            // reaches 1.05 on the seventh frame, which ends the animation.
            m_uiSlider.value = m_fPlayBeginTime / m_fPlayTime;

            if (m_uiSlider.value >= 1)
            {
                m_uiSlider.gameObject.SetActive(false);
                m_bIsPlay = false;

                //发送助手合成请求
                sysMercyMix.C2S_Mercenary_ComposeDataCallBack(OnMixResultCallBack);
                m_fPlayBeginTime = 0;
            }
        }
    }
	
    // 初始化面板
    private void InitPanel()
    {
        // Lookups are lazy: each widget is searched by child name only while its field is still
        // null, so repeated calls keep the first references. The item template is searched under
        // the list panel, so that panel must be found first.
        if (m_objMercenaryListPanel == null)
        {
            m_objMercenaryListPanel = GuiManager.GetPanelObj(gameObject, "MercenaryListPanel");
        }

        if (m_objMercenaryItem == null)
        {
            m_objMercenaryItem = GuiManager.GetPanelObj(m_objMercenaryListPanel, "MercenaryItem");
        }
        
        if (m_uiMercenaryListScrollview == null)
        {
            m_uiMercenaryListScrollview = GuiManager.GetComponentOnParent<UIScorllViewEx>(gameObject, "MercenaryListScrollview");
        }

		if(m_objObjPropertyInfor == null)
		{
			m_objObjPropertyInfor = GuiManager.GetPanelObj(gameObject,"ObjPropertyInfor");
		}

		if(uiGold == null)
		{
			uiGold = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor,"LabelGold");
		}
		
		if(uiDiamond== null)
		{
			uiDiamond = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor,"LabelDiamond");	
		}
		
		if(uiAiXin == null)
		{
			uiAiXin = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor,"LabelAiXin");
		}
		if(uiActivity == null)
		{
			uiActivity = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor,"LabelActivity");	
		}

				//被助手的坐骑

		if(m_objDefaultMercy == null)
		{
			m_objDefaultMercy = GuiManager.GetPanelObj(gameObject,"DefaultMercy");	
		}
		
				//助手(被消耗)
		if(m_objSelectMercy == null)
		{
			m_objSelectMercy = GuiManager.GetPanelObj(gameObject,"SelectMercy");
		}

		if(m_objToMixMercy == null)
		{
			m_objToMixMercy = GuiManager.GetPanelObj(gameObject,"ToMixMercy");	
		}
        if (m_uiSlider == null)
        {
            m_uiSlider = GuiManager.GetComponentOnParent<UISlider>(gameObject,"Slider");
        }

        if (objLose == null)
        {
            objLose = GuiManager.GetPanelObj(gameObject, "LabelLose");
        }
    }	
	
	//刷新角色属性信息
	public void RefreshRolePropertyInfor()
	{
        // Reads each dynamic property of the main player by name. Love and mobility get fixed
        // maxima appended, giving text such as "12/999" and "3/20".
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold");//金币

        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");//钻石

        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/999";//爱心

        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility") + "/20";//活动度
	}

    //设置助手数量
    public void SetMercenaryNumTip()
    {
        UILabel uiMercyNumTip = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelOwnNum");
        if (uiMercyNumTip != null)
        {
            // Shows one less than the list length, over 50, so a list of 6 entries displays
            // "5/50".
            uiMercyNumTip.text = (sysMercy.itfListTagMercenaryInfor.Count-1).ToString() + "/50";
        }
    }

    //设置出战助手数量
    public void SetBattleMercenaryNumTip()
    {
        UILabel uiMercyBattleNumTip = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelBattleNum");
        if (uiMercyBattleNumTip != null)
        {
            // Counts the guids in the battle list, so three entries display "3/3".
            uiMercyBattleNumTip.text = sysMercy.itfListBattleMercenaryGuid.Count.ToString() + "/3";
        }
    }

    //更新助手列表
    public void UpdateMercenaryListPanel()
    {
        UIButton btnOkMixButton = GuiManager.GetComponentOnParent<UIButton>(gameObject, "ButtonOkMix");
        if (btnOkMixButton != null)
        {
            // OK stays disabled until OnMercenaryClick picks a material, and sort is enabled only
            // when the list has entries.
            btnOkMixButton.isEnabled = false;
        }

        UIButton btnSortButton = GuiManager.GetComponentOnParent<UIButton>(gameObject, "ButtonSort");
        if (btnSortButton != null)
        {
            btnSortButton.isEnabled = false;
        }

        if (sysMercy.itfListTagMercenaryInfor.Count > 0)
        {
            //对助手列表进行排序
            sysMercy.itfListTagMercenaryInfor.Sort(ItemManager.SortMercenaryRule);

            if (btnSortButton != null)
            {
                btnSortButton.isEnabled = true;
            }
        }

        CreatScrollViewPanel();
    }

    //生成助手列表
    public void CreatScrollViewPanel()
    {
        // Clears all existing items before re-adding them, so a sort or refresh rebuilds the whole
        // list.
        m_uiMercenaryListScrollview.ClearAllItem();

        // The index starts at 1 and rises for every entry, including the target that
        // CreateMercenaryListItem skips, so item names can have a gap such as Mercenary1 followed
        // by Mercenary3.
        int nIndex = 1;
        if (sysMercy.itfListTagMercenaryInfor.Count > 0)
        {
            foreach (tagMercenaryInfor tagItem in sysMercy.itfListTagMercenaryInfor)
            {
                CreateMercenaryListItem(nIndex, m_uiMercenaryListScrollview, tagItem, m_objMercenaryItem);
                nIndex++;             
            }
        }
    }

    //添加一个助手装备项
    public bool CreateMercenaryListItem(int nIndex, UIScorllViewEx uiscroll, tagMercenaryInfor tagItem,GameObject itemTemp)
    {
      // The target helper is never listed as material; when the guids match, the method returns
      // false without adding an item.
      if (sysMercyMix.itfStrDefaultMixMercenaryGuid.CompareTo(tagItem.strGuid) == 0)
            return false;

        // The fill delegate runs when the scroll view builds the item and stops quietly if any
        // expected child widget is missing. The guid and sid it writes into labels are read back
        // by the click, preview and removal methods to identify the item.
        OnItemUpdateFucAutoInit fun = new OnItemUpdateFucAutoInit(delegate(GameObject objItem) 
        {
           //助手guid
           UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
           if (uiGuid == null)
               return;

           //助手sid
           UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
           if (uiSid == null)
               return;

           //助手名称
           UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelName");
           if (uiName == null)
               return;

           //助手图标
           UISprite uiPic = GuiManager.GetComponentOnParent<UISprite>(objItem, "PlayerPic");
           if (uiPic == null)
               return;

           //助手品质
           UISprite uiQuality = GuiManager.GetComponentOnParent<UISprite>(objItem, "StarLevel");
           if (uiQuality == null)
               return;

           //助手等级
           UILabel uiLv = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLv");
           if (uiLv == null)
               return;   

            //助手新标记
            UILabel uiNew = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelNew");
            if (uiNew == null)
                return;

           GameObject objBattleTipObject = GuiManager.GetPanelObj(objItem, "LabelBattleTip");
           if (objBattleTipObject == null)
               return;


           uiGuid.text = tagItem.strGuid;

           uiSid.text = tagItem.nSid.ToString();

           uiLv.text = tagItem.nLv.ToString();

           Property<eNpcDataPropert> refProprety = DataManager.GetSingel().itfNPCDataPropert.GetProperty(tagItem.nSid);
           if (refProprety != null)
           {
               uiPic.spriteName = refProprety.ToString(eNpcDataPropert.Icon);
               uiName.text = "*<"+refProprety.ToString(eNpcDataPropert.Name)+">*";
               int nStarLv = refProprety.ToInt(eNpcDataPropert.StarLv);
               // Star sprite width is 32 per star, so a 3-star entry becomes 96 wide.
               uiQuality.width = 32*(nStarLv);
           }

           //出战助手不可被合成
           if (sysMercy.itfListBattleMercenaryGuid.Exists(delegate(string child) { return child.CompareTo(tagItem.strGuid) == 0; }))
           {
               objBattleTipObject.SetActive(true);
           }
           else
           {
               objBattleTipObject.SetActive(false);
           }
       });

        uiscroll.AddItemDelayEx(itemTemp, fun, "Mercenary" + nIndex.ToString(), null);
        return true;
    }

    //用于合成的助手
    public void OnMercenaryClick(GameObject obj)
    {
        // Input is ignored while the animation plays, and nothing happens when the stored target
        // guid resolves to no helper.
        if (m_bIsPlay)
            return;

        //首先查找列表里面是否有此item
        tagMercenaryInfor refBaseInfo = sysMercy.GetMercyByGuid(sysMercyMix.itfStrDefaultMixMercenaryGuid);
        if (refBaseInfo == null)
        {
            return;
        }

        UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelSid");
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelGuid");
        if (uiSid == null
            || uiGuid == null)
            return;

        int nSidOne = 0;
        int nSidTwo = 0;
          //用于合成的助手图标
        Property<eNpcDataPropert> SidIconOne = DataManager.GetSingel().itfNPCDataPropert.GetProperty(int.Parse(uiSid.text));
        if (SidIconOne != null)
        {
            nSidOne = SidIconOne.ToInt(eNpcDataPropert.StarLv);
        }


            //助手合成图标
            Property<eNpcDataPropert> SidIconTwo = DataManager.GetSingel().itfNPCDataPropert.GetProperty(refBaseInfo.nSid);
            if (SidIconTwo != null)
                    {
                        nSidTwo = SidIconTwo.ToInt(eNpcDataPropert.StarLv);
            }

            // Different star levels pop one message and stop, and a shared level of 5 pops another
            // and stops, so only matching levels other than 5 go on. Two 3-star helpers proceed; a
            // 3-star with a 4-star does not.
            if (nSidOne != nSidTwo)
            {
                MessageBoxPanel.GetSingel().Pop("*<28750>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                return;
            }
            else if (nSidOne == 5)
            {
                MessageBoxPanel.GetSingel().Pop("*<28749>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                return;
            }


        // Resets the failure label left by an earlier failed mix back to zero scale, ready for the
        // next tween.
        objLose.SetActive(false);
        objLose.transform.localScale = Vector3.zero;

        ShowMercenaryInfro(obj);//显示助手信息
        
        // Moves the highlight: turns off SelectLight on the previous item, lights this one and
        // remembers it.
        if (m_objLastClickItem != null)
        {
            GameObject objLight = GuiManager.GetPanelObj(m_objLastClickItem, "SelectLight");
            if (objLight != null)
                objLight.SetActive(false);
        }

        GameObject objSelectLight = GuiManager.GetPanelObj(obj, "SelectLight");
        if (objSelectLight != null)
            objSelectLight.SetActive(true);

        m_objLastClickItem = obj;

        UIButton btnOkMixButton = GuiManager.GetComponentOnParent<UIButton>(gameObject, "ButtonOkMix");
        if (btnOkMixButton != null)
        {
            btnOkMixButton.isEnabled = true;
        }

        // OnMixBtnClick checks this stored guid, and OnMixResultCallBack uses it to hide the
        // consumed item.
        sysMercyMix.itfStrSelectMixMercenaryGuid = uiGuid.text;
    }

    //显示被合成助手信息
    public void ShowDefaultMercenaryInfro()
    {
        // Every target field is cleared before it is filled, so the panel shows blanks when the
        // stored target guid resolves to nothing.
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objDefaultMercy, "LabelGuid");
        if (uiGuid == null)
            return;

        UISprite uiQuality = GuiManager.GetComponentOnParent<UISprite>(m_objDefaultMercy, "StarLevel");
        if(uiQuality == null)
            return;

        UILabel uiLv = GuiManager.GetComponentOnParent<UILabel>(m_objDefaultMercy, "LabelLv");
        if (uiLv == null)
            return;

        UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>(m_objDefaultMercy, "LabelSid");
        if (uiSid == null)
            return;

        UILabel uiSucsProbly = GuiManager.GetComponentOnParent<UILabel>(m_objDefaultMercy, "LabelSucsProbly");
        if (uiSucsProbly == null)
            return;

        UISprite uiMercyIcon = GuiManager.GetComponentOnParent<UISprite>(m_objDefaultMercy, "SpritePic");
        if (uiMercyIcon == null)
            return;

        uiGuid.text = string.Empty;
        uiQuality.width = 0;
        uiLv.text = string.Empty;
        uiSid.text = string.Empty;
        uiSucsProbly.text = string.Empty;
        uiMercyIcon.gameObject.SetActive(false);

        tagMercenaryInfor refBaseInfo = sysMercy.GetMercyByGuid(sysMercyMix.itfStrDefaultMixMercenaryGuid);
        if (refBaseInfo == null)
        {
            return;
        }

          Property<eNpcDataPropert> refProprety = DataManager.GetSingel().itfNPCDataPropert.GetProperty(refBaseInfo.nSid);
            if (refProprety != null)
            {
                int nStarLv = refProprety.ToInt(eNpcDataPropert.StarLv);
                uiQuality.width = 32 * nStarLv;
                uiMercyIcon.gameObject.SetActive(true);
                uiMercyIcon.spriteName = refProprety.ToString(eNpcDataPropert.Icon);
        }

        uiSid.text = refBaseInfo.nSid.ToString();
        uiLv.text = "Lv" + refBaseInfo.nLv.ToString();
        uiGuid.text = refBaseInfo.strGuid;

        // Strength level 0 shows 0%. Otherwise the rate comes from this star level's strength list
        // at index level minus one; level 2 with 4500 stored shows 45% after integer division by
        // 100.
        if (refBaseInfo.nStrengLv == 0)
        {
            uiSucsProbly.text = "0%";
        }
        else
        {
            List<tagMercenaryStrengInfor> listTemp = null;
            sysMercyStrength.itfdicQualityToStreng.TryGetValue(refProprety.ToInt(eNpcDataPropert.StarLv), out listTemp);
            if (listTemp == null)
                return;

            uiSucsProbly.text = ((int)(listTemp[refBaseInfo.nStrengLv - 1].nStrengSucsProbity / 100)).ToString() + "%";
        }    
    }

    //显示助手信息
    public void ShowMercenaryInfro(GameObject objItem)
    {
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objSelectMercy, "LabelGuid");
        if (uiGuid == null)
            return;


        UISprite uiQuality = GuiManager.GetComponentOnParent<UISprite>(m_objSelectMercy, "StarLevel");
        if (uiQuality == null)
            return;

        UILabel uiLv = GuiManager.GetComponentOnParent<UILabel>(m_objSelectMercy, "LabelLv");
        if (uiLv == null)
            return;

        UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>(m_objSelectMercy, "LabelSid");
        if (uiSid == null)
            return;

        UILabel uiSucsProbly = GuiManager.GetComponentOnParent<UILabel>(m_objSelectMercy, "LabelSucsProbly");
        if (uiSucsProbly == null)
            return;

        UISprite uiMercyIcon = GuiManager.GetComponentOnParent<UISprite>(m_objSelectMercy, "SpritePic");
        if (uiMercyIcon == null)
            return;

        UILabel uiSucsProbly2 = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelSucsProblyTip");
        if (uiSucsProbly2 == null)
            return;

        UILabel uiMoney = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelMoney");
        if (uiMoney == null)
            return;

        // Clears the material slot first, so a call with null, as OnMixResultCallBack makes,
        // leaves the slot empty.
        uiGuid.text = string.Empty;
        uiQuality.width = 0;
        uiQuality.gameObject.SetActive(false);
        uiLv.text = string.Empty;
        uiSid.text = string.Empty;
        uiSucsProbly.text = string.Empty;
        uiMercyIcon.gameObject.SetActive(false);
        if (objItem == null)
            return;

        UILabel uiItemSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
        if (uiItemSid == null)
            return;

        UILabel uiItemGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
        UILabel uiItemLv = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLv");
        if (uiItemLv==null)
            return;

        // Parses the sid label text back to an int to look up the data row.
        Property<eNpcDataPropert> refProprety = DataManager.GetSingel().itfNPCDataPropert.GetProperty(int.Parse(uiItemSid.text));
        if (refProprety != null)
        {
            uiSid.text = uiItemSid.text;
            int nStarLv = refProprety.ToInt(eNpcDataPropert.StarLv);
            uiQuality.gameObject.SetActive(true);
            uiQuality.width = 32 * nStarLv;
            uiMercyIcon.gameObject.SetActive(true);
            uiMercyIcon.spriteName = refProprety.ToString(eNpcDataPropert.Icon);
        }

        uiLv.text = "Lv" + uiItemLv.text;
        uiGuid.text = uiItemGuid.text;

        //取得合成后品质
        tagMercenaryInfor refBaseInfo = sysMercy.GetMercyByGuid(sysMercyMix.itfStrDefaultMixMercenaryGuid);
        if (refBaseInfo == null)
        {
            return;
        }
        Property<eNpcDataPropert> refDefaultProprety = DataManager.GetSingel().itfNPCDataPropert.GetProperty(refBaseInfo.nSid);
        if(refDefaultProprety == null)
            return;

        List<tagMercenaryStrengInfor> listDefaultTemp = null;
        sysMercyStrength.itfdicQualityToStreng.TryGetValue(refDefaultProprety.ToInt(eNpcDataPropert.StarLv), out listDefaultTemp);
        if (listDefaultTemp == null)
            return;

        List<tagMercenaryStrengInfor> listSelectTemp = null;
        sysMercyStrength.itfdicQualityToStreng.TryGetValue(refProprety.ToInt(eNpcDataPropert.StarLv), out listSelectTemp);
        if (listSelectTemp == null)
            return;

        // Looks the material up again by the guid just copied into the slot label.
        tagMercenaryInfor refSelectInfo = sysMercy.GetMercyByGuid(uiGuid.text);   
        if (refSelectInfo == null)
        {
            return;
        }

        if (refSelectInfo.nStrengLv == 0)
        {
            uiSucsProbly.text = "0%";
        }
        else
        {
            uiSucsProbly.text = ((int)(listSelectTemp[refSelectInfo.nStrengLv - 1].nStrengSucsProbity / 100)).ToString() + "%";
        }

        UILabel uiDefaultSucsProbly = GuiManager.GetComponentOnParent<UILabel>(m_objDefaultMercy, "LabelSucsProbly");
        if (uiDefaultSucsProbly == null)
            return;

         // The preview star count is the material's star level plus one; a 2-star pair shows 3
         // stars at width 96.
         int nParaQualityLvAdd = refProprety.ToInt(eNpcDataPropert.StarLv)+1;

        //合成后资质
        UISprite uiMixQuality = GuiManager.GetComponentOnParent<UISprite>(m_objToMixMercy, "StarLevel");
        if (uiMixQuality == null)
            return;

        uiMixQuality.gameObject.SetActive(true);
        uiMixQuality.width = 32 * nParaQualityLvAdd;

        UILabel uiMixProbly = GuiManager.GetComponentOnParent<UILabel>(m_objToMixMercy, "LabelSucsProbly");
        if (uiMixProbly == null)
            return;

        int nSucsParaOne = 0;
        if (refBaseInfo.nStrengLv > 0)
        {
            nSucsParaOne =  listDefaultTemp[refBaseInfo.nStrengLv - 1].nStrengSucsProbity;
        }

        int nSucsParaTwo = 0;
        if (refSelectInfo.nStrengLv > 0)
        {
            nSucsParaTwo = listSelectTemp[refSelectInfo.nStrengLv - 1].nStrengSucsProbity;
        }

        // The combined chance adds the two raw rates before dividing by 100, so 3000 and 1500 give
        // 45%.
        uiMixProbly.text = ((int)((nSucsParaOne + nSucsParaTwo) /100)).ToString() + "%";

        // The tip joins the target and material percentage texts, giving text such as "30%+15%",
        // and the cost comes from the strength subsystem.
        uiSucsProbly2.text = uiDefaultSucsProbly.text + "+" + uiSucsProbly.text;
        uiMoney.text = sysMercyStrength.itfMixMercyMoney.ToString();
    }

    //助手合成按钮
    public void OnMixBtnClick()
    {
        // Ignored while a mix is in progress; with no selected material, a message pops and
        // nothing starts.
        if(m_bIsOverMix == false)
        {
            //判断有无合成助手
            if (sysMercyMix.itfStrSelectMixMercenaryGuid.CompareTo(string.Empty)==0)
            {
                MessageBoxPanel.GetSingel().Pop("*<28972>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                return;
            }

            //开始播放动画
            m_uiSlider.gameObject.SetActive(true);
            m_uiSlider.value = 0;
            // Setting m_bIsPlay hands control to Update, which sends the request when the bar
            // fills.
            m_bIsPlay = true;

            m_bIsOverMix = true;
        }
    }

    // 助手合成回馈
    public void OnMixResultCallBack(int result)
    {
        // Clears the material slot, then hides the grid item whose guid matches the consumed
        // selection before clearing that guid.
        ShowMercenaryInfro(null);//清空被合成助手信息

        GameObject objMercyGrid = GuiManager.GetPanelObj(m_uiMercenaryListScrollview.gameObject, "Grid");
        if (objMercyGrid == null)
        {
            return;
        }

        UIGrid refUIGrid = objMercyGrid.GetComponent<UIGrid>();
        if (refUIGrid != null)
        {
            foreach (Transform child in objMercyGrid.transform)
            {
                UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (uiGuid != null)
                {
                    if (sysMercyMix.itfStrSelectMixMercenaryGuid.CompareTo(uiGuid.text) == 0)
                    {
                        child.gameObject.SetActive(false);
                        break;
                    }
                }
            }
        }
        // Repositions the grid so the hidden item leaves no gap, and resets the scroll position.
        refUIGrid.Reposition();
        m_uiMercenaryListScrollview.ResetPosition();
        sysMercyMix.itfStrSelectMixMercenaryGuid = string.Empty;

        //清空合成材料信息
        UISprite uiMixQuality = GuiManager.GetComponentOnParent<UISprite>(m_objToMixMercy, "StarLevel");
        if (uiMixQuality == null)
            return;

        uiMixQuality.gameObject.SetActive(false);

        uiMixQuality.width = 0;

        UILabel uiMixProbly = GuiManager.GetComponentOnParent<UILabel>(m_objToMixMercy, "LabelSucsProbly");
        if (uiMixProbly == null)
            return;

        uiMixProbly.text = string.Empty;

        UILabel uiSucsProbly2 = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelSucsProblyTip");
        if (uiSucsProbly2 == null)
            return;

        UILabel uiMoney = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelMoney");
        if (uiMoney == null)
            return;

        uiSucsProbly2.text = string.Empty;
        uiMoney.text = string.Empty;

        // Result 1 clears the target guid. Any other value keeps it and plays the failure label
        // bounce and sound.
        if (result == 1)//成功
        {
            sysMercyMix.itfStrDefaultMixMercenaryGuid = string.Empty;
        }
        else//失败
        {
            objLose.SetActive(true);
            // Grows the label from the zero scale set on the last click to full size over one
            // second, with a bounce.
            TweenScale tween = TweenScale.Begin(objLose, 1, new Vector3(1.0f, 1.0f, 1.0f));
            tween.method = UITweener.Method.BounceIn;
            tween.style = UITweener.Style.Once;

            AudioManager.GetSingel().PlaySound(eAudioID.ui_Failure, false);//播放合成失败声音特效
        }

        // Clearing this flag lets the mix button start a new attempt.
        m_bIsOverMix = false;
    }

    //合成完成后刷新
    public void OnDeleteMercenarySuccessCallBack(string strGuid)
    {
        // Hides the first grid item whose guid label matches and repositions the grid, then
        // refreshes both counts and waits a frame to auto-select a new material. The scan stops as
        // soon as an item lacks a guid label.
        if (m_uiMercenaryListScrollview == null)
        {
            m_uiMercenaryListScrollview = GuiManager.GetComponentOnParent<UIScorllViewEx>(gameObject, "MercenaryListScrollview");
        }

        GameObject objMercyGrid = GuiManager.GetPanelObj(m_uiMercenaryListScrollview.gameObject, "Grid");
        if (objMercyGrid != null)
        {
            foreach (Transform child in objMercyGrid.transform)
            {
                UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (uiGuid == null)
                    return;

                if (uiGuid.text.CompareTo(strGuid) == 0)
                {
                    child.gameObject.SetActive(false);

                    UIGrid refUIGrid = objMercyGrid.GetComponent<UIGrid>();
                    if (refUIGrid != null)
                    {
                        refUIGrid.Reposition();
                    }

                    break;
                }
            }
        }

        SetBattleMercenaryNumTip();//设置出战助手总数提示
        SetMercenaryNumTip();//设置助手总数提示

        StartCoroutine(WaitOnMercenaryClick());//等待合成回应全部接受后进行的操作
    }

    IEnumerator WaitOnMercenaryClick()
    {
        // Waits one frame before picking, so the selection happens after the rest of this frame's
        // handling. The first active grid child is then clicked, which skips hidden items.
        yield return null;

        //点击助手列表第一项
        GameObject objItem = null;

        GameObject objGrid = GuiManager.GetPanelObj(m_uiMercenaryListScrollview.gameObject, "Grid");
        if (objGrid != null)
        {
            foreach (Transform child in objGrid.transform)
            {
                if (child.gameObject.activeInHierarchy)
                {
                    objItem = child.gameObject;
                    break;
                }
            }

            if (objItem != null)
                OnMercenaryClick(objItem);
        }

        m_uiMercenaryListScrollview.ResetPosition();
    }

    //助手排序按钮
    public void OnSortBtnClick()
    {
        // Re-sorting rebuilds the list and disables the OK button; it is ignored while the
        // animation plays.
        if (!m_bIsPlay)
        {
            UpdateMercenaryListPanel();
        }
    }

    //返回按钮
    public void OnReturnBtnClick()
    {
        OnClosePanelBtnClick();
    }

    //关闭按钮
    public void OnClosePanelBtnClick()
    {
        // Clears both guids in the mix subsystem, so a later opening starts with no target or
        // material, then swaps this panel for the helper panel.
        sysMercyMix.itfStrDefaultMixMercenaryGuid = string.Empty;
        sysMercyMix.itfStrSelectMixMercenaryGuid = string.Empty;

        GuiManager.GetSingel().ShowPanelObj("MercenaryPanel", true, false, true);
        GuiManager.GetSingel().ShowPanelObj("MercenaryMixPanel", false, true, true);
    }
}
