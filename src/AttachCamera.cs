using UnityEngine;

/// <summary>
/// Keeps the 3D camera root at its target's position plus an offset; mStly.x holds the eAttachStly,
/// and the root follows only in Ordinary.
/// </summary>
public class AttachCamera : MonoBehaviour
{
	public Transform target = null;
	public Vector3 offset = Vector3.zero;
	public Vector2 mStly = Vector2.zero;

	void LateUpdate()
	{
		if (target == null || (byte)mStly.x != (byte)eAttachStly.Ordinary)
			return;
		transform.position = target.position + offset;
	}
}
