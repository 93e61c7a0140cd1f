using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The game's additions to NGUI's tweens: BeginAlone starts a tween that is alone in its group on
/// the object (a tween of that type and group is reused, others are left running), and
/// mUpdateStly records whether a tween is meant to step in Update or in FixedUpdate.
/// </summary>
public static class UITweenerEx
{
	private static ConditionalWeakTable<UITweener, object> g_tableUpdateStly = new ConditionalWeakTable<UITweener, object>();

	extension(UITweener tweener)
	{
		public eUITweenerUpdateStly mUpdateStly
		{
			get
			{
				object stly;
				return g_tableUpdateStly.TryGetValue(tweener, out stly) ? (eUITweenerUpdateStly)stly : eUITweenerUpdateStly.OnUpdate;
			}
			set { g_tableUpdateStly.AddOrUpdate(tweener, value); }
		}

		public static T BeginAlone<T>(GameObject go, float duration, int nGroupID) where T : UITweener
		{
			T comp = null;
			T[] comps = go.GetComponents<T>();
			for (int i = 0; i < comps.Length; ++i)
			{
				if (comps[i] != null && comps[i].tweenGroup == nGroupID)
				{
					comp = comps[i];
					break;
				}
			}
			if (comp == null)
			{
				comp = go.AddComponent<T>();
				comp.tweenGroup = nGroupID;
			}
			comp.duration = duration;
			comp.style = UITweener.Style.Once;
			comp.onFinished.Clear();
			comp.tweenFactor = 0f;
			comp.enabled = true;
			return comp;
		}
	}

	extension(TweenPosition)
	{
		public static TweenPosition BeginAlone(GameObject go, float duration, Vector3 pos, int nGroupID)
		{
			TweenPosition comp = UITweener.BeginAlone<TweenPosition>(go, duration, nGroupID);
			comp.from = comp.value;
			comp.to = pos;
			return comp;
		}
	}
}
