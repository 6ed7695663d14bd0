/*
 * Runs a model load whose real loading is done by a callback that other code assigns to
 * _actExecute. That code must later call OnLoadFinish with the loaded object. OnLoadFinish marks
 * the task done and passes the file name, the object and the three caller parameters to
 * m_delFinish.
 */
using System;
using UnityEngine;

/// <summary>
/// 角色模型（及场景模型、特效）加载任务：加载由热更层登记的 _actExecute 完成
/// </summary>
public class CharModelLoadTask : LoadTask
{
	public delegate void LoadSingleFinish(string modelName, GameObject resObj, object param1, object param2, object param3);

	public enum CharModelEFileType
	{
		CharModelEFileType_Prefab = 0,
	}

	public static Action<CharModelLoadTask> _actExecute;

	public int m_nResType;
	public GameObject m_Parent;
	public LoadSingleFinish m_delFinish;
	public object m_Param1;
	public object m_Param2;
	public object m_Param3;

	public CharModelLoadTask(string path, int resType, GameObject parent, LoadSingleFinish delFinish, object param1 = null, object param2 = null, object param3 = null)
		: base(path)
	{
		m_nResType = resType;
		m_Parent = parent;
		m_delFinish = delFinish;
		m_Param1 = param1;
		m_Param2 = param2;
		m_Param3 = param3;
	}

	public override void Execute()
	{
		// _actExecute must be assigned before any task runs, or this call throws.
		_actExecute(this);
	}

	public void OnLoadFinish(GameObject resObj)
	{
		IsDone = true;
		if (m_delFinish != null)
		{
			// GetFileName keeps the extension, e.g. "Char/Hero/body.prefab" gives "body.prefab".
			m_delFinish(System.IO.Path.GetFileName(m_strPath), resObj, m_Param1, m_Param2, m_Param3);
		}
	}
}
