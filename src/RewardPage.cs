/*
 * Lists PVP reward rows and tracks each row's eRewardState. A RewardDesc row carries its stage,
 * dan and description ids, its state, and references to the sprites, button and label that show
 * that state. ItemExtraSet fills those references by cloning a left-side template chosen by stage
 * under the row, and SetRewardState then toggles them. Clicking a row in state No stores its index
 * and asks PVPSys for the reward of RewardType(). SportRewardGet updates the clicked row, and
 * SportRewardFromGrade updates a row found by dan.
 */
using System;
using System.Collections;
using UnityEngine;

using GameDef;
public class RewardPage : MultipleItemPage
{
    public class RewardDesc
    {
        /// <summary>
        /// Chooses the template in ItemExtraSet: 1 to 3 pick Left_1 to Left_3, and any other value,
        /// including the default 0, picks Left_4.
        /// </summary>
        public int m_iStage = 0;

        // 左边
        public int m_iDan;
        public int m_iDesc;

        public UISprite m_spUnBackgroundR = null;
        public UISprite m_spBackgroundR = null;

        public GameObject m_btnReceive = null;
        public UILabel m_labReceiveDesc=null;

        public UISprite m_spUnBackgroundL = null;
        public UISprite m_spBackgroundL = null;

        public GameObject m_objNotBtn;
        public GameObject m_objReceive;
        public GameObject m_objNotReceive;

        /// <summary>
        /// Rows start in state No; the two Sport methods move a row out of No, and only out of No.
        /// </summary>
        public eRewardState m_State = eRewardState.eRewardState_No;
    }
    /// <summary>
    /// Index of the last clicked row, read by SportRewardGet; it starts at 0.
    /// </summary>
    public int m_iGetRewardIndex = 0;

    public virtual ePVPReward RewardType()
    {
        // Subclasses override this to name the reward requested on click.
        return ePVPReward.ePVPReward_Max;
    }

