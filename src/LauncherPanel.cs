using UnityEngine;


/// <summary>
/// Has no behaviour of its own yet; Start and Update are empty.
/// </summary>
public class LauncherPanel : MonoBehaviour
{

	// Use this for initialization

	void Start () 
	{
	
	}
        
	// Update is called once per frame
	void Update ()
    {
        
	}
    



}
