/*
 * Shows one PVP reward entry in one of three looks by switching among the child objects "Receive",
 * "unreceive" and "HaveReceive" and filling their labels from a text array for each state.
 * SettingReward stores the entry in m_Desc and draws it, and OnClick and SportRewardGet do nothing
 * until m_Desc has been set. Clicking a pending entry asks the panel's PVP system to claim the
 * reward of RewardType(). The reply comes back through SportRewardGet, which redraws the same
 * entry. Subclasses supply the reward type and the title, rule and type texts; the base class
 * returns empty strings and the day type.
 */
using UnityEngine;
public class PVPRewardPage : BasePage
{
    /// <summary>
    /// One reward row: language ids for the dan name and the description, the three state objects
    /// (cached after the first lookup), and the claim state that picks which object shows.
    /// </summary>
    public class PVPRewardDesc
    {
        public int m_iStage = 0;
        public int m_iDan = 0;
        public int m_iDesc = 0;
        public GameObject m_Receive = null;
        public GameObject m_UnReceive = null;
        public GameObject m_HaveReceive = null;
        public GameDef.eRewardState m_State;
    }

    public int m_iGetRewardIndex = -1;

    /// <summary>
    /// Entry last passed to SettingReward. It stays null until then, and while it is null OnClick
    /// and SportRewardGet do nothing.
    /// </summary>
    public PVPRewardDesc m_Desc = null;


    public UILabel m_labTitle = null;

    /// <summary>
    /// Only a pending reward (state No) is updated, so a late or repeated server reply cannot
    /// overwrite a reward already shown as claimed or empty. A true reply marks it claimed (Yes),
    /// and a false reply leaves it pending (No).
    /// </summary>
    public void SportRewardGet(bool ret)
    {
        if (null != m_Desc && m_Desc.m_State == GameDef.eRewardState.eRewardState_No)
        {
            m_Desc.m_State = ret ? GameDef.eRewardState.eRewardState_Yes : GameDef.eRewardState.eRewardState_No;
            SettingReward(m_Desc, false);
        }
    }

    public virtual string Regular()
    {
        return string.Empty;
    }

    public virtual void OnClick()
    {
        
        PVPPanel panel = GetRootPanel<PVPPanel>();
        GameObject root_box = null;
        if(null != panel && null != panel.m_PVPSys && null != m_Desc)
        {
            // Only a pending entry sends a claim request. An empty or already claimed entry opens
            // the SecondaryBox with the title and rule text instead, and any other state does
            // nothing.
            switch(m_Desc.m_State)
            {
                case GameDef.eRewardState.eRewardState_No:
                    panel.m_PVPSys.GetReward(RewardType());
                    break;
                case GameDef.eRewardState.eRewardState_Null:
                case GameDef.eRewardState.eRewardState_Yes:
                    root_box = GuiManager.GetSingel().ShowPanelObj("SecondaryBox", true);
                    if(null != root_box)
                    {
                        SecondaryBox secondary = root_box.GetComponent<SecondaryBox>();
                        if (null != secondary)
                        {
                            secondary.SettingContent(Title(), Regular(), true);
                        }
                    }
                    break;
            }
        }
    }

    public virtual string TypeDesc()
    {
        return string.Empty;
    }

    public virtual GameDef.ePVPReward RewardType()
    {
        return GameDef.ePVPReward.ePVPReward_Day;
    }

    public virtual string Title()
    {
        return string.Empty;
    }

    /// <summary>
    /// Each label name reads a fixed index. SettingReward builds arrays of 4, 2 and 5 entries for
    /// the pending, empty and claimed states, so already_desc (index 4) fits only the claimed
    /// array.
    /// </summary>
    public override void SelectLable(UILabel lbl, string[] txt)
    {
        base.SelectLable(lbl, txt);
        switch (lbl.name)
        {
            case "reward_desc":
                lbl.text = txt[0];
                break;
            case "dan_desc":
                lbl.text = txt[2];
                break;
            case "current_dan":
                lbl.text = txt[3];
                break;
            case "already_desc":
                lbl.text = txt[4];
                break;
            case "summary":
                lbl.text = txt[0];
                break;
            case "receive_btn":
                lbl.text = txt[1];
                break;
        }
    }

    public override void OpenPage()
    {
        base.OpenPage();
        // The title label is looked up and set only on the first opening, and later openings keep
        // that text.
        if (false == m_bInitUI)
		{
			if (null == m_labTitle)
			{
				m_labTitle = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "title");
			}
			if (null != m_labTitle)
			{
				m_labTitle.text = Title();
			}
			m_bInitUI = true;
        }
    }

    /// <summary>
    /// 展示战功奖励
    /// </summary>
    /// <param name="desc"></param>
    public void SettingReward(PVPRewardDesc desc, bool find_obj = true)
    {
        // A missing entry is shown in the empty state through a fresh descriptor, which then
        // becomes m_Desc.
        if (null == desc)
        {
            desc = new PVPRewardDesc();
            desc.m_State = GameDef.eRewardState.eRewardState_Null;
        }
        m_Desc = desc;
        // Lookups are skipped for objects already cached on the descriptor, so redrawing m_Desc
        // after a server reply reuses them.
        if(null == desc.m_HaveReceive)
        {
            desc.m_HaveReceive = FindObj("HaveReceive"); 
        }
        if(null == desc.m_Receive)
        {
            desc.m_Receive = FindObj("Receive");
        }
        if(null == desc.m_UnReceive)
        {
            desc.m_UnReceive = FindObj("unreceive");
        }
        // All three objects are hidden first so that only the one for the current state ends up
        // visible.
        desc.m_HaveReceive.SetActive(false);
        desc.m_Receive.SetActive(false);
        desc.m_UnReceive.SetActive(false);
        if (null != desc)
        {
            string[] params_txt = null;
            switch (desc.m_State)
            {
                case GameDef.eRewardState.eRewardState_No:
                    desc.m_Receive.SetActive(true);
                    // Pending texts, in order: the description, a fixed button text, the subclass
                    // type text and the dan name.
                    params_txt = new string[4] { DataManager.GetSingel().GetLanguageString(desc.m_iDesc), "*<28090>*", TypeDesc(), DataManager.GetSingel().GetLanguageString(desc.m_iDan) };
                    SettingText(desc.m_Receive, params_txt);
                    break;
                case GameDef.eRewardState.eRewardState_Null:
                    desc.m_UnReceive.SetActive(true);
                    params_txt = new string[2] { "- *<28698>*-", "*<28692>*" };
                    SettingText(desc.m_UnReceive, params_txt);
                    break;
                case GameDef.eRewardState.eRewardState_Yes:
                    desc.m_HaveReceive.SetActive(true);
                    params_txt = new string[5] { DataManager.GetSingel().GetLanguageString(desc.m_iDesc), "*<28692>*", TypeDesc(), DataManager.GetSingel().GetLanguageString(desc.m_iDan), "*<28258>*" };
                    SettingText(desc.m_HaveReceive, params_txt);
                    break;
            }
        }
    }

    /// <summary>
    /// Returns the child at the given name or path under this page, or null when there is none.
    /// </summary>
    GameObject FindObj(string obj_name)
    {
        Transform tran = null;
        tran = this.gameObject.transform.Find(obj_name);
        if(null != tran)
        {
            return tran.gameObject;
        }
        return null;
    }


    public override void ClosePage()
    {
        base.ClosePage();
    }
}
