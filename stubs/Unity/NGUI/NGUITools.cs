// Stand-in for NGUI's NGUITools: helpers to add/find/destroy children and components, (de)activate trees, set
// layers; plus the project's pooling helpers (HideChildren / HideChild move children under a hidden pool node,
// GetChild takes one back or instantiates the prefab).
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume = 1f;

	public static Vector2 screenSize { get { return new Vector2(Screen.width, Screen.height); } }

	/// <summary>
	/// Plays nothing and returns null here; NGUI plays the clip through an AudioSource at the
	/// listener and returns that source.
	/// </summary>
	public static AudioSource PlaySound(AudioClip clip) { return null; }
	public static AudioSource PlaySound(AudioClip clip, float volume) { return null; }
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch) { return null; }

	public static GameObject AddChild(GameObject parent) { return AddChild(parent, true); }

	public static GameObject AddChild(GameObject parent, bool undo)
	{
		GameObject go = new GameObject();
		if (parent != null)
		{
			Transform t = go.transform;
			t.SetParent(parent.transform, false);
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static GameObject AddChild(GameObject parent, GameObject prefab) { return AddChild(parent, prefab, true); }

	// setLayer: give the child the parent's layer.
	// The project's callers name the other options:
	// instantiate: make the copy in world space (it keeps the prefab's world placement) instead of at the parent's
	//   local origin;
	// isActiveChild: false leaves the copy inactive (the caller activates it when it is filled);
	// destroyImmediateByTime: the copy is removed at once by NGUITools.Destroy, not at the end of the frame.
	public static GameObject AddChild(GameObject parent, GameObject prefab, bool setLayer = true, bool instantiate = false,
		bool isActiveChild = true, bool destroyImmediateByTime = false)
	{
		GameObject go = Object.Instantiate(prefab, parent != null ? parent.transform : null, instantiate);
		go.name = prefab.name;
		if (parent != null)
		{
			Transform t = go.transform;
			if (!instantiate)
			{
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
			}
			if (setLayer) SetLayer(go, parent.layer);
		}
		if (!isActiveChild) go.SetActive(false);
		if (destroyImmediateByTime) s_DestroyImmediately.Add(go);
		return go;
	}

	// copies made with destroyImmediateByTime
	static readonly HashSet<GameObject> s_DestroyImmediately = new HashSet<GameObject>();

	public static GameObject AddChild(GameObject parent, GameObject prefab, int layer)
	{
		GameObject go = AddChild(parent, prefab, false);
		if (layer != -1) SetLayer(go, layer);
		return go;
	}

	public static T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = AddChild(parent);
		go.name = typeof(T).Name;
		return go.AddComponent<T>();
	}

	public static T AddChild<T>(GameObject parent, bool undo) where T : Component { return AddChild<T>(parent); }

	public static T AddWidget<T>(GameObject go) where T : UIWidget { return AddWidget<T>(go, CalculateNextDepth(go)); }

	public static T AddWidget<T>(GameObject go, int depth) where T : UIWidget
	{
		T w = AddChild<T>(go);
		w.width = 100;
		w.height = 100;
		w.depth = depth;
		return w;
	}

	public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName) { return AddSprite(go, atlas, spriteName, CalculateNextDepth(go)); }

	public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName, int depth)
	{
		UISprite sprite = AddWidget<UISprite>(go, depth);
		sprite.type = UIBasicSprite.Type.Simple;
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
		return sprite;
	}

	public static T AddMissingComponent<T>(this GameObject go) where T : Component
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		return comp;
	}

	public static T GetAndAddComponent<T>(this GameObject go) where T : Component { return go.AddMissingComponent<T>(); }

	public static T GetAndAddComponent<T>(this Component c) where T : Component { return c.gameObject.AddMissingComponent<T>(); }

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		return go.GetComponentInParent<T>();
	}

	public static T FindInParents<T>(Transform trans) where T : Component
	{
		if (trans == null) return null;
		return trans.GetComponentInParent<T>();
	}

	public static void Destroy(Object obj)
	{
		if (!obj) return;
		if (obj is Transform t)
		{
			obj = t.gameObject;
		}
		if (obj is GameObject go)
		{
			go.transform.parent = null;
			if (s_DestroyImmediately.Remove(go))
			{
				Object.DestroyImmediate(go);
				return;
			}
		}
		// Outside play mode NGUI destroys the object at once; here Object.Destroy is used in any
		// mode unless the copy was marked destroyImmediateByTime.
		Object.Destroy(obj);
	}

	public static void DestroyImmediate(Object obj)
	{
		// Always immediate here; NGUI calls Object.DestroyImmediate only in the editor and
		// Object.Destroy in a player build.
		if (obj) Object.DestroyImmediate(obj);
	}

	public static void DestroyChildren(this Transform t)
	{
		while (t.childCount > 0)
		{
			Transform child = t.GetChild(0);
			child.parent = null;
			Object.Destroy(child.gameObject);
		}
	}

	public static bool GetActive(Behaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }
	public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }

	public static void SetActive(GameObject go, bool state) { SetActive(go, state, true); }

	public static void SetActive(GameObject go, bool state, bool compatibilityMode)
	{
		if (go == null) return;
		// compatibilityMode is ignored and only go itself is switched; when NGUI activates in
		// compatibility mode, it also activates the children if none of them is active.
		go.SetActive(state);
	}

	public static void SetActiveSelf(GameObject go, bool state) { go.SetActive(state); }

	public static void SetActiveChildren(GameObject go, bool state)
	{
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++) t.GetChild(i).gameObject.SetActive(state);
	}

	public static int GetActiveChildCount(Component c) { return GetActiveChildCount(c.gameObject); }

	public static int GetActiveChildCount(GameObject go)
	{
		int n = 0;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf) n++;
		return n;
	}

	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
	}

	public static void SetChildLayer(Transform t, int layer)
	{
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			child.gameObject.layer = layer;
			SetChildLayer(child, layer);
		}
	}

	public static int CalculateNextDepth(GameObject go)
	{
		int depth = -1;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>()) depth = Mathf.Max(depth, w.depth);
		return depth + 1;
	}

	public static int CalculateRaycastDepth(GameObject go)
	{
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null) return w.raycastDepth;
		UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0) return 0;
		int depth = int.MaxValue;
		foreach (UIWidget x in widgets)
			if (x.enabled) depth = Mathf.Min(depth, x.raycastDepth);
		return depth;
	}

	public static void AddWidgetCollider(GameObject go) { AddWidgetCollider(go, false); }

	public static void AddWidgetCollider(GameObject go, bool considerInactive)
	{
		if (go == null) return;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null) box = go.AddComponent<BoxCollider>();
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null)
		{
			Vector4 d = w.drawingDimensions;
			box.center = new Vector3((d.x + d.z) * 0.5f, (d.y + d.w) * 0.5f);
			box.size = new Vector3(d.z - d.x, d.w - d.y);
		}
		else
		{
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, considerInactive);
			box.center = b.center;
			box.size = new Vector3(b.size.x, b.size.y, 0f);
		}
	}

	/// <summary>
	/// Does nothing here; NGUI tells every widget under go that its parent has changed.
	/// </summary>
	public static void MarkParentAsChanged(GameObject go) { }

	public static string GetHierarchy(GameObject obj)
	{
		if (obj == null) return "";
		string path = obj.name;
		for (Transform t = obj.transform.parent; t != null; t = t.parent) path = t.name + "\\" + path;
		return path;
	}

	public static bool IsChild(Transform parent, Transform child) { return child != null && child.IsChildOf(parent); }

	public static GameObject GetRoot(GameObject go) { return go.transform.root.gameObject; }

	// ---- pooling of list items under a hidden node ----

	// moves the children of parent, from index startIndex on, under the pool node, inactive
	public static void HideChildren(this GameObject parent, GameObject pool) { HideChildren(parent, pool, 0); }

	public static void HideChildren(this GameObject parent, GameObject pool, int startIndex)
	{
		if (parent == null || pool == null) return;
		Transform t = parent.transform;
		while (t.childCount > startIndex)
			HideChild(pool, t.GetChild(t.childCount - 1).gameObject);
	}

	public static void HideChildren(this Component parent, GameObject pool) { HideChildren(parent != null ? parent.gameObject : null, pool, 0); }
	public static void HideChildren(this Component parent, GameObject pool, int startIndex) { HideChildren(parent != null ? parent.gameObject : null, pool, startIndex); }

	public static void HideChild(GameObject pool, GameObject child)
	{
		if (pool == null || child == null) return;
		child.SetActive(false);
		child.transform.SetParent(pool.transform, false);
	}

	// an item under parent: one taken back from the pool, or a new copy of prefab
	public static GameObject GetChild(this GameObject parent, GameObject pool, GameObject prefab)
	{
		GameObject go;
		if (pool != null && pool.transform.childCount > 0)
		{
			go = pool.transform.GetChild(pool.transform.childCount - 1).gameObject;
			go.transform.SetParent(parent.transform, false);
		}
		else go = AddChild(parent, prefab);
		go.SetActive(true);
		return go;
	}

	public static GameObject GetChild(this Component parent, GameObject pool, GameObject prefab) { return GetChild(parent.gameObject, pool, prefab); }
}
