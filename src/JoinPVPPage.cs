/*
 * Adapts the friend selection page to the PVP plunder team: rows start as battling when the robber
 * data already lists them, and each toggle rebuilds the PVP system's teammate guid list. OpenPage
 * builds the list only once the robber data is initialised. Closing pushes the teammate list with
 * ChangeTeammer and returns the panel to the Plunder page.
 */
using UnityEngine;
using System.Collections.Generic;

public class JoinPVPPage : JoinFightPage
{ 
    private PVPPanel m_ParentPanel;

    /// <summary>
    /// Replaces the base close rather than extending it: ClosePage is not called, and the page is
    /// left by switching CurPage.
    /// </summary>
    public override void ClearUp()//对成员的变更 本地缓存
    {
        m_ParentPanel.m_PVPSys.ChangeTeammer(m_ParentPanel.m_PVPSys.itfUpdateTeammer); 
        m_ParentPanel.CurPage = (int)PVPPanel.PageIdx.Plunder;
    }

    /// <summary>
    /// Without the panel or its PVP system the component disables itself instead of forwarding the
    /// guid.
    /// </summary>
    protected override void RefreshFriend(string guid)
    {
        base.RefreshFriend(guid);

        if (null == m_ParentPanel || null==m_ParentPanel.m_PVPSys)
        {
            enabled = false;
            Debug.LogWarning("发生错误m_ParentPanel null--->");
            return;
        }
        m_ParentPanel.m_PVPSys.OnRefreshFriendInfo(guid);
    }

    /// <summary>
    /// 点击了出战按钮
    /// </summary>
    public override void SetBattle(bool ret)
    {
        // After the base marks the recorded rows as battling, rows in m_lstCurSetIdx that are not
        // battling are removed from the teammate guids, the shared list is refilled in place, and
        // the Plunder page is given the count, such as "2/3".
        base.SetBattle(ret);

        if (ret)
        {
            List<GameDef.RobTeamer> lst = m_ParentPanel.m_PVPSys.itfUpdateTeammer;
            List<string> members = new List<string>();
            for (int i = 0; i < lst.Count; i++)
            {
                members.Add(lst[i].teamerguid);
            }

            for (int i = 0; i < m_lstCurSetIdx.Count; i++)
            {
                BattleQueue info = (BattleQueue)m_dynItem[m_lstCurSetIdx[i]];
                if (!info.m_bBattle && members.Contains(info.m_Info.strGuid))
                {
                    members.Remove(info.m_Info.strGuid);
                }
            }

            lst.Clear();
            for (int i = 0; i < members.Count; i++)
            {
                GameDef.RobTeamer teamer = new GameDef.RobTeamer();
                teamer.teamerguid = members[i];
                lst.Add(teamer);
            }

            PlunderPage plunder = m_ParentPanel.GetPage<PlunderPage>(PVPPanel.PageIdx.Plunder);
            if (plunder != null)
            {
                plunder.itfBattleOfFriend = members.Count + "/3";
            }
        }
    }

    /// <summary>
    /// 点击了参战按钮
    /// </summary>
    public override void OnItemClick(GameObject obj)
    {
        // The base handler has already toggled the row, or reverted it and cleared m_bValidClick
        // at the limit, so info.m_bBattle here is the new state.
        base.OnItemClick(obj);

        if (m_bValidClick)
        {
            int idx = int.Parse(m_aryParams[1]);
            BattleQueue info = (BattleQueue)m_dynItem[idx];

            //修改参战者
            List<GameDef.RobTeamer> lst = m_ParentPanel.m_PVPSys.itfUpdateTeammer;
            List<string> members = new List<string>();
            for (int i = 0; i < lst.Count; i++)
            {
                members.Add(lst[i].teamerguid);
            }

            // Adds or removes the guid without creating duplicates, and records or drops the row
            // index in m_lstCurSetIdx to match.
            if (info.m_bBattle)//添加
            {
                if (!members.Contains(info.m_Info.strGuid))
                {
                    members.Add(info.m_Info.strGuid);
                }
                if (!m_lstCurSetIdx.Contains(idx))
                {
                    m_lstCurSetIdx.Add(idx);
                }
            }
            else//删除的
            {
                if (members.Contains(info.m_Info.strGuid))
                {
                    members.Remove(info.m_Info.strGuid);
                }
                if (m_lstCurSetIdx.Contains(idx))
                {
                    m_lstCurSetIdx.Remove(idx);
                }
            }

            // The list from itfUpdateTeammer is cleared and refilled in place, then assigned back.
            lst.Clear();
            for (int i = 0; i < members.Count; i++)
            {
                GameDef.RobTeamer teamer = new GameDef.RobTeamer();
                teamer.teamerguid = members[i];
                lst.Add(teamer);
            }

            m_ParentPanel.m_PVPSys.itfUpdateTeammer = lst;
        }



    }

    /// <summary>
    /// m_Parent becomes the BasePage found on the root's "Plunder" child.
    /// </summary>
    public override void SetParent(GameObject root)
    {
       m_Parent = Global.GetTransformChild(root, "Plunder").GetComponent<BasePage>();
    }

    /// <summary>
    /// Friends whose guid is in the robber message's teammer list start as battling; others keep
    /// the state the caller set.
    /// </summary>
    public override BattleQueue InitBtnState(BattleQueue bat, tagOwnFriendInfor info)
    {
        List<GameDef.RobTeamer> lst = m_ParentPanel.m_PVPSys.m_RobberData.m_MsgData.teammer.teamer;
        List<string> members = new List<string>();
        for (int i = 0; i < lst.Count; i++)
        {
            members.Add(lst[i].teamerguid);
        }
        if (members.Contains(info.strGuid))
        {
            bat.m_bBattle = true;
            return bat;
        }

        return base.InitBtnState(bat, info);
    }

    public override void OpenPage()
    {
        // Without the panel or its PVP system the component is disabled and the page stays
        // unbuilt.
        m_ParentPanel = GetRootPanel<PVPPanel>();
        if (null == m_ParentPanel || null == m_ParentPanel.m_PVPSys)
        {
            enabled = false;
            Debug.LogWarning("发生错误m_ParentPanel null--->");
            return;
        }

        // Until the robber data reports m_bInit, the base OpenPage is skipped entirely, so no rows
        // are built.
        if (m_ParentPanel.m_PVPSys.m_RobberData.m_bInit)
        {
            base.OpenPage();
            SettingText(m_Widget, new string[] { "*<28613>*", "*<28300>*" });
        }

    }
}
