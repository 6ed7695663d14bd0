/*
 * Each method loads its task's path synchronously and hands the result back through the task's
 * callback. UI and story-animation loads report a missing asset to ResourceManager.OnNoData but
 * still call back with null. A failed model instantiation or a missing sound skips the callback
 * and only sets IsDone.
 */
using UnityEngine;

/// <summary>
/// 热更层给引擎层各类加载任务登记的加载函数（HotFixStart.Start 里登记）
/// </summary>
public static class ResourceLoadDel
{
	public static void OnLoadUI(UILoadTask task)
	{
		GameObject resObj = Resources.Load(task.m_strPath) as GameObject;
		if (resObj == null)
		{
			ResourceManager.OnNoData(task.m_strPath);
		}
		task.OnLoadOver(resObj);
	}

	public static void OnLoadModel(CharModelLoadTask task)
	{
		// Models come from InstantiateResource, so the callback gets a scene instance, placed
		// under m_Parent when one is given.
		GameObject instObj = ResourceManager.InstantiateResource(task.m_strPath, null) as GameObject;
		if (instObj == null)
		{
			task.IsDone = true;
			return;
		}
		if (task.m_Parent != null)
		{
			instObj.transform.parent = task.m_Parent.transform;
		}
		task.OnLoadFinish(instObj);
	}

	public static void OnLoadStoryAnimation(StoryAnimationLoadTask task)
	{
		GameObject resObj = Resources.Load(task.m_strPath) as GameObject;
		if (resObj == null)
		{
			ResourceManager.OnNoData(task.m_strPath);
		}
		task.OnLoadFinish(resObj);
	}

	public static void OnLoadSound(SoundLoadtask task)
	{
		AudioClip clip = Resources.Load(task.m_strPath) as AudioClip;
		if (clip == null)
		{
			ResourceManager.OnNoData(task.m_strPath);
			task.IsDone = true;
			return;
		}
		task.OnLoadFinish(clip);
	}
}
