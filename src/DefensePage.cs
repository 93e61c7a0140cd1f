/*
 * Shows the defense activity page. SetPlayerInfo fills the message labels with rank, combo kills
 * and remaining attempts from the server answer, and OpenPage writes the fixed labels and then
 * drives the activity system.
 */
using UnityEngine;
using GameDef;
using GameMsg;

public class DefensePage : ActivityPage 
{ 
	public override string GetRecordName()
	{
		return StrDictionary.GetClientDictionaryString("#{28416}");
	}

	public override void SetPlayerInfo(object obj)
	{
		base.SetPlayerInfo(obj);
		MsgS2C_Defense_AnswerData data = obj  as MsgS2C_Defense_AnswerData;
		if(data != null)
		{
			string rankstr=  StrDictionary.GetClientDictionaryString("#{28094}");
			// A rank of zero or less keeps the fallback dictionary text.
			if(data.currank>0)
			{
				rankstr=data.currank.ToString();
			} 
			string[] str = 
			{
				rankstr,
				"#{28361}",
				data.curcombokills.ToString(),
				"#{28362}",
				data.maxcombokills.ToString(),
				data.lefttimes.ToString()+"/"+data.maxlefttimes.ToString()
			};
			// Remaining attempts appear as left over max, such as "2/5"; the two literal keys sit
			// before the current and best combo counts.
			SettingText(m_MsgText, str);
		}
	}

	public override void OpenPage()
	{
		base.OpenPage();
		string[] constString = 
		{
			"#{28278}",// 标题
			"#{48002}",//副标题
			"#{28707}",// 描述
			"#{28083}",//详细规则
			"#{28687}",//挑战次数
			"#{28716}"//开始战斗
		};

		SettingText(m_FixedText, constString);

		ActivityDungeonPanel panel = GetRootPanel<ActivityDungeonPanel>();
		if(panel!=null&&panel.m_ActivitySys!=null)
		{
			// Only one branch runs: an uninitialised record is requested first, a pending rank
			// refresh comes next, and otherwise a cached property enters the defense view
			// directly.
			if(!panel.m_ActivitySys.m_DefenseData.m_bInit)
			{
				panel.m_ActivitySys.OpenDefensePage();
			}
			else if(panel.m_ActivitySys.m_DefenseData.m_bRankRefresh)
			{
				panel.m_ActivitySys.RefreshRank(eRankType.eRank_Defense);
			}
			else if(panel.m_ActivitySys.m_DefenseData.m_DefenseProperty!=null)
			{
				panel.EnterDefense(panel.m_ActivitySys.m_DefenseData.m_DefenseProperty);
			}
		}
	}

	public override string RuleContent()
	{
		return "#{48013}";
	}
}
