// Stand-in for the FastBloom camera image effect: keeps its settings; nothing is rendered.
using UnityEngine;

public class FastBloom : MonoBehaviour
{
	public float threshhold = 0.25f;
	public float intensity = 0.75f;
	public float blurSize = 1.0f;
}
