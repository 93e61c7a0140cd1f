/*
 * Page that shows the main player's gold, diamond, love and mobility values. Label fields are
 * assigned only in the SelectLable override, by label name. Awake runs SettingText before
 * RefreshRolePropertyInfor and then marks the UI as initialised.
 */
using UnityEngine;

/************************************************************
 文件名：	RoleProperty
 说明：	属性查看
************************************************************/
public class RoleProperty : BasePage
{
	
	public GameObject m_PropertyInfor;
	UILabel uiGold;
	UILabel uiDiamond;
	UILabel uiAiXin;
	UILabel uiActivity;
	
	public RoleProperty()
	{}
	
	public override void Awake ()
	{
        base.Awake();
		SettingText(m_PropertyInfor,null);
		RefreshRolePropertyInfor();
		m_bInitUI = true;
	}
	
	public void RefreshRolePropertyInfor()
	{
	   // Leaves the labels unchanged when the main player is not a safe entity.
	   if(EntityManager.IsSafeEntity(Global.GetSingel().itfMianPlayer) )
		{
			uiGold.text       = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold");
			uiDiamond.text    = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");
			// Love is shown against a fixed cap of 999, for example "120/999"; mobility is shown
			// against 30.
			uiAiXin.text	  = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/" + 999;
			uiActivity.text	  = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility") + "/" + 30;
		}
	}
	
	public override void SelectLable(UILabel lbl, string[] txt)
	{
		base.SelectLable(lbl,txt);
		// Base handling runs first, then labels with these names are cached for
		// RefreshRolePropertyInfor.
		switch (lbl.name)
		{
			case "LabelGold":
		        uiGold = lbl;
		        break;
	        case "LabelDiamond":
		        uiDiamond = lbl;
		        break;
	        case "LabelAiXin":
		        uiAiXin = lbl;
		        break;
	        case "LabelActivity":
		        uiActivity = lbl;
		        break;
		}
	}
}
