/*
 * Queues load tasks and runs them in Update, one pass per frame. isCurrentLoading stays true until
 * the queue is empty and no task is running.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 引擎端资源加载管理：热更层通过 GfxLogicBrige.Instance.ABManager（GameManager.ABManager）提交加载任务，
/// 每帧按提交顺序执行；队列里还有任务时 isCurrentLoading 为真（启动时 HotFixStart 等它读完再继续）。
/// </summary>
public class ABManager : MonoBehaviour
{
	// 本版本资源都从 Resources 读取，不走 AssetBundle
	public bool IsABMod = false;

	private Queue<LoadTask> m_TaskQueue = new Queue<LoadTask>();
	private LoadTask m_CurTask;

	public bool isCurrentLoading
	{
		get { return m_CurTask != null || m_TaskQueue.Count > 0; }
	}

	public void AddLoadTask(LoadTask task)
	{
		// A null task is ignored, so it never counts toward isCurrentLoading.
		if (task == null)
		{
			return;
		}
		m_TaskQueue.Enqueue(task);
	}

	// 加载出来的实例用完交还：没有对象池，直接销毁
	public void Recycle(GameObject resItem)
	{
		if (resItem != null)
		{
			Object.Destroy(resItem);
		}
	}

	void Update()
	{
		// Only the tasks queued before this pass run now. Tasks that an executing task enqueues
		// wait for the next frame.
		int count = m_TaskQueue.Count;
		for (int i = 0; i < count; i++)
		{
			m_CurTask = m_TaskQueue.Dequeue();
			try
			{
				m_CurTask.Execute();
			}
			catch (System.Exception e)
			{
				Debug.LogError(string.Format("### load task {0} failed: {1}", m_CurTask.GetType().Name, e));
			}
			m_CurTask = null;
		}
	}
}
