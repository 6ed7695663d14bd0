// Stand-in for UnityEngine.GameObject: keeps its name, components (the Transform first), active flag, layer and tag;
// the hierarchy lives in its Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;
		readonly Transform m_Transform;
		string m_Tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false)
		{
			EngineLoop.AddRoot(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		// engine-side constructor: no scene registration (clones, assets)
		internal GameObject(string name, bool detached)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }

		/// <summary>
		/// Any int is stored, whereas Unity rejects a layer outside 0 to 31 with an error.
		/// </summary>
		public int layer { get; set; }
		public bool isStatic { get; set; }

		public string tag
		{
			get { return m_Tag; }
			// Any string is stored, and null becomes Untagged, whereas Unity refuses a tag that is
			// not defined in the project and logs an error.
			set { m_Tag = value ?? "Untagged"; }
		}

		public bool CompareTag(string tag) { return m_Tag == tag; }

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!m_ActiveSelf || m_Destroyed) return false;
				Transform p = m_Transform.parent;
				if (p != null) return p.gameObject.activeInHierarchy;
				return !m_IsAsset;
			}
		}

		[Obsolete("use activeSelf / SetActive")]
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			EngineLoop.RefreshTree(this);
		}

		// the project's shorthand for transform.SetParent(parent.transform, worldPositionStays)
		public void SetParent(GameObject parent, bool worldPositionStays)
		{
			m_Transform.SetParent(parent != null ? parent.transform : null, worldPositionStays);
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			Component c = AddComponentDetached(componentType);
			if (c == null) return null;
			Behaviour b = c as Behaviour;
			if (b != null) EngineLoop.RefreshState(b);
			return c;
		}

		internal Component AddComponentDetached(Type componentType)
		{
			if (componentType == typeof(Transform)) return m_Transform;
			if (componentType.IsAbstract)
			{
				Debug.LogError("Cannot add component of abstract type " + componentType.Name);
				return null;
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			EngineLoop.Register(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T t) return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
			{
				if (c.m_Destroyed) continue;
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type || t.FullName == type) return c;
			}
			return null;
		}

		public bool TryGetComponent<T>(out T component)
		{
			component = GetComponent<T>();
			return component != null && (!(component is Object o) || IsAlive(o));
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			GetComponents(list);
			return list.ToArray();
		}

		public void GetComponents<T>(List<T> results)
		{
			results.Clear();
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T t) results.Add(t);
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy && !m_IsAssetTree) return default(T);
			T mine = GetComponent<T>();
			if (mine != null) return mine;
			Transform tr = m_Transform;
			for (int i = 0; i < tr.childCount; i++)
			{
				GameObject child = tr.GetChild(i).gameObject;
				if (!includeInactive && !child.m_ActiveSelf) continue;
				T found = child.GetComponentInChildren<T>(includeInactive);
				if (found != null) return found;
			}
			return default(T);
		}

		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy && !m_IsAssetTree) return null;
			Component mine = GetComponent(type);
			if (mine != null) return mine;
			for (int i = 0; i < m_Transform.childCount; i++)
			{
				GameObject child = m_Transform.GetChild(i).gameObject;
				if (!includeInactive && !child.m_ActiveSelf) continue;
				Component found = child.GetComponentInChildren(type, includeInactive);
				if (found != null) return found;
			}
			return null;
		}

		// objects of a loaded prefab are not active in a scene, yet their own active flags count
		bool m_IsAssetTree
		{
			get
			{
				for (GameObject g = this; g != null; g = g.m_Transform.parent != null ? g.m_Transform.parent.gameObject : null)
				{
					if (!g.m_ActiveSelf) return false;
					if (g.m_Transform.parent == null) return g.m_IsAsset;
				}
				return false;
			}
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			GetComponentsInChildren(includeInactive, list);
			return list.ToArray();
		}

		public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			results.Clear();
			if (!includeInactive && !activeInHierarchy && !m_IsAssetTree) return;
			CollectInChildren(includeInactive, results);
		}

		void CollectInChildren<T>(bool includeInactive, List<T> results)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T t) results.Add(t);
			for (int i = 0; i < m_Transform.childCount; i++)
			{
				GameObject child = m_Transform.GetChild(i).gameObject;
				if (!includeInactive && !child.m_ActiveSelf) continue;
				child.CollectInChildren(includeInactive, results);
			}
		}

		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> all = new List<Component>();
			GetComponentsInChildren(includeInactive, all);
			return all.FindAll(type.IsInstanceOfType).ToArray();
		}

		/// <summary>
		/// This overload and the Type one below also search inactive objects, unlike Unity, which
		/// returns only components on active game objects from them.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = m_Transform; t != null; t = t.parent)
			{
				Component c = t.gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }

		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			for (Transform t = m_Transform; t != null; t = t.parent)
			{
				if (!includeInactive && !t.gameObject.m_ActiveSelf) continue;
				foreach (Component c in t.gameObject.m_Components)
					if (!c.m_Destroyed && c is T x) list.Add(x);
			}
			return list.ToArray();
		}

		// ---- messages ----

		public void SendMessage(string methodName) { Send(methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Send(methodName, null, false, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Send(methodName, value, true, options); }

		void Send(string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			if (!EngineLoop.SendMessageTo(this, methodName, value, hasValue) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName) { SendUpwards(methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value) { SendUpwards(methodName, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendUpwards(methodName, null, false, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { SendUpwards(methodName, value, true, options); }

		void SendUpwards(string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = m_Transform; t != null; t = t.parent)
				received |= EngineLoop.SendMessageTo(t.gameObject, methodName, value, hasValue);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName) { BroadcastTo(methodName, null, false, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastTo(methodName, parameter, true, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastTo(methodName, null, false, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { BroadcastTo(methodName, parameter, true, options); }

		void BroadcastTo(string methodName, object parameter, bool hasValue, SendMessageOptions options)
		{
			if (!Broadcast(methodName, parameter, hasValue) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		bool Broadcast(string methodName, object parameter, bool hasValue)
		{
			if (!activeInHierarchy) return false;
			bool received = EngineLoop.SendMessageTo(this, methodName, parameter, hasValue);
			foreach (Transform child in m_Transform.m_Children.ToArray())
				received |= child.gameObject.Broadcast(methodName, parameter, hasValue);
			return received;
		}

		// ---- statics ----

		public static GameObject Find(string name) { return EngineLoop.FindGameObject(name); }

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, and null from
		/// FindGameObjectWithTag, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (Object o in EngineLoop.FindObjectsOfType(typeof(Transform)))
			{
				GameObject g = ((Transform)o).gameObject;
				if (g.CompareTag(tag)) found.Add(g);
			}
			return found.ToArray();
		}

		/// <summary>
		/// No mesh or material is assigned, unlike Unity, which gives a primitive its built-in mesh
		/// and default material. Any type but Sphere and Capsule gets a BoxCollider, whereas Unity
		/// gives Cylinder a CapsuleCollider and Plane and Quad a MeshCollider.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<MeshFilter>();
			go.AddComponent<MeshRenderer>();
			switch (type)
			{
				case PrimitiveType.Sphere: go.AddComponent<SphereCollider>(); break;
				case PrimitiveType.Capsule: go.AddComponent<CapsuleCollider>(); break;
				default: go.AddComponent<BoxCollider>(); break;
			}
			return go;
		}
	}
}
