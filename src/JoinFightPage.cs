/*
 * Lists the player's friends as selectable rows for a multi-player dungeon fight and starts the
 * fight with the chosen ones. OpenPage builds one BattleQueue per friend on the first open and
 * passes the rows to ShowItem. The scroll view later calls ItemUpdate for each row, which binds
 * the row's GameObject, caches its Fight and NotFight children and draws it. A click toggles a
 * row's m_bBattle under a cap, SetBattle confirms the rows listed in m_lstCurSetIdx, and
 * BeginMultFight sends the guids of battling rows to the map system. Rows live in m_dynItem as
 * boxed structs, so every change is cast out, edited and stored back at the same index.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AnyPlay;

public class JoinFightPage : MultipleItemPage
{
    /// <summary>
    /// A toggle that brings the battling count to this value is reverted, so clicking can select at
    /// most three rows, matching the "/3" shown in the counter.
    /// </summary>
    private const int g_LimitCount = 4;
    public GameObject m_Widget; 
    /// <summary>
    /// Indexes into m_dynItem of rows a subclass records as changed; cleared on every OpenPage and
    /// read by SetBattle.
    /// </summary>
    public List<int> m_lstCurSetIdx;
    public GameObject m_objLastSelectLvItem;
    public GameObject m_objLastSelectDifctItem;
    /// <summary>
    /// Captured from the first "join_war_num" label seen in SelectLable and rewritten after each
    /// accepted toggle.
    /// </summary>
    private UILabel m_labJoinWarNum = null;
    /// <summary>
    /// Row data for one friend; as a struct it is copied on every cast from m_dynItem, so edits
    /// persist only when written back. m_objItem stays null until ItemUpdate binds the row's
    /// GameObject.
    /// </summary>
    public struct BattleQueue
    {
        public tagOwnFriendInfor m_Info;   
        public bool m_bBattle;
        public GameObject m_objFight;
        public UILabel m_FightBtnDesc;
        public GameObject m_objNotFight;   
        public UILabel m_NotFightBtnDesc;   
        public GameObject m_objItem;
        public UILabel m_labRefreshCountDown;
        public UILabel m_labNotRefreshCountDown;
        public int m_iCD;
    }
    public virtual void ClearUp()
    {
        ClosePage();
    }

    public void OnClose()
    {
        ClearUp();
    }

    /// <summary>
    /// Acts only when ret is true: every row indexed by m_lstCurSetIdx is set battling, stored back
    /// and has its buttons redrawn; a false result changes nothing.
    /// </summary>
    public virtual void SetBattle(bool ret)
    {
        //点击出站按钮成功后设置相应的参战信息
        if (ret)
        {
            for (int i = 0; i < m_lstCurSetIdx.Count; i++)
            {
                BattleQueue info = (BattleQueue)m_dynItem[m_lstCurSetIdx[i]];
                info.m_bBattle = ret;
                m_dynItem[m_lstCurSetIdx[i]] = info;
                SetBattleBtnState(info);
            }
        }
    }
    /// <summary>
    /// Matches by strGuid and updates only the first matching row; a guid with no row, or an empty
    /// list, does nothing.
    /// </summary>
    public void RefreshFriendInfo(tagOwnFriendInfor info)
    {
        if (null != m_dynItem)
        {
            BattleQueue tmp;
            for (int i = 0; i < m_dynItem.Count; i++)
            { 
                tmp = (BattleQueue)m_dynItem[i];
                if (tmp.m_Info.strGuid.Equals(info.strGuid))
                {
                    tmp.m_Info = info;
                    m_dynItem[i] = tmp;
                    RefreshItem(tmp);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Fills the row's labels and head sprite from its friend data, then refreshes the button pair
    /// and the countdown hook; a row not yet bound to a GameObject is only logged.
    /// </summary>
    private void RefreshItem(BattleQueue bat)
    {//刷新单个item
        if (null == bat.m_objItem)
        {
            LogManager.LogWarning("JoinFightPage---RefreshItem--->bat.m_objItem == null");
            return;
        }
        string roleType = string.Empty;
        // Role types 0 to 4 each map to one fixed string; any other value leaves the role text
        // empty.
        if (bat.m_Info.nRoleType == 0)
        {
            roleType = "*<28231>*";
        }
        else if (bat.m_Info.nRoleType == 1)
        {
            roleType = "*<28232>*";
        }
        else if (bat.m_Info.nRoleType == 2)
        {
            roleType = "*<28233>*";
        }
        else if (bat.m_Info.nRoleType == 3)
        {
            roleType = "*<28234>*";
        }
        else if (bat.m_Info.nRoleType == 4)
        {
            roleType = "*<28235>*";
        }

        // Order matters: SelectLable reads index 0 as the name, 1 as the level (level 12 gives
        // "LV12"), 2 as the battle value, 3 as the role, 4 as the button text chosen by battle
        // state and 5 as the title.
        string[] strg = new string[] {bat.m_Info.strName,
                    "LV" + bat.m_Info.nLv.ToString(),
                    bat.m_Info.nBattleVal.ToString(),
                    roleType,
                    bat.m_bBattle ? "*<28606>*" : "*<28303>*",
                    "*<28613>*"
               };
        SettingText(bat.m_objItem, strg);

        UISprite[] sp = bat.m_objItem.GetComponentsInChildren<UISprite>();

        if (null != sp)
        {
            for (int i = 0; i < sp.Length; ++i)
            {
                // Only the child sprite named "SpriteHead" gets the portrait, chosen from role
                // type and sex.
                if (sp[i].name.Equals("SpriteHead"))
                {
                    sp[i].spriteName = GuiManager.GetSingel().GetHeadPic(bat.m_Info.nRoleType, bat.m_Info.nSex);
                }
            }
        }
        SetBattleBtnState(bat);
        SetWarCD(bat);

    }
    /// <summary>
    /// Empty hook run at the end of RefreshItem so subclasses can show a per-row cooldown.
    /// </summary>
    protected virtual void SetWarCD(BattleQueue bat)
    {
        
    }
    /// <summary>
    /// Shows exactly one of the Fight and NotFight objects according to m_bBattle and sets the text
    /// only on the one shown; missing references are skipped.
    /// </summary>
    private void SetBattleBtnState(BattleQueue info)
    {
        //设置基本信息显示
        if (info.m_objFight != null)
        { 
            info.m_objFight.SetActive(info.m_bBattle);
        }
        if (info.m_objNotFight != null)
        {
            info.m_objNotFight.SetActive(!info.m_bBattle);
        }

        //设置按钮显示
        if (info.m_bBattle)
        {
            if (info.m_FightBtnDesc != null)
                info.m_FightBtnDesc.text = "*<28606>*";
        }
        else
        {
            if (info.m_NotFightBtnDesc != null)
                info.m_NotFightBtnDesc.text = "*<28303>*";
        }
    }
    /// <summary>
    /// Counts rows whose m_bBattle is true; returns 0 when the list is null or empty.
    /// </summary>
    private int NumberOfBattle()
    {
        int result = 0;
        if (m_dynItem != null)
        {
            for (int i = 0; i < m_dynItem.Count; i++)
            {
                if (((BattleQueue)m_dynItem[i]).m_bBattle)
                    result++;
            }
        }
        return result;
    }
    /// <summary>
    /// When no row matches, idx stays -1 and a default struct is returned, so callers check
    /// m_objItem before use.
    /// </summary>
    protected BattleQueue GetFriendState(string guid, out int idx)
    {
        idx = -1;
        BattleQueue result= new BattleQueue();
        if (m_dynItem != null)
        {
            for (int i = 0; i < m_dynItem.Count; i++)
            {
                // result is overwritten for each row inspected, which is why the no-match path
                // builds a new struct instead of returning it.
                result = (BattleQueue)m_dynItem[i];
                if (result.m_Info.strGuid.Equals(guid))
                {
                    idx = i;
                    return result;
                }
            }
        }
        return new BattleQueue();

    }

    /// <summary>
    /// Shows the value as text, but a negative count hides and empties the label: 5 shows "5", -1
    /// shows nothing. Null labels are ignored.
    /// </summary>
    protected void UpdateCountDownText(UILabel lab, float count)
    {
        if (lab != null)
        {
            lab.enabled = true;
            lab.text = count.ToString();
            if (count < 0)
            {
                lab.enabled = false;
                lab.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Writes the same value to both countdown labels; only one is visible at a time, because
    /// SetBattleBtnState shows either Fight or NotFight.
    /// </summary>
    protected virtual void RefreshCountDown(BattleQueue bat, float times)
    {
        UpdateCountDownText(bat.m_labRefreshCountDown, times);
        UpdateCountDownText(bat.m_labNotRefreshCountDown, times);
    }

    /// <summary>
    /// Rows that are not found or not yet bound to a GameObject are skipped, since GetFriendState
    /// then returns a default struct with a null m_objItem.
    /// </summary>
    public void UpdateCountDown(float times, string guid)
    {
        int idx = -1;
        BattleQueue bat = GetFriendState(guid, out idx);
        if (bat.m_objItem != null)
        {
            RefreshCountDown(bat, times);
        }
       
    }

    protected virtual void RefreshFriend(string guid)
    {
    }

    /// <summary>
    /// Click handler for a row's refresh control: when the base click handling leaves m_bValidClick
    /// set, m_aryParams[1] is parsed as the row index and that friend's guid goes to the
    /// RefreshFriend hook.
    /// </summary>
    public void OnRefreshItem(GameObject obj)
    {
       
        base.OnItemClick(obj);
        if (m_bValidClick)
        {
            int idx = int.Parse(m_aryParams[1]);
            BattleQueue bat = (BattleQueue)m_dynItem[idx];

            RefreshFriend(bat.m_Info.strGuid);
        }
    }

    public virtual bool CanJoinWar(BattleQueue bat)
    {
        return true;
    }

    /// <summary>
    /// Toggles the clicked row and counts all battling rows. With three already selected, a fourth
    /// gives a count of 4, so the toggle is undone, m_bValidClick is cleared so overriding handlers
    /// stop, and a message box is shown; otherwise the buttons and the "n/3" counter are updated.
    /// </summary>
    public override void OnItemClick(GameObject obj)
    {
        base.OnItemClick(obj);

        if (m_bValidClick)
        {
            int idx = int.Parse(m_aryParams[1]);
            BattleQueue bat = (BattleQueue)m_dynItem[idx];
            // A vetoed row returns before the toggle, so its state is left unchanged.
            if (!CanJoinWar(bat))
            {
                return;
            }
            bat.m_bBattle = !bat.m_bBattle;
            m_dynItem[idx] = bat;
            //统计
            if (NumberOfBattle() >= g_LimitCount)
            {
                bat.m_bBattle = !bat.m_bBattle;
                m_dynItem[idx] = bat;
                
                m_bValidClick = false;
                MessageBoxPanel ms = MessageBoxPanel.GetSingel();
                ms.Pop("*<28350>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            }
            else
            {
                SetBattleBtnState(bat);
                if (m_labJoinWarNum != null)
                {
                    m_labJoinWarNum.text = DataManager.GetSingel().GetLanguageString(28301)+":" + NumberOfBattle().ToString() + "/3";
                }
            }
        }
    }

    /// <summary>
    /// Runs from the base ItemUpdate before the row is drawn: caches label and object references
    /// from the item's "Fight" and "NotFight" children, hides both countdown labels and writes the
    /// struct back.
    /// </summary>
    public override void ItemExtraSet(GameObject go, int idx)
    { 
        base.ItemExtraSet(go, idx);
        BattleQueue queue = (BattleQueue)m_dynItem[idx];

        Transform tran = Global.GetTransformChild(go, "Fight");
        if (tran != null)
        {
            queue.m_objFight = tran.gameObject;
            queue.m_FightBtnDesc = GuiManager.GetComponentOnParent<UILabel>(queue.m_objFight, "join_btn_desc");
            queue.m_labRefreshCountDown = GuiManager.GetComponentOnParent<UILabel>(queue.m_objFight, "count_down");
            queue.m_labRefreshCountDown.enabled = false;
        }
        tran = Global.GetTransformChild(go, "NotFight");
        if (tran != null)
        {
            queue.m_objNotFight = tran.gameObject;
            queue.m_NotFightBtnDesc = GuiManager.GetComponentOnParent<UILabel>(queue.m_objNotFight, "join_btn_desc");
            queue.m_labNotRefreshCountDown = GuiManager.GetComponentOnParent<UILabel>(queue.m_objNotFight, "count_down");
            if (queue.m_labNotRefreshCountDown)
            {
                queue.m_labNotRefreshCountDown.enabled = false;
            }
        }
        m_dynItem[idx] = queue;

    }

    /// <summary>
    /// The row is read only after the base call, so the references stored by ItemExtraSet are kept;
    /// it then binds the GameObject, draws the row and stores it back. Indexes past the list end
    /// are skipped, and the method returns false in every case.
    /// </summary>
    public override bool ItemUpdate(Hashtable hash)
    {
        if (base.ItemUpdate(hash))
        {
            int idx = (int)hash["index"];
            if (idx < m_dynItem.Count)
            {
                BattleQueue info = (BattleQueue)m_dynItem[idx];
                GameObject item = (GameObject)hash["item"];
                info.m_objItem = item;

                RefreshItem(info);
                m_dynItem[idx] = info;
            }
        }
        return false;

    }

    /// <summary>
    /// Routes each label by its name to one entry of txt; the indexes follow the arrays built in
    /// RefreshItem and OpenPage.
    /// </summary>
    public override void SelectLable(UILabel lbl, string[] txt)
    {  
        base.SelectLable(lbl, txt);

        switch (lbl.name)
        {
            case "LabelName":
                lbl.text = txt[0];
                break;
            case "LabelLevel":
                lbl.text = txt[1];
                break;
            case "LabelBattleValue":
                lbl.text = txt[2];
                break;
            case "LabelRole":
                lbl.text = txt[3];
                break;
            case "join_btn_desc":
                lbl.text = txt[4];
                break;
            case "join_war_num":
                // Only the first "join_war_num" label is kept and given text; later ones are left
                // as they are.
                if (m_labJoinWarNum == null)
                {
                    lbl.text = txt[0];
                    m_labJoinWarNum = lbl;
                }
                break; 
            case "begin_fight":
                lbl.text = txt[0];
                break;
            case "team_set_desc":
                lbl.text = txt[1];
                break;
            case "JoinWarTitle":
                lbl.text = txt[5];
                break;
            case "count_down":
                lbl.enabled = false;
                break;
            default :
                break;
        }
        
    }

    /// <summary>
    /// Hook to preset a row's state from its friend data while OpenPage builds the list; here the
    /// row is returned unchanged.
    /// </summary>
    public virtual BattleQueue InitBtnState(BattleQueue bat,tagOwnFriendInfor info)
    {
        return bat;
    }

    /// <summary>
    /// Reads the selected level id and difficulty from the chapter system, collects the guids of
    /// every battling row and asks the map system to enter a friend dungeon with that team; if
    /// either system is missing, nothing is sent.
    /// </summary>
    public void BeginMultFight()
    {
        SelectChapterEntitySys playChapter = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_SELECT_CHAPTER) as SelectChapterEntitySys;
        if (playChapter != null)
        {
            uint mapID;
            mapID = (uint)playChapter.itfNowSelectPlayLevelId;

            uint difficult = (uint)playChapter.itfNowSelectLevelDifct;
            MapSys map = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
            if (map != null)
            {
                List<string> mBattleTeam = new List<string>();
                for (int i = 0; i < m_dynItem.Count; i++)
                {
                    BattleQueue bat = (BattleQueue)m_dynItem[i];
                    if (bat.m_bBattle)
                    {
                        mBattleTeam.Add(bat.m_Info.strGuid);
                    }

                }

                //发送进入地图消息
                Hashtable ht = Utility.Hash("map_type", MapType.Dungeon,
                                        "map_id", mapID,
                                        "Difficulty", difficult,
                                        "dungeon_type", DungeonType.Friend,
                                        "team_group", mBattleTeam.ToArray());
                map.EnterMap(ht);
            }
        }
    }
    /// <summary>
    /// Hides every row's countdown labels; rows not yet bound have null labels and are skipped.
    /// </summary>
    void StopAllCountDown()
    {
        if (m_dynItem != null)
        {
            BattleQueue info;
            for (int i = 0; i < m_dynItem.Count; i++)
            {
                info = (BattleQueue)m_dynItem[i];
                if (info.m_labRefreshCountDown != null)
                {
                    info.m_labRefreshCountDown.enabled = false;
                }
                if (info.m_labNotRefreshCountDown != null)
                {
                    info.m_labNotRefreshCountDown.enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Clears the pending selection on every open, but builds the friend rows only on the first
    /// open, guarded by m_bInitUI.
    /// </summary>
    public override void OpenPage()
    {
        base.OpenPage();
        if (null == m_lstCurSetIdx)
        {
            m_lstCurSetIdx = new List<int>();
        }
        m_lstCurSetIdx.Clear();
       
        string strTemp = DataManager.GetSingel().GetLanguageString(28301) + ":";

        StopAllCountDown();

        if (!m_bInitUI)
        {
            m_bInitUI = true;

            FriendEntitySys pFSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
            if (pFSys == null)
            {
                return;
            }

            ArrayList source = new ArrayList();
            // One struct is reused: m_bBattle is reset before InitBtnState so a true value from
            // the previous friend does not carry over, and ArrayList.Add stores a boxed copy each
            // time.
            BattleQueue bat = new BattleQueue();
            foreach (tagOwnFriendInfor info in pFSys.itfListTagOwnFriendInfor)
            {
                bat.m_bBattle = false;
                bat = InitBtnState(bat, info);

                bat.m_Info = info;
                source.Add(bat);
            }
            ShowItem(source);
            // The counter starts from the rows preselected by InitBtnState; with two friends
            // preset, the count part reads "2/3".
            strTemp = strTemp + NumberOfBattle().ToString() + "/3";
            SettingText(m_Widget, new string[] { strTemp, "*<28002>*", "*<28613>*" });
        }


    }


}
