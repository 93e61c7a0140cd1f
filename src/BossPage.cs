/*
 * Fills the labels of a boss activity page from three sources: fixed dictionary keys when the page
 * opens, the player's rank and kills, and the boss's live data with its purchase costs. The shared
 * SetText delegate decides which label handler SelectLable uses, so each method assigns it just
 * before its SettingText calls. The fixed and live handlers also keep the begin and strengthen
 * description labels, which SetEnterBtn then enables, greys or retitles according to the boss
 * state. OpenPage finally asks the activity system to open the boss page.
 */
using System;
using UnityEngine;
using GameMsg;

using GameDef;

public class BossPage : ActivityPage 
{
	public GameObject m_Purchasing;
	public GameObject m_BeginGame;
	public GameObject m_StrengthenBegin;

	/// <summary>
	/// Captured by SetFixedText from the "begin_game" label; it stays null until OpenPage's fixed
	/// text has run, and SetEnterBtn skips the text while it is null.
	/// </summary>
	UILabel m_BeginDesc;
	/// <summary>
	/// Captured by SetDyncText from the "strengthen_desc" label during SetDyncInfo, just before
	/// SetEnterBtn reads it.
	/// </summary>
	UILabel m_StrengthenDesc;

	/// <summary>
	/// Handler that SelectLable forwards each label to; whichever method assigned it last decides
	/// how labels map to array entries.
	/// </summary>
	public Action<UILabel, string[]> SetText;

	public override string GetRecordName()
	{
		return StrDictionary.GetClientDictionaryString("#{48017}");
	}

	public override void SetPlayerInfo(object obj)
	{
        //魔神战玩家的积分
		SetText = SetPlayerText;
		// SetText already holds the player handler here, so anything the base call routes through
		// SelectLable uses it.
		base.SetPlayerInfo(obj);

		MsgS2C_WorldBoss_AnswerData r = obj as MsgS2C_WorldBoss_AnswerData;
		if(r!=null && r.data!=null)
		{
			string rankstr = StrDictionary.GetClientDictionaryString("#{28094}");
			// A rank of zero or less keeps the dictionary fallback text; a rank of 5 shows "5".
			if(r.data.rank>0) 
			{
				rankstr=r.data.rank.ToString();
			}
			// Index 0 is the rank and 1 the kills, matching the "rank" and "kill" cases of
			// SetPlayerText.
			string[] peronalInfo = {rankstr,r.data.todaykills.ToString()};
			
			SettingText(m_DyncText, peronalInfo);
			SettingText(m_Purchasing, peronalInfo);
		}
	}

	public void SetDyncInfo(object obj)
	{
        //魔神战的信息
		ActivityDungeonSys.BossData data = obj as ActivityDungeonSys.BossData;
		if(data!=null&&data.m_BossProperty!=null&&data.m_BossProperty.data!=null)
		{

			string OfflineReward = StrDictionary.GetClientDictionaryString("#{48022}");
			string StrengthenCost = StrDictionary.GetClientDictionaryString("#{48024}");
			// Language adaptation runs on the raw format strings before the costs are inserted.
			DataManager.GetSingel().AdaptationLabelLanguage(ref OfflineReward);
			DataManager.GetSingel().AdaptationLabelLanguage(ref StrengthenCost);
			OfflineReward = string.Format(OfflineReward,data.m_iBuyOfflineCost);
			StrengthenCost = string.Format(StrengthenCost,data.m_iBuyWeakCost);
			// The order matters: SetDyncText maps devil_name, health, kill, purchasing and
			// strengthen_desc to indices 0 to 4, and health reads like "750/1000".
			string[] strArray = 
			{
				data.m_BossProperty.data.bossinfo,
				data.m_BossProperty.data.curlife+"/"+data.m_BossProperty.data.maxlife,
				data.m_BossProperty.data.todaykills.ToString(),
				OfflineReward,
				StrengthenCost
			};
			SetText = SetDyncText;
			SettingText(m_DyncText, strArray);
			SettingText(m_Purchasing, strArray);
			
			SetOfflineBtn(data);
			WorldBossState state = (WorldBossState)data.m_BossProperty.data.state;
			SetEnterBtn(m_BeginGame, state, m_BeginDesc, "#{28716}", "#{28956}");
			// The formatted strengthen cost doubles as the enabled text of the strengthen button.
			SetEnterBtn(m_StrengthenBegin, state, m_StrengthenDesc, StrengthenCost, "#{28956}");
		}
	}

