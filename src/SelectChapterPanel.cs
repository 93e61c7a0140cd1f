/*
 * Shows a chapter's levels and difficulties, shows the player's gold, diamond, love and mobility
 * values, and starts a dungeon map from the chosen level. Start first caches the child objects in
 * InitPanel and finds the newest unlocked chapter. It may pop a one-off message, then builds the
 * level list and subscribes to property changes, which OnDestroy undoes. Clicking a level calls
 * OnLevelBtnClick, which calls UpdateDifficult, which calls OnItemClick; each step reads the
 * previous one's selection. The selected level and difficulty items carry their ids as label text,
 * and OnBattleBtnClick parses those ids to check requirements and enter the map.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using AnyPlay;
using GameDef;

/// <summary>
/// Every child reference is found by object name, so the names used in InitPanel and the item
/// labels must exist in the panel's hierarchy.
/// </summary>
public class SelectChapterPanel : BasePanel
{
	#region 成员变量
    //自定义的ScrollView
    private UIScorllViewEx m_uiScorllView;
    //下面四个Item对象的引用，用以关卡选择
    private GameObject[] m_objArryBtn;
    //组队界面
    private GameObject m_objJoinTeamPanel;

    /// <summary>
    /// Shared chapter system; this panel writes the selected level and difficulty into it, plus the
    /// last unlocked chapter shown. Other panels can read them from there.
    /// </summary>
    private SelectChapterEntitySys sysSelectChapter;
    private GameObject m_objLeftPanel;
    private GameObject m_objLevelItemTemp;
    private GameObject m_objLevelInforPanel;
    /// <summary>
    /// The level item picked last; its LabelSid text is the level id that UpdateDifficult,
    /// OnItemClick and OnBattleBtnClick parse.
    /// </summary>
    private GameObject m_objLastSelectLvItem;
    /// <summary>
    /// The difficulty item picked last; its LabelId text is parsed as the difficulty index, 0 to 3.
    /// </summary>
    private GameObject m_objLastSelectDifctItem;
    /// <summary>
    /// Set in InitLvScrollView to the same unlock id used for filtering levels.
    /// </summary>
    private int m_curLockLevel = 0;//暂时规定为当前已解锁的最后一个
    private bool m_bOpen;
    private GameObject m_objObjPropertyInfor;
	
	private UILabel uiGold;
    private UILabel uiDiamond;
    private UILabel uiAiXin;
    private UILabel uiActivity;
	
	private GameObject m_objTest;
	private GameObject m_objMap;
	//当前解锁关卡的章节ID
	private int m_nNowUnLockChapterId = -1;
    #endregion
	
	#region 方法
    private void Start()
    {
		m_objTest = GuiManager.GetPanelObj(gameObject,"ButtonTest");
		// If the chapter system is missing, Start returns before InitPanel and before subscribing,
		// so none of the labels or handlers are set up.
		sysSelectChapter = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_SELECT_CHAPTER) as SelectChapterEntitySys;
        if (sysSelectChapter == null)
        {
            return;
        }
		
        InitPanel();
        // Must run after InitPanel, which resolves the four property labels this writes into.
        RefreshRolePropertyInfor();

        //获得已解锁最后一个关卡的id，生成配置
        List<GameDef.DBCounter.GateList.Gate> tmpLevel = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<GameDef.DBCounter.GateList.Gate>>(ePlayerDynPropert.GateList);
        // The unlock id is the count of entries in the player's gate list plus 10000; for example,
        // 12 entries give 10012. A null list leaves it at 0.
        int unlockid = 0;
        if (tmpLevel != null)
        {
            unlockid = tmpLevel.Count + 10000;
        }
        // Walks the chapters in list order and remembers each chapter whose first level id is at
        // or below the unlock id. It stops at the first chapter that starts beyond it. For
        // example, with chapters starting at 10001 and 10011 and an unlock id of 10005, the first
        // chapter is kept. A non-null level list is indexed at [0], so it must hold at least one
        // level.
        foreach (tagChapterInfor chapterData in sysSelectChapter.itfListTagChapterInfor)
        {
            //在取到已解锁的最大关卡id后跳出，此时所在的章节
            if (chapterData.m_ListtagLevelInfor == null)
            {
                continue;
            }

            if (chapterData.m_ListtagLevelInfor[0].m_nLevelId > unlockid)
            {
                break;
            }
            if (chapterData.m_ListtagLevelInfor[0].m_nLevelId <= unlockid)
            {
                m_nNowUnLockChapterId = chapterData.m_nChapterId;
            }
        }

        //首次进入面板时设置当前显示章节
        if (sysSelectChapter.itfLastUnLockSelectChapterId == -1)
        {
            sysSelectChapter.itfLastUnLockSelectChapterId = m_nNowUnLockChapterId;
        }
        //此时不是首次进入则判断置顶满足条件的章节过期提示文字
        else
        {
            //获取当前角色所在城市，找到对应章节id
            int majority = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.MajorCityID);
            // FirstOrDefault gives null when no chapter matches the player's major city, and that
            // skips the message below.
            tagChapterInfor curMajorCityData =
            (from child in sysSelectChapter.itfListTagChapterInfor
             where child.m_nMajorCityId == majority
             select child).FirstOrDefault();

            // The message pops only when a new chapter has been unlocked since last time, the
            // player's city is not already in it, and it is not chapter 1 or 2. Storing the new id
            // afterwards means it pops once per unlock. For example, remembered 3, unlocked 4 and
            // city chapter 3 pop the message and set remembered to 4.
            if (curMajorCityData != null && sysSelectChapter.itfLastUnLockSelectChapterId != m_nNowUnLockChapterId &&
                m_nNowUnLockChapterId != curMajorCityData.m_nChapterId &&
                m_nNowUnLockChapterId != 1 && m_nNowUnLockChapterId != 2)
            {
                MessageBoxPanel.GetSingel().Pop("*<28725>*", eMessageBoxStly.YES, null, null, null,
                    "*<28129>*",//"确定"
                    "*<28039>*");//取消
                sysSelectChapter.itfLastUnLockSelectChapterId = m_nNowUnLockChapterId;
            }
        }
        // Built after the remembered chapter is settled; building it also auto-selects a level,
        // which triggers the difficulty setup.
        InitLvScrollView();

        // Keeps the currency labels current; OnDestroy removes the same handler.
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE,
                                                    OnDycPropertyChangeEvent);

    }

    public void OnDestroy()
    {
        // Unsubscribes only while the event manager still exists, pairing the subscription made at
        // the end of Start.
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE,
                                                     OnDycPropertyChangeEvent);
        }
    }
	
	/// <summary>
	/// Each reference is looked up only while still null, so a second call does not repeat the
	/// searches.
	/// </summary>
	private void InitPanel()
    {
        if (m_objJoinTeamPanel == null)
        {
            m_objJoinTeamPanel = GuiManager.GetPanelObj(gameObject, "JoinTeamPanel");
        }
        if (m_uiScorllView == null)
        {
            m_uiScorllView = GuiManager.GetComponentOnParent<UIScorllViewEx>(gameObject, "SelectDifficultyPanel");
        }
        if (m_objLeftPanel == null)
        {
            m_objLeftPanel = GuiManager.GetPanelObj(gameObject, "LeftSelectPanel");
        }
        if (m_objLevelInforPanel == null)
        {
            m_objLevelInforPanel = GuiManager.GetPanelObj(gameObject, "LevelInforPanel");
        }
        if (m_objLevelItemTemp == null)
        {
            m_objLevelItemTemp = GuiManager.GetPanelObj(gameObject, "LevelTemp");
        }

        if (m_objArryBtn == null)
        {
            // Sized to the four difficulty items; the loop below fills it.
            m_objArryBtn = new GameObject[4];
        }

        if (m_objMap == null)
        {
            m_objMap = GuiManager.GetPanelObj(gameObject, "SpriteMapBack");
        }



        if (m_objObjPropertyInfor == null)
        {
            // Must be resolved before the four labels below, because they are searched under this
            // object.
            m_objObjPropertyInfor = GuiManager.GetPanelObj(gameObject, "ObjPropertyInfor");
        }

		if( uiGold == null )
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

        int levelId = 0;
        // Fills slot cnt from the child named "Item" plus cnt+1, so slot 0 is Item1 and slot 3 is
        // Item4. A child that is not found leaves its slot null.
        for (int cnt = 0; cnt != m_objArryBtn.Length; cnt++)
        {
            GameObject child = GuiManager.GetPanelObj(gameObject, "Item" + (levelId + 1).ToString());
            if (child != null)
            {
                m_objArryBtn[cnt] = child;
            }
            ++levelId;
        }
    }


    public void OnDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {

        // Reacts only to changes on the main player, and only to the four values the labels show;
        // any other property change is ignored.
        tagEntityDynPropertChange dycChangeEvent = baseEvent as tagEntityDynPropertChange;
        if (dycChangeEvent.entityTarget == Global.GetSingel().itfMianPlayer)
        {
            if (dycChangeEvent.eType.Equals(ePlayerDynPropert.Gold) ||
                dycChangeEvent.eType.Equals(ePlayerDynPropert.Diamond) ||
                dycChangeEvent.eType.Equals(ePlayerDynPropert.Love) ||
                dycChangeEvent.eType.Equals(ePlayerDynPropert.Mobility))
            {
                RefreshRolePropertyInfor();
            }
        }
    }

    //刷新主角属性信息面板
    public void RefreshRolePropertyInfor()
    {
        // Each label shows the raw value as text; Love is shown over a fixed 999 and Mobility over
        // a fixed 20. For example, a Mobility of 7 shows "7/20".
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer,"Gold") ;
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/999";
        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility") + "/20";
    }




    /// <summary>
    /// 关卡选择改变
    /// </summary>
    public void OnLevelBtnClick(GameObject objItem)
    {
        // Clicking the item that is already selected does nothing, so its current difficulty
        // choice is kept.
        if (m_objLastSelectLvItem != null && m_objLastSelectLvItem == objItem)
        {
            return;
        }

        // Copies the item's name, instruction and recommended-level labels into the info panel.
        // The recommended level goes into LabelLevelTip, which OnBattleBtnClick later reads as the
        // required level.
        UILabel uiInfor1 = GuiManager.GetComponentOnParent<UILabel>(m_objLevelInforPanel, "LabelLevelName");
        UILabel uiChild1 = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLevelName");
        if (uiInfor1 != null && uiChild1 != null)
        {
            uiInfor1.text = uiChild1.text;
        }


        UILabel uiInfor3 = GuiManager.GetComponentOnParent<UILabel>(m_objLevelInforPanel, "LabelLevelInstruct");
        UILabel uiChild3 = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLevelIstrct");
        if (uiInfor3 != null && uiChild3 != null)
        {
            // The prefix is an NGUI colour tag that draws the instruction in black.
            uiInfor3.text = "[000000]" + uiChild3.text;
        }

        UILabel uiInfor4 = GuiManager.GetComponentOnParent<UILabel>(m_objLevelInforPanel, "LabelLevelTip");
        UILabel uiChild4 = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLevelRecommendLv");
        if (uiInfor4 != null && uiChild4 != null)
        {
            uiInfor4.text = uiChild4.text;
        }

        // Switches the previously selected item back to its dark background before the new item is
        // lit.
        GameObject levelLightChild = GuiManager.GetPanelObj(m_objLastSelectLvItem, "BackgroundLight");
        GameObject levelDarkChild = GuiManager.GetPanelObj(m_objLastSelectLvItem, "Background");
        if (levelLightChild != null && levelDarkChild != null)
        {
            levelDarkChild.SetActive(true);
            levelLightChild.SetActive(false);
        }


        GameObject levelLightChild1 = GuiManager.GetPanelObj(objItem, "BackgroundLight");
        GameObject levelDarkChild1 = GuiManager.GetPanelObj(objItem, "Background");
        if (levelLightChild1 != null && levelDarkChild1 != null)
        {
            levelDarkChild1.SetActive(false);
            levelLightChild1.SetActive(true);
        }

        // Recorded before UpdateDifficult runs, because that method and OnItemClick read the level
        // id from this field.
        m_objLastSelectLvItem = objItem;
        UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectLvItem, "LabelSid");
        if (uiSid != null)
        {
            sysSelectChapter.itfNowSelectPlayLevelId = int.Parse(uiSid.text);
        }

        UpdateDifficult();
    }


    public void UpdateDifficult()
    {
        // Without a level id label on the selected item, the difficulty items are left unchanged.
        UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectLvItem, "LabelSid");
        if (uiSid == null)
        {
            return;
        }
        //获得已解锁最后一个关卡的id，生成配置
        List<GameDef.DBCounter.GateList.Gate> tmpLevel = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<GameDef.DBCounter.GateList.Gate>>(ePlayerDynPropert.GateList);
        // The same unlock id as in Start: gate-list count plus 10000, or 0 when the list is null.
        int unlockid = 0;
        if (tmpLevel != null)
        {
            unlockid = tmpLevel.Count + 10000;
        }

        // Levels below the unlock id show difficulties 1 to 3 and select index 1; the next check
        // shows only index 0 for all other levels. For example, with an unlock id of 10005, level
        // 10003 gets indexes 1 to 3 and level 10005 gets index 0 only.
        if (int.Parse(uiSid.text) < unlockid)
        {
            m_objArryBtn[0].SetActive(false);
            m_objArryBtn[1].SetActive(true);
            m_objArryBtn[2].SetActive(true);
            m_objArryBtn[3].SetActive(true);

            //默认为噩梦
            if (m_objLastSelectDifctItem == m_objArryBtn[1])
            {
                // Clearing the field stops OnItemClick from treating index 1 as already selected.
                // That early return would skip refreshing the buttons and cost for the new level.
                m_objLastSelectDifctItem = null;
            }
            OnItemClick(m_objArryBtn[1]);
            m_objLastSelectDifctItem = m_objArryBtn[1];
        }
        // The two checks parse the same id, so exactly one of the two branches runs.
        if (int.Parse(uiSid.text) >= unlockid)       //修改后，相等也显示
        {
            // Toggles visibility only when index 0 is hidden, which avoids redundant SetActive
            // calls.
            if (!m_objArryBtn[0].activeInHierarchy)
            {
                m_objArryBtn[0].SetActive(true);
                m_objArryBtn[1].SetActive(false);
                m_objArryBtn[2].SetActive(false);
                m_objArryBtn[3].SetActive(false);
            }

            //默认为简单
            OnItemClick(m_objArryBtn[0]);
            m_objLastSelectDifctItem = m_objArryBtn[0];
        }

        //默认选中的是普通难度
        UILabel uiDifctId = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectDifctItem, "LabelId");
        if (uiDifctId != null)
        {
            sysSelectChapter.itfNowSelectLevelDifct = int.Parse(uiDifctId.text);
        }
    }

    /// <summary>
    /// 选择不同难度关卡
    /// </summary>
    public void OnItemClick(GameObject objBtn)
    {
        // Highlights the chosen item at full alpha and dims the others to 0.7. This runs before
        // the early return, so re-clicking still refreshes the highlight.
        for (int cnt = 0; cnt < m_objArryBtn.Length; cnt++)
        {
            UISprite uiSprite = GuiManager.GetComponentOnParent<UISprite>(m_objArryBtn[cnt], "Background");
            if (uiSprite != null)
            {
                if (objBtn == m_objArryBtn[cnt])
                {
                    uiSprite.alpha = 1.0f;
                }
                else
                {
                    uiSprite.alpha = 0.7f;
                }
            }
        }

        if (m_objLastSelectDifctItem != null && m_objLastSelectDifctItem == objBtn)
        {
            return;
        }

        //怪物体力/组队按钮
        GameObject btnTeam = GuiManager.GetPanelObj(m_objLevelInforPanel, "ButtonTeam");
        GameObject btnSingle = GuiManager.GetPanelObj(m_objLevelInforPanel, "ButtonSingle");
        if (btnTeam == null || btnSingle == null)
        {
            return;
        }

        //检索目标的难度类型（简单、普通、困难、噩梦）
        UILabel uiDifctId1 = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelId");
        if (uiDifctId1 == null)
        {
            return;
        }

        UILabel uiTipPanelSid = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectLvItem, "LabelSid");
        if (uiTipPanelSid == null)
        {
            return;
        }

        //获得目标选中关卡的相关信息
        int difctExtType = -1;
        string strDifct = string.Empty;
        // The level's config row is keyed by the selected level id. Difficulty 0 to 3 chooses the
        // matching limit type and map id fields. Any other value leaves the limit type at -1 and
        // the map id string empty.
        Property<eLevelSelectDataPropert> propLevelSeled = DataManager.GetSingel().itfeLevelSelectDataPropert.GetProperty(int.Parse(uiTipPanelSid.text));
        if (propLevelSeled != null)
        {
            if (int.Parse(uiDifctId1.text) == 0)
            {
                difctExtType = propLevelSeled.ToInt(eLevelSelectDataPropert.Easy_Limt);
                strDifct = propLevelSeled.ToString(eLevelSelectDataPropert.Easy_AcTive_Id);
            }
            else if (int.Parse(uiDifctId1.text) == 1)
            {
                difctExtType = propLevelSeled.ToInt(eLevelSelectDataPropert.Normal_Limt);
                strDifct = propLevelSeled.ToString(eLevelSelectDataPropert.Normal_Limt_AcTive_Id);
            }
            else if (int.Parse(uiDifctId1.text) == 2)
            {
                difctExtType = propLevelSeled.ToInt(eLevelSelectDataPropert.Hard_Limt);
                strDifct = propLevelSeled.ToString(eLevelSelectDataPropert.Hard_Limt_AcTive_Id);
            }
            else if(int.Parse(uiDifctId1.text) == 3)
            {
                difctExtType = propLevelSeled.ToInt(eLevelSelectDataPropert.Nightmare_Limt);
                strDifct = propLevelSeled.ToString(eLevelSelectDataPropert.Nightmare_Limt_AcTive_Id);
            }
        }

        // A limit type of -1 or any unlisted value matches no case, so both buttons keep their
        // previous visibility.
        switch (difctExtType)
        {
            case 0:     //	0正常类型（体力、组队）
                btnTeam.SetActive(true);
                btnSingle.SetActive(true);
                break;
            case 1:     //	1只有体力
                btnTeam.SetActive(false);
                btnSingle.SetActive(true);
                break;
            case 2:     //	2只无体力
                btnTeam.SetActive(true);
                btnSingle.SetActive(false);
                break;
        }


        UILabel uiInfor1 = GuiManager.GetComponentOnParent<UILabel>(m_objLevelInforPanel, "LabelNeedMagicPoint");
        if (uiInfor1 != null)
        {
            // The difficulty string is a map id with '#' marks removed; the needed energy comes
            // from that map's PowerConsume. If strDifct stays empty, int.Parse throws.
            string str1 = strDifct.Replace("#", string.Empty);
            string str2 = str1.Replace("#", string.Empty);

            //由关卡id获得地图配置中的所需法力
            Property<eMapDataPropert> property1 = DataManager.GetSingel().itfMapDataPropert.GetProperty(int.Parse(str2));
            if (property1 != null)
            {
                uiInfor1.text = property1.ToString(eMapDataPropert.PowerConsume);
            }
        }

        // Restores the previous difficulty item to its dark look with pale-gold text and a brown
        // outline. Dividing each 0-255 channel by 255 gives Unity's 0-1 colour range.
        GameObject levelLightChild = GuiManager.GetPanelObj(m_objLastSelectDifctItem, "BackgroundLight");
        GameObject levelDarkChild = GuiManager.GetPanelObj(m_objLastSelectDifctItem, "BackgroundDark");
        UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectDifctItem, "Label");
        if (levelLightChild != null && levelDarkChild != null && uiLabel != null)
        {
            levelLightChild.SetActive(false);
            levelDarkChild.SetActive(true);
            uiLabel.color = new Color(231.0f / 255.0f, 216.0f / 255.0f, 133.0f / 255.0f);
            uiLabel.effectColor = new Color(80.0f / 255.0f, 41.0f / 255.0f, 28.0f / 255.0f);
            uiLabel.effectDistance = new Vector2(1.5f, 1.5f);
        }


        // Lights the new item and gives its label white text with a brown-orange outline.
        GameObject levelLightChild1 = GuiManager.GetPanelObj(objBtn, "BackgroundLight");
        GameObject levelDarkChild1 = GuiManager.GetPanelObj(objBtn, "BackgroundDark");
        UILabel uiLabel1 = GuiManager.GetComponentOnParent<UILabel>(objBtn, "Label");
        if (levelLightChild1 != null && levelDarkChild1 != null)
        {
            levelDarkChild1.SetActive(false); ;
            levelLightChild1.SetActive(true);
            uiLabel1.color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
            uiLabel1.effectColor = new Color(134.0f / 255.0f, 57.0f / 255.0f, 0.0f / 255.0f);
            uiLabel1.effectDistance = new Vector2(1.5f, 1.5f);
        }

        // Recorded last, so the checks above still refer to the previous item when it is restyled.
        m_objLastSelectDifctItem = objBtn;
        UILabel uiLabel2 = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectDifctItem, "LabelId");
        if (uiLabel2 != null)
        {
            sysSelectChapter.itfNowSelectLevelDifct = int.Parse(uiLabel2.text);
        }
    }

    /// <summary>
    /// 打开组队界面
    /// </summary>
    public void OnTeamBattleBtnClick()
    {
        // Opening goes through TeamSetting.OpenPage, while closing below only deactivates the
        // object.
        TeamSetting tmpTemp = m_objJoinTeamPanel.GetComponent<TeamSetting>();
        if (tmpTemp != null)
        {
            tmpTemp.OpenPage();
        }
    }

    public void OnCloseJoinTeamPanelClick()
    {
        m_objJoinTeamPanel.SetActive(false);
    }

    /// <summary>
    /// 关闭界面BUtton
    /// </summary>
    public void OnCloseLvBtnClick()
    {
        // Shows the main panel and hides this one through the GUI manager.
        GuiManager.GetSingel().ShowPanelObj("MainPanel", true, false, true);
        GuiManager.GetSingel().ShowPanelObj("SelectChapterPanel", false, true, true);
    }

    /// <summary>
    /// 开始进入战斗/切换地图
    ///需跳转到目标地图可以切换地图
    /// </summary>
    public void OnBattleBtnClick()
    {
        // Both a level and a difficulty must be selected; their label texts are the map id and
        // difficulty passed to the map.
        UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectLvItem, "LabelSid");
        UILabel uiMonsterTipSid = GuiManager.GetComponentOnParent<UILabel>(m_objLastSelectDifctItem, "LabelId");
        if (uiSid == null || uiMonsterTipSid == null)
        {
            return;
        }
        //获得体力上限/所需法力
        UILabel mobility = GuiManager.GetComponentOnParent<UILabel>(m_objLevelInforPanel, "LabelLevelTip");
        UILabel tmpNeedMagic = GuiManager.GetComponentOnParent<UILabel>(m_objLevelInforPanel, "LabelNeedMagicPoint");
        if (uiSid == null || uiMonsterTipSid == null)
        {
            return;
        }
        //玩家属性上限
        int magichMax = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Level);
        // The recommended-level label text is compared against the player's Level. Both
        // labels must hold plain integers or int.Parse throws.
        if (magichMax < int.Parse(mobility.text))
        {
            MessageBoxPanel.GetSingel().Pop("*<28547>*", eMessageBoxStly.YES, null, null, null,
                "*<28129>*",//"确定"
                "*<28039>*");//取消
            return;
        }
        //玩家属性要求
        int magic = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Mobility);
        if (magic < int.Parse(tmpNeedMagic.text))
        {
            MessageBoxPanel.GetSingel().Pop("*<1000025>*", eMessageBoxStly.YES, null, null, null,
                "*<28129>*",//"确定"
                "*<28039>*");//取消
            return;
        }

        //转换成战斗地图

        uint mapId = uint.Parse(uiSid.text);
        uint difficult = uint.Parse(uiMonsterTipSid.text);
        // When the plot system exists and reports a plot for this map and difficulty, the map is
        // not entered here. Otherwise a dungeon is entered through the map system.
        PoltSys polsys = Global.GetSingel().GetSys(GlobalSys.Polt) as PoltSys;
        if (polsys == null || !polsys.IsShouldPolt(mapId, difficult))
        {
            MapSys sys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
            if (sys != null)
            {
                tagMercenaryInfor[] tMI = BaseMap.TransferMercenary();
                // Utility.Hash takes alternating keys and values. The mercenary array is stored
                // under "mercenary" only when TransferMercenary returned one; otherwise the pair
                // uses an empty-string key.
                Hashtable para = Utility.Hash("map_type", MapType.Dungeon,
                                              "map_id", mapId,
                                              "Difficulty", difficult,
                                              "dungeon_type", DungeonType.Mercenary,
                                              (tMI == null) ? string.Empty : "mercenary", tMI);
                sys.EnterMap(para);
            }
        }
        // The played level and difficulty are recorded whether or not a map was entered. The
        // selected values are then synced to them, so the panel reopens on the same choice.
        sysSelectChapter.itfNowPlayLevelId = int.Parse(uiSid.text);
        sysSelectChapter.itfNowPlayLevelDifct = int.Parse(uiMonsterTipSid.text);

        sysSelectChapter.itfNowSelectPlayLevelId = sysSelectChapter.itfNowPlayLevelId;
        sysSelectChapter.itfNowSelectLevelDifct = sysSelectChapter.itfNowPlayLevelDifct;
    }

    /// <summary>
    /// 初始化左侧Lv选择的ScrollView
    /// </summary>
    public void InitLvScrollView()
    {
        m_objLevelInforPanel.SetActive(true);
        int levelId = 0;
        // Level items are added under this grid, so the list is not built when the grid is
        // missing.
        UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(m_objLeftPanel, "Grid");
        if (uiGrid == null)
        {
            return;
        }

        //获得已解锁最后一个关卡的id，生成配置
        List<GameDef.DBCounter.GateList.Gate> tmpLevel = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<GameDef.DBCounter.GateList.Gate>>(ePlayerDynPropert.GateList);;
        // Same unlock id rule as in Start, also kept in m_curLockLevel.
        int unlockid = 0;
        if (tmpLevel != null)
        {
            unlockid = tmpLevel.Count + 10000;
            m_curLockLevel = unlockid;
        }

        int majorityId = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.MajorCityID);
        // Lists the levels of the chapter for the player's major city, which need not be the
        // newest unlocked chapter found in Start.
        tagChapterInfor curMajorCityData = 
        (from child in sysSelectChapter.itfListTagChapterInfor
         where child.m_nMajorCityId == majorityId
         select child).FirstOrDefault();

        if (curMajorCityData != null)
        {
            UILabel uiTitle = GuiManager.GetComponentOnParent<UILabel>(m_objLevelInforPanel, "LabelTitle");
            if (uiTitle != null)
            {
                // Writes the chapter name id in the same *<id>* form as the panel's other text
                // keys.
                uiTitle.text = "*<" + curMajorCityData.m_nChapterNameId.ToString() + ">*";
            }

            if (curMajorCityData.m_ListtagLevelInfor == null)
            {
                LogManager.LogError("无关卡配置");
                return;
            }
            for (int cnt = 0; cnt != curMajorCityData.m_ListtagLevelInfor.Count; ++cnt)
            {
                // Levels are added in order until the first one beyond the unlock id. A level
                // equal to the unlock id is included, so with 10005 the levels up to 10005 appear.
                if (curMajorCityData.m_ListtagLevelInfor[cnt].m_nLevelId > unlockid)
                {
                    break;
                }

                GameObject tmpItem = GameObject.Instantiate(m_objLevelItemTemp) as GameObject;
                if (tmpItem == null)
                {
                    return;
                }

                UILabel uiName = GuiManager.GetComponentOnParent<UILabel>(tmpItem, "LabelLevelName");
                UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>(tmpItem, "LabelSid");
                UILabel uiInstruct = GuiManager.GetComponentOnParent<UILabel>(tmpItem, "LabelLevelIstrct");
                UILabel uiRecommend = GuiManager.GetComponentOnParent<UILabel>(tmpItem, "LabelLevelRecommendLv");
                if (uiName != null && uiSid != null && uiInstruct != null && uiRecommend != null)
                {
                    uiName.text = "*<" + curMajorCityData.m_ListtagLevelInfor[cnt].m_nLevelNameId.ToString() + ">*";
                    // The level id goes into the hidden LabelSid text, which the selection
                    // handlers parse back into a number.
                    uiSid.text = curMajorCityData.m_ListtagLevelInfor[cnt].m_nLevelId.ToString();
                    uiInstruct.text = "*<" + curMajorCityData.m_ListtagLevelInfor[cnt].m_nLevelIstrctId.ToString() + ">*";
                    uiRecommend.text = curMajorCityData.m_ListtagLevelInfor[cnt].strRecommendLevel.ToString();
                }

                tmpItem.SetActive(true);
                // Items are named Level0, Level1 and so on in order; the auto-selection below
                // relies on this.
                tmpItem.name = "Level" + levelId.ToString();
                // After reparenting, localScale is reset to one so each item keeps the template's
                // intended size under the grid.
                tmpItem.transform.parent = uiGrid.transform;
                tmpItem.transform.localScale = Vector3.one;
                ++levelId;
            }
            // Lays the new items out in the grid once they have all been added.
            uiGrid.Reposition();


            // Auto-selects the last item added, which is the highest unlocked level shown. If no
            // item was added, the lookup name is "Level-1".
            GameObject itemOne = GuiManager.GetPanelObj(m_objLeftPanel, "Level" + (levelId - 1).ToString());
            if (itemOne != null && m_objLastSelectLvItem != itemOne)
            {
                OnLevelBtnClick(itemOne);
            }
        }
    }
	#endregion
}
