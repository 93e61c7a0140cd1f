/*
 * Fills the PVP sports page from the main player's dynamic properties and from the PVP system held
 * by the root PVPPanel. OpenPage drives the whole flow. It refreshes the player summary, opens
 * each reward page under m_RewardInfo, and builds a reward description for the daily, weekly and
 * join tiers through ConfigReward. It then asks the panel to enter the ranking. RefreshPlayerInfo
 * builds a string array whose positions SelectLable reads back by label name, so the two must
 * change together.
 */
using UnityEngine;
using System;
using AnyPlay;
using System.Collections;

public class SportsPage : BasePage {

    public GameObject m_PlayerInfo;
	public GameObject m_RewardInfo;

	public UILabel	m_labTitle;
	public UILabel	m_labLeftInfo;
	public UILabel	m_labRightInfo;

    /// <summary>
    /// Nothing is drawn unless the root panel and its PVP system both exist. EnterRanking is called
    /// last, after the rewards are configured.
    /// </summary>
    public override void OpenPage() { 
        base.OpenPage();
		
        PVPPanel pan = GetRootPanel<PVPPanel>();

        if(pan != null && pan.m_PVPSys != null)
        {
       		RefreshPlayerInfo(pan);

       		if( m_RewardInfo != null )
       		{
       			// The true argument includes inactive children, so hidden reward pages are opened
       			// too.
       			PVPRewardPage[] pages = m_RewardInfo.GetComponentsInChildren<PVPRewardPage>(true);

       			for( int i = 0; i < pages.Length; i++)
       			{
       				pages[i].OpenPage();

       			}

       			// One variable serves all three tiers. ConfigReward returns null when the stored
       			// order matches no config entry, and that null is passed to SettingReward as it
       			// is.
       			PVPRewardPage.PVPRewardDesc desc;

       			desc = ConfigReward(DataManager.GetSingel().itfloaderRewardDay,ePlayerDynPropert.SportReward_DayOrder, ePlayerDynPropert.SportReward_DayState, eRewardDayDataPropert.Desc);
				PVPDailyPage dailyPage = gameObject.GetComponentInChildren<PVPDailyPage>() ;
				if( dailyPage != null )
				{
					dailyPage.SettingReward( desc, true );
				}

				desc = ConfigReward(DataManager.GetSingel().itfloaderRewardWeek,ePlayerDynPropert.SportReward_WeekOrder, ePlayerDynPropert.SportReward_WeekState, eRewardWeekDataPropert.Desc);
				PVPWeekPage weekPage = gameObject.GetComponentInChildren<PVPWeekPage>() ;
				if( weekPage != null )
				{
					weekPage.SettingReward( desc, true );
				}

                desc = ConfigReward(DataManager.GetSingel().itfloaderRewardPartake,ePlayerDynPropert.SportReward_JoinOrder, ePlayerDynPropert.SportReward_JoinState, eRewardPartakeDataPropert.Desc);
				PVPJoinPage joinPage = gameObject.GetComponentInChildren<PVPJoinPage>() ;
				if( joinPage != null )
				{
					joinPage.SettingReward( desc, true );
				}
       		}

       		pan.EnterRanking();
       	}
    }

	public void	RefreshPlayerInfo( PVPPanel pan )
	{
		Player player = Global.GetSingel().itfMianPlayer;
		
        // Both the rank data and the main player are needed; without either, the summary is left
        // unchanged.
        if (pan.m_PVPSys.m_RankData != null&& player != null)
        {
			// A rank of -1 marks the player as unranked. Language string 28094 then replaces the
			// number and the extra rank prefix is left out. Example: rank 5 gives the first entry
			// "*<28685>**<28093>*5".
			bool hasRank = pan.m_PVPSys.m_RankData.m_iMainPlayerRank != -1;
            string rank = hasRank ? pan.m_PVPSys.m_RankData.m_iMainPlayerRank.ToString() : DataManager.GetSingel().GetLanguageString(28094);
			
			string dan = pan.m_PVPSys.GetRoleDanDesc( player.itfDynPropert.ToInt((byte)ePlayerDynPropert.SportReward_DayOrder) );
			string name = player.itfDynPropert.ToString((byte)ePlayerDynPropert.NAME);
			string win = player.itfDynPropert.ToInt((byte)ePlayerDynPropert.SportsWinTick).ToString();
			// Losses are derived as joins minus wins. Example: 10 joins and 6 wins give "4".
			string lose = (player.itfDynPropert.ToInt((byte)ePlayerDynPropert.SportsJoinTick) - player.itfDynPropert.ToInt((byte)ePlayerDynPropert.SportsWinTick)).ToString() ;
			// Shown as used over limit. Example: 3 uses with a daily maximum of 5 gives "3/5".
			string joinCount = player.itfDynPropert.ToInt((byte)ePlayerDynPropert.SportUseTick).ToString() + "/" + pan.m_PVPSys.m_MainPanelData.m_uPerDayMaxJoinTick.ToString() ;
			string score = player.itfDynPropert.ToInt((byte)ePlayerDynPropert.SportsScore).ToString() ;


	        // Positions matter because SelectLable reads txt[0] to txt[12] by label name.
	        // Inserting or reordering an entry shifts every label after it.
	        string[] strArr = new string[] { 
	        	"*<28685>*" + ( hasRank ? "*<28093>*" + rank : rank ) ,//ranking
	        	dan,
	            name,
	        	"*<28097>*",
	        	"*<28098>*",
	        	
	        	"*<28687>*" ,
				"*<28688>*" ,
				"*<28686>*" ,
				"*<28689>*" ,
	       
				win ,
	       		lose ,
				joinCount ,
	    		score 
	    		};
	    		
	        SettingText(m_PlayerInfo, strArr);

        	// The icon is looked up under m_PlayerInfo by the name "icon" and picked from
        	// profession and sex. If no such child exists, the icon is not touched.
        	UISprite icon = GuiManager.GetComponentOnParent<UISprite>(m_PlayerInfo, "icon");
            if (icon != null)
            {
                int job = player.itfDynPropert.ToInt((byte)ePlayerDynPropert.Profession);
                int sex = player.itfDynPropert.ToInt((byte)ePlayerDynPropert.SEX);
                icon.spriteName = GuiManager.GetSingel().GetHeadPic(job, sex);
            }
        	
       	}
	}

