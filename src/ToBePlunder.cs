/*
 * Shows robbery targets as rows of PVPSys.RobberyRole entries and starts a robbery when one is
 * clicked. OnItemClick remembers the clicked index and asks the PVP system on the PVPPanel to rob
 * that GUID. RoleBeingRobbery later writes the protection flag back to the entry at that index and
 * switches the row's Select and unSelect children. ItemUpdate fills each row, and SelectLable
 * reads its text array by label name.
 */
using System;
using System.Collections;
using UnityEngine;

public class ToBePlunder : MultipleItemPage {

    /// <summary>
    /// Holds the index of the last clicked row, shared by OnItemClick and RoleBeingRobbery; it
    /// starts at 0.
    /// </summary>
    int m_iCurBeingRobberyIdx;

    /// <summary>
    /// The grid child is looked up by the same index as the data entry, so rows must stay in list
    /// order. An index outside the list changes nothing.
    /// </summary>
    public void RoleBeingRobbery(bool flag)
    {
        if (m_dynItem == null)
        {
            return;
        }
        if (m_iCurBeingRobberyIdx >= 0
            && m_iCurBeingRobberyIdx < m_dynItem.Count)
        {
            PVPSys.RobberyRole dyn = (PVPSys.RobberyRole)m_dynItem[m_iCurBeingRobberyIdx];
            if (dyn != null)
            {
                dyn.m_bProtection = flag;
                m_dynItem[m_iCurBeingRobberyIdx] = dyn;
                Transform trans = m_uiScorllViewPage.UIGrid.GetChild(m_iCurBeingRobberyIdx);
                if (trans)
                {
                    Transform yes = trans.Find("GameObject/Select");
                    Transform no = trans.Find("GameObject/unSelect");
                    if (yes && no)
                    {
                        yes.gameObject.SetActive(false);
                        no.gameObject.SetActive(true);
                    }
                }
            }
        }
    }
	/// <summary>
	/// The parent page is the BasePage on the child named Plunder under root.
	/// </summary>
	public override void SetParent(GameObject root)
	{
		m_Parent = Global.GetTransformChild(root,"Plunder").GetComponent<BasePage>();
	}

    public override void OnItemClick(GameObject obj)
    {
        base.OnItemClick(obj);
        if (m_bValidClick)
        {
            m_iCurBeingRobberyIdx = int.Parse(m_aryParams[1]);
            PVPSys.RobberyRole info = (PVPSys.RobberyRole)m_dynItem[m_iCurBeingRobberyIdx];
            if (info != null)
            {
                PVPPanel panel = GuiManager.GetSingel().GetBasePanel("PVPPanel") as PVPPanel;
                if (panel != null)
                {
                    // The panel must be registered as PVPPanel; otherwise the click only updates
                    // the stored index.
                    panel.m_PVPSys.StartRob(info.m_szGUID);
                }
            }
        }
    }

    /// <summary>
    /// Positions follow the eight-entry array built in ItemUpdate.
    /// </summary>
    public override void SelectLable(UILabel lbl, string[] txt)
    {
        base.SelectLable(lbl, txt);

        switch (lbl.name)
        {
            case "LabelItemName":
                {
                    lbl.text = txt[0];
                }break;
            case "LabelRank":
                {
                    lbl.text = txt[1];
                }break;
            case "LabelJob":
                {
                    lbl.text = txt[2];
                }break;
			case "battle_desc":
				{
                    lbl.text = txt[3];
				}break;
			case "money_desc":
				{
                    lbl.text = txt[4];
				}break;
			case "battle":
				{
                    lbl.text = txt[5];
				}break;
			case "money":
				{
                    lbl.text = txt[6];
				}break;
			case "view_btn":
				{
                    lbl.text = txt[7];
				}break;
        }
    }

    /// <summary>
    /// Every path returns false, including one where the row was filled.
    /// </summary>
    public override bool ItemUpdate(Hashtable hash)
    {
        if (base.ItemUpdate(hash))
        {
            PVPSys.RobberyRole info = (PVPSys.RobberyRole)hash["dyn"];
            if (info != null)
            {
                GameObject objItem = (GameObject)hash["item"];
                if (objItem)
                {
                    // The order is name, "LV" plus ranking, job name, two captions each ending in
                    // a colon, combat, money, and the view button text.
                    string[] strArr = new string[] { info.m_szName, "LV"+info.m_iRanking.ToString(), info.m_szJobName,
                                                           DataManager.GetSingel().GetLanguageString(28000) + ":",
                                                           DataManager.GetSingel().GetLanguageString(29000) + ":",
                                                           info.m_iCombat.ToString(), info.m_iMoney.ToString(),DataManager.GetSingel().GetLanguageString(28702)};
                                      
                    SettingText(objItem, strArr);
                    UISprite icon = GuiManager.GetComponentOnParent<UISprite>(objItem, "icon");
                    // Without an icon child, the protection state is not applied to the row.
                    if (icon == null)
                    {
                        return false;
                    }

                    icon.spriteName = GuiManager.GetSingel().GetHeadPic(info.m_iJob, info.m_iSex);
                    Transform yes = objItem.transform.Find("GameObject/Select");
                    Transform no = objItem.transform.Find("GameObject/unSelect");
                    // Select shows for unprotected targets and unSelect for protected ones.
                    if (yes && no)
                    {
                        yes.gameObject.SetActive(!info.m_bProtection);
                        no.gameObject.SetActive(info.m_bProtection);
                    }
                }
                else
                {
                    Debug.LogWarning("ItemUpdate objItem--->null");
                    return false;
                }
            }
            else
            {
                Debug.LogWarning("ItemUpdate child--->null");
                return false;
            }
        }
        else
        {
            Debug.LogWarning("Rank ItemUpdate faill");
        }

        return false;
    }

	public override void OpenPage() 
	{
        base.OpenPage();
	}
}
