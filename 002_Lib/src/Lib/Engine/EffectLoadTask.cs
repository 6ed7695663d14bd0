/*
 * Instantiates the effect prefab synchronously through ResourceManager, with no parent, and marks
 * the task done whether or not that worked. On success it first hands the task to m_delOnLoad, so
 * the requester can read InstGO and attach it. Then it passes the instance and m_PlayParam to
 * m_delPlayEffect.
 */
using UnityEngine;

/// <summary>
/// 特效加载任务：实例化特效预制体，交给发起者（EffectManager、EffectLogic、场景特效）挂到节点上，
/// 再把实例交给播放回调（PlayEffectDelegate）。延迟与存在时间由发起者处理。
/// </summary>
public class EffectLoadTask : LoadTask
{
	/// <summary>特效实例出来后的回调：特效实例，播放时带的参数</summary>
	public delegate void PlayEffectDelegate(GameObject effectObject, object param);
	/// <summary>特效加载结束，发起者从任务里取实例和参数</summary>
	public delegate void OnEffectLoad(EffectLoadTask task);

	public enum ePriority
	{
		Default = 0,
	}

	public GameObject InstGO;
	public GameObject m_ParentObj;
	public int m_nEffectId;
	public PlayEffectDelegate m_delPlayEffect;
	public object m_PlayParam;
	// 毫秒
	public int m_DelayTime;
	// 毫秒
	public int m_DeleteTime;
	public OnEffectLoad m_delOnLoad;
	public object m_Owner;
	public object m_Param;

	public EffectLoadTask(string path, GameObject parentObj, int effectId, PlayEffectDelegate delPlayEffect, object playParam, int delayTime, int deleteTime, OnEffectLoad delOnLoad, object owner, object param = null)
		: base(path)
	{
		m_ParentObj = parentObj;
		m_nEffectId = effectId;
		m_delPlayEffect = delPlayEffect;
		m_PlayParam = playParam;
		m_DelayTime = delayTime;
		m_DeleteTime = deleteTime;
		m_delOnLoad = delOnLoad;
		m_Owner = owner;
		m_Param = param;
	}

	public override void Execute()
	{
		InstGO = ResourceManager.InstantiateResource(m_strPath, null) as GameObject;
		IsDone = true;
		// A missing resource leaves InstGO null and skips both callbacks; ResourceManager has
		// already reported the miss.
		if (InstGO == null)
		{
			return;
		}
		if (m_delOnLoad != null)
		{
			m_delOnLoad(this);
		}
		if (m_delPlayEffect != null)
		{
			m_delPlayEffect(InstGO, m_PlayParam);
		}
	}
}
