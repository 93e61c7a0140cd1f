/*
 * Battle team page for PVP: it holds friends as BattleRole entries, toggles an entry's m_bBattle
 * on click, mirrors the change into the PVP system's teammate guid list and sends that list with
 * ChangeTeammer. OpenPage resets the idle index, finds the PVPPanel and, on the first open,
 * collects the role display objects under m_BattleLst. UpdateFriendInfo appends one entry per
 * friend to m_Roles.
 */
using UnityEngine;
using System.Collections.Generic;



public class PVPBattleQueue : BasePage
{
    public struct BattleRole
    {
        public tagOwnFriendInfor m_Info;   
        public bool m_bBattle;
        public BoxCollider m_SelectCollider; //没有使用，原想如果属性加成改变可以拖拽改变队伍队形
        public GameObject m_Mask;            //没有使用
    }


    /// <summary>
    /// Set from the root panel on each OpenPage and used by clicks to reach the PVP system.
    /// </summary>
    private PVPPanel m_Panel;
    private int m_iCurIdelIdx = 0;               //准备对象
    /// <summary>
    /// Parsed from m_aryParams[1] on a valid click and used as an index into m_Roles.
    /// </summary>
    private int m_iCurSelectIdx;                 //当前选择对象

	public GameObject m_BattleLst;
    public GameObject m_FriendLst;
    /// <summary>
    /// Holds one "role_info" object for each child of m_BattleLst whose name starts with "Role".
    /// </summary>
    public List<GameObject> m_RoleUIShow;        //对应的UI
    public List<BattleRole> m_Roles;



    #region
    public override void OpenPage()
    {
        m_iCurIdelIdx = 0;
        base.OpenPage();

       

        m_Panel = GetRootPanel<PVPPanel>();


         InitBattleQueue();

    }
    #endregion
    #region//对准备界面处理
    public override void OnItemClick(GameObject obj)
    {
        base.OnItemClick(obj);
        if (m_bValidClick)
        {
            m_iCurSelectIdx = int.Parse(m_aryParams[1]);
            // Out-of-range indexes and a null role list are ignored.
            if (m_Roles != null && m_iCurSelectIdx < m_Roles.Count)
            {
                BattleRole bat = m_Roles[m_iCurSelectIdx];
                // bat is a copy, so the toggled state is written back to m_Roles.
                bat.m_bBattle = !bat.m_bBattle;
                m_Roles[m_iCurSelectIdx] = bat;

                // There is no cap here: the guid is added or removed without creating duplicates,
                // and the shared list is refilled in place and assigned back before ChangeTeammer
                // sends it.
                List<GameDef.RobTeamer> lst = m_Panel.m_PVPSys.itfUpdateTeammer;
                List<string> members = new List<string>();
                for (int i = 0; i < lst.Count; i++)
                {
                    members.Add(lst[i].teamerguid);
                }

                if (bat.m_bBattle)//添加
                {
                    if (!members.Contains(bat.m_Info.strGuid))
                    {
                        members.Add(bat.m_Info.strGuid);
                    }
                }
                else//删除的
                {
                    if (members.Contains(bat.m_Info.strGuid))
                    {
                        members.Remove(bat.m_Info.strGuid);
                    }
                }

                lst.Clear();
                for (int i = 0; i < members.Count; i++)
                {
                    GameDef.RobTeamer teamer = new GameDef.RobTeamer();
                    teamer.teamerguid = members[i];
                    lst.Add(teamer);
                }

                m_Panel.m_PVPSys.itfUpdateTeammer = lst;

                m_Panel.m_PVPSys.ChangeTeammer(m_Panel.m_PVPSys.itfUpdateTeammer);

            }
        }
    }

    private void Battle()
    {
        PVPPanel rootPanel=GetRootPanel<PVPPanel>();
		if (rootPanel != null && rootPanel.m_PVPSys != null)
		{
           
		}
    }
    #endregion

    /// <summary>
    /// Appends one entry per friend without clearing m_Roles first; the reused struct is copied on
    /// each Add, and m_bBattle is always false.
    /// </summary>
    private void UpdateFriendInfo()
    {
        if (Global.GetSingel().itfMianPlayer != null)
        {
            FriendEntitySys pFSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;

            if (pFSys == null)
            {
                return;
            }
            BattleRole bat = new BattleRole();
            foreach (tagOwnFriendInfor info in pFSys.itfListTagOwnFriendInfor)
            {
                bat.m_bBattle = false;
                bat.m_Info = info;
                m_Roles.Add(bat);
            }
        }
    }
    private void Insert()
    {

    }

    /// <summary>
    /// Scans only while m_RoleUIShow is null, so the slots are collected once; children without a
    /// "role_info" child are skipped, and the list is re-sorted by name after each addition.
    /// </summary>
    private void InitBattleQueue()
    {
        if (m_RoleUIShow == null)
        {
            m_RoleUIShow = new List<GameObject>();
            Transform tmp = null;
            string str = string.Empty;
            for (int i = 0; i < m_BattleLst.transform.childCount; i++)
            {
                tmp = m_BattleLst.transform.GetChild(i);
                if (tmp != null && tmp.name.StartsWith("Role"))
                {
                    tmp = tmp.Find("role_info");
                    if (tmp != null)
                    {
                        
                        m_RoleUIShow.Add(tmp.gameObject);
                       
                        m_RoleUIShow.Sort(delegate(GameObject left, GameObject right)
                        {
                            return string.Compare(left.name, right.name);
                        });

                    }
                }
                
            }

        }
    }
}
