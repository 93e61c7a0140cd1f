/*
 * Shows and fills the BattleEndPanel with empty content, then calls ShowPanelObj with false for
 * this panel itself.
 */
using UnityEngine;

public class ExitDungeonPanel : BasePanel{

    public void BackTo()
    {
        GameObject obj = GuiManager.GetSingel().ShowPanelObj("BattleEndPanel", true);
        if(obj)
        {
            BattleEndPanel panel = obj.GetComponentInChildren<BattleEndPanel>();
            if (panel != null)
            { 
                panel.SettingContent(string.Empty); 
            }
        }
        // Runs even if BattleEndPanel wasn't found.
        GuiManager.GetSingel().ShowPanelObj(this.name, false, true, true);
    }
    void Start () {	
	}
	void Update () {
	}
}
