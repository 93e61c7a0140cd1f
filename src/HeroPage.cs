/*
 * Drives the hero activity page in the same way as the defense and demon pages, with damage
 * figures taking the place of combos or floors in the player's message labels. OpenPage picks one
 * request from the hero data's state.
 */
using UnityEngine;
using GameMsg;
using GameDef;

public class HeroPage : ActivityPage 
{ 
	public override string GetRecordName()
	{
		return StrDictionary.GetClientDictionaryString("#{28364}");
	}

	public override void SetPlayerInfo(object obj)
	{
		base.SetPlayerInfo(obj);
		MsgS2C_Hero30s_AnswerData data = obj  as MsgS2C_Hero30s_AnswerData;
		if(data != null)
		{
			string rankstr=  StrDictionary.GetClientDictionaryString("#{28094}");
			// Any rank above zero replaces the fallback text with the number.
			if(data.currank>0)
			{
				rankstr=data.currank.ToString();
			} 
			// Current and best damage each follow their own key; attempts read like "3/3".
			string[] str = 
			{
				rankstr,
				"#{28363}",
				data.curdam.ToString(),
				"#{28364}",
				data.maxdam.ToString(),
				data.lefttimes.ToString()+"/"+data.maxlefttimes.ToString()
			};
			SettingText(m_MsgText, str);
		}
	}

	public override void OpenPage()
	{
		base.OpenPage();
		string[] constString = 
		{
			"#{28279}",// 标题
			"#{48003}",//副标题
			"#{28707}",// 描述
			"#{28083}",//详细规则
			"#{28687}",//挑战次数
			"#{28716}"//开始战斗
		};
		
		SettingText(m_FixedText, constString);
		
		ActivityDungeonPanel panel = GetRootPanel<ActivityDungeonPanel>();
		if(panel!=null&&panel.m_ActivitySys!=null)
		{
			// An uninitialised record is fetched first; with a rank refresh pending, the Hero30s
			// rank is refreshed, and only otherwise does a non-null property enter directly.
			if(!panel.m_ActivitySys.m_HeroData.m_bInit)
			{
				panel.m_ActivitySys.OpenHeroPage();
			}
			else if(panel.m_ActivitySys.m_HeroData.m_bRankRefresh)
			{
				panel.m_ActivitySys.RefreshRank(eRankType.eRank_Hero30s);
			}
			else if(panel.m_ActivitySys.m_HeroData.m_HeroProperty!=null)
			{
				panel.EnterHero(panel.m_ActivitySys.m_HeroData.m_HeroProperty);
			}
		}
	}

	public override string RuleContent()
	{
		return "#{48014}";
	}
}
