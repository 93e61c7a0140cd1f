using UnityEngine;

/// <summary>
/// Full-screen mask panel; adds no behaviour beyond BasePanel yet.
/// </summary>
public class FullMaskPanel : BasePanel {
	public FullMaskPanel () : base ()
	{

	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Awake()
	{

	}
	void OnDestroy()
	{

	}
}
