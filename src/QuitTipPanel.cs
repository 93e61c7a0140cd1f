/*
 * Quit confirmation. OK quits the application and cancel hides this panel; both clear
 * GameMainObj's itfShowQuit flag.
 */
using UnityEngine;

public class QuitTipPanel : BasePanel
{
    public QuitTipPanel()
    {
    }
	
	void Start()
    {
    }
	
	public void OnOkQuitClick()
	{
		Application.Quit();
		GameMainObj.GetSingel().itfShowQuit = false;
	}
	
	public void OnNotQuitClick()
	{
		GuiManager.GetSingel().ShowPanelObj("QuitTipPanel", false, true, true);
		GameMainObj.GetSingel().itfShowQuit = false;
	}
}
