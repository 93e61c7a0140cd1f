// Stand-in for NGUI's UIRect, UIWidget and UIBasicSprite: widget state (colour, alpha, depth, size, pivot) kept; nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	[System.NonSerialized] GameObject mGo;
	[System.NonSerialized] Transform mTrans;

	public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }
	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public Color color { get { return mColor; } set { mColor = value; } }

	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }

	public int depth { get { return mDepth; } set { mDepth = value; } }

	public int width { get { return mWidth; } set { mWidth = value < 2 ? 2 : value; } }

	public int height { get { return mHeight; } set { mHeight = value < 2 ? 2 : value; } }

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	/// <summary>Changing the pivot keeps the widget's rectangle where it is on screen, as NGUI does: the transform moves.</summary>
	public Pivot pivot
	{
		get { return mPivot; }
		set
		{
			if (mPivot == value) return;
			Vector3 before = cachedTransform.TransformPoint(localCorners[0]);
			mPivot = value;
			Vector3 after = cachedTransform.TransformPoint(localCorners[0]);
			Transform t = cachedTransform;
			float z = t.localPosition.z;
			Vector3 pos = t.position;
			pos.x += before.x - after.x;
			pos.y += before.y - after.y;
			t.position = pos;
			pos = t.localPosition;
			pos.x = Mathf.Round(pos.x);
			pos.y = Mathf.Round(pos.y);
			pos.z = z;
			t.localPosition = pos;
		}
	}

	/// <summary>The rectangle's corners in local space: bottom-left, top-left, top-right, bottom-right.</summary>
	internal Vector3[] localCorners
	{
		get
		{
			Vector2 po = NGUIMath.GetPivotOffset(mPivot);
			float x0 = -po.x * mWidth;
			float y0 = -po.y * mHeight;
			float x1 = x0 + mWidth;
			float y1 = y0 + mHeight;
			return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	/// <summary>Rounds the position to whole pixels and the scale to one, as NGUI's base widget does.</summary>
	public virtual void MakePixelPerfect()
	{
		Transform t = cachedTransform;
		Vector3 pos = t.localPosition;
		pos.z = Mathf.Round(pos.z);
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		t.localPosition = pos;
		Vector3 ls = t.localScale;
		t.localScale = new Vector3(Mathf.Sign(ls.x), Mathf.Sign(ls.y), 1f);
	}
}

public abstract class UIBasicSprite : UIWidget
{
	[SerializeField] protected float mFillAmount = 1.0f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}
