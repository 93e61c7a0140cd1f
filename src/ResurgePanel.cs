/*
 * Revive dialog shown in a dungeon. SetParams stores the dungeon and builds a ten-entry text array
 * from the language table and the global setup's revive diamond cost. SettingText then routes each
 * child label to an array slot by name. OnClose sends a region-exit request; OnResurge asks the
 * stored dungeon to revive the main player by GUID.
 */
using UnityEngine;

public class ResurgePanel : BasePanel
{
	public Dungeon m_Dungeon;
	
	public ResurgePanel(){}
	
	void OnDestroy()
	{
		m_Dungeon = null;
	}

	public void SettingText(GameObject go,string[] txt )
	{
		UILabel[] item = go.GetComponentsInChildren<UILabel>();
		foreach (UILabel lab in item)
		{
			SelectLable(lab,txt);
		}
	}
	
	/// <summary>
	/// Maps label names to array slots: title 0, Show_1..4_desc 1 to 4, exit_btn 5, resurge_btn 6,
	/// start_desc 7, end_desc 8, num 9. Unmatched labels keep their text, and txt needs ten entries
	/// whenever a "num" label exists.
	/// </summary>
	public void SelectLable(UILabel lbl, string[] txt)
	{
		switch(lbl.name)
			{
				case "title":	//标题 (复活界面)
					lbl.text = txt[0];
					break;
				case "num":		//次数
					lbl.text = txt[9];
					break;
				case "start_desc":
					lbl.text = txt[7];
					break;
				case "end_desc":
					lbl.text = txt[8];
					break;
				case "exit_btn":
					lbl.text = txt[5];
					break;
				case "resurge_btn":
					lbl.text = txt[6];
					break;
				case "Show_1_desc":
					lbl.text = txt[1];
					break;	
				case "Show_2_desc":
					lbl.text = txt[2];
					break;	
				case "Show_3_desc":
					lbl.text = txt[3];
					break;	
				case "Show_4_desc":
					lbl.text = txt[4];
					break;	
			}
	}
	
	public void OnClose()
	{
		MapSys mapSys = Global.GetSingel().GetSys((System.Enum)GlobalSys.Map) as MapSys;
		if(mapSys == null)
		{
			return;
		}
		// Sets the exit type on MapSys before the exit request goes out; without MapSys no request
		// is sent.
		mapSys.itfExitType = eExitType.E_HOME;
		GameMsg.MsgC2S_Region_Exit msg = new GameMsg.MsgC2S_Region_Exit();
		MsgManager.GetSingel().SendMessage<GameMsg.MsgC2S_Region_Exit>(MsgId.eMsgType.C2S_Region_Exit, msg);
	}
	
	public void OnResurge()
	{
		if(m_Dungeon != null && Global.GetSingel().itfMianPlayer != null)
		{
		 	m_Dungeon.C2SRegionRevive(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID));
		}
	}
	
	/// <summary>
	/// 设置相关参数
	/// </summary>
	/// <param name='dungeon'>
	/// Dungeon
	/// </param>
	public void SetParams(Dungeon dungeon)
	{
		m_Dungeon = dungeon;
		
		if( Global.IsExits() &&  Global.GetSingel().g_GlobalSetup != null)
		{
			///28135 复活倒计时&次数
			string format = "*<28135>*";
			DataManager.GetSingel().AdaptationLabelLanguage(ref format);
			
			// The localized template is split at '&'. The first two parts fill start_desc and
			// end_desc. With fewer than two parts no label text is set at all.
			string[] arr = format.Split(new char[]{'&'});	
			
			///28601 意气之源
			///28602 征服记录
			///28603 生命守护
			///28604 逃离魔窟
			///28137 退出副本
			///28136 复活
			if(arr.Length>=2)
			{
				string[] txt = new string[]{
					DataManager.GetSingel().GetLanguageString(28600),
					DataManager.GetSingel().GetLanguageString(28601),
					DataManager.GetSingel().GetLanguageString(28602), 
					DataManager.GetSingel().GetLanguageString(28603), 
					DataManager.GetSingel().GetLanguageString(28604), 
					DataManager.GetSingel().GetLanguageString(28137), 
				    DataManager.GetSingel().GetLanguageString(28136),
					arr[0], 
					arr[1],
					Global.GetSingel().g_GlobalSetup.reviveDiam.ToString()
					};
				SettingText(gameObject,  txt);
			}
		}
	}
}
