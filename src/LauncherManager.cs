/*
 * Starts the game from the launcher scene. On Start it removes its own component at once and, if
 * GameMainObj's Awake has already registered that singleton, calls InitGame; otherwise nothing
 * starts.
 */
using UnityEngine;
using AnyPlay;
/// <summary>
/// 主游戏入口
/// </summary>
public class LauncherManager : MonoBehaviour
{   
    private static LauncherManager    g_Singel = null;
    public static LauncherManager GetSingel()
	{
		return g_Singel;
	}
    void Awake()
	{		
		if( g_Singel == null )
		{
			g_Singel = this;
			GameObject.DontDestroyOnLoad( this );
		}   
    }
	
	// Use this for initialization
	void Start ()
    {
        RunGame();
	}
	
	// Update is called once per frame
	void Update ()
    {
    }
	
    void CheckLauncher()
    {
    }
    void RunGame()
    {
        DestroyImmediate(this);
        if (GameMainObj.GetSingel() != null)
        { 
            GameMainObj.GetSingel().InitGame();
        }
        
    }

}
