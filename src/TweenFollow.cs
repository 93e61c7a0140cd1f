using UnityEngine;

/// <summary>
/// Moves an object from where it stood at Begin to a target object's position plus an offset; the
/// end point follows the target while it moves.
/// </summary>
public class TweenFollow : UITweener
{
	public Vector3 from;
	public GameObject target;
	public Vector3 offset;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		if (target == null)
			return;
		transform.position = Vector3.Lerp(from, target.transform.position + offset, factor);
	}

	public static TweenFollow Begin (GameObject go, float duration, GameObject target, Vector3 offset)
	{
		TweenFollow comp = UITweener.Begin<TweenFollow>(go, duration);
		comp.from = go.transform.position;
		comp.target = target;
		comp.offset = offset;
		return comp;
	}
}
