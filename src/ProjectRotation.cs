/*
 * Spins the object about its Y axis at speed degrees per second, starting once it is enabled.
 */
using UnityEngine;

public class ProjectRotation : MonoBehaviour
{
	public float speed = 250.0f;
	
	private Transform ts;
	private bool m_bStart;
	
	//---------------------------------------------------------
	void OnEnable()
	{
		ts = this.transform;
		m_bStart = true;
	}
	
	//---------------------------------------------------------
	void Start()
	{
	}
	
	//---------------------------------------------------------
	void Update ()
	{
		if (m_bStart)
		{
			ts.Rotate( new Vector3(0.0f, speed * Time.deltaTime, 0.0f) );
			// Each frame the local X angle is reset to 90 and Z to 0, leaving only the Y spin.
			Vector3 v = ts.localEulerAngles;
			v.x = 90;
			v.z = 0;
			ts.localEulerAngles = v;
		}
	}
}
