// Stand-in for UnityEngine.Object: the base of engine objects, with Unity's "destroyed equals null" comparison,
// Instantiate (deep clone of a GameObject tree) and Destroy (at the end of the frame).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextInstanceId = 1;

		internal int m_InstanceID;
		internal bool m_Destroyed;
		string m_Name = "";

		public Object()
		{
			m_InstanceID = s_NextInstanceId++;
		}

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public HideFlags hideFlags { get; set; }

		public int GetInstanceID() { return m_InstanceID; }

		internal static bool IsAlive(Object o) { return (object)o != null && !o.m_Destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null, yNull = (object)y == null;
			if (xNull && yNull) return true;
			if (yNull) return x.m_Destroyed;
			if (xNull) return y.m_Destroyed;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return IsAlive(exists); }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null && !(other is Object)) return false;
			return this == o;
		}

		public override int GetHashCode() { return m_InstanceID; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// shallow copy with a new id, for the clone of an object that is not part of a GameObject tree
		internal Object CloneShallow()
		{
			Object o = (Object)MemberwiseClone();
			o.m_InstanceID = s_NextInstanceId++;
			return o;
		}

		// ---- Instantiate ----

		public static Object Instantiate(Object original) { return EngineLoop.CloneObject(original, null, false, null, null); }
		public static Object Instantiate(Object original, Transform parent) { return EngineLoop.CloneObject(original, parent, false, null, null); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return EngineLoop.CloneObject(original, parent, instantiateInWorldSpace, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return EngineLoop.CloneObject(original, null, true, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return EngineLoop.CloneObject(original, parent, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)EngineLoop.CloneObject(original, null, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)EngineLoop.CloneObject(original, parent, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)EngineLoop.CloneObject(original, parent, worldPositionStays, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)EngineLoop.CloneObject(original, null, true, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)EngineLoop.CloneObject(original, parent, true, position, rotation); }

		// ---- Destroy ----

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (!IsAlive(obj)) return;
			EngineLoop.ScheduleDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		/// <summary>
		/// allowDestroyingAssets is ignored, unlike Unity, which refuses to destroy an asset unless
		/// it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (!IsAlive(obj)) return;
			EngineLoop.DestroyNow(obj);
		}
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
		/// <summary>
		/// Does nothing here, unlike Unity, which keeps the object alive across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		// ---- Find ----

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (Object o in EngineLoop.FindObjectsOfType(typeof(T)))
				return (T)o;
			return null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<Object> found = EngineLoop.FindObjectsOfType(typeof(T));
			T[] result = new T[found.Count];
			for (int i = 0; i < found.Count; i++) result[i] = (T)found[i];
			return result;
		}
		public static Object FindObjectOfType(Type type)
		{
			List<Object> found = EngineLoop.FindObjectsOfType(type);
			return found.Count > 0 ? found[0] : null;
		}
		public static Object[] FindObjectsOfType(Type type) { return EngineLoop.FindObjectsOfType(type).ToArray(); }
	}
}