	void SetEnterBtn(GameObject go, WorldBossState state, UILabel lbl, string str1, string str2)
	{
		// Only NotOpen and BossDead disable the button; Opening and any state without a case keep
		// it enabled.
		bool bEnable = true;
		switch(state)
		{
		case WorldBossState.WBS_NotOpen:
		case WorldBossState.WBS_BossDead:
			bEnable = false;
			break;
		case WorldBossState.WBS_Opening:
			break;
		}
		
		if(go)
		{
			BoxCollider box = go.GetComponent<BoxCollider>();
			if(box)
			{
				// Turning off the collider stops clicks, while the grey sprite shows the disabled
				// look.
				box.enabled = bEnable;
			}
			UISprite spr = go.GetComponentInChildren<UISprite>();
			if(spr != null)
			{
				spr.color = bEnable ? Color.white : Color.gray;
			}
			if(lbl != null)
			{
				lbl.text = bEnable ? str1 : str2;
			}
		}
	}

	
	public void SetOfflineBtn(ActivityDungeonSys.BossData data)
	{
		if(m_Purchasing != null&&data!=null)
		{
			Transform purchased = m_Purchasing.transform.FindChild("Have_Purchasing");
			Transform purchasing = m_Purchasing.transform.FindChild("Purchasing");
			// Both children must exist, otherwise nothing is toggled.
			if(purchased == null ||purchasing == null)
				return;
			// An inoffline of 1 shows the already-purchased child and 0 shows the purchase child;
			// any other value leaves both as they are.
			switch (data.m_BossProperty.data.inoffline)
			{
			case 1:
				purchased.gameObject.SetActive(true);
				purchasing.gameObject.SetActive(false);
				break;
			case 0:
                purchased.gameObject.SetActive(false);
                purchasing.gameObject.SetActive(true);
				break;
			}
		}
	}

	void SetDyncText(UILabel lbl, string[] txt)
	{
		switch(lbl.name)
		{
		case "devil_name":
			lbl.text =  txt[0];
			break;
		case "health":
			lbl.text =  txt[1];
			break;
		case "kill":
			lbl.text =  txt[2];
			break;
		case "purchasing":
			lbl.text =  txt[3];
			break;
		case "strengthen_desc":
			lbl.text = txt[4];
			m_StrengthenDesc = lbl;
			break;
		// The rank-list labels reuse indices 0 to 2 of the same array.
		case "LabelItemName":
			lbl.text =  txt[0];
			break;
		case "LabelRank":
			m_CurRoleRank = lbl;
			lbl.text =  txt[1];
			break;
		case "LabelScore":
			lbl.text =  txt[2];
			break;
		}
	}
	public void SetPlayerText(UILabel lbl , string[] txt)
	{
		switch(lbl.name)
		{
		case "name":
			lbl.text =  txt[0];
			break;
		case "level":
			lbl.text =  txt[1];
			break;
		case "job":
			lbl.text =  txt[2];
			break;
		case "rank":
			lbl.text =  txt[0];
			break;
		case "kill":
			lbl.text =  txt[1];
			break;
		}
	}

	/// <summary>
	/// Indices 0 to 8 line up with the nine keys OpenPage passes, so reordering either side swaps
	/// label texts.
	/// </summary>
	public void SetFixedText(UILabel lbl , string[] txt)
	{
		switch(lbl.name)
		{
		case "title":
			lbl.text =  txt[0];
			break;
		case "desc":
			lbl.text =  txt[1];
			break;
		case "rule_btn":
			lbl.text =  txt[2];
			break;
		case "rank_desc":
			lbl.text =  txt[3];
			break;
		case "day_devil":
			lbl.text =  txt[4];
			break;
		case "health_desc":
			lbl.text =  txt[5];
			break;
		case "begin_game":
			lbl.text =  txt[6];
			m_BeginDesc = lbl;
			break;
		case "kill_desc":
			lbl.text =  txt[7];
			break;
		case "have_purchasing":
			lbl.text =  txt[8];
			break;
		}
	}

	public override void SelectLable(UILabel lbl,string[] txt)
	{
		// Nothing is written if no handler has been assigned yet.
		if(SetText != null)
		{
			SetText(lbl,txt);
		}
	}

	public override void OpenPage()
	{
		base.OpenPage();
		string[] constString = 
		{
			"#{48015}",// 标题
			"#{48016}",//副标题
			"#{28707}",// 描述
			"#{28083}",//详细规则
			"#{48019}",//排名奖励
			"#{48020}",//今日魔神
			"#{28716}",//开始战斗
			"#{48018}",
			"#{48021}"
		};

		SetText = SetFixedText;
		SettingText(m_FixedText, constString);

		ActivityDungeonPanel panel = GetRootPanel<ActivityDungeonPanel>();
		if(panel!=null&&panel.m_ActivitySys!=null)
		{
			panel.m_ActivitySys.OpenBossPage();
		}
	}

	public override string RuleContent()
	{
		// Returns the key itself, whereas GetRecordName resolves its key through StrDictionary.
		return "#{48026}";
	}
	
}
