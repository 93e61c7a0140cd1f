/*
 * Shows the PVP ranking list from PVPSys.RankRole rows, each with a name, rank, dan, score and
 * view button. Ranks 1 to 3 get their own color, outline and gradient. Clicking a row sends a
 * friend-view request for that role's GUID. OpenPage asks PVPSys for the ranking when it was never
 * loaded or is flagged for refresh; otherwise it fills the list once from the cached rows.
 */
using System.Collections;
using UnityEngine;

using GameDef;
using GameMsg;

public class RankPage : MultipleItemPage
{   
    private const string g_szGlod = "icon_No1";
    private const string g_szSilver = "icon_No2";
    private const string g_szCopper = "icon_No3";

    public UILabel  m_labTitle;
    public UILabel m_labRank;
    /////////////////////////////////////////
    public override void SettingPageDesc(string desc)
    {
        // Ignores the argument and always uses the ranking key.
        base.SettingPageDesc("*<28100>*");
    }

    // 主动发送查看请求
    public void SendLookTalkPlayerMsg(string strName)
    {
        MsgC2S_Friend_View msg = new MsgC2S_Friend_View();
        msg.friendguid = strName;
        // The given string is sent as friendguid; OnItemClick passes a role's GUID.
        MsgManager.GetSingel().SendMessage<GameMsg.MsgC2S_Friend_View>(MsgId.eMsgType.C2S_Friend_View, msg);
    }


    /////////////////////////////////////////
    public override void OnItemClick(GameObject obj)
    {
        base.OnItemClick(obj);
        if (m_bValidClick)
        {
            // The second click parameter is parsed as the row's index in m_dynItem.
            PVPSys.RankRole role = (PVPSys.RankRole)m_dynItem[int.Parse(m_aryParams[1])];
            SendLookTalkPlayerMsg(role.m_szGUID);
        }
    }

    /////////////////////////////////////////
    public override void SelectLable(UILabel lbl, string[] txt)
    {
        base.SelectLable(lbl, txt);
        switch (lbl.name)
        {
            case "LabelItemName":
                {
                    lbl.text = txt[0];
                } break;
            case "LabelRank":
                {
                    // Keeps the last LabelRank label seen, which ItemUpdate then styles for the
                    // current row.
                    m_labRank = lbl;
                    lbl.text = txt[1];
                    
                }
                break;
            case "LabelTitle":
                {
                    lbl.text = txt[2];
                } break;
            case "LabelScore":
            {
                lbl.text = txt[3];
            }break;
            case "view_btn":
            {
                lbl.text = txt[4];
            }break;
        }
    }

    public override bool ItemUpdate(Hashtable hash)
    {
        if(base.ItemUpdate(hash))
        {
            PVPSys.RankRole info = (PVPSys.RankRole)hash["dyn"];
            GameObject item = (GameObject)hash["item"];

            // The order matches SelectLable's indices 0 to 4. The rank text is a localized prefix
            // followed by the number, for example the prefix plus "7".
            string[] szLableTxts = {
                                       info.m_szName,
                                       DataManager.GetSingel().GetLanguageString(28093) + info.m_iRanking.ToString(),
                                       info.m_szDan,
                                       info.m_iScore.ToString(),
                                       DataManager.GetSingel().GetLanguageString(28089)
                                   };
            SettingText(item,szLableTxts);
            
			// 排名颜色设置
			if (null != m_labRank)
			{
				// Ranks 1 to 3 get white text with a 2-pixel outline and a two-color gradient;
				// other ranks are left unchanged here.
				switch (info.m_iRanking)
				{
				case 1:
					{
                        m_labRank.color = Utility.DecimalToColor(255, 255, 255, 255);
                        Utility.FontOutLine(m_labRank, Utility.DecimalToColor(81, 16, 16, 255), new Vector2(2,2), UILabel.Effect.Outline);
						Utility.FontGradient(m_labRank, true, Utility.DecimalToColor(255, 242, 42, 255), Utility.DecimalToColor(81, 16, 16, 255));
					}
					break;
				case 2:
					{
						m_labRank.color = Utility.DecimalToColor(255, 255, 255, 255);
                        Utility.FontOutLine(m_labRank, Utility.DecimalToColor(52, 78, 102, 255), new Vector2(2,2), UILabel.Effect.Outline);
                        Utility.FontGradient(m_labRank, true, Utility.DecimalToColor(255, 255, 255, 255), Utility.DecimalToColor(75, 198, 255, 255));
					}
					break;
				case 3:
					{
						m_labRank.color = Utility.DecimalToColor(255, 255, 255, 255);
                        Utility.FontOutLine(m_labRank, Utility.DecimalToColor(81, 16, 16, 255), new Vector2(2,2), UILabel.Effect.Outline);
						Utility.FontGradient(m_labRank, true, Utility.DecimalToColor(255, 188, 159, 255), Utility.DecimalToColor(212, 105, 0, 255));
					}
					break;
				default:
					break;
				}
			}
        }
        else
        {
            Debug.LogWarning("Rank ItemUpdate faill");
        }
        return false;
    }

    /////////////////////////////////////////
    public override void SetParent(GameObject root)
    {
        // The parent is the BasePage on the root's child named "Sports".
        m_Parent = Global.GetTransformChild(root, "Sports").GetComponent<BasePage>();
    }

    /////////////////////////////////////////
    public override void OpenPage()
    {
        base.OpenPage();

        if(null != m_labTitle)
            m_labTitle.text = "*<28083>*";

        PVPPanel pan = GetRootPanel<PVPPanel>();
      
        if(null != pan && null != pan.m_PVPSys && null != pan.m_PVPSys.m_RankData)
        {
            // The refresh flag forces a new request even when data is cached.
            if(!pan.m_PVPSys.m_RankData.m_bInit || pan.m_PVPSys.m_RankData.m_bRefreshRank)
            {
                pan.m_PVPSys.GetPVPRanking();
            }
            else if (!m_bInitUI)
            {
                m_bInitUI = true;
                // m_bInitUI makes this run once; later opens keep the items already shown.
                ShowItem(pan.m_PVPSys.m_RankData.m_aryLst);
            }
        }
        else
        {
            Debug.LogWarning("pan != null && pan.m_PVPSys != null && pan.m_PVPSys.m_RankData != null");
        }
    }
}
