// Stand-in for the EasyTouch plug-in (EasyTouch, EasyJoystick, MovingJoystick): the mouse is the one finger; no touches unless the driver gives them.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The left mouse button stands in for the one finger. IsRectUnderTouchEx tests its position
/// against a rectangle. Each EasyJoystick turns a press inside its dynamic area or fixed zone into
/// an axis scaled by ZoneRadius and capped at length one, raises the static start, move, end and
/// touch-up events, and keeps its zone in EasyTouch's reservedAreas.
/// </summary>
public class EasyTouch : MonoBehaviour
{
	public static EasyTouch instance;

	static EasyTouch() { EngineHost.ResetStatics += () => instance = null; }

	public bool enable = true;
	public bool enabledNGuiMode = false;
	public LayerMask nGUILayers;
	public List<Camera> nGUICameras = new List<Camera>();
	public bool useBroadcastMessage = true;
	/// <summary>Screen areas (GUI coordinates: y from the top) kept for joysticks and buttons.</summary>
	public List<Rect> reservedAreas = new List<Rect>();

	void Awake() { instance = this; }

	void OnDestroy() { if (instance == this) instance = null; }

	/// <summary>Whether the finger (the held mouse button) is inside the rectangle; guiCoordinate: the rectangle's y runs from the top.</summary>
	public static bool IsRectUnderTouchEx(Rect rect, bool guiCoordinate)
	{
		if (instance == null || !instance.enable) return false;
		// Only the mouse counts here; the plug-in reads device touches.
		if (!Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0) && !Input.GetMouseButtonUp(0)) return false;
		Vector3 pos = Input.mousePosition;
		if (guiCoordinate) pos.y = Screen.height - pos.y;
		return rect.Contains(new Vector2(pos.x, pos.y));
	}
}

