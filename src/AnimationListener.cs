using UnityEngine;

/// <summary>
/// Calls back once when the named clip of the object's Animation has played to its end. A clip
/// still queued behind another is waited for.
/// </summary>
public class AnimationListener : MonoBehaviour
{
	public delegate void AnimationEnd();

	private string m_strClip = string.Empty;
	private AnimationEnd m_callBack = null;
	private bool m_bStarted = false;

	public static AnimationListener Begin(GameObject go, string strClip, AnimationEnd callBack)
	{
		if (go == null)
			return null;
		AnimationListener listener = go.GetComponent<AnimationListener>();
		if (listener == null)
		{
			listener = go.AddComponent<AnimationListener>();
		}
		listener.m_strClip = strClip;
		listener.m_callBack = callBack;
		listener.m_bStarted = false;
		listener.enabled = true;
		return listener;
	}

	void Update()
	{
		Animation anim = GetComponent<Animation>();
		if (anim != null && anim.IsPlaying(m_strClip))
		{
			m_bStarted = true;
			return;
		}
		if (!m_bStarted && anim != null && anim.isPlaying)
			return;
		enabled = false;
		AnimationEnd callBack = m_callBack;
		m_callBack = null;
		if (callBack != null)
		{
			callBack();
		}
	}
}