    /////////////////////////////////////////
    public override void OnItemClick(GameObject obj)
    {
        base.OnItemClick(obj);
        if (m_bValidClick)
        {
            // Stored before the request, so that a later SportRewardGet updates this row.
            m_iGetRewardIndex = int.Parse(m_aryParams[1]);
            if(null != m_dynItem && m_dynItem.Count > 0)
            {
                RewardDesc info = m_dynItem[m_iGetRewardIndex] as RewardDesc;
                // Only rows in state No send a request; clicks on other rows do nothing.
                if(info.m_State == eRewardState.eRewardState_No)
                {
                    PVPPanel pvp = GuiManager.GetSingel().GetBasePanel("PVPPanel")as PVPPanel;
                    if(null != pvp)
                    {
                        pvp.m_PVPSys.GetReward(RewardType());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the first row whose dan equals grade. With no match, it returns the last entry cast
    /// to RewardDesc, or null when the list is empty or missing.
    /// </summary>
    private RewardDesc GetRwardDesc(int grade)
    {
        RewardDesc info = null;
        if (null != m_dynItem)
        {
            for (int i = 0; i < m_dynItem.Count; i++)
            {
                info = m_dynItem[i] as RewardDesc;
                if (null != info)
                {
                    if (info.m_iDan.Equals(grade))
                    {
                        return info;
                    }
                }
            }
        }

        return info;
    }

    public bool SportRewardFromGrade(int grade, bool ret)
    {
        RewardDesc info = GetRwardDesc(grade);
        if (null != info)
        {
            Debug.Log(info.m_State);
            if (info.m_State == eRewardState.eRewardState_No)
            {
                // true gives Yes and false gives Null; a row not in state No is left alone and the
                // method returns false.
                info.m_State = ret ? eRewardState.eRewardState_Yes : eRewardState.eRewardState_Null;
                // The row is written back at the matched grade's position.
                m_dynItem[m_dynItem.IndexOf(info)] = info;

                SetRewardState(info);

                return true;
            }
        }
        return false;
    }

    public void SportRewardGet(bool ret)
    {
        // Needs a list, an index other than -1 and an index within range; index 3 with 3 rows does
        // nothing.
        if (null != m_dynItem && m_dynItem.Count > 0 && m_iGetRewardIndex != -1 && m_iGetRewardIndex < m_dynItem.Count)
        {
            RewardDesc info = m_dynItem[m_iGetRewardIndex] as RewardDesc;
            if (info.m_State == eRewardState.eRewardState_No)
            {
                info.m_State = ret ? eRewardState.eRewardState_Yes : eRewardState.eRewardState_Null;
                m_dynItem[m_iGetRewardIndex] = info;

                SetRewardState(info);
            }
        }
    }

    /////////////////////////////////////////
    public override void SelectLable(UILabel lbl, string[] txt)
    {
        base.SelectLable(lbl, txt);
        switch(lbl.name)
        {
            case "LabelItemName":
                lbl.text = txt[0];
                break;  
            case "LabelTitle":
                lbl.text = txt[1];
                break;
            case "receive_btn":
                lbl.text = txt[2];
                break;
            case "rece_desc":
                lbl.text = txt[3];
                break;
        }    
    }

    public virtual string SettingDan(int idx)
    {
        return DataManager.GetSingel().GetLanguageString(idx);
    }

    /////////////////////////////////////////
    public override bool ItemUpdate(Hashtable hash)
    {
        if (base.ItemUpdate(hash))
        {
            RewardDesc info = (RewardDesc)hash["dyn"];
            GameObject item = (GameObject)hash["item"];
            // The order matches SelectLable: dan text, description, button text, received text.
            string[] szLableTxts = {SettingDan(info.m_iDan),
                                       DataManager.GetSingel().GetLanguageString(info.m_iDesc),
                                       DataManager.GetSingel().GetLanguageString(28257),
                                       DataManager.GetSingel().GetLanguageString(28258)
                                   };
            SettingText(item, szLableTxts);

            SetRewardState(info);
            
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// No shows the unclaimed sprites and the button. Null shows the unclaimed sprites with no
    /// button and no label. Yes shows the claimed sprites and the received label. The references
    /// come from ItemExtraSet, which must have run for the row first.
    /// </summary>
    private void SetRewardState(RewardDesc info)
    {
        switch (info.m_State)
        {
            case eRewardState.eRewardState_No:
                {
                    info.m_spBackgroundL.enabled = false;
                    info.m_spUnBackgroundL.enabled = true;
                    info.m_spBackgroundR.enabled = false;
                    info.m_spUnBackgroundR.enabled = true;

                    info.m_btnReceive.SetActive(true);
                    info.m_labReceiveDesc.enabled = false;
                }
                break;
             case eRewardState.eRewardState_Null:
                {
                    info.m_spBackgroundL.enabled = false;
                    info.m_spUnBackgroundL.enabled = true;
                    info.m_spBackgroundR.enabled = false;
                    info.m_spUnBackgroundR.enabled = true;

                    info.m_btnReceive.SetActive(false);
                    info.m_labReceiveDesc.enabled = false;
                }
                 break;

            case eRewardState.eRewardState_Yes:
                {
                    info.m_spBackgroundL.enabled = true;
                    info.m_spUnBackgroundL.enabled = false;
                    info.m_spBackgroundR.enabled = true;
                    info.m_spUnBackgroundR.enabled = false;

                    info.m_btnReceive.SetActive(false);
                    info.m_labReceiveDesc.enabled = true;
                }
                break;
        }
    }

    /////////////////////////////////////////
    public override void SetParent(GameObject root) 
    {
        m_Parent = Global.GetTransformChild(root, "Sports").GetComponent<BasePage>();
    }

    public override void ItemExtraSet(GameObject go, int idx)
    {
        base.ItemExtraSet(go, idx);

        RewardDesc info = (RewardDesc)m_dynItem[idx];

        GameObject tmp = null;
        switch (info.m_iStage)
        {
            case 1:
                {
                    // The templates are children of the page itself, not of the row.
                    tmp = Global.GetTransformChild(base.gameObject, "Left_1").gameObject;
                }
                break;
            case 2:
                {
                    tmp = Global.GetTransformChild(base.gameObject, "Left_2").gameObject;
                }
                break;
            case 3:
                {
                    tmp = Global.GetTransformChild(base.gameObject, "Left_3").gameObject;
                }
                break;

            default:
                {
                    tmp = Global.GetTransformChild(base.gameObject, "Left_4").gameObject;
                }
                break;
        }

        if (tmp)
        {
            // A copy is made, so the template stays unchanged for the other rows. The left sprites
            // come from the copy; the right sprites, button and label come from the row item.
            GameObject obj = UnityEngine.Object.Instantiate(tmp) as GameObject;
            if (obj)
            {
                info.m_spBackgroundL = GuiManager.GetComponentOnParent<UISprite>(obj, "background");
                info.m_spUnBackgroundL = GuiManager.GetComponentOnParent<UISprite>(obj, "unbackground");
                info.m_btnReceive = Global.GetTransformChild(go, "Receive").gameObject;
                info.m_labReceiveDesc = GuiManager.GetComponentOnParent<UILabel>(go, "rece_desc");

                info.m_spBackgroundR = GuiManager.GetComponentOnParent<UISprite>(go, "background");
                info.m_spUnBackgroundR = GuiManager.GetComponentOnParent<UISprite>(go, "unbackground");
                // Parented under the row and reset to a zero local transform, so that it lines up
                // with that row.
                obj.transform.parent = go.transform;
                Global.TransformLocalZero(obj.transform, true);

           
            }
        }

        // RewardDesc is a class, so this stores the same reference that is already in the list.
        m_dynItem[idx] = info;
    }

    /// <summary>
    /// Empty here; subclasses fill the rows.
    /// </summary>
    public virtual void SetDynItem()
    {
    }

    /////////////////////////////////////////
    public override void OpenPage()
    {
        base.OpenPage();

        // Page text and rows are set up only on the first open.
        if (!m_bInitUI)
        {
            m_bInitUI = true;

            SettingPageDesc(string.Empty);
            SetDynItem();
        }
    }

    /////////////////////////////////////////
    public override void ClosePage()
    {
        base.ClosePage();
    }
}
