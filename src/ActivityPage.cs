/*
 * Base for the activity rank pages. It fills the local player's header, builds each ranking row
 * from a PVPSys.RankRole, styles the top three ranks, sends a view request when a row is clicked,
 * and opens a rule box. SelectLable places label text by name, and the same index means different
 * things depending on which array is passed: header, fixed texts or a rank row. Virtual members
 * let a derived page supply its own player data, score prefix and rule texts.
 */
using System.Collections;
using UnityEngine;
using AnyPlay;
using GameMsg;

public class ActivityPage : MultipleItemPage
{
    /// <summary>
    /// Set in SelectLable when a label named LabelRank is handled, and read by ItemUpdate to style
    /// that label; it stays null until then.
    /// </summary>
    protected UILabel m_CurRoleRank = null;

    public GameObject m_FixedText;
    public GameObject m_PlayerInfo;
    public GameObject m_MsgText;
    public GameObject m_DyncText;

    /// <summary>
    /// obj is ignored here. The header shows the name, "LV" plus the level, and the job name, which
    /// SelectLable maps from labels name, level and job to indices 0, 1 and 2. The head icon is
    /// chosen from profession and sex.
    /// </summary>
    public virtual void SetPlayerInfo(object obj)
    {
        Player pla = Global.GetSingel().itfMianPlayer;
        string strName = pla.itfDynPropert.ToString((byte)ePlayerDynPropert.NAME);
        int lvl = pla.itfDynPropert.ToInt((byte)ePlayerDynPropert.Level);
        eEntityProfession eJob = (eEntityProfession)pla.itfDynPropert.ToInt((byte)ePlayerDynPropert.Profession);
        string strJob = Global.GetJobName(eJob);

        string[] txt = new string[]{
            strName,
            "LV" + lvl.ToString(),
            strJob
        };
        SettingText(this.m_PlayerInfo, txt);

        UISprite icon = GuiManager.GetComponentOnParent<UISprite>(this.m_PlayerInfo, "icon");
        if (icon != null)
        {
            int job = pla.itfDynPropert.ToInt((byte)ePlayerDynPropert.Profession);
            int gender = pla.itfDynPropert.ToInt((byte)ePlayerDynPropert.SEX);
            icon.spriteName = GuiManager.GetSingel().GetHeadPic(job, gender);
        }
    }

    /// <summary>
    /// Prefix placed before a row's score in ItemUpdate. It is empty here, so the row shows the
    /// bare number.
    /// </summary>
    public virtual string GetRecordName()
    {
        return string.Empty;
    }