/// <summary>What a joystick event hands its handlers.</summary>
public class MovingJoystick
{
	public string joystickName;
	public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour
{
	public enum InteractionType { Direct, Include, EventNotification, DirectAndEvent }
	public enum DynamicArea { FullScreen, Left, Right, Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight }
	public enum JoystickAnchor { None, UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public delegate void JoystickMoveStartHandler(MovingJoystick move);
	public delegate void JoystickMoveHandler(MovingJoystick move);
	public delegate void JoystickMoveEndHandler(MovingJoystick move);
	public delegate void JoystickTouchUpHandler(MovingJoystick move);

	public static event JoystickMoveStartHandler On_JoystickMoveStart;
	public static event JoystickMoveHandler On_JoystickMove;
	public static event JoystickMoveEndHandler On_JoystickMoveEnd;
	public static event JoystickTouchUpHandler On_JoystickTouchUp;

	static EasyJoystick()
	{
		EngineHost.ResetStatics += () => { On_JoystickMoveStart = null; On_JoystickMove = null; On_JoystickMoveEnd = null; On_JoystickTouchUp = null; };
	}

	public bool enable = true;
	public bool DynamicJoystick = false;
	public InteractionType Interaction = InteractionType.Direct;
	public DynamicArea area = DynamicArea.FullScreen;
	public JoystickAnchor JoyAnchor = JoystickAnchor.LowerLeft;
	public Vector2 JoystickPositionOffset = Vector2.zero;
	public float ZoneRadius = 100f;
	public float TouchSize = 30f;
	public Color areaColor = Color.white;

	[System.NonSerialized] bool mTouched = false;
	[System.NonSerialized] bool mMoving = false;
	[System.NonSerialized] Vector2 mCenter;
	[System.NonSerialized] Vector2 mAxis;
	[System.NonSerialized] bool mReserved = false;
	[System.NonSerialized] Rect mReservedRect;

	/// <summary>The dynamic area in GUI coordinates (y from the top).</summary>
	Rect AreaRect()
	{
		float w = Screen.width, h = Screen.height;
		switch (area)
		{
			case DynamicArea.Left: return new Rect(0, 0, w / 2, h);
			case DynamicArea.Right: return new Rect(w / 2, 0, w / 2, h);
			case DynamicArea.Top: return new Rect(0, 0, w, h / 2);
			case DynamicArea.Bottom: return new Rect(0, h / 2, w, h / 2);
			case DynamicArea.TopLeft: return new Rect(0, 0, w / 2, h / 2);
			case DynamicArea.TopRight: return new Rect(w / 2, 0, w / 2, h / 2);
			case DynamicArea.BottomLeft: return new Rect(0, h / 2, w / 2, h / 2);
			case DynamicArea.BottomRight: return new Rect(w / 2, h / 2, w / 2, h / 2);
			default: return new Rect(0, 0, w, h);
		}
	}

	/// <summary>The fixed joystick's centre in screen coordinates (y from the bottom): the anchor plus the offset.</summary>
	Vector2 AnchorCenter()
	{
		float w = Screen.width, h = Screen.height;
		float x = ZoneRadius + JoystickPositionOffset.x, y = ZoneRadius - JoystickPositionOffset.y;
		switch (JoyAnchor)
		{
			case JoystickAnchor.UpperLeft: return new Vector2(x, h - y);
			case JoystickAnchor.UpperCenter: return new Vector2(w / 2 + JoystickPositionOffset.x, h - y);
			case JoystickAnchor.UpperRight: return new Vector2(w - x, h - y);
			case JoystickAnchor.MiddleLeft: return new Vector2(x, h / 2 - JoystickPositionOffset.y);
			case JoystickAnchor.MiddleCenter: return new Vector2(w / 2 + JoystickPositionOffset.x, h / 2 - JoystickPositionOffset.y);
			case JoystickAnchor.MiddleRight: return new Vector2(w - x, h / 2 - JoystickPositionOffset.y);
			case JoystickAnchor.LowerCenter: return new Vector2(w / 2 + JoystickPositionOffset.x, y);
			case JoystickAnchor.LowerRight: return new Vector2(w - x, y);
			default: return new Vector2(x, y);
		}
	}

	void Update()
	{
		UpdateReservedArea();
		if (!enable)
		{
			if (mTouched) Release();
			return;
		}
		Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		if (!mTouched && Input.GetMouseButtonDown(0))
		{
			Vector2 gui = new Vector2(mouse.x, Screen.height - mouse.y);
			if (DynamicJoystick)
			{
				if (!AreaRect().Contains(gui)) return;
				mCenter = mouse;
			}
			else
			{
				mCenter = AnchorCenter();
				if ((mouse - mCenter).magnitude > ZoneRadius) return;
			}
			mTouched = true;
			mAxis = Vector2.zero;
		}
		if (!mTouched) return;
		if (!Input.GetMouseButton(0))
		{
			Release();
			return;
		}
		Vector2 axis = (mouse - mCenter) / Mathf.Max(ZoneRadius, 1f);
		if (axis.magnitude > 1f) axis = axis.normalized;
		mAxis = axis;
		if (mAxis != Vector2.zero)
		{
			if (!mMoving)
			{
				mMoving = true;
				Send(On_JoystickMoveStart);
			}
			Send(On_JoystickMove);
		}
		else if (mMoving)
		{
			mMoving = false;
			Send(On_JoystickMoveEnd);
		}
	}

	void Release()
	{
		mTouched = false;
		mAxis = Vector2.zero;
		if (mMoving)
		{
			mMoving = false;
			Send(On_JoystickMoveEnd);
		}
		Send(On_JoystickTouchUp);
	}

	void Send(System.Delegate handler)
	{
		// Direct interaction does nothing in this stub; in the plug-in it drives the transforms
		// bound to the joystick's axes.
		if (handler == null || Interaction == InteractionType.Direct) return;
		MovingJoystick move = new MovingJoystick();
		move.joystickName = gameObject.name;
		move.joystickAxis = mAxis;
		handler.DynamicInvoke(move);
	}

	/// <summary>Keeps the joystick's area in EasyTouch's reserved areas while it is enabled.</summary>
	void UpdateReservedArea()
	{
		EasyTouch et = EasyTouch.instance;
		if (et == null) return;
		Rect r = DynamicJoystick ? AreaRect() : new Rect(AnchorCenter().x - ZoneRadius, Screen.height - AnchorCenter().y - ZoneRadius, ZoneRadius * 2f, ZoneRadius * 2f);
		if (mReserved && (!enable || r != mReservedRect)) { et.reservedAreas.Remove(mReservedRect); mReserved = false; }
		if (enable && !mReserved) { et.reservedAreas.Add(r); mReservedRect = r; mReserved = true; }
	}

	void OnDestroy()
	{
		if (mReserved && EasyTouch.instance != null) EasyTouch.instance.reservedAreas.Remove(mReservedRect);
	}
}
