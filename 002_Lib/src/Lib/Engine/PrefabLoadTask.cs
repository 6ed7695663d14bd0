/*
 * Execute instantiates synchronously and marks the task done even when the prefab is missing; in
 * that case no parent is set and m_delLoad is not called.
 */
using UnityEngine;

/// <summary>
/// 普通预制体加载任务：加载并实例化到父节点下，再回调
/// </summary>
public class PrefabLoadTask : LoadTask
{
	public delegate void OnPrefabLoadDelegate(GameObject instGo, object param1, object param2, object param3);

	public OnPrefabLoadDelegate m_delLoad;
	public GameObject m_Parent;
	public object m_Param1;
	public object m_Param2;
	public object m_Param3;

	public PrefabLoadTask(string path, OnPrefabLoadDelegate delLoad, GameObject parent = null, object param1 = null, object param2 = null, object param3 = null)
		: base(path)
	{
		m_delLoad = delLoad;
		m_Parent = parent;
		m_Param1 = param1;
		m_Param2 = param2;
		m_Param3 = param3;
	}

	public override void Execute()
	{
		// A null name keeps Unity's default clone name.
		GameObject instGo = ResourceManager.InstantiateResource(m_strPath, null) as GameObject;
		IsDone = true;
		if (instGo == null)
		{
			return;
		}
		if (m_Parent != null)
		{
			// Setting transform.parent keeps the instance's world position, not its local one.
			instGo.transform.parent = m_Parent.transform;
		}
		if (m_delLoad != null)
		{
			m_delLoad(instGo, m_Param1, m_Param2, m_Param3);
		}
	}
}
