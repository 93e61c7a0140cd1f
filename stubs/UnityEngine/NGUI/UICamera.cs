// Stand-in for NGUI's UICamera: the UI event camera; keeps the hovered object (found by raycasting the mouse position against colliders) and sends event messages.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static readonly List<UICamera> list = new List<UICamera>();

	/// <summary>The object under the mouse (or the last one a Raycast hit).</summary>
	public static GameObject hoveredObject;

	/// <summary>Camera of the UICamera that did the last raycast.</summary>
	public static Camera currentCamera = null;

	public LayerMask eventReceiverMask = -1;
	public bool useMouse = true;

	[System.NonSerialized] Camera mCam;

	static bool mNotifying = false;

	static UICamera() { EngineHost.ResetStatics += () => { list.Clear(); hoveredObject = null; currentCamera = null; mNotifying = false; }; }

	public Camera cachedCamera { get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; } }

	/// <summary>The first enabled, active UI camera (the deepest camera first).</summary>
	static UICamera eventHandler
	{
		get
		{
			for (int i = 0; i < list.Count; ++i)
			{
				UICamera cam = list[i];
				if (cam == null || !cam.enabled || !NGUITools.GetActive(cam.gameObject)) continue;
				return cam;
			}
			return null;
		}
	}

	public static Camera mainCamera { get { UICamera handler = eventHandler; return handler != null ? handler.cachedCamera : null; } }

	void Awake()
	{
		list.Add(this);
		list.Sort((a, b) =>
		{
			float da = a.cachedCamera != null ? a.cachedCamera.depth : 0f;
			float db = b.cachedCamera != null ? b.cachedCamera.depth : 0f;
			return db.CompareTo(da);
		});
	}

	void OnDestroy() { list.Remove(this); }

	void Update()
	{
		if (useMouse && eventHandler == this && !Raycast(Input.mousePosition)) hoveredObject = null;
	}

	/// <summary>Casts a ray from each UI camera through the screen point; true (and hoveredObject set) when a collider on the event layers is hit.</summary>
	public static bool Raycast(Vector3 inPos)
	{
		for (int i = 0; i < list.Count; ++i)
		{
			UICamera cam = list[i];
			if (cam == null || !cam.enabled || !NGUITools.GetActive(cam.gameObject)) continue;
			Camera c = cam.cachedCamera;
			if (c == null) continue;
			currentCamera = c;
			Vector3 pos = c.ScreenToViewportPoint(inPos);
			if (float.IsNaN(pos.x) || float.IsNaN(pos.y)) continue;
			if (pos.x < 0f || pos.x > 1f || pos.y < 0f || pos.y > 1f) continue;
			Ray ray = c.ScreenPointToRay(inPos);
			int mask = c.cullingMask & (int)cam.eventReceiverMask;
			float dist = c.farClipPlane - c.nearClipPlane;
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, dist, mask))
			{
				hoveredObject = hit.collider.gameObject;
				return true;
			}
		}
		return false;
	}

	/// <summary>Sends the event message to the object if it is active (not while another notification is being sent).</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (mNotifying) return;
		mNotifying = true;
		if (NGUITools.GetActive(go)) go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		mNotifying = false;
	}
}
