// Stand-in for NGUI's UIScrollView, SpringPanel and UICenterOnChild: the scrolled panel moves (scroll momentum, springs, centring on a child) and its clip offset follows; nothing is drawn.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

	public Movement movement = Movement.Horizontal;
	public Vector2 customMovement = new Vector2(1f, 0f);
	public bool disableDragIfFits = false;
	public float scrollWheelFactor = 0.25f;

	[System.NonSerialized] UIPanel mPanel;
	[System.NonSerialized] float mScroll = 0f;
	[System.NonSerialized] Vector3 mMomentum = Vector3.zero;

	public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }

	public bool canMoveHorizontally
	{
		get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); }
	}

	public bool canMoveVertically
	{
		get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); }
	}

	/// <summary>Whether the content is larger than the view (the screen: panels here clip nothing) along a scroll direction.</summary>
	protected virtual bool shouldMove
	{
		get
		{
			if (!disableDragIfFits) return true;
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform);
			if (canMoveHorizontally && b.size.x > Screen.width) return true;
			if (canMoveVertically && b.size.y > Screen.height) return true;
			return false;
		}
	}

	/// <summary>Moves the panel back to where its clipped area started (clip offset zero) and stops any motion.</summary>
	public void ResetPosition()
	{
		if (!NGUITools.GetActive(gameObject) || panel == null) return;
		DisableSpring();
		mScroll = 0f;
		mMomentum = Vector3.zero;
		Vector2 co = panel.clipOffset;
		MoveRelative(new Vector3(co.x, co.y, 0f));
	}

	/// <summary>Scroll-wheel input: adds to the scroll that the next frames turn into motion.</summary>
	public void Scroll(float delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && scrollWheelFactor != 0f)
		{
			DisableSpring();
			if (Mathf.Sign(mScroll) != Mathf.Sign(delta)) mScroll *= 0.5f;
			mScroll += delta * scrollWheelFactor;
		}
	}

	void DisableSpring()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	/// <summary>Moves the panel by a local offset; the clip offset moves the other way.</summary>
	internal void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		if (panel != null)
		{
			Vector2 co = panel.clipOffset;
			co.x -= relative.x;
			co.y -= relative.y;
			panel.clipOffset = co;
		}
	}

	void MoveAbsolute(Vector3 absolute)
	{
		Vector3 a = transform.InverseTransformPoint(absolute);
		Vector3 b = transform.InverseTransformPoint(Vector3.zero);
		MoveRelative(a - b);
	}

	void LateUpdate()
	{
		float delta = Time.unscaledDeltaTime;
		if (mScroll != 0f)
		{
			Vector3 offset = Vector3.zero;
			if (movement == Movement.Horizontal) offset = new Vector3(mScroll * 0.05f, 0f, 0f);
			else if (movement == Movement.Vertical) offset = new Vector3(0f, mScroll * 0.05f, 0f);
			else if (movement == Movement.Unrestricted) offset = new Vector3(mScroll * 0.05f, mScroll * 0.05f, 0f);
			else offset = new Vector3(mScroll * customMovement.x * 0.05f, mScroll * customMovement.y * 0.05f, 0f);
			mMomentum -= transform.TransformDirection(offset);
			mScroll = NGUIMath.SpringLerp(mScroll, 0f, 20f, delta);
		}
		if (mMomentum.magnitude > 0.0001f) MoveAbsolute(NGUIMath.SpringDampen(ref mMomentum, 9f, delta));
		else mMomentum = Vector3.zero;
	}
}

public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	[System.NonSerialized] UIPanel mPanel;

	void Update()
	{
		if (mPanel == null) mPanel = GetComponent<UIPanel>();
		Transform t = transform;
		Vector3 before = t.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, Time.unscaledDeltaTime);
		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
		}
		t.localPosition = after;
		if (mPanel != null)
		{
			Vector3 offset = after - before;
			Vector2 co = mPanel.clipOffset;
			co.x -= offset.x;
			co.y -= offset.y;
			mPanel.clipOffset = co;
		}
	}

	/// <summary>Springs the panel on the object toward the local position.</summary>
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;

	[System.NonSerialized] UIScrollView mScrollView;

	bool FindScrollView()
	{
		if (mScrollView == null) mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		return mScrollView != null && mScrollView.panel != null;
	}

	/// <summary>Centre of the panel's clipped area, in world space.</summary>
	Vector3 PanelCenter()
	{
		Vector2 co = mScrollView.panel.clipOffset;
		return mScrollView.panel.cachedTransform.TransformPoint(new Vector3(co.x, co.y, 0f));
	}

	/// <summary>Centres the active child nearest to the panel's centre.</summary>
	public void Recenter()
	{
		if (!FindScrollView()) return;
		Vector3 center = PanelCenter();
		float min = float.MaxValue;
		Transform closest = null;
		Transform trans = transform;
		for (int i = 0; i < trans.childCount; ++i)
		{
			Transform t = trans.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			float sqr = (t.position - center).sqrMagnitude;
			if (sqr < min) { min = sqr; closest = t; }
		}
		CenterOn(closest, center);
	}

	/// <summary>Springs the scroll view's panel so the target sits at the panel's centre (on the axes it scrolls).</summary>
	public void CenterOn(Transform target)
	{
		if (FindScrollView()) CenterOn(target, PanelCenter());
	}

	void CenterOn(Transform target, Vector3 panelCenter)
	{
		if (target == null) return;
		Transform panelTrans = mScrollView.panel.cachedTransform;
		Vector3 cp = panelTrans.InverseTransformPoint(target.position);
		Vector3 cc = panelTrans.InverseTransformPoint(panelCenter);
		Vector3 localOffset = cp - cc;
		if (!mScrollView.canMoveHorizontally) localOffset.x = 0f;
		if (!mScrollView.canMoveVertically) localOffset.y = 0f;
		localOffset.z = 0f;
		SpringPanel.Begin(mScrollView.panel.cachedGameObject, panelTrans.localPosition - localOffset, springStrength);
	}
}
