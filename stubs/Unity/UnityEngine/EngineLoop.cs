// Stand-in helper (no Unity type): the engine's frame loop that the Player drives. Tick(deltaTime) runs, for the active
// GameObjects' enabled MonoBehaviours, Start (before the first Update), Update, the coroutines, LateUpdate, the
// end-of-frame coroutines, then destroys what Destroy marked. It also keeps the scene's root GameObjects, calls
// Awake/OnEnable/OnDisable/OnDestroy as objects are added, (de)activated and destroyed, sends messages by reflection
// (private methods found by name, as the engine does), and clones GameObject trees for Object.Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class EngineLoop
	{
		static readonly List<GameObject> s_Roots = new List<GameObject>();
		static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
		static bool s_InEndOfFrame;

		sealed class InvokeEntry
		{
			public MonoBehaviour Owner;
			public string Method;
			public float Time;
			public float Rate;
		}

		// ---- scene ----

		/// <summary>The scene's root GameObjects, in creation order.</summary>
		public static IList<GameObject> Roots { get { return s_Roots.AsReadOnly(); } }

		/// <summary>Makes a GameObject that belongs to a loaded asset (a prefab): not in the scene, so its components
		/// get no Awake/OnEnable until it is instantiated. Give a parent to build the asset's tree.</summary>
		public static GameObject CreateAsset(string name, Transform parent = null)
		{
			GameObject go = new GameObject(name, true);
			go.m_IsAsset = true;
			if (parent != null) go.transform.AttachTo(parent, -1);
			return go;
		}

		internal static void AddRoot(GameObject go)
		{
			if (!s_Roots.Contains(go)) s_Roots.Add(go);
		}

		internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }

		internal static int RootIndex(GameObject go) { return s_Roots.IndexOf(go); }

		internal static void Register(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null) s_Behaviours.Add(b);
		}

		// ---- frame ----

		/// <summary>Runs one frame of deltaTime seconds (unscaled).</summary>
		public static void Tick(float deltaTime)
		{
			// This stub sends no FixedUpdate, OnGUI or render callbacks in a frame, while Unity's
			// player loop sends them.
			Time.Advance(deltaTime);
			Behaviour[] all = s_Behaviours.ToArray();
			foreach (Behaviour b in all)
			{
				if (b.m_Destroyed || b.m_Started || !b.isActiveAndEnabled) continue;
				b.m_Started = true;
				if (!b.TakesFirstMessage("Start")) continue;
				object r = CallMessage(b, "Start", null, false);
				IEnumerator routine = r as IEnumerator;
				if (routine != null && b is MonoBehaviour mb) StartCoroutine(mb, routine, "Start");
			}
			foreach (Behaviour b in all)
				if (!b.m_Destroyed && b.m_Started && b.isActiveAndEnabled) CallMessage(b, "Update", null, false);
			RunInvokes();
			RunCoroutines(false);
			foreach (Behaviour b in all)
				if (!b.m_Destroyed && b.m_Started && b.isActiveAndEnabled) CallMessage(b, "LateUpdate", null, false);
			s_InEndOfFrame = true;
			RunCoroutines(true);
			s_InEndOfFrame = false;
			RunDestroys();
			s_Behaviours.RemoveAll(x => x.m_Destroyed);
		}

		// ---- life cycle ----

		// Awake / OnEnable / OnDisable for one behaviour, after its enabled flag or its GameObject's activity changed
		internal static void RefreshState(Behaviour b)
		{
			if (b.m_Destroyed || b.m_GameObject == null) return;
			bool goActive = b.m_GameObject.activeInHierarchy;
			if (goActive && !b.m_Awoken)
			{
				b.m_Awoken = true;
				CallMessage(b, "Awake", null, false);
				if (b.m_Destroyed) return;
				goActive = b.m_GameObject.activeInHierarchy;
			}
			bool should = goActive && b.m_Enabled;
			if (should && !b.m_OnEnabled)
			{
				b.m_OnEnabled = true;
				bool first = !b.m_FirstEnableDone;
				b.m_FirstEnableDone = true;
				if (!first || b.TakesFirstMessage("OnEnable")) CallMessage(b, "OnEnable", null, false);
			}
			else if (!should && b.m_OnEnabled)
			{
				b.m_OnEnabled = false;
				CallMessage(b, "OnDisable", null, false);
			}
			if (!goActive && b is MonoBehaviour mb) StopAllCoroutines(mb);
		}

		/// <summary>Not Unity's: the engine side's adapter of hot-fix components hands on Awake when the component is
		/// initialised (ComponentBase.ProcessInit), also below a hidden parent; the engine then does not call it again.</summary>
		public static void DeliverAwake(Behaviour b)
		{
			if (b.m_Destroyed || b.m_Awoken) return;
			b.m_Awoken = true;
			CallMessage(b, "Awake", null, false);
		}

		// after a GameObject was (de)activated or moved: refresh every behaviour below it
		internal static void RefreshTree(GameObject go)
		{
			if (go.m_Destroyed) return;
			foreach (Component c in go.m_Components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null) RefreshState(b);
			}
			Transform t = go.transform;
			foreach (Transform child in t.m_Children.ToArray())
				if (child.m_Parent == t) RefreshTree(child.gameObject);
		}

		// ---- messages ----

		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		// the named instance methods, the most derived declaration first, public or not
		static MethodInfo[] FindMethods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!s_Methods.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo[]>();
				s_Methods[type] = byName;
			}
			MethodInfo[] found;
			if (byName.TryGetValue(name, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
				if (list.Count > 0) break;
			}
			found = list.ToArray();
			byName[name] = found;
			return found;
		}

		static MethodInfo PickMethod(MethodInfo[] methods, object arg, bool hasArg)
		{
			MethodInfo noArg = null;
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) { if (noArg == null) noArg = m; continue; }
				if (!hasArg) continue;
				Type pt = ps[0].ParameterType;
				if (arg == null ? !pt.IsValueType : pt.IsInstanceOfType(arg)) return m;
			}
			return noArg;
		}

		static bool TryCall(Component target, string name, object arg, bool hasArg, out object result)
		{
			result = null;
			MethodInfo m = PickMethod(FindMethods(target.GetType(), name), arg, hasArg);
			if (m == null) return false;
			try
			{
				result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			return true;
		}

		/// <summary>Calls the named method (any visibility) on a component, as the engine calls its messages; returns what it returned.</summary>
		public static object CallMessage(Component target, string methodName, object value, bool hasValue)
		{
			object result;
			TryCall(target, methodName, value, hasValue, out result);
			return result;
		}

		// SendMessage: the named method on every script of the GameObject
		internal static bool SendMessageTo(GameObject go, string methodName, object value, bool hasValue)
		{
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Destroyed || !(c is MonoBehaviour)) continue;
				object ignored;
				received |= TryCall(c, methodName, value, hasValue, out ignored);
			}
			return received;
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Routine = routine;
			co.m_MethodName = methodName;
			co.m_Stack.Push(routine);
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			while (!co.m_Finished)
			{
				if (co.m_Stack.Count == 0) { co.m_Finished = true; return; }
				IEnumerator top = co.m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					co.m_Finished = true;
					return;
				}
				if (co.m_Finished) return;
				if (!moved) { co.m_Stack.Pop(); continue; }
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null && !(y is CustomYieldInstruction)) { co.m_Stack.Push(nested); continue; }
				co.m_Waiting = y;
				co.m_EndOfFrame = y is WaitForEndOfFrame;
				co.m_ReadyFrame = co.m_EndOfFrame && !s_InEndOfFrame ? Time.frameCount : Time.frameCount + 1;
				WaitForSeconds ws = y as WaitForSeconds;
				if (ws != null) co.m_ResumeTime = Time.time + ws.m_Seconds;
				return;
			}
		}

		static bool Ready(Coroutine co)
		{
			if (Time.frameCount < co.m_ReadyFrame) return false;
			object y = co.m_Waiting;
			if (y is WaitForSeconds) return Time.time >= co.m_ResumeTime;
			if (y is CustomYieldInstruction cy) return !cy.keepWaiting;
			if (y is Coroutine other) return other.m_Finished;
			if (y is AsyncOperation op) return op.isDone;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Finished) continue;
				if (!Object.IsAlive(co.m_Owner)) { co.m_Finished = true; continue; }
				if (co.m_EndOfFrame != endOfFrame || !Ready(co)) continue;
				Step(co);
			}
			s_Coroutines.RemoveAll(c => c.m_Finished);
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, Coroutine coroutine, string methodName)
		{
			foreach (Coroutine co in s_Coroutines)
			{
				if (co.m_Owner != owner) continue;
				if ((routine != null && co.m_Routine == routine) || (coroutine != null && co == coroutine) || (methodName != null && co.m_MethodName == methodName))
					co.m_Finished = true;
			}
		}

		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_Coroutines)
				if ((object)co.m_Owner == owner) co.m_Finished = true;
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			s_Invokes.Add(new InvokeEntry { Owner = owner, Method = method, Time = Time.time + delay, Rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			s_Invokes.RemoveAll(e => (object)e.Owner == owner && (method == null || e.Method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return s_Invokes.Exists(e => (object)e.Owner == owner && (method == null || e.Method == method));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (!s_Invokes.Contains(e)) continue;
				if (!Object.IsAlive(e.Owner)) { s_Invokes.Remove(e); continue; }
				if (Time.time < e.Time) continue;
				if (e.Rate < 0f) s_Invokes.Remove(e);
				else e.Time = Math.Max(e.Time + e.Rate, Time.time + 1E-6f);
				CallMessage(e.Owner, e.Method, null, false);
			}
		}

		// ---- destroy ----

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void RunDestroys()
		{
			if (s_PendingDestroy.Count == 0) return;
			List<KeyValuePair<Object, float>> due = s_PendingDestroy.FindAll(p => p.Value <= Time.time);
			s_PendingDestroy.RemoveAll(p => p.Value <= Time.time);
			foreach (KeyValuePair<Object, float> p in due)
				if (Object.IsAlive(p.Key)) DestroyNow(p.Key);
		}

		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null) { DestroyGameObject(go); return; }
			Component c = obj as Component;
			if (c != null)
			{
				if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
				DestroyComponent(c);
				c.m_GameObject.m_Components.Remove(c);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void DestroyComponent(Component c, bool markDestroyed = true)
		{
			Behaviour b = c as Behaviour;
			if (b != null)
			{
				if (b.m_OnEnabled) { b.m_OnEnabled = false; CallMessage(b, "OnDisable", null, false); }
				if (b.m_Awoken) CallMessage(b, "OnDestroy", null, false);
				if (b is MonoBehaviour mb) { StopAllCoroutines(mb); CancelInvoke(mb, null); }
			}
			if (markDestroyed) c.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.m_Destroyed) return;
			List<GameObject> tree = new List<GameObject>();
			CollectTree(go, tree);
			foreach (GameObject g in tree)
				foreach (Component c in g.m_Components.ToArray())
					if (c is Behaviour b && b.m_OnEnabled) { b.m_OnEnabled = false; CallMessage(b, "OnDisable", null, false); }
			// as in Unity, an OnDestroy still finds the other components of the objects going away
			List<Component> going = new List<Component>();
			foreach (GameObject g in tree)
				foreach (Component c in g.m_Components.ToArray())
					if (!c.m_Destroyed) { DestroyComponent(c, false); going.Add(c); }
			foreach (Component c in going) c.m_Destroyed = true;
			Transform t = go.transform;
			if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
			else s_Roots.Remove(go);
			foreach (GameObject g in tree) g.m_Destroyed = true;
		}

		static void CollectTree(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform c in go.transform.m_Children) CollectTree(c.gameObject, into);
		}

		// ---- find ----

		internal static GameObject FindGameObject(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.Trim('/').Split(new[] { '/' }, 2);
			foreach (GameObject root in s_Roots.ToArray())
			{
				GameObject found = FindIn(root, parts[0], parts.Length > 1 ? parts[1] : null, fromRoot);
				if (found != null) return found;
			}
			return null;
		}

		static GameObject FindIn(GameObject go, string first, string rest, bool rootOnly)
		{
			if (!go.activeInHierarchy) return null;
			if (go.name == first)
			{
				if (rest == null) return go;
				Transform t = go.transform.Find(rest);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			if (rootOnly) return null;
			foreach (Transform c in go.transform.m_Children.ToArray())
			{
				GameObject found = FindIn(c.gameObject, first, rest, false);
				if (found != null) return found;
			}
			return null;
		}

		internal static List<Object> FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject root in s_Roots.ToArray()) Collect(root, type, found);
			return found;
		}

		static void Collect(GameObject go, Type type, List<Object> into)
		{
			if (!go.activeInHierarchy) return;
			if (type.IsInstanceOfType(go)) into.Add(go);
			foreach (Component c in go.m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) into.Add(c);
			foreach (Transform c in go.transform.m_Children) Collect(c.gameObject, type, into);
		}

		// ---- Instantiate ----

		internal static Object CloneObject(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
		{
			if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject;
			Component srcComponent = original as Component;
			if (srcRoot == null && srcComponent != null) srcRoot = srcComponent.gameObject;
			if (srcRoot == null)
			{
				Object copy = original.CloneShallow();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(srcRoot, map);
			foreach (KeyValuePair<Object, Object> p in new List<KeyValuePair<Object, Object>>(map))
				if (p.Key is Component sc && !(sc is Transform)) CopyComponent(sc, (Component)p.Value, map);
			clone.name = srcRoot.name + "(Clone)";
			Transform ct = clone.transform;
			ct.AttachTo(parent, -1);
			if (position.HasValue)
			{
				ct.position = position.Value;
				ct.rotation = rotation.Value;
			}
			else if (parent == null || worldPositionStays)
			{
				ct.position = srcRoot.transform.position;
				ct.rotation = srcRoot.transform.rotation;
			}
			RefreshTree(clone);
			return srcComponent != null ? map[srcComponent] : clone;
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name, true);
			dst.m_ActiveSelf = src.m_ActiveSelf;
			dst.layer = src.layer;
			dst.tag = src.tag;
			dst.isStatic = src.isStatic;
			Transform st = src.transform, dt = dst.transform;
			dt.localPosition = st.localPosition;
			dt.localRotation = st.localRotation;
			dt.localScale = st.localScale;
			map[src] = dst;
			map[st] = dt;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				map[c] = dst.AddComponentDetached(c.GetType());
			}
			foreach (Transform child in st.m_Children)
			{
				if (child.m_Destroyed) continue;
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.m_Parent = dt;
				dt.m_Children.Add(cc.transform);
			}
			return dst;
		}

		static void CopyComponent(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour sb) ((Behaviour)dst).m_Enabled = sb.m_Enabled;
			for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				CopyFields(t, src, dst, map, 0);
		}

		// copies what the engine serializes: public or [SerializeField] fields (every field of the stand-ins' own types)
		// of serializable types; references into the cloned tree point to their clones
		static void CopyFields(Type t, object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			bool standIn = t.Assembly == typeof(EngineLoop).Assembly;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
				if (!standIn && !f.IsPublic && !f.IsDefined(typeof(SerializeFieldAttribute), true)) continue;
				if (!IsSerializable(f.FieldType)) continue;
				f.SetValue(dst, CloneValue(f.GetValue(src), map, depth));
			}
		}

		static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
			if (typeof(Delegate).IsAssignableFrom(t)) return false;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
			if (t.IsValueType && t.Assembly == typeof(EngineLoop).Assembly) return true;
			if (t.IsInterface || t.IsAbstract || t.IsGenericType) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object CloneValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			Object uo = v as Object;
			if (uo != null)
			{
				Object mapped;
				return map.TryGetValue(uo, out mapped) ? mapped : uo;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
			if (t.IsArray)
			{
				Array src = (Array)v;
				Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++) dst.SetValue(CloneValue(src.GetValue(i), map, depth), i);
				return dst;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v;
				IList dst = (IList)Activator.CreateInstance(t);
				foreach (object item in src) dst.Add(CloneValue(item, map, depth));
				return dst;
			}
			if (depth >= 10) return t.IsValueType ? v : null;
			object copy = t.IsValueType ? v : CreateInstance(t);
			for (Type bt = t; bt != null && bt != typeof(object) && bt != typeof(ValueType); bt = bt.BaseType)
				CopyFields(bt, v, copy, map, depth + 1);
			return copy;
		}

		static object CreateInstance(Type t)
		{
			ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(t);
		}
	}
}
