using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps UI items (item cells, list rows ...) for reuse, by name: Put hangs an item under the pool's hidden root,
/// AddChild takes one back (or makes one from the given prefab, else from the prefab of that name in Resources),
/// hangs it under a parent and gives its logic component.
/// </summary>
public class GameObjPool : Singleton<GameObjPool>
{
	private readonly Dictionary<string, Stack<GameObject>> m_Pool = new Dictionary<string, Stack<GameObject>>();
	private GameObject m_Root;
	private bool m_IsLoadFinish;

	public bool IsLoadFinish
	{
		get { return m_IsLoadFinish; }
	}

	public void Awake()
	{
		if (m_Root == null)
		{
			m_Root = new GameObject("GameObjPool");
			m_Root.SetActive(false);
			Object.DontDestroyOnLoad(m_Root);
		}
		m_IsLoadFinish = true;
	}

	public GameObject Get(string name)
	{
		Stack<GameObject> pooled;
		while (m_Pool.TryGetValue(name, out pooled) && pooled.Count > 0)
		{
			GameObject go = pooled.Pop();
			if (go != null)
			{
				return go;
			}
		}
		return null;
	}

	public T Get<T>(string name) where T : ComponentBase
	{
		GameObject go = Get(name);
		if (go == null)
		{
			return null;
		}
		return ComponentFactory.Inst.CheckAndCreateComponent<T>(go);
	}

	public void Put(string name, GameObject go)
	{
		if (go == null)
		{
			return;
		}
		if (m_Root == null)
		{
			Awake();
		}
		Stack<GameObject> pooled;
		if (!m_Pool.TryGetValue(name, out pooled))
		{
			pooled = new Stack<GameObject>();
			m_Pool.Add(name, pooled);
		}
		go.transform.SetParent(m_Root.transform, false);
		if (!pooled.Contains(go))
		{
			pooled.Push(go);
		}
	}

	public void Put<T>(string name, Transform tr) where T : Component
	{
		if (tr == null)
		{
			return;
		}
		Put(name, tr.gameObject);
	}

	// every child of the parent that carries T goes back to the pool
	public void PutAllChild<T>(string name, Transform parent) where T : Component
	{
		if (parent == null)
		{
			return;
		}
		List<GameObject> children = new List<GameObject>();
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.GetComponent<T>() != null)
			{
				children.Add(child.gameObject);
			}
		}
		for (int i = 0; i < children.Count; i++)
		{
			Put(name, children[i]);
		}
	}

	public T AddChild<T>(string name, Transform parent, bool bActive = true, GameObject objPrefab = null) where T : ComponentBase
	{
		GameObject go = Get(name);
		if (go == null)
		{
			GameObject prefab = objPrefab != null ? objPrefab : Resources.Load(name) as GameObject;
			if (prefab == null)
			{
				LogModule.ErrorLog("GameObjPool: no prefab for " + name);
				return null;
			}
			go = Object.Instantiate(prefab) as GameObject;
		}
		go.transform.SetParent(parent, false);
		go.SetActive(bActive);
		return ComponentFactory.Inst.CheckAndCreateComponent<T>(go);
	}

	// the same, hung under a parent object
	public T AddChild<T>(string name, GameObject parent, bool bActive = true, GameObject objPrefab = null) where T : ComponentBase
	{
		return AddChild<T>(name, parent != null ? parent.transform : null, bActive, objPrefab);
	}
}
