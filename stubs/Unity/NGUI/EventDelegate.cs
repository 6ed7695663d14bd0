// Stand-in for NGUI's EventDelegate: a callback kept as a target script and method name (so that Instantiate carries
// it over to the clone's script) or, when the target is not a script, as the delegate itself (lost on clone).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();
	public delegate void CallbackWithGO(GameObject go);

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] GameObject mGameObject;
	[SerializeField] bool mWithGameObject;

	[NonSerialized] Callback mCachedCallback;
	[NonSerialized] CallbackWithGO mCachedCallbackGO;

	public bool oneShot;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }
	public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

	public EventDelegate(CallbackWithGO call, GameObject go)
	{
		mWithGameObject = true;
		mGameObject = go;
		mCachedCallbackGO = call;
		if (call != null)
		{
			mTarget = call.Target as MonoBehaviour;
			mMethodName = call.Method.Name;
		}
	}

	public MonoBehaviour target
	{
		get { return mTarget; }
		set { mTarget = value; mCachedCallback = null; mCachedCallbackGO = null; }
	}

	public string methodName
	{
		get { return mMethodName; }
		set { mMethodName = value; mCachedCallback = null; mCachedCallbackGO = null; }
	}

	public bool isValid
	{
		get
		{
			if (mCachedCallback != null || mCachedCallbackGO != null) return true;
			return mTarget != null && !string.IsNullOrEmpty(mMethodName);
		}
	}

	public bool isEnabled
	{
		get
		{
			if (mCachedCallback != null || mCachedCallbackGO != null) return true;
			return mTarget != null && mTarget.enabled;
		}
	}

	void Set(Callback call)
	{
		mCachedCallback = call;
		mCachedCallbackGO = null;
		mWithGameObject = false;
		if (call == null) { mTarget = null; mMethodName = null; return; }
		mTarget = call.Target as MonoBehaviour;
		mMethodName = call.Method.Name;
	}

	public void Set(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
		mCachedCallback = null;
		mCachedCallbackGO = null;
		mWithGameObject = false;
	}

	// rebuilds the delegate from the target script and method name (after a clone)
	void Resolve()
	{
		if (mCachedCallback != null || mCachedCallbackGO != null || mTarget == null || string.IsNullOrEmpty(mMethodName)) return;
		for (Type t = mTarget.GetType(); t != null; t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (m.Name != mMethodName || m.ReturnType != typeof(void)) continue;
				ParameterInfo[] ps = m.GetParameters();
				// Only a void method with no parameters, or with one GameObject parameter, is
				// found here; NGUI's EventDelegate also calls methods that take parameters, with
				// values from its parameter list.
				if (!mWithGameObject && ps.Length == 0) { mCachedCallback = (Callback)Delegate.CreateDelegate(typeof(Callback), mTarget, m); return; }
				if (mWithGameObject && ps.Length == 1 && ps[0].ParameterType == typeof(GameObject)) { mCachedCallbackGO = (CallbackWithGO)Delegate.CreateDelegate(typeof(CallbackWithGO), mTarget, m); return; }
			}
		}
	}

	public bool Execute()
	{
		Resolve();
		if (mCachedCallbackGO != null)
		{
			if (mTarget == null && mCachedCallbackGO.Target is MonoBehaviour) return false;
			mCachedCallbackGO(mGameObject);
			return true;
		}
		if (mCachedCallback != null)
		{
			if ((object)mTarget != null && mTarget == null) return false;
			mCachedCallback();
			return true;
		}
		return false;
	}

	public void Clear()
	{
		mTarget = null;
		mMethodName = null;
		mGameObject = null;
		mCachedCallback = null;
		mCachedCallbackGO = null;
	}

	public override bool Equals(object obj)
	{
		if (obj == null) return !isValid;
		if (obj is Callback cb)
		{
			if (cb.Equals(mCachedCallback)) return true;
			MonoBehaviour mb = cb.Target as MonoBehaviour;
			return mb != null && mTarget == mb && mMethodName == cb.Method.Name;
		}
		if (obj is EventDelegate d) return ReferenceEquals(this, d) || (mTarget == d.mTarget && mMethodName == d.mMethodName && mTarget != null && Equals(mCachedCallback, d.mCachedCallback));
		return false;
	}

	public override int GetHashCode() { return mMethodName != null ? mMethodName.GetHashCode() : 0; }

	public override string ToString()
	{
		if (mTarget != null) return mTarget.GetType().Name + "/" + mMethodName;
		return mMethodName ?? "[delegate]";
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count;)
		{
			EventDelegate del = list[i];
			// Null entries are removed from the list here; NGUI skips them and leaves them in
			// place.
			if (del == null) { list.RemoveAt(i); continue; }
			try
			{
				del.Execute();
			}
			catch (Exception ex)
			{
				Debug.LogException(ex);
			}
			if (i >= list.Count) break;
			if (list[i] != del) continue;
			if (del.oneShot) { list.RemoveAt(i); continue; }
			i++;
		}
	}

	public static bool IsValid(List<EventDelegate> list)
	{
		if (list == null) return false;
		foreach (EventDelegate d in list)
			if (d != null && d.isValid) return true;
		return false;
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate d = new EventDelegate(callback);
		list.Clear();
		list.Add(d);
		return d;
	}

	public static void Set(List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list)
			if (d != null && d.Equals(callback)) return d;
		EventDelegate ed = new EventDelegate(callback);
		ed.oneShot = oneShot;
		list.Add(ed);
		return ed;
	}

	public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }

	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null) return;
		foreach (EventDelegate d in list)
			if (d != null && d.Equals(ev)) return;
		EventDelegate copy = new EventDelegate();
		copy.mTarget = ev.mTarget;
		copy.mMethodName = ev.mMethodName;
		copy.mGameObject = ev.mGameObject;
		copy.mWithGameObject = ev.mWithGameObject;
		copy.mCachedCallback = ev.mCachedCallback;
		copy.mCachedCallbackGO = ev.mCachedCallbackGO;
		copy.oneShot = oneShot;
		list.Add(copy);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; i++)
			if (list[i] != null && list[i].Equals(callback)) { list.RemoveAt(i); return true; }
		return false;
	}

	public static bool Remove(List<EventDelegate> list, EventDelegate ev)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; i++)
			if (list[i] != null && list[i].Equals(ev)) { list.RemoveAt(i); return true; }
		return false;
	}
}
