/*
 * Daily-reward page that fills its list from the daily reward table. Each entry becomes one
 * RewardDesc, and only the stage the player is currently on takes the stored reward state; every
 * other entry stays eRewardState_Null.
 */
using System.Collections;
using System.Collections.Generic;
using AnyPlay;
using UnityEngine;

public class DailyPage : RewardPage {

	public DailyPage()
	{

	}

	public override void SettingPageDesc(string desc)
	{

		// The incoming desc is not used; the base always receives this fixed string.
		base.SettingPageDesc("*<28579>*");
	}

	public override GameDef.ePVPReward RewardType()
	{
		return GameDef.ePVPReward.ePVPReward_Day;
	}

	public override void SetDynItem()
	{
		Player plr = Global.GetSingel().itfMianPlayer;
		if (EntityManager.IsSafeEntity(plr))
		{
			base.SetDynItem();
			Dictionary<int, AnyPlay.Property<eRewardDayDataPropert> >  reward_lst = DataManager.GetSingel().itfloaderRewardDay.GetDictionary();
			ArrayList lst = new ArrayList();
		
			int iStage = plr.itfDynPropert.ToInt(ePlayerDynPropert.SportReward_DayOrder);
            int j = 1;
			foreach (KeyValuePair<int, AnyPlay.Property<eRewardDayDataPropert>> a in reward_lst)
			{
				RewardDesc rd = new RewardDesc();
				rd.m_State = GameDef.eRewardState.eRewardState_Null;
                // Stages count from 1 in dictionary enumeration order, not by key. For example,
                // the third entry gets stage 3 whatever its key is, and the key itself goes into
                // m_iDan.
                rd.m_iStage = j;
				if (iStage == j)
				{
					rd.m_State = (GameDef.eRewardState)plr.itfDynPropert.ToInt(ePlayerDynPropert.SportReward_DayState);
				}
                j++;
				rd.m_iDan = a.Key;
				rd.m_iDesc = a.Value.ToInt(eRewardDayDataPropert.Desc);
				lst.Add(rd);
			}
            ShowItem(lst);
		}
	}
}
