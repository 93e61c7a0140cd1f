/*
 * Lists the player's friends as selectable team slots for a friend dungeon and launches the run
 * with the chosen ones. Each row is a BattleRole kept in m_dynItem. OpenPage and FriendInfo build
 * the roles from the friend system, ItemUpdate binds each role to its row's UI children, and
 * RefreshItem and UpdateBattleStateUI draw it. A CountDownManager, created in Awake and torn down
 * in OnDestroy, ticks each friend's join cooldown back through UpdateBattleCountDown by GUID.
 * Clicks mark up to three friends, and BeginMultFight sends their GUIDs to the map system.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TeamSetting : MultipleItemPage
{
    /// <summary>
    /// Holds the state of one friend row. m_iCD holds the refresh cooldown and m_iJoinCD the join
    /// cooldown, both truncated to whole numbers by the countdown callbacks. m_bBattle marks the
    /// friend for the team, and SetWarCD recomputes m_bCanBattle. The UI fields stay null until
    /// ItemUpdate binds the row.
    /// </summary>
    public class BattleRole
    {
        public int m_iCD;
        public int m_iJoinCD;
        public tagOwnFriendInfor m_Info;
        public bool m_bBattle;
        public bool m_bCanBattle;

        //UI
        public BoxCollider m_SelectCollider;
        public UISprite m_Background_1;
        public GameObject m_Mask;
        public GameObject m_Item;
        public UILabel m_labJoinWarCount;
        public UILabel m_labRefreshCount;
        public UISprite m_spRefreshFlag;
        public UISprite m_spJoinIcon;
        public UISprite m_spCancelIcon;
    }
	public struct BattleInfo
	{
		public string m_szGUID;
		public GameObject m_RoleInfo;
		
	}

	const int g_LimitCount = 3;


    public GameObject m_FixedText;
	public GameObject m_AddFriend;
	public GameObject m_BattleLst;
	public GameObject m_FriendLst;
    
	int m_iCurSelectIdx = 0;
	int m_iCurBattlePos = 0;

	public List<BattleInfo> m_RoleUIShow;
	private bool[] m_aryBattleSequence;

	public UILabel m_labJoinWarNum;
    /// <summary>
    /// This manager is owned by the page: it is created once in Awake and destroyed in OnDestroy.
    /// SetWarCD registers countdowns in it keyed by friend GUID.
    /// </summary>
    private CountDownManager m_BattleCountDownMag;

    /// <summary>
    /// Countdown callback for the refresh cooldown. It stores the time in m_iCD and shows seconds
    /// below 60 and whole minutes from 60 on. Example: 45 shows 45 in the *&lt;28620&gt;* format,
    /// while 150 gives 2.5 minutes and shows 2 in the *&lt;28619&gt;* format. A negative time hides
    /// the count and shows the refresh flag instead.
    /// </summary>
    public void UpdateCountDown(float times, string guid)
    {
        int idx = 0;
        // For an unknown GUID, idx is -1 and the returned role has no bound UI. The null checks
        // below then skip all drawing and only the warning is logged.
        BattleRole role = GetFriendState(guid, out idx);

        role.m_iCD = (int)times;

        if (role.m_spRefreshFlag != null)
        {
            role.m_spRefreshFlag.enabled = false;
        }

        if (m_dynItem != null && idx >= 0 && m_dynItem.Count > idx)
        {
            m_dynItem[idx] = role;
        }
        else
        {
            Debug.LogWarning("UpdateBattleCountDown idx out-->" + idx);
        }

        if (role.m_labRefreshCount != null)
        {
            role.m_labRefreshCount.enabled = true;
            float fm = times / 60;
            string str = string.Empty;
            int mo;
            if (fm < 1)
            {
                str = "*<28620>*";
                mo = (int)times;
            }
            else
            {
                str = "*<28619>*";
                mo = (int)fm;
            }
            DataManager.GetSingel().AdaptationLabelLanguage(ref str);
            if (times < 0)
            {
                if (role.m_spRefreshFlag != null)
                {
                    role.m_spRefreshFlag.enabled = true;
                }
                role.m_labRefreshCount.enabled = false;
            }
            else
            {
                role.m_labRefreshCount.text = string.Format(str, mo);
            }
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if (m_BattleCountDownMag != null)
        {
            m_BattleCountDownMag.OnDestroy();
        }
        m_BattleCountDownMag = null;
    }

    public override void Awake()
    {
        base.Awake();

        if (m_BattleCountDownMag == null)
        {
            m_BattleCountDownMag = new CountDownManager();
        }
    }

    /// <summary>
    /// Tests the refresh cooldown m_iCD, not the join cooldown; a value of zero or below means
    /// ready.
    /// </summary>
    public bool CanJoinWar(BattleRole bat)
    {
        if (bat.m_iCD <= 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A positive join cooldown makes the role unavailable. When the count label is bound, it also
    /// shows the join icon and registers a countdown for the GUID that reports to
    /// UpdateBattleCountDown. At zero or below, the role becomes available.
    /// </summary>
    protected void SetWarCD(BattleRole bat)
    {
        if (bat.m_iJoinCD > 0)
        {
            if (bat.m_labJoinWarCount != null)
            {
                bat.m_spJoinIcon.enabled = true;
                bat.m_spCancelIcon.enabled = false;
                if (m_BattleCountDownMag != null)
                {
                    m_BattleCountDownMag.AddToLst(bat.m_Info.strGuid, bat.m_iJoinCD, 1, UpdateBattleCountDown);
                }
            }
            bat.m_bCanBattle = false;
        }
        else
        {
            bat.m_bCanBattle = true;
        }
    }

    /// <summary>
    /// Copies only the friend's cooldown, truncated toward zero, so 12.7 becomes 12. Callers set
    /// m_Info themselves.
    /// </summary>
    public BattleRole InitBtnState(BattleRole bat, tagOwnFriendInfor info)
    {
        bat.m_iJoinCD = (int)info.fBattleCdTime;
        return bat;
    }

    /// <summary>
    /// Countdown callback for the join cooldown. It acts only for a GUID found in the list whose
    /// row is already bound, and it formats the time like UpdateCountDown. Once the time goes
    /// negative, the cast leaves m_iJoinCD at 0 or below (-0.3 gives 0, -1.5 gives -1).
    /// UpdateBattleStateUI, through SetWarCD, then marks the role available again.
    /// </summary>
    public void UpdateBattleCountDown(float times, string guid)
    {
        int idx = 0;
        BattleRole role = GetFriendState(guid, out idx);
        if (idx >= 0 && role.m_Item != null)
        {
            role.m_iJoinCD = (int)times;

            if (m_dynItem != null && m_dynItem.Count > idx)
            {
                m_dynItem[idx] = role;
            }
            else
            {
                Debug.LogWarning("UpdateBattleCountDown idx out-->" + idx);
            }

            if (role.m_labJoinWarCount != null)
            {
                role.m_labJoinWarCount.enabled = true;
                float fm = times / 60;
                string str = string.Empty;
                int mo;
                if (fm < 1)
                {
                    str = "*<28620>*";
                    mo = (int)times;
                }
                else
                {
                    str = "*<28619>*";
                    mo = (int)fm;
                }
                DataManager.GetSingel().AdaptationLabelLanguage(ref str);
                if (times < 0)
                {
                    UpdateBattleStateUI(role);
                }
                else
                {
                    role.m_labJoinWarCount.text = string.Format(str, mo);
                }
            }
        }
    }

	/// <summary>
	/// Left empty, so this page sets no parent when asked.
	/// </summary>
	public override void SetParent(GameObject root)
	{

	}

    /// <summary>
    /// Replaces only m_Info of the first role with the same GUID and redraws that row. The join
    /// cooldown and the team mark keep their values.
    /// </summary>
    public void RefreshFriendInfo(tagOwnFriendInfor info)
    {
        if (m_dynItem != null)
        {
            for (int i = 0; i < m_dynItem.Count; i++)
            {
                BattleRole bat = (BattleRole)m_dynItem[i];
                if (bat.m_Info.strGuid.Equals(info.strGuid))
                {
                    bat.m_Info = info;
                    m_dynItem[i] = bat;
                    RefreshItem(bat);
                    break;
                }

            }
        }
    }
	/// <summary>
	/// Asks the chapter system to refresh this friend's data. The main player must exist.
	/// </summary>
	public void RefreshFriend(string guid)
	{
		Player player = Global.GetSingel().itfMianPlayer;
		SelectChapterEntitySys chapter_sys = player.itfSysMgr.GetSystem(eEntitySys.E_SELECT_CHAPTER) as SelectChapterEntitySys;
		
		if(chapter_sys!=null)
		{
			chapter_sys.OnRefreshFriendInfo(guid);
		}
	}
	
    /// <summary>
    /// Runs only when the base accepts the update and the index lies inside m_dynItem, and returns
    /// true in exactly that case. UI children are found by fixed paths under the row, and a missing
    /// child leaves its field null.
    /// </summary>
    public override bool ItemUpdate(Hashtable hash)
    {
        if (base.ItemUpdate(hash))
        {
            int idx = (int)hash["index"];

            if (idx < m_dynItem.Count)
            {
                BattleRole bat = (BattleRole)m_dynItem[idx];

                GameObject obj = (GameObject)hash["item"];
                Transform go;
                go = obj.transform.Find("GameObject/Select");
                if (go != null)
                {
                    bat.m_SelectCollider = go.GetComponent<BoxCollider>();
                }
                go = obj.transform.Find("GameObject/Select/Background_1");
                if (go != null)
                {
                    bat.m_Background_1 = go.GetComponent<UISprite>();
                }
                go = obj.transform.Find("GameObject/Refresh/refresh_count");
                if (go != null)
                {
                    bat.m_labRefreshCount = go.gameObject.GetComponent<UILabel>();
                }
                go = obj.transform.Find("GameObject/Select/select_count");
                if (go != null)
                {
                    bat.m_labJoinWarCount = go.gameObject.GetComponent<UILabel>();
                }
                go = obj.transform.Find("GameObject/Refresh/refresh_flag");
                if (go != null)
                {
                    bat.m_spRefreshFlag = go.gameObject.GetComponent<UISprite>();
                }
                go = obj.transform.Find("GameObject/Select/join_icon");
                if (go != null)
                {
                    bat.m_spJoinIcon = go.gameObject.GetComponent<UISprite>();
                }
                go = obj.transform.Find("GameObject/Select/cancel_icon");
                if (go != null)
                {
                    bat.m_spCancelIcon = go.gameObject.GetComponent<UISprite>();
                }
                bat.m_Item = obj;
				
				RefreshItem( bat );
				
                m_dynItem[idx] = bat;
                return true;
            }
    	}
    	return false;
    }
    
	/// <summary>
	/// The row must be bound first. Role types 0 to 4 each pick a job text; any other value leaves
	/// it empty. SelectLable reads the five texts back through LabelItemName, LabelRank,
	/// battle_desc, battle and LabelJob, in that order.
	/// </summary>
	void RefreshItem(BattleRole bat)
	{
        if (bat.m_Item == null)
        {
            return;
        }
        string str = string.Empty;
        if( bat.m_Info.nRoleType == 0)
        {
            str = "*<28231>*";
        }
        else if (bat.m_Info.nRoleType == 1)
        {
            str = "*<28232>*";
        }
        else if (bat.m_Info.nRoleType == 2)
        {
            str = "*<28233>*";
        }
        else if (bat.m_Info.nRoleType == 3)
        {
            str = "*<28234>*";
        }
        else if ( bat.m_Info.nRoleType == 4)
        {
            str = "*<28235>*";
        }
        string[] strArr = new string[] { bat.m_Info.strName, "LV" + bat.m_Info.nLv.ToString(), "*<28000>*", bat.m_Info.nBattleVal.ToString(),str };
        SettingText(bat.m_Item, strArr);
        
		// Every child sprite named "icon" gets the head picture for the role type and sex.
		UISprite[] sp_comps = bat.m_Item.GetComponentsInChildren<UISprite>();
		
		if(sp_comps!= null)
		{
	        for (int i = 0; i < sp_comps.Length; i++)
	        {
	            if (sp_comps[i].name.Equals("icon"))
	            {
	                sp_comps[i].spriteName = GuiManager.GetSingel().GetHeadPic(bat.m_Info.nRoleType, bat.m_Info.nSex); 
	            }
	        }
        }

        // The refresh count is cleared once the refresh cooldown is over.
        UpdateBattleStateUI(bat);
        if (bat.m_iCD <= 0)
        {
            bat.m_labRefreshCount.text = string.Empty;
        }
	}
	/// <summary>
	/// FriendInfo rebuilds the rows on every open. Only the first open sorts the friend list,
	/// rebuilds the rows from it, and writes the fixed texts.
	/// </summary>
	public override void OpenPage() 
	{
        base.OpenPage();
        FriendInfo();
        string str = DataManager.GetSingel().GetLanguageString(28301) + ":";
		if (!m_bInitUI)
		{
			m_bInitUI = true;
			
			FriendEntitySys friendSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
			if( friendSys == null )
				return;
			
			ArrayList arr = new ArrayList();
            BattleRole bat = null;

            friendSys.itfListTagOwnFriendInfor.Sort(FriendEntitySys.SortFriendListRule);
			foreach (tagOwnFriendInfor info in friendSys.itfListTagOwnFriendInfor)
			{
                bat = new BattleRole();
                bat.m_bBattle = false;
                bat = InitBtnState(bat, info);
                bat.m_Info = info;
				arr.Add( bat );
			}
			ShowItem( arr );

            // Every new role starts unmarked, so the first count is always 0. The text reads
            // language string 28301 followed by ":0/3".
            str += NumberOfBattle().ToString();
            str += "/3";

            SettingText(m_FixedText, new string[] { str, "*<28002>*", "*<28300>*" });
        }
    }

	/// <summary>
	/// Label names select positions in whichever array the caller passed. That is the three fixed
	/// texts from OpenPage, the five row texts from RefreshItem, or the two texts from SetBattle,
	/// so the same index means different things in each group of cases.
	/// </summary>
	public override void SelectLable(UILabel lbl, string[] txt)
    {
        base.SelectLable(lbl, txt);
		
        switch (lbl.name)
        {
	    	 case "join_war_num":
       			{
					lbl.text = txt[0];
					// The label is kept so that OnItemClick can rewrite the selected count later.
					m_labJoinWarNum = lbl;
       			}break;
        	
            case "enter_btn":
                {
                    lbl.text = txt[1];
                }break;
				
            case "team_set_desc":
                {
                    lbl.text = txt[2];
                }break;
				
            case "LabelItemName":
                {
                    lbl.text = txt[0];
                }break;
            case "LabelRank":
                {
                    lbl.text = txt[1];
                }break;
            case "battle_desc":
                {
                    lbl.text = txt[2];
                }break;
            case "battle":
                {
                    lbl.text = txt[3];
                }break;
            case "LabelJob":
                {
                    lbl.text = txt[4];
                }break;
            case "add_friend_btn":
                {
                    lbl.text = txt[0];
                }break;
            case "level":
                {
                    lbl.text = txt[0];
                }break;
            case "battle_value":
                {
                    lbl.text = txt[1];
                }break;
        }
    }

    /// <summary>
    /// Ignores desc and always passes the page's own key.
    /// </summary>
    public override void SettingPageDesc(string desc)
    {
        base.SettingPageDesc("*<28713>*");
    }

    /// <summary>
    /// Counts the roles currently marked for the team; without a list the count is 0.
    /// </summary>
    int NumberOfBattle()
    {
        int iNum = 0;
        if (m_dynItem != null)
        {
            for (int i = 0; i < m_dynItem.Count; i++)
            {
                BattleRole bat = (BattleRole)m_dynItem[i];
                if (bat.m_bBattle)
                {
                    iNum++;
                }
            }
        }
        return iNum;
    }
	
	/// <summary>
	/// The item index comes from the second click parameter. A refresh is requested only once that
	/// friend's refresh cooldown is over.
	/// </summary>
	public void UpdateFriendInfo( GameObject obj )
	{
        base.OnItemClick(obj);
		if (m_bValidClick)
		{
            int idx = int.Parse(m_aryParams[1]);
            BattleRole bat = (BattleRole)m_dynItem[idx];
            if (bat.m_iCD <= 0)
            {
                RefreshFriend( bat.m_Info.strGuid );
			}
		}
	}
    
    /// <summary>
    /// Toggles a friend's team membership. Once three are marked, a click that would select another
    /// friend only shows a message.
    /// </summary>
    public override void OnItemClick(GameObject obj)
    {
        base.OnItemClick(obj);
        if (m_bValidClick)
        {
            // The limit is checked before toggling and only for unmarked friends, so with three
            // marked, a marked friend can still be removed.
            if (NumberOfBattle() >= 3 && !((BattleRole)m_dynItem[int.Parse(m_aryParams[1])]).m_bBattle)
            {
                MessageBoxPanel.GetSingel().Pop( "*<28350>*", eMessageBoxStly.YES,
                                               null, null, null,
                                               "*<28129>*", "*<28039>*");
                m_bValidClick = false;
                return;
            }
            m_iCurSelectIdx = int.Parse(m_aryParams[1]);
            BattleRole bat = (BattleRole)m_dynItem[m_iCurSelectIdx];

            // During the join cooldown, the click changes nothing.
            if (bat.m_iJoinCD <= 0)
            {
                bat.m_bBattle = !bat.m_bBattle;
                m_dynItem[m_iCurSelectIdx] = bat;
                UpdateBattleStateUI(bat);

                string str = DataManager.GetSingel().GetLanguageString(28301) + ":";
                str += NumberOfBattle().ToString();
                str += "/3";
                // Example: with two marked friends, this writes language string 28301 followed by
                // ":2/3".
                m_labJoinWarNum.text = str;
            }
        }
    }

    /// <summary>
    /// Fills a row with level and battle value, which are read back through the level and
    /// battle_value cases. It also sets every sprite named icon to the head picture.
    /// </summary>
    private void SetBattle(BattleRole bat, GameObject go)
    {
        string[] strArr = new string[] { "LV" + bat.m_Info.nLv.ToString(), bat.m_Info.nBattleVal.ToString() };
        SettingText(go, strArr);

        UISprite[] sp_comps = go.GetComponentsInChildren<UISprite>();
        if (sp_comps != null)
        {
            for (int i = 0; i < sp_comps.Length; i++)
            {
                if (sp_comps[i].name.Equals("icon"))
                {
                    sp_comps[i].spriteName = GuiManager.GetSingel().GetHeadPic(bat.m_Info.nRoleType, bat.m_Info.nSex);
                }
            }
        }
    }

    /// <summary>
    /// SetWarCD runs first so that m_bCanBattle is current. While the join cooldown runs, the
    /// cancel icon shows. Once the role is available, an unmarked friend shows the join icon and a
    /// marked one the cancel icon, and the count label gets the matching key.
    /// </summary>
    private void UpdateBattleStateUI(BattleRole role)
    {
        SetWarCD(role);

        role.m_spJoinIcon.enabled = role.m_bCanBattle;
        role.m_spCancelIcon.enabled = !role.m_bCanBattle;
        if (role.m_bCanBattle)
        {
            role.m_spJoinIcon.enabled = !role.m_bBattle;
            role.m_spCancelIcon.enabled = role.m_bBattle;
            if (role.m_bBattle)
            {
                role.m_labJoinWarCount.text = "*<28714>*";
            }
            else
            {
                role.m_labJoinWarCount.text = "*<28303>*";
            }
        }
    }
	/// <summary>
	/// Builds one unmarked role per friend, in the friend system's current order, and hands them to
	/// ShowItem. It does nothing without a main player or a friend system.
	/// </summary>
	private void FriendInfo()
	{
        if (Global.GetSingel().itfMianPlayer != null)
        {
            FriendEntitySys friendSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
            if (friendSys == null)
            {
                return;
            }

            ArrayList arr = new ArrayList();
            BattleRole bat = null;
            foreach (tagOwnFriendInfor info in friendSys.itfListTagOwnFriendInfor)
            {
                bat = new BattleRole();
                bat.m_bBattle = false;
                bat.m_Info = info;
                bat = InitBtnState(bat, info);
                arr.Add(bat);
            }
            ShowItem(arr);
        }
	}

    /// <summary>
    /// On no match, idx stays -1 and a fresh BattleRole, not in the list, is returned, so callers
    /// must check idx.
    /// </summary>
    protected BattleRole GetFriendState(string guid, out int idx)
    {
        idx = -1;
        BattleRole bat = new BattleRole();
        if (m_dynItem != null)
        {
            for (int i = 0; i < m_dynItem.Count; i++)
            {
                bat = (BattleRole)m_dynItem[i];
                if (bat.m_Info.strGuid.Equals(guid))
                {
                    idx = i;
                    return bat;
                }
            }
        }
        return new BattleRole();
    }
    /// <summary>
    /// Collects the GUIDs of marked roles in list order and enters a friend dungeon at the chapter
    /// system's selected level and difficulty. Nothing happens without the chapter or map system.
    /// </summary>
    public void BeginMultFight()
    {
        Player player = Global.GetSingel().itfMianPlayer;
        SelectChapterEntitySys chapter_sys = player.itfSysMgr.GetSystem(eEntitySys.E_SELECT_CHAPTER) as SelectChapterEntitySys;

        if (chapter_sys != null)
        {
            uint lvl = (uint)chapter_sys.itfNowSelectPlayLevelId;
            uint difficulty = (uint)chapter_sys.itfNowSelectLevelDifct;

            MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
            if (mapSys != null)
            {
                List<string> group = new List<string>();
                for (int i = 0; i < m_dynItem.Count; i++)
                {
                    BattleRole role = (BattleRole)m_dynItem[i];
                    if (role.m_bBattle)
                    {
                        group.Add(role.m_Info.strGuid);
                    }
                }
                Hashtable hash = Utility.Hash("map_type", MapType.Dungeon, "map_id", lvl, "Difficulty", difficulty, "dungeon_type", DungeonType.Friend, "team_group", group.ToArray());
				mapSys.EnterMap(hash);
            }
        }
    }

}
