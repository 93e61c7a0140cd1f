public class DungeonRebirthPanel : UnityEngine.MonoBehaviour 
{
	public DungeonRebirthPanel()
	{
	}
	
	/// <summary>
	/// Revives the main player and then hides this panel.
	/// </summary>
	public void Rebirth()
	{
		EntityManager.GetSingel().RebirthMainPlayer();
		GuiManager.GetSingel().ShowPanelObj( "DungeonRebirthPanel", false, true, true );
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
