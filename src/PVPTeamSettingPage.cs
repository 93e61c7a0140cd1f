/*
 * Edits the plunder team, made of formation slots taken from m_BattleLst and a friend list whose
 * entries can be sent into the formation. Slot use is tracked in m_aryBattleSequence (true means
 * free), each slot's shown role is kept in m_RoleUIShow, and the team sent to the server is the
 * guid list in the PVP system's itfUpdateTeammer. OpenPage frees every slot, puts the player in
 * the first one, then lists friends and places those already on the team. Joining through
 * OnItemClick and leaving through Remove both go through ChangeBattleTeam, which sends the new
 * list. On failure S2CChangeTeam undoes the last change using m_iCurSelectIdx and m_iCurBattlePos,
 * so those two must still describe that change when the reply arrives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PVPTeamSettingPage : MultipleItemPage
{
    /// <summary>
    /// Maximum number of friends on the team. Together with the player's own slot, this fills the
    /// four slots set up in OpenPage.
    /// </summary>
    private const int g_LimitCount = 3;
    private PVPPanel m_Panel;
    /// <summary>
    /// 添加好友按钮
    /// </summary>
    public GameObject m_AddFriend;
    /// <summary>
    /// 战斗阵型区域
    /// </summary>
    public GameObject m_BattleLst;
    /// <summary>
    /// 好友列表区域
    /// </summary>
    public GameObject m_FriendLst;
    /// <summary>
    /// 当前操作目标
    /// </summary>
    private int m_iCurSelectIdx = 0;
    /// <summary>
    /// Slot touched by the last join or leave, or -1 when IdlePos found no free slot; S2CChangeTeam
    /// flips this slot back on failure.
    /// </summary>
    private int m_iCurBattlePos = -1;//上阵角色位置
    /// <summary>
    /// 上述阵型位置
    /// </summary>
    public List<BattleInfo> m_RoleUIShow;

    /// <summary>
    ///数据结构
    /// </summary>
    public class BattleRole
    {
        /// <summary>
        /// Refresh cooldown in seconds, set by UpdateBattleCountDown. UpdateFriendInfo asks for
        /// fresh data only when it is zero or less.
        /// </summary>
        public int m_iCD = 0;
        public tagOwnFriendInfor m_Info;
        public bool m_bBattle = false;
        /// <summary>
        /// These UI references are filled by ItemUpdate when the list item is built, and
        /// UpdateBattleStateUI uses them directly.
        /// </summary>
        public BoxCollider m_SelectCollider;
        public UISprite m_Background_1;
        public GameObject m_Mask;
        public GameObject m_Item;
        public UILabel m_labCoutDown;
    }

    /// <summary>
    /// One formation slot: the guid last placed there and its role_info object, which is hidden
    /// while the slot is empty.
    /// </summary>
    public struct BattleInfo
    {
        public string m_szGUID;
        public GameObject m_RoleInfo;
    }

    /// <summary>
    /// One flag per slot, true while the slot is free. It is created in OpenPage with four free
    /// slots and is read and changed through IdlePos, SetBattlePos, ReversePosState and HasPos.
    /// </summary>
    bool[] m_aryBattleSequence;

    CountDownManager m_RefreshCountDownMag;

    public override void SetParent(GameObject root)
    {
        // The parent page is the BasePage on the root's "Plunder" child, not on the root itself.
        m_Parent = (Global.GetTransformChild(root, "Plunder")).GetComponent<BasePage>();
    }

    /// <summary>
    /// 更新好友信息
    /// </summary>
    public void RefreshFriendInfo(tagOwnFriendInfor info)
    {
        if(null != m_dynItem)
        {
            BattleRole member = null;
            // Replaces the stored info of the friend with the same guid and redraws that item; an
            // unknown guid changes nothing.
            for(int i=0; i<m_dynItem.Count; i++)
            {
                member = (BattleRole)m_dynItem[i];
                if(member.m_Info.strGuid.Equals(info.strGuid))
                {
                    member.m_Info = info;
                    m_dynItem[i] = member;
                    RefreshItem(member);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 刷新好友
    /// </summary>
    public void RefreshFriend(string guid)
    {
        if (null == m_Panel || null == m_Panel.m_PVPSys)
        {
            // Without the panel or its PVP system, the page disables itself and sends no request.
            enabled = false;
            Debug.LogWarning("发生错误m_ParentPanel null--->");
            return;
        }
        m_Panel.m_PVPSys.OnRefreshFriendInfo(guid);
    }

    public override bool ItemUpdate(Hashtable hash)
    {
        if (base.ItemUpdate(hash))
        {
            // Indices beyond the friend list return false even when the base accepted the update.
            int index = (int)hash["index"];
            if (index < m_dynItem.Count)
            {
                BattleRole bat = (BattleRole)m_dynItem[index];
                GameObject go = (GameObject)hash["item"];
                Transform sp = go.transform.Find("GameObject/Select");
                if (sp)
                {
                    bat.m_SelectCollider = sp.GetComponent<BoxCollider>();
                }
                sp = go.transform.Find("GameObject/Select/Background_1");
                if (sp)
                {
                    bat.m_Background_1 = sp.GetComponent<UISprite>();
                }
                sp = go.transform.Find("GameObject/mask");
                if (sp)
                {
                    bat.m_Mask = sp.gameObject;
                }
                sp = go.transform.Find("GameObject/coutdown");
                if (sp)
                {
                    bat.m_labCoutDown = sp.gameObject.GetComponent<UILabel>();
                    // The countdown label starts hidden, and UpdateBattleCountDown shows it once a
                    // cooldown arrives.
                    bat.m_labCoutDown.enabled = false;
                }
                bat.m_Item = go;
                RefreshItem(bat);

                m_dynItem[index] = bat;
                return true;
            }
        }
        return false;
    }

    void RefreshItem(BattleRole bat)
    {
        if(null == bat.m_Item)
        {
            return;
        }
        string job = string.Empty;
        // Role types 0 to 4 each map to a job text; any other value leaves the job label empty.
        if (bat.m_Info.nRoleType == 0)
        {
            job = "*<28231>*";
        }
        else if (bat.m_Info.nRoleType == 1)
        {
            job = "*<28232>*";
        }
        else if (bat.m_Info.nRoleType == 2)
        {
            job = "*<28233>*";
        }
        else if (bat.m_Info.nRoleType == 3)
        {
            job = "*<28234>*";
        }
        else if (bat.m_Info.nRoleType == 4)
        {
            job = "*<28235>*";
        }
        // The order matches SelectLable: name, level, battle caption, battle value, job.
        string[] params_txt = new string[5] { bat.m_Info.strName, "LV" + bat.m_Info.nLv.ToString(), "*<28000>*",bat.m_Info.nBattleVal.ToString(), job };
        SettingText(bat.m_Item, params_txt);

        UISprite[] sprites = bat.m_Item.GetComponentsInChildren<UISprite>();
        if (null != sprites)
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                if (sprites[i].name.Equals("icon"))
                {
                    sprites[i].spriteName = GuiManager.GetSingel().GetHeadPic(bat.m_Info.nRoleType, bat.m_Info.nSex);
                }
            }
        }
        UpdateBattleStateUI(bat);
    }


    /// <summary>
    /// 返回一个空闲位置
    /// </summary>
    /// <returns></returns>
    int IdlePos()
    {
        // Takes the first free slot, marks it used and returns its index. With all four slots
        // used, it returns -1 and changes nothing. For example, after the player takes slot 0, the
        // next call returns 1.
        for (int i = 0; i < m_aryBattleSequence.Length; ++i)
        {
            if (m_aryBattleSequence[i])
            {
                SetBattlePos(i, false);
                return i;
            }
        }
        return -1;
    }

    void SetBattlePos(int idx, bool val)
    {
        if (idx < m_aryBattleSequence.Length)
        {
            m_aryBattleSequence[idx] = val;
        }
    }
    void ReversePosState(int idx)
    {
        if(idx < m_aryBattleSequence.Length)
        {
            m_aryBattleSequence[idx] = !m_aryBattleSequence[idx];
        }
    }

    /// <summary>
    /// True when the slot is in use, which Remove requires before it can clear the slot.
    /// </summary>
    bool HasPos(int idx)
    {
        if(idx < m_aryBattleSequence.Length && !m_aryBattleSequence[idx])
        {
            return true;
        }
        return false;
    }

    public override void OpenPage()
    {
        base.OpenPage();
        m_Panel = GetRootPanel<PVPPanel>();
        // All four slots start free on every opening, before the player and existing teammates are
        // placed.
        m_aryBattleSequence = new bool[4] { true, true, true, true };
        InitBattleQueue();

        //初始化阵型
        BattleRole user = new BattleRole();
        // The player's own entry is built from the main player's properties and is not part of the
        // list that FriendInfo shows.
        user.m_bBattle = true;
        Player player = Global.GetSingel().itfMianPlayer;
        tagOwnFriendInfor infor = new tagOwnFriendInfor();
        infor.strName = player.itfDynPropert.ToString( ePlayerDynPropert.NAME);
        infor.nBattleVal = player.itfDynPropert.ToInt(ePlayerDynPropert.Combat);
        infor.nLv = player.itfDynPropert.ToInt(ePlayerDynPropert.Level);
        infor.nSex = player.itfDynPropert.ToInt(ePlayerDynPropert.SEX);
        infor.nRoleType = player.itfDynPropert.ToInt(ePlayerDynPropert.Profession);
        infor.strGuid = player.itfDynPropert.ToString(ePlayerDynPropert.GUID);
        user.m_Info = infor;
        user.m_iCD = 0;
        // The player takes the first free slot, slot 0, before any friend is placed.
        m_iCurBattlePos = IdlePos();
        UpdateBattleQueueUI(user);
        // Friends already on the stored team take the following slots while this list is built.
        FriendInfo();

        string[] params_txt = new string[1] { "*<28715>*"};
        SettingText(m_AddFriend, params_txt);
    }

    public override void SelectLable(UILabel lbl, string[] txt)
    {
        base.SelectLable(lbl, txt);
        switch (lbl.name)
        {
            case "LabelItemName":
                lbl.text = txt[0];
                break;
            case "LabelRank":
                lbl.text = txt[1];
                break;
            case "battle_desc":
                lbl.text = txt[2];
                break;
            case "battle":
                lbl.text = txt[3];
                break;
            case "LabelJob":
                lbl.text = txt[4];
                break;
            case "add_friend_btn":
                lbl.text = txt[0];
                break;
            case "level":
                lbl.text = txt[0];
                break;
            case "battle_value":
                lbl.text = txt[1];
                break;
        }
    }

    public override void SettingPageDesc(string desc)
    {
        // The given text is ignored and a fixed description is shown instead.
        base.SettingPageDesc("*<28713>*");
    }

    /// <summary>
    /// 上阵数
    /// </summary>
    int NumberOfBattle()
    {
        // Counts friends marked as in battle. The player's slot is outside m_dynItem, so it is not
        // counted.
        int num = 0;
        if (null != m_dynItem)
        {
            for (int i = 0; i < m_dynItem.Count; i++)
            {
                BattleRole bat = (BattleRole)m_dynItem[i];
                if (bat.m_bBattle)
                {
                    num += 1;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// 获取好友详细信息
    /// </summary>
    /// <param name="obj"></param>
    public void UpdateFriendInfo(GameObject obj)
    {
        base.OnItemClick(obj);
        if (m_bValidClick)
        {
            // The second click parameter holds the item's index in m_dynItem.
            int index = int.Parse(m_aryParams[1]);
            BattleRole bat = (BattleRole)m_dynItem[index];
            if(bat.m_iCD <= 0)
            {
                RefreshFriend(bat.m_Info.strGuid);
            }
            
        }
    }

    /// <summary>
    /// 点击队列调整
    /// </summary>
    /// <param name="obj"></param>
    public override void OnItemClick(GameObject obj)
    {
        base.OnItemClick(obj);
        if (m_bValidClick)
        {
            // With three friends already placed, another click shows a message and invalidates the
            // click, so no slot is taken.
            if (NumberOfBattle() >= g_LimitCount)
            {
                MessageBoxPanel.GetSingel().Pop("*<28350>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
                m_bValidClick = false;
                return;
            }

            // The index and the slot taken here are remembered so S2CChangeTeam can undo this join
            // if the server refuses it.
            m_iCurSelectIdx = int.Parse(m_aryParams[1]);
            BattleRole bat = (BattleRole)m_dynItem[m_iCurSelectIdx];
            bat.m_bBattle = true;
            m_dynItem[m_iCurSelectIdx] = bat;
            m_iCurBattlePos = IdlePos();
            
            ChangeBattleTeam(bat);
        }
    }

    void ChangeBattleTeam(BattleRole bat)
    {
        // The team list is rebuilt from guids so each guid appears at most once: joining adds the
        // guid if absent, and leaving removes it. The same list object is cleared and refilled,
        // then sent through ChangeTeammer before the server has answered.
        List<GameDef.RobTeamer> update_list = m_Panel.m_PVPSys.itfUpdateTeammer;
        List<string> names = new List<string>();
        for (int i = 0; i < update_list.Count; ++i)
        {
            names.Add(update_list[i].teamerguid);
        }
        if (bat.m_bBattle)
        {
            if (!names.Contains(bat.m_Info.strGuid))
            {
                names.Add(bat.m_Info.strGuid);
            }
        }
        else
        {
            if (names.Contains(bat.m_Info.strGuid))
            {
                names.Remove(bat.m_Info.strGuid);
            }
        }
        update_list.Clear();
        for(int i=0; i< names.Count; i++)
        {
            GameDef.RobTeamer t = new GameDef.RobTeamer();
            t.teamerguid = names[i];
            update_list.Add(t);
        }
        m_Panel.m_PVPSys.itfUpdateTeammer = update_list;

        m_Panel.m_PVPSys.ChangeTeammer(m_Panel.m_PVPSys.itfUpdateTeammer);

        // The list item and the slot are redrawn right away; a failed reply is undone later in
        // S2CChangeTeam.
        UpdateBattleStateUI(bat);
        UpdateBattleQueueUI(bat);
    }

    void UpdateBattleQueueUI(BattleRole role)
    {
        if(null != m_RoleUIShow && m_iCurBattlePos >= 0)
        {
            // BattleInfo is a struct, so this is a copy and must be stored back below or the new
            // guid is lost. The slot index is used directly, so m_RoleUIShow needs an entry for
            // each position IdlePos can return.
            BattleInfo info = m_RoleUIShow[m_iCurBattlePos];
            info.m_szGUID = role.m_Info.strGuid;
            // Leaving hides role_info but keeps the guid written above.
            info.m_RoleInfo.SetActive(role.m_bBattle);
            if (role.m_bBattle)
            {
                SetBattle(role, info.m_RoleInfo);
            }
            m_RoleUIShow[m_iCurBattlePos] = info;
        }  
    }

    void SetBattle(BattleRole bat, GameObject go)
    {
        string[] params_txt = new string[2] { "LV" + bat.m_Info.nLv.ToString(),bat.m_Info.nBattleVal.ToString() };
        SettingText(go, params_txt);
        UISprite[] sprites = go.GetComponentsInChildren<UISprite>();
        if (null != sprites)
        {
            for (int i = 0; i < sprites.Length; i++)
            {
                if (sprites[i].name.Equals("icon"))
                {
                    sprites[i].spriteName = GuiManager.GetSingel().GetHeadPic(bat.m_Info.nRoleType, bat.m_Info.nSex);
                }
            }
        }
    }

    void UpdateBattleStateUI(BattleRole role)
    {
        // While the friend is in battle, the mask covers the item and its collider is off, so the
        // same friend cannot be clicked twice. The background turns white in battle and keeps its
        // colour otherwise.
        role.m_Mask.SetActive(role.m_bBattle);
        role.m_SelectCollider.enabled = !role.m_bBattle;
        role.m_Background_1.color = role.m_bBattle ? Color.white : role.m_Background_1.color;
    }

    void FriendInfo()
    {
        if (null != Global.GetSingel().itfMianPlayer)
        {
            FriendEntitySys fp = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
            if (null == fp)
            {
                return;
            }
            ArrayList aryList = new ArrayList();
            BattleRole share = null;
            // Each friend starts out of battle with no cooldown, and InitBtnState marks those
            // already on the stored team.
            foreach (tagOwnFriendInfor infor in fp.itfListTagOwnFriendInfor)
            {
                share = new BattleRole();
                share.m_bBattle = false;
                share.m_Info = infor;
                share.m_iCD = 0;

                share = InitBtnState(share, infor);
                aryList.Add(share);
            }
            ShowItem(aryList);
        }
    }

    public BattleRole InitBtnState(BattleRole bat, tagOwnFriendInfor info)
    {
        List<GameDef.RobTeamer> update_list = m_Panel.m_PVPSys.itfUpdateTeammer;
        List<string> names = new List<string>();
        for (int i = 0; i < update_list.Count; ++i)
        {
            names.Add(update_list[i].teamerguid);
        }
        // Each match takes the next free slot and fills it at once, in the order the friends are
        // listed.
        if (names.Contains(info.strGuid))
        {
            bat.m_bBattle = true;
            m_iCurBattlePos = IdlePos();
            UpdateBattleQueueUI(bat);
            return bat;
        }
        return bat;
    }

    void InitBattleQueue()
    {
        m_RoleUIShow = new List<BattleInfo>();
        Transform child = null;
        // Only direct children named "item..." that contain a role_info child become slots, in
        // child order, and each one starts hidden.
        for (int i = 0; i < m_BattleLst.transform.childCount; i++)
        {
            child = m_BattleLst.transform.GetChild(i);
            if (child && child.name.StartsWith("item"))
            {
                child = child.Find("role_info");
                if (child)
                {
                    BattleInfo info = new BattleInfo();
                    info.m_RoleInfo = child.gameObject;
                    m_RoleUIShow.Add(info);
                    child.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 点击阵型调整
    /// </summary>
    /// <param name="obj"></param>
    public void Remove(GameObject obj)
    {
        base.OnItemClick(obj);
        if (m_bValidClick)
        {
            // The slot index comes from the second click parameter, and a slot that is not in use
            // is ignored.
            m_iCurBattlePos = int.Parse(m_aryParams[1]);
            if (HasPos(m_iCurBattlePos))
            {
                BattleInfo _current = m_RoleUIShow[m_iCurBattlePos];
                BattleRole bat = null;

                for (int i = 0; i < m_dynItem.Count; ++i)
                {
                    bat = (BattleRole)m_dynItem[i];
                    // If no friend matches, bat ends as the last list entry, or null when the list
                    // is empty, and nothing is passed on.
                    if (bat.m_Info.strGuid.Equals(_current.m_szGUID))
                    {
                        bat.m_bBattle = false;
                        m_dynItem[i] = bat;
                        m_iCurSelectIdx = i;
                        // The slot is freed here, before the server answers; S2CChangeTeam marks
                        // it used again on failure.
                        SetBattlePos(m_iCurBattlePos, true);
                        
                        break;
                    }
                }
                if (null != bat && bat.m_Info.strGuid.Equals(_current.m_szGUID))
                {
                    ChangeBattleTeam(bat);
                }
            }
        }
    }

    public void S2CChangeTeam(bool ret)
    {
        // Success needs no further work, since the change was already applied.
        if(ret)
        {

        }
        else
        {
            // Failure reverts the last change by flipping both the friend's battle flag and the
            // slot's free flag, then redrawing both views. For example, a refused join of a friend
            // into slot 1 frees slot 1 and hides its role_info again.
            if(m_iCurSelectIdx < m_dynItem.Count && m_iCurSelectIdx >= 0)
            {
                BattleRole bat = (BattleRole)m_dynItem[m_iCurSelectIdx];
                bat.m_bBattle = !bat.m_bBattle;
                m_dynItem[m_iCurSelectIdx] = bat;
                UpdateBattleStateUI(bat);
                ReversePosState(m_iCurBattlePos);
                UpdateBattleQueueUI(bat);
            }
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // The countdown manager created in Awake is released here and the reference is dropped.
        if(null != m_RefreshCountDownMag)
        {
            m_RefreshCountDownMag.OnDestroy();
        }
        m_RefreshCountDownMag = null;
    }

    public override void Awake()
    {
        base.Awake();
        if(null == m_RefreshCountDownMag)
        {
            m_RefreshCountDownMag = new CountDownManager();
        }
    }

    protected BattleRole GetFriendState(string guid, out int idx)
    {
        // An unknown guid gives idx -1 and a fresh BattleRole whose countdown label is null.
        idx = -1;
        BattleRole bat = new BattleRole();
        if(null != m_dynItem)
        {
            for(int i=0; i< m_dynItem.Count; i++)
            {
                bat = (BattleRole)m_dynItem[i];
                if(bat.m_Info.strGuid.Equals(guid))
                {
                    idx = i;
                    return bat; 
                }
            }    
        }
        return new BattleRole();
    }

    public void UpdateBattleCountDown(float times, string guid)
    {
        int idx;
        BattleRole bat = GetFriendState(guid, out idx);
        // The null label check also stops an unknown guid before idx -1 is used as an index.
        if(null != bat && null != bat.m_labCoutDown)
        {
            bat.m_iCD = (int)times;
            if (null != m_dynItem && m_dynItem.Count > idx)
            {
                m_dynItem[idx] = bat;
            }
            else
            {
                Debug.LogWarning("UpdateBattleCountDown idx out-->"+idx);
            }
            bat.m_labCoutDown.enabled = true;
            const int sec = 60;
            // Under 60 seconds the text shows whole seconds; otherwise it shows whole minutes,
            // rounded down. For example, 45 shows 45 with the seconds text, and 125 gives 2.08 and
            // shows 2 with the minutes text.
            float min = times / (float)sec;
            string desc = string.Empty;
            int format = 0;
            if(min < 1.0f)
            {
                desc = "*<28620>*";
                format = (int)times;
            }
            else
            {
                desc = "*<28619>*";
                format = (int)min;
            }
            DataManager.GetSingel().AdaptationLabelLanguage(ref desc);
            // A negative time hides the label, but the cooldown value is still stored.
            if(times < 0)
            {
                bat.m_labCoutDown.enabled = false;
            }
            else
            {
                bat.m_labCoutDown.text = string.Format(desc, format);
            }
        }
    }
}
