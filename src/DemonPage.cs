/*
 * Drives the demon activity page. The server answer for the player becomes rank, current and best
 * floors, and remaining attempts in the message labels, and opening the page writes six fixed keys
 * before choosing the next request to the activity system.
 */
using UnityEngine;
using GameMsg;
using GameDef;

public class DemonPage : ActivityPage 
{ 
	public override string GetRecordName()
	{
		return StrDictionary.GetClientDictionaryString("#{28285}");
	}

    public override void SetPlayerInfo(object obj)
    {
        base.SetPlayerInfo(obj);
        MsgS2C_Demon_AnswerData data = obj as MsgS2C_Demon_AnswerData;
        if (data != null)
        {
            string rankstr = StrDictionary.GetClientDictionaryString("#{28094}");
            // A zero or negative rank falls back to the dictionary string rather than showing a
            // number.
            if (data.currank > 0)
            {
                rankstr = data.currank.ToString();
            }

            // Six entries in order: rank, key, current floors, key, best floors, and attempts such
            // as "1/3".
            string[] str = 
			{
				rankstr,
				"#{28366}",
				data.curfloors.ToString(),
				"#{28288}",
				data.maxfloors.ToString(),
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
			"#{48000}",// 标题
			"#{48001}",//副标题
			"#{28707}",// 描述
			"#{28083}",//详细规则
			"#{28687}",//挑战次数
			"#{28716}"//开始战斗
		};
		
		SettingText(m_FixedText, constString);
		
		ActivityDungeonPanel panel = GetRootPanel<ActivityDungeonPanel>();
		if(panel!=null&&panel.m_ActivitySys!=null)
		{
			// Data that is not yet initialised triggers OpenDemonPage; later opens refresh the
			// Demon48 rank if that is flagged, or else reuse the cached property.
			if(!panel.m_ActivitySys.m_DemonData.m_bInit)
			{
				panel.m_ActivitySys.OpenDemonPage();
			}
			else if(panel.m_ActivitySys.m_DemonData.m_bRankRefresh)
			{
				panel.m_ActivitySys.RefreshRank(eRankType.eRank_Demon48);
			}
			else if(panel.m_ActivitySys.m_DemonData.m_DemonProperty!=null)
			{
				panel.EnterDemon(panel.m_ActivitySys.m_DemonData.m_DemonProperty);
			}
		}
	}

	public override string RuleContent()
	{
		return "#{48012}";
	}
}
