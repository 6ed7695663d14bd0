/*
 * Execute defers to the callback in _actExecute, which must be set before the task runs. That code
 * finishes by calling OnLoadFinish, which marks the task done before passing the clip and m_Param
 * to m_delLoad.
 */
using System;
using UnityEngine;

/// <summary>
/// 声音加载任务：加载由热更层登记的 _actExecute 完成
/// </summary>
public class SoundLoadtask : LoadTask
{
	public delegate void OnSoundLoadDelegate(AudioClip clip, object param);

	public static Action<SoundLoadtask> _actExecute;

	public OnSoundLoadDelegate m_delLoad;
	public object m_Param;

	public SoundLoadtask(string path, OnSoundLoadDelegate delLoad, object param = null)
		: base(path)
	{
		m_delLoad = delLoad;
		m_Param = param;
	}

	public override void Execute()
	{
		_actExecute(this);
	}

	public void OnLoadFinish(AudioClip clip)
	{
		IsDone = true;
		if (m_delLoad != null)
		{
			m_delLoad(clip, m_Param);
		}
	}
}
