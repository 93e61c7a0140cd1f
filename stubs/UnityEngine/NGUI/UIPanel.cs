// Stand-in for NGUI's UIPanel and UIRoot: panel depth, alpha and clip offset are kept; the root scales itself to the screen as NGUI's pixel-perfect root does.
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] int mDepth = 0;
	[SerializeField] float mAlpha = 1f;
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public int depth { get { return mDepth; } set { mDepth = value; } }

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	/// <summary>Offset of the clipped area; a scroll moves the panel one way and this the other.</summary>
	public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
}

public class UIRoot : MonoBehaviour
{
	public int minimumHeight = 320;
	public int maximumHeight = 1536;

	/// <summary>Screen height the UI is laid out for (pixel-perfect: the screen's, within the limits).</summary>
	public int activeHeight { get { return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight); } }

	void Update()
	{
		float size = 2f / activeHeight;
		Vector3 ls = transform.localScale;
		if (ls.x != size || ls.y != size || ls.z != size) transform.localScale = new Vector3(size, size, size);
	}
}
