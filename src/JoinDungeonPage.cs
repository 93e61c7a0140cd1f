/*
 * Friend list for joining a fight, where each entry carries a battle cooldown. InitBtnState copies
 * the friend's cooldown into the queue entry, and SetWarCD registers any positive cooldown with
 * the CountDownManager created in Awake. Each tick, the manager calls UpdateBattleCountDown with
 * the remaining time and the friend guid, which rewrites that entry in m_dynItem and its label. An
 * entry can join only once its cooldown is zero or less.
 */
using UnityEngine;
using AnyPlay;

public class JoinDungeonPage : JoinFightPage
{
    CountDownManager m_BattleCountDownMag;
    public JoinDungeonPage()
    {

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

    public override bool CanJoinWar(BattleQueue bat)
    {
        if (bat.m_iCD <= 0)
        {
            return true;
        }
        return false;
    }

    override protected void SetWarCD(BattleQueue bat)
    {
        base.SetWarCD(bat);

        if (bat.m_iCD > 0 && bat.m_NotFightBtnDesc != null)
        {
            bat.m_NotFightBtnDesc.enabled = true;
            bat.m_NotFightBtnDesc.text = string.Empty;            
            if (m_BattleCountDownMag != null)
            {
                // The timer is keyed by the friend guid, with a 1.0 interval; the label stays
                // blank until the first callback fills it.
                m_BattleCountDownMag.AddToLst(bat.m_Info.strGuid, bat.m_iCD, 1.0f, UpdateBattleCountDown);
            }
        }
    }

    override public BattleQueue InitBtnState(BattleQueue bat, tagOwnFriendInfor info)
    {
        // The float cooldown is truncated toward zero before the base method runs; for example,
        // 12.7 becomes 12.
        bat.m_iCD = (int)info.fBattleCdTime;
        return base.InitBtnState(bat, info);
    }

    public void UpdateBattleCountDown(float times, string guid)
    {
        int idx;
        BattleQueue bat = GetFriendState(guid, out idx);
        if (bat.m_objItem != null)
        {
            bat.m_iCD = (int)times;
            // The updated entry is written back at idx. An index past the end of the list is only
            // logged.
            if (m_dynItem != null && m_dynItem.Count > idx)
            {
                m_dynItem[idx] = bat;
            }
            else
            {
                Debug.LogWarning("UpdateBattleCountDown idx out-->" + idx);
            }
            if (bat.m_NotFightBtnDesc != null)
            {
                bat.m_NotFightBtnDesc.enabled = true;
                float min = times / 60;
                string fmt = string.Empty;
                int showtm;
                // Under a minute, the label shows whole seconds with one format; otherwise it
                // shows whole minutes with another. For example, 150 seconds gives min 2.5 and
                // shows 2, while 45 seconds shows 45.
                if (min < 1)
                {
                    fmt = "*<28620>*";
                    showtm = (int)times;
                }
                else
                {
                    fmt = "*<28619>*";
                    showtm = (int)min;
                }
                DataManager.GetSingel().AdaptationLabelLanguage(ref fmt);

                // A negative remaining time shows a fixed string instead of the countdown.
                if (times < 0)
                {
                    bat.m_NotFightBtnDesc.text = "*<28303>*";
                }
                else
                {
                    bat.m_NotFightBtnDesc.text = string.Format(fmt, showtm);
                }
            }
        }
    }

    override protected void RefreshFriend(string guid)
    {
        base.RefreshFriend(guid);

        //System refresh own friend frame
        SelectChapterEntitySys fsys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_SELECT_CHAPTER) as SelectChapterEntitySys;
        if (fsys != null)
        {
            fsys.OnRefreshFriendInfo(guid);
        }
    }
    public override void OpenPage()
    {
        base.OpenPage();
        //settting panel text
        SettingText(m_Widget, new string[] { "*<28002>*", "*<28300>*" });
    }
}
