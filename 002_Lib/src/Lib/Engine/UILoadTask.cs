/*
 * Execute defers to _actExecute, which must be set before the task runs. That code calls
 * OnLoadOver, which stores the object (null on failure) and marks the task done. It then passes
 * both the object and the task to m_delLoadOver, so the callback can read m_Param.
 */
using System;
using UnityEngine;

/// <summary>
/// 界面预制体加载任务：加载由热更层登记的 _actExecute 完成，结果交给发起者（UIManager）挂到界面根上
/// </summary>
public class UILoadTask : LoadTask
{
	/// <summary>界面打开后的回调：是否成功，打开时带的参数</summary>
	public delegate void OnOpenUIDelegate(bool bSuccess, object[] param);
	/// <summary>界面子项（格子、子面板）加载后的回调</summary>
	public delegate void OnLoadUIItemDelegate(GameObject resItem, object param);
	/// <summary>预制体加载结束（失败时为 null）</summary>
	public delegate void OnLoadOverDelegate(GameObject resObj, UILoadTask task);

	public static Action<UILoadTask> _actExecute;

	public object m_Param;
	public OnLoadOverDelegate m_delLoadOver;
	public GameObject m_ResObj;

	public UILoadTask(string path, OnLoadOverDelegate delLoadOver, object param = null)
		: base(path)
	{
		m_delLoadOver = delLoadOver;
		m_Param = param;
	}

	public override void Execute()
	{
		_actExecute(this);
	}

	public void OnLoadOver(GameObject resObj)
	{
		m_ResObj = resObj;
		IsDone = true;
		if (m_delLoadOver != null)
		{
			m_delLoadOver(resObj, this);
		}
	}
}
