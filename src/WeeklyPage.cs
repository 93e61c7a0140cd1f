/*
 * Lists the weekly PVP rewards as one RewardDesc per weekly reward config entry, numbered from 1
 * in dictionary order and handed to ShowItem. This happens only when the main player passes
 * EntityManager.IsSafeEntity.
 */
using System.Collections;
using UnityEngine;

public class WeeklyPage : RewardPage {

	public override void SettingPageDesc( string desc )
	{
		 base.SettingPageDesc("*<28580>*");
	}

	public override GameDef.ePVPReward RewardType()
	{
		return GameDef.ePVPReward.ePVPReward_Week;
	}

	public override void SetDynItem()
	{
        Player info = Global.GetSingel().itfMianPlayer;
        if (EntityManager.IsSafeEntity(info))
        {
            base.SetDynItem();
            var loadHash = DataManager.GetSingel().itfloaderRewardWeek.GetDictionary();

            ArrayList dyn_arr = new ArrayList();

            int serverState = info.itfDynPropert.ToInt((byte)ePlayerDynPropert.SportReward_WeekOrder);

            int localState = 1;
            foreach (var tmp in loadHash)
            {

                RewardDesc Desc = new RewardDesc();
                Desc.m_iStage = localState;
                Desc.m_State = GameDef.eRewardState.eRewardState_Null;
                // Only the entry whose number equals the stored week order gets the stored week
                // state; the others stay Null. Example: order 3 gives the state to the third
                // entry.
                if (serverState == localState)
                {
                    Desc.m_State = (GameDef.eRewardState)info.itfDynPropert.ToInt((byte)ePlayerDynPropert.SportReward_WeekState);
                }
                localState++;
                Desc.m_iDan = tmp.Key;
                Desc.m_iDesc = tmp.Value.ToInt(eRewardWeekDataPropert.Desc);
                dyn_arr.Add(Desc);

            }


            ShowItem(dyn_arr);
        }
	}
}
