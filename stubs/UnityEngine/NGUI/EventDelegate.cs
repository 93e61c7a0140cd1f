// Stand-in for NGUI's EventDelegate: a callback (a delegate, or a method found by name on a MonoBehaviour) kept in lists and run by Execute.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A callback is kept as a delegate or as a target and method name; Get resolves the name lazily,
/// searching the target's type and then its base types for a parameterless void method, caches it
/// and logs an error if none is found. The list Execute copes with callbacks that edit the list,
/// and both Add overloads skip one already equal to a listed entry.
/// </summary>
[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	public bool oneShot = false;

	[NonSerialized] Callback mCachedCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }
	public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

	public string methodName { get { return mMethodName; } }

	void Set(Callback call)
	{
		if (call == null) { mTarget = null; mMethodName = null; mCachedCallback = null; return; }
		mTarget = call.Target as MonoBehaviour;
		mMethodName = call.Method.Name;
		mCachedCallback = call;
	}

	void Set(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
		mCachedCallback = null;
	}

	Callback Get()
	{
		if (mCachedCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName))
		{
			for (Type t = mTarget.GetType(); t != null && mCachedCallback == null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null && m.ReturnType == typeof(void)) mCachedCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, m);
			}
			if (mCachedCallback == null) Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
		}
		return mCachedCallback;
	}

	/// <summary>Runs the callback; false when there is none to run.</summary>
	public bool Execute()
	{
		Callback call = Get();
		if (call == null) return false;
		call();
		return true;
	}

	public override bool Equals(object obj)
	{
		if (obj == null) return mCachedCallback == null && mTarget == null;
		if (obj is Callback callback)
		{
			if (callback.Equals(mCachedCallback)) return true;
			return mTarget == (callback.Target as MonoBehaviour) && string.Equals(mMethodName, callback.Method.Name);
		}
		if (obj is EventDelegate del) return mTarget == del.mTarget && string.Equals(mMethodName, del.mMethodName) && Equals(mCachedCallback, del.mCachedCallback);
		return false;
	}

	public override int GetHashCode() { return mMethodName != null ? mMethodName.GetHashCode() : 0; }

	/// <summary>Runs every delegate of the list in order; one-shot delegates are removed after they ran.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del != null)
			{
				del.Execute();
				if (i >= list.Count) break;
				if (list[i] != del) continue;
				if (del.oneShot) { list.RemoveAt(i); continue; }
			}
			++i;
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.Equals(callback)) return del;
		}
		EventDelegate ed = new EventDelegate(callback);
		ed.oneShot = oneShot;
		list.Add(ed);
		return ed;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null || ev == null) return;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.Equals(ev)) return;
		}
		EventDelegate copy = new EventDelegate();
		copy.mTarget = ev.mTarget;
		copy.mMethodName = ev.mMethodName;
		copy.mCachedCallback = ev.mCachedCallback;
		copy.oneShot = oneShot;
		list.Add(copy);
	}

	public static void Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return;
		list.Clear();
		if (callback != null) list.Add(new EventDelegate(callback));
	}
}
