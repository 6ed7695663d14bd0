/*
 * Execute creates and loads the scene's ABLoader, so m_ABLoader stays null until the task runs. It
 * then marks the task done and passes the scene name to the callback.
 */
using System;
using UnityEngine;

/// <summary>
/// 场景资源加载任务（LoadingWindow 提交给 ABManager）：读场景的资源包，读完回调 OnSceneLoad(场景名)，
/// 之后由发起者实例化场景对象；切下一个场景前发起者释放 m_ABLoader。
/// </summary>
public class SceneLoadTask : LoadTask
{
	public delegate void OnSceneLoadDelegate(string sceneName);

	public ABLoader m_ABLoader;
	public string m_SceneName;
	private OnSceneLoadDelegate m_delLoad;

	public SceneLoadTask(string path, OnSceneLoadDelegate delLoad, string sceneName)
		: base(path)
	{
		m_delLoad = delLoad;
		m_SceneName = sceneName;
	}

	public override void Execute()
	{
		m_ABLoader = new ABLoader(m_strPath);
		m_ABLoader.Load();
		IsDone = true;
		if (m_delLoad != null)
		{
			m_delLoad(m_SceneName);
		}
	}
}
