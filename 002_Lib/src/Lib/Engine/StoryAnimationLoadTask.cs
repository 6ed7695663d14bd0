/*
 * No completion callback: the requester watches IsDone and reads m_ResObj, which OnLoadFinish sets
 * before marking the task done.
 */
using System;
using UnityEngine;

/// <summary>
/// 剧情动画加载任务：加载由热更层登记的 _actExecute 完成
/// </summary>
public class StoryAnimationLoadTask : LoadTask
{
	public static Action<StoryAnimationLoadTask> _actExecute;

	public GameObject m_ResObj;

	public StoryAnimationLoadTask(string path)
		: base(path)
	{
	}

	public override void Execute()
	{
		_actExecute(this);
	}

	public void OnLoadFinish(GameObject resObj)
	{
		m_ResObj = resObj;
		IsDone = true;
	}
}
