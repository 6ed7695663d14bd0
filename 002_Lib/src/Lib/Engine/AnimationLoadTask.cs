/*
 * Loads one AnimationClip synchronously and passes it to the requester together with the name,
 * layer and target stored at construction.
 */
using UnityEngine;

/// <summary>
/// 动作加载任务：加载一个动作片段，交给请求者（剧情里的角色脚本）
/// </summary>
public class AnimationLoadTask : LoadTask
{
	public delegate void OnLoadAnimationDelegate(AnimationClip clip, string animName, int layer, GameObject target);

	public OnLoadAnimationDelegate m_delLoad;
	public string m_strAnimName;
	public int m_nLayer;
	public GameObject m_Target;

	public AnimationLoadTask(string path, OnLoadAnimationDelegate delLoad, string animName, int layer, GameObject target)
		: base(path)
	{
		m_delLoad = delLoad;
		m_strAnimName = animName;
		m_nLayer = layer;
		m_Target = target;
	}

	public override void Execute()
	{
		AnimationClip clip = Resources.Load(m_strPath) as AnimationClip;
		// The task is marked done before the null check, so a missing clip still ends the task.
		// The path goes to ResourceManager.OnNoData and the callback is skipped.
		IsDone = true;
		if (clip == null)
		{
			ResourceManager.OnNoData(m_strPath);
			return;
		}
		if (m_delLoad != null)
		{
			m_delLoad(clip, m_strAnimName, m_nLayer, m_Target);
		}
	}
}
