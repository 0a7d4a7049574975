// Stand-in for NGUI's EventDelegate: a list-friendly wrapper of a parameterless callback.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { mCallback = call; }

	// As NGUI: a callback whose MonoBehaviour target was destroyed is not valid.
	public bool isValid
	{
		get
		{
			if (mCallback == null) return false;
			Object target = mCallback.Target as Object;
			if (!ReferenceEquals(target, null)) return target != null;
			return true;
		}
	}

	public bool Execute()
	{
		if (!isValid) return false;
		mCallback();
		return true;
	}

	public override bool Equals(object obj)
	{
		if (obj == null) return mCallback == null;
		if (obj is Callback) return System.Delegate.Equals(mCallback, obj);
		EventDelegate other = obj as EventDelegate;
		return other != null && System.Delegate.Equals(mCallback, other.mCallback);
	}

	public override int GetHashCode() { return mCallback != null ? mCallback.GetHashCode() : 0; }

	// Runs each delegate of the list; an exception in one is logged and the others still run (as NGUI).
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del != null)
			{
				try { del.Execute(); }
				catch (System.Exception ex) { Debug.Log("EventDelegate: " + ex); }
				if (i >= list.Count) break;
				if (list[i] != del) continue;
			}
			++i;
		}
	}

	public static void Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return;
		list.Clear();
		if (callback != null) list.Add(new EventDelegate(callback));
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		if (del != null) list.Add(del);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		for (int i = 0; i < list.Count; ++i)
			if (list[i] != null && list[i].Equals(callback)) return list[i];
		EventDelegate ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}
}