    public override void ClosePage()
    {
        base.ClosePage();
    }

    /// <summary>
    /// Walks the loader's dictionary in enumeration order, numbering entries from 1, and describes
    /// the entry whose number equals the player's stored order property. Example: order 2 selects
    /// the second entry; its key becomes m_iDan, its desc column m_iDesc, and the reward_state
    /// property m_State. Returns null without a main player, or when the order is 0, negative or
    /// past the last entry.
    /// </summary>
    public PVPRewardPage.PVPRewardDesc ConfigReward<T>( PropertyLoader<T> data, Enum order, Enum reward_state, T desc )
    {
    	if(Global.GetSingel().itfMianPlayer == null )
    	{
    		return null;
    	}
        var pdat = data.GetDictionary();
    	ArrayList arLst = new ArrayList();

    	// Convert.ToByte turns the enum into the byte index that the dynamic property accessors
    	// take.
    	int stage = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(Convert.ToByte(order));
		int i = 1;
		foreach ( var tmp in pdat )
		{
			if( stage == i )
			{
				PVPRewardPage.PVPRewardDesc Desc = new PVPRewardPage.PVPRewardDesc();
				Desc.m_iStage = i;
				Desc.m_State = GameDef.eRewardState.eRewardState_Null;
				Desc.m_iDan = tmp.Key;
				Desc.m_iDesc = tmp.Value.ToInt( desc );
				Desc.m_State = (GameDef.eRewardState)Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(Convert.ToByte(reward_state));

				return Desc;	
			}
			i++;
		}
    	return null;
    }

    public override void SelectLable(UILabel lbl, string[] txt)
    {
        base.SelectLable(lbl, txt);

        // Each case copies one position of the array built in RefreshPlayerInfo. Labels with other
        // names are left to the base call.
        switch (lbl.name)
        {
           
	        case "Rank":
	            {
	                lbl.text = txt[0];
	                break;
	            }
	        case "Dan":
	            {
	                lbl.text = txt[1];
	                break;
	            }
            case "Name":
                {
                    lbl.text = txt[2];
                    break;
                }
            case "WinNumDesc":
                {
                    lbl.text = txt[3];
                    break;
                }
            case "JoinNumDesc":
                {
                    lbl.text = txt[4];
                    break;
                }
            case "reaminNumDesc":
                {
                    lbl.text = txt[5];
                    break;
                }
            case "ScoreDesc":
                {
                    lbl.text = txt[6];
                    break;
                }
            case "how_btn":
                {
                    lbl.text = txt[7];
                    break;
                }
            case "challenge_btn":
                {
                    lbl.text = txt[8];
                    break;
                }
            case "WinNum":
                {
                    lbl.text = txt[9];
                    break;
                }
            case "JoinNum":
                {
                    lbl.text = txt[10];
                    break;
                }
            case "reaminNum":
                {
                    lbl.text = txt[11];
                    break;
                }
            case "Score":
                {
                    lbl.text = txt[12];
                    break;
                }
        }
    }
    /// <summary>
    /// Opens the shared secondary box panel and fills it with two keyed strings. Nothing happens if
    /// the panel or its SecondaryBox component is missing.
    /// </summary>
    public void OnHow()
    {
        GameObject go = GuiManager.GetSingel().ShowPanelObj("SecondaryBox", true);
        if (go)
        {
            SecondaryBox box = go.GetComponent<SecondaryBox>();
            if (box != null)
            {
                box.SettingContent("*<48010>*", "*<48011>*", true);
            }
        }
    }
}
