/*
 * Recharge activity popup. Close restores MainPanel. Submit hides MainPanel and this panel, then
 * opens ShopPanel on its recharge tab.
 */
using UnityEngine;
using GameMsg;
/// <summary>
/// 充值活动
/// </summary>
public class RechargeActPanel : BasePanel
{
   public RechargeActPanel()  
   {
       
   }
   
   public void OnCloseClick()
   {
    	GuiManager.GetSingel().ShowPanelObj("MainPanel", true);
		GuiManager.GetSingel().ShowPanelObj(gameObject.name, false,true);
   }
   
   public void OnSubmitClick()
   {
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false, true, true);
		GuiManager.GetSingel().ShowPanelObj(gameObject.name, false, true);
		GameObject go = GuiManager.GetSingel().ShowPanelObj("ShopPanel", true); 
        
        if(go != null)
        {
        	ShopPanel sp = go.GetComponent<ShopPanel>();
            if(sp != null)
            {
            	// Selects the recharge tab only when ShopPanel was shown and carries the ShopPanel
            	// component.
            	sp.itfShopChildPanelType = eShopChildPanelType.E_SameShop_Recharge;
            }
        }
   }
}
