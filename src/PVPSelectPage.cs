/*
 * Lets the player choose between two PVP modes, each shown by its own GameObject with Lock and
 * Unlock children. OpenPage fills both with texts. Once the panel's main PVP data is initialised,
 * it also shows the sport score and rank and today's plunder count and money. SetLevelLimit locks
 * each mode whose required level is above the player's level and writes that requirement into the
 * mode's limit label. When the limit labels are not assigned, SelectLable captures them, so the
 * texts from OpenPage can supply them before SetLevelLimit runs.
 */
using UnityEngine;

public class PVPSelectPage : BasePage
{
    /// <summary>
    /// 竞技打开
    /// </summary>
    public GameObject m_Sport_Select;
    /// <summary>
    /// 掠夺
    /// </summary>
    public GameObject m_Plunder_Select;
    /// <summary>
    /// 竞技等级要求
    /// </summary>
    public UILabel m_SportLimitLab;
    /// <summary>
    /// 掠夺等级要求
    /// </summary>
    public UILabel m_PlunderLimitLab;

    /// <summary>
    /// The mode is locked when cur_lvl is below require_lvl. At level 20 with a requirement of 25,
    /// the Lock child shows and the label reads 25 followed by the suffix text. At level 30 only
    /// Unlock shows and the label is left unchanged. Nothing changes if either child is missing.
    /// </summary>
    void LockUI(GameObject go, UILabel lbl,uint cur_lvl, uint require_lvl)
    {
        Transform lock_sp = null;
        Transform unlock_sp = null;
        lock_sp = go.transform.Find("Lock");
        unlock_sp = go.transform.Find("Unlock");
        if (lock_sp && unlock_sp)
        {
            bool lock_show = cur_lvl >= require_lvl ? false:true;
            if(lock_show)
            {
                lbl.text = require_lvl.ToString() + DataManager.GetSingel().GetLanguageString(29016);
            }
            lock_sp.gameObject.SetActive(lock_show);
            unlock_sp.gameObject.SetActive(!lock_show);
        }
    }

    public void SetLevelLimit(uint cur_lvl, uint sports, uint plunder)
    {
        // Both mode objects are needed; if either one is missing, neither is updated.
        if(m_Sport_Select && m_Plunder_Select)
        {
            LockUI(m_Sport_Select, m_SportLimitLab, cur_lvl, sports);
            LockUI(m_Plunder_Select, m_PlunderLimitLab, cur_lvl, plunder);
        }
    }

    public override void SelectLable(UILabel lbl, string[] txt)
    {
        base.SelectLable(lbl, txt);
        switch (lbl.name)
        {
            case "title":
                lbl.text = txt[0];
                break;
            case "Content":
                lbl.text = txt[1];
                break;
            case "enter_btn":
                lbl.text = txt[2];
                break;
            case "outline":
                lbl.text = txt[3];
                break;
            // The label reference is kept the first time it is seen, so LockUI can rewrite it
            // later.
            case "sport_limit":
                lbl.text = txt[4];
                if(null == m_SportLimitLab)
                {
                    m_SportLimitLab = lbl;
                }
                break;
            case "plunder_limit":
                lbl.text = txt[4];
                if (null == m_PlunderLimitLab)
                {
                    m_PlunderLimitLab = lbl;
                }
                break;
            // Indices 5 to 8 are shared by both modes under different label names, because each
            // mode's array puts its own two captions and two values in those places.
            case "integral_desc":
                lbl.text = txt[5];
                break;
            case "rank_desc":
                lbl.text = txt[6];
                break;
            case "integral":
                lbl.text = txt[7];
                break;
            case "rank":
                lbl.text = txt[8];
                break;
            case "plunder_num_desc":
                lbl.text = txt[5];
                break;
            case "money_desc":
                lbl.text = txt[6];
                break;
            case "plunder_num":
                lbl.text = txt[7];
                break;
            case "money":
                lbl.text = txt[8];
                break;
        }
    }

    public override void OpenPage()
    {
        base.OpenPage();
        // These stay empty while the main data is missing or not initialised, which leaves the
        // value labels blank.
        string score = string.Empty;
        string rank = string.Empty;
        string rank_num = string.Empty;
        string rank_money = string.Empty;
        PVPPanel panel = GetRootPanel<PVPPanel>();
        if(null != panel && null != panel.m_PVPSys && null != panel.m_PVPSys.m_MainPanelData && true == panel.m_PVPSys.m_MainPanelData.m_bInit)
        {
            score = panel.m_PVPSys.m_MainPanelData.m_iSportScore.ToString();
            // A negative rank means no rank, so a fixed text is shown instead of the number.
            if(panel.m_PVPSys.m_MainPanelData.m_iSportRank < 0)
            {
                rank = "*<28094>*";
            }
            else
            {
                rank = panel.m_PVPSys.m_MainPanelData.m_iSportRank.ToString();
            }
            

            rank_num = panel.m_PVPSys.m_MainPanelData.m_iTodayrobnum.ToString();
            rank_money = panel.m_PVPSys.m_MainPanelData.m_iTodayrobmoney.ToString();
        }
        // The order follows SelectLable: title, content, button, outline, limit suffix, two
        // captions, then score and rank. The plunder array below puts today's count and money in
        // the last two places.
        string[] params_txt1 = new string[9] { DataManager.GetSingel().GetLanguageString(28076), DataManager.GetSingel().GetLanguageString(28683), DataManager.GetSingel().GetLanguageString(28082), "-"+DataManager.GetSingel().GetLanguageString(28078)+"-", DataManager.GetSingel().GetLanguageString(29016), DataManager.GetSingel().GetLanguageString(28095), DataManager.GetSingel().GetLanguageString(28286), score, rank };
        SettingText(m_Sport_Select, params_txt1);
        string[] params_txt2 = new string[9] { DataManager.GetSingel().GetLanguageString(28077), DataManager.GetSingel().GetLanguageString(28684), DataManager.GetSingel().GetLanguageString(28082), "-" + DataManager.GetSingel().GetLanguageString(28079) + "-", DataManager.GetSingel().GetLanguageString(29016), DataManager.GetSingel().GetLanguageString(28298), DataManager.GetSingel().GetLanguageString(28328), rank_num, rank_money };
        SettingText(m_Plunder_Select, params_txt2);
    }



    public override void ClosePage()
    {
        base.ClosePage();
    }
}
