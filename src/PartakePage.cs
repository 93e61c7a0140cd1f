/*
 * Fills the participation reward list with one entry for each row of the partake reward table.
 * Each entry starts empty, except the row whose 1-based position equals the player's join order,
 * which takes the player's stored join state. SettingDan colours the dan text and highlights its
 * first number or number range.
 */
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class PartakePage : RewardPage
{
    public override string SettingDan(int idx)
    {
        string txt = base.SettingDan(idx);
        DataManager.GetSingel().AdaptationLabelLanguage(ref txt);
        // Matches the first run of digits, optionally followed by a hyphen and more digits. In
        // "Rank 10-20" it finds "10-20", which becomes "[ffffff]10-20[-]". The closing tag is
        // inserted first so the match index stays valid, and the whole text is then prefixed with
        // "[C2AC97]".
        Regex reg = new Regex("[0-9]+-?[0-9]*");
        Match m = reg.Match(txt);
        if(m.Success)
        {
            txt = txt.Insert(m.Index + m.Length,"[-]");
            txt = txt.Insert(m.Index, "[ffffff]");
        }
        txt = txt.Insert(0, "[C2AC97]");
        return txt;
    }

    public override void SettingPageDesc(string desc)
    {
        base.SettingPageDesc("*<28581>*");
    }

    public override GameDef.ePVPReward RewardType()
    {
        return GameDef.ePVPReward.ePVPReward_Join;
    }

    public override void SetDynItem()
    {
        Player player = Global.GetSingel().itfMianPlayer;
        // Nothing is listed unless the main player entity is valid.
        if(EntityManager.IsSafeEntity(player))
        {
            base.SetDynItem();
            Dictionary<int, AnyPlay.Property<eRewardPartakeDataPropert>> list = DataManager.GetSingel().itfloaderRewardPartake.GetDictionary();
            ArrayList aryList = new ArrayList();
            int rank = player.itfDynPropert.ToInt(ePlayerDynPropert.SportReward_JoinOrder);
            int idx = 1;
            foreach (KeyValuePair<int, AnyPlay.Property<eRewardPartakeDataPropert>> pair in list)
            {
                RewardPage.RewardDesc reward_info = new RewardPage.RewardDesc();
                // Stages are numbered from 5: the first table row gets 5, the second gets 6.
                reward_info.m_iStage = 4 + idx;
                reward_info.m_State = GameDef.eRewardState.eRewardState_Null;
                // With a join order of 2, only the second row shows the player's state; every
                // other row stays empty.
                if (rank == idx)
                {
                    reward_info.m_State = (GameDef.eRewardState)player.itfDynPropert.ToInt(ePlayerDynPropert.SportReward_JoinState);
                }
                idx++;
                reward_info.m_iDan = pair.Key;
                reward_info.m_iDesc = pair.Value.ToInt(eRewardPartakeDataPropert.Desc);
                aryList.Add(reward_info);
            }
            ShowItem(aryList);
        }
    }
}