    /// <summary>
    /// The argument goes into friendguid; OnItemClick passes the clicked row's GUID.
    /// </summary>
    public void SendLookTalkPlayerMsg(string strName)
    {
        MsgC2S_Friend_View data = new MsgC2S_Friend_View();
		data.friendguid = strName;
		MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Friend_View, data);
    }

    public override void OnItemClick(GameObject obj)
    {
        base.OnItemClick(obj);

        if (m_bValidClick)
        {
            // The row's position is parsed from the second entry of m_aryParams and used to index
            // m_dynItem; int.Parse throws if that entry is not a number.
            PVPSys.RankRole role = (PVPSys.RankRole)m_dynItem[int.Parse(m_aryParams[1])];

            SendLookTalkPlayerMsg(role.m_szGUID);
        }
    }

    public override void SelectLable(UILabel lbl, string[] txt)
    {
        base.SelectLable(lbl, txt);

        // Label names from several groups share this switch. For example, txt[1] is the
        // description for desc, the level for level and the rank text for LabelRank. Names not
        // listed keep whatever the base class set.
        switch (lbl.name)
        {
            case "title":
                {
                    lbl.text = txt[0];
                }
                break;
            case "desc":
                {
                    lbl.text = txt[1];
                }
                break;
            case "rule_btn":
                {
                    lbl.text = txt[2];
                }
                break;
            case "rank_desc":
                {
                    lbl.text = txt[3];
                }
                break;

            case "remain_desc":
                {
                    lbl.text = txt[4];
                }
                break;
            case "begin_game":
                {
                    lbl.text = txt[5];
                }
                break;

            case "name":
                {
                    lbl.text = txt[0];
                }
                break;
            case "level":
                {
                    lbl.text = txt[1];
                }
                break;
            case "job":
                {
                    lbl.text = txt[2];
                }
                break;
            case "rank":
                {
                    lbl.text = txt[0];
                }
                break;
            case "kill_desc":
                {
                    lbl.text = txt[1];
                }
                break;
            case "kill":
                {
                    lbl.text = txt[2];
                }
                break;
            case "max_kill_desc":
                {
                    lbl.text = txt[3];
                }
                break;
            case "max_kill":
                {
                    lbl.text = txt[4];
                }
                break;
            case "remain":
                {
                    lbl.text = txt[5];
                }
                break;
            case "LabelItemName":
                {
                    lbl.text = txt[0];
                }
                break;
            case "LabelRank":
                {
                    m_CurRoleRank = lbl;
                    lbl.text = txt[1];
                }
                break;
            case "LabelScore":
                {
                    lbl.text = txt[2];
                }
                break;
        }
    }

    public override bool ItemUpdate(Hashtable hash)
    {
        if (base.ItemUpdate(hash))
        {
            // hash must carry the row data under "dyn" and the row object under "item"; the casts
            // throw if either holds another type.
            PVPSys.RankRole role = (PVPSys.RankRole)hash["dyn"];

            GameObject btn_item = (GameObject)hash["item"];

            // Row texts are the name, a localized prefix plus the ranking, and GetRecordName's
            // prefix plus the score; a score of 1200 with an empty prefix shows 1200.
            string[] txt = new string[]{
                role.m_szName,
                DataManager.GetSingel().GetLanguageString(28093) + role.m_iRanking.ToString(),
                GetRecordName() + role.m_iScore.ToString()
            };

            SettingText(btn_item, txt);

            // Ranks 1 to 3 get a white base colour, a dark outline and a two-colour gradient; any
            // other rank leaves the label's styling as it was.
            if (m_CurRoleRank != null)
            {
                switch (role.m_iRanking)
                {
                    case 1:
                        {
                            m_CurRoleRank.color = Utility.DecimalToColor(255, 255, 255, 255);
                            Utility.FontOutLine(m_CurRoleRank, Utility.DecimalToColor(81, 16, 16, 178), new Vector2(2f, 2f));
                            Utility.FontGradient(m_CurRoleRank, true, Utility.DecimalToColor(255, 242, 42, 255), Utility.DecimalToColor(255, 192, 0, 255));                            
                        }
                        break;
                    case 2:
                        {
                            m_CurRoleRank.color = Utility.DecimalToColor(255, 255, 255, 255);
                            Utility.FontOutLine(m_CurRoleRank, Utility.DecimalToColor(52, 78, 102, 178), new Vector2(2f, 2f));
                            Utility.FontGradient(m_CurRoleRank, true, Utility.DecimalToColor(255, 255, 255, 255), Utility.DecimalToColor(75, 198, 255, 255));                            
                        }
                        break;
                    case 3:
                        {
                            m_CurRoleRank.color = Utility.DecimalToColor(255, 255, 255, 255);
                            Utility.FontOutLine(m_CurRoleRank, Utility.DecimalToColor(81, 16, 16, 178), new Vector2(2f, 2f));
                            Utility.FontGradient(m_CurRoleRank, true, Utility.DecimalToColor(255, 188, 159, 255), Utility.DecimalToColor(212, 105, 0, 255));
                        }
                        break;
                    default:
                        {

                        }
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

    public void OnRule()
    {
        // Fills the SecondaryBox with the two virtual texts; nothing happens if the panel or its
        // SecondaryBox component is not found.
        GameObject obj = GuiManager.GetSingel().ShowPanelObj("SecondaryBox", true);
        if (obj)
        {
            SecondaryBox box = obj.GetComponent<SecondaryBox>();
            if (box != null)
            {
                box.SettingContent(RuleTitle(), RuleContent());
            }
        }
    }

    /// <summary>
    /// Default title and content keys, virtual so a derived page can return its own.
    /// </summary>
    public virtual string RuleTitle()
    {
        return "*<28707>*";
    }

    public virtual string RuleContent()
    {
        return "*<48011>*";
    }
}
