/*
 * Tracks the effects of one object in two lists: m_lstPlaying holds effects that were started and
 * not stopped, and m_lstKeep holds stopped instances kept hidden for reuse. PlayEffect records an
 * entry first, then either reuses a kept instance or queues an asset load whose callback attaches
 * the instance. StopAt removes an entry and destroys or keeps its instance. Expiry happens only in
 * MyUpdate, which nothing here calls, so the owner must call it every frame. The attach parent,
 * offset and layer come from the shared root, model and flags, and the setters reapply them to
 * effects already playing.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.LogicObj;

/// <summary>
/// 挂在对象（角色、NPC、掉落、界面模型 ...）上的特效逻辑：按特效表 ID 加载特效，挂到模型（或对象根）上，
/// 记下正在播放的特效；到了延迟时间才显示，到了存在时间自动停掉。这里不画任何东西，只管特效的生死和挂点。
/// </summary>
public class EffectLogic : ComponentBase
{
	// 一个正在播放的特效
	private class EffectInfo
	{
		public int EffectId;
		public GameObject EffectObj;
		/// <summary>
		/// This is the Time.time from which RefreshActive lets the instance be active.
		/// </summary>
		public float ShowTime;
		// 小于 0 表示一直存在，直到被停掉
		public float EndTime;
		public EffectLoadTask.PlayEffectDelegate DelPlayEffect;
		public object Param;
		// 实例载入时的层，对话结束后还原
		public int OrigLayer = -1;
	}

	/// <summary>
	/// Entries still loading stay here with a null EffectObj.
	/// </summary>
	private List<EffectInfo> m_lstPlaying = new List<EffectInfo>();
	// 停掉但保留实例的特效，下次播放同一特效时直接拿来用
	private List<EffectInfo> m_lstKeep = new List<EffectInfo>();

	// 对象根节点，和挂特效的模型节点
	private GameObject m_EffectRoot;
	private GameObject m_ModelObj;

	private Vector3 m_Offset = Vector3.zero;
	// 特效挂在模型上（随模型缩放），否则挂在对象根上
	private bool m_bEffectOnModel = true;

	// 界面模型加载的特效，和模型在同一层显示
	public bool bUIModel = false;

	private bool m_bIsChating = false;
	// 和 NPC 对话时，特效跟着模型进对话相机的层
	public bool IsChating
	{
		get { return m_bIsChating; }
		set
		{
			// Layers are restored only when chat ends (true to false) on a non-UI model; in every
			// other case the playing instances go through SetEffectLayer, which acts only while
			// chatting or for a UI model. Kept instances are never moved to the chat layer.
			bool bRestore = m_bIsChating && !value && !bUIModel;
			m_bIsChating = value;
			for (int i = 0; i < m_lstPlaying.Count; i++)
			{
				if (bRestore)
				{
					RestoreEffectLayer(m_lstPlaying[i]);
				}
				else
				{
					SetEffectLayer(m_lstPlaying[i].EffectObj);
				}
			}
			for (int i = 0; bRestore && i < m_lstKeep.Count; i++)
			{
				RestoreEffectLayer(m_lstKeep[i]);
			}
		}
	}

	private bool m_bIsShowEffect = true;
	public bool IsShowEffect
	{
		get { return m_bIsShowEffect; }
		set
		{
			m_bIsShowEffect = value;
			for (int i = 0; i < m_lstPlaying.Count; i++)
			{
				RefreshActive(m_lstPlaying[i]);
			}
		}
	}

	#region 初始化
	// root：对象根（模型在它的 Model 子节点下，没有时特效直接挂在根上）；nModelId：模型表 ID
	public void InitEffect(GameObject root, int nModelId = -1)
	{
		m_EffectRoot = root;
		m_ModelObj = null;
		if (root != null)
		{
			Transform model = root.transform.Find("Model");
			// Without a Model child, the root itself serves as the model.
			m_ModelObj = model != null ? model.gameObject : root;
		}
	}

	// 场景对象：根是对象本身，特效挂在它的模型节点上。bChangeModel：换了模型，正在播放的特效挂到新模型上
	public void InitObjEffect(Obj obj, bool bChangeModel)
	{
		if (obj == null)
		{
			return;
		}
		m_EffectRoot = obj.gameObject;
		m_ModelObj = obj.ModelNode != null ? obj.ModelNode : obj.gameObject;
		if (bChangeModel)
		{
			for (int i = 0; i < m_lstPlaying.Count; i++)
			{
				// Re-parents instances that are already loaded; entries still loading are attached
				// when ready, using the model current at that time.
				AttachEffect(m_lstPlaying[i].EffectObj);
			}
		}
	}
	#endregion

	#region 播放、停止
	public void PlayEffect(int effectID, EffectLoadTask.PlayEffectDelegate delPlayEffect = null, object param = null, object effectParam = null)
	{
		FB_Effect tab = FB_EffectProvider.Instance.GetDataById(effectID);
		if (tab == null)
		{
			return;
		}

		EffectInfo info = new EffectInfo();
		info.EffectId = effectID;
		// For example, DelayTime 0.5 and Duration 2 at Time.time 10 give ShowTime 10.5 and EndTime
		// 12.5; a Duration of 0 or less gives -1.
		info.ShowTime = Time.time + tab.DelayTime;
		info.EndTime = tab.Duration > 0 ? info.ShowTime + tab.Duration : -1f;
		info.DelPlayEffect = delPlayEffect;
		info.Param = param;
		// The entry is listed before loading starts, so a stop during the load removes it and
		// OnEffectLoad then discards the late instance.
		m_lstPlaying.Add(info);

		// Only the first kept instance with this id is reused; removing it from m_lstKeep hands it
		// over to the new entry.
		for (int i = 0; i < m_lstKeep.Count; i++)
		{
			if (m_lstKeep[i].EffectId == effectID && m_lstKeep[i].EffectObj != null)
			{
				GameObject keepObj = m_lstKeep[i].EffectObj;
				m_lstKeep.RemoveAt(i);
				OnEffectObjReady(info, keepObj);
				return;
			}
		}

		GameObject parent = GetAttachObj();
		// Delay and duration are passed in milliseconds; info rides along as the owner so
		// OnEffectLoad can find its entry.
		GameManager.gameManager.ABManager.AddLoadTask(new EffectLoadTask(tab.Path, parent, effectID, null, param,
			tab.DelayTime * 1000, tab.Duration * 1000, OnEffectLoad, info, effectParam));
	}

	private void OnEffectLoad(EffectLoadTask task)
	{
		EffectInfo info = task.m_Owner as EffectInfo;
		// 加载期间已经停掉了
		if (info == null || !m_lstPlaying.Contains(info) || this == null)
		{
			Object.Destroy(task.InstGO);
			return;
		}
		OnEffectObjReady(info, task.InstGO);
	}

	private void OnEffectObjReady(EffectInfo info, GameObject effectObj)
	{
		info.EffectObj = effectObj;
		// The layer is recorded before SetEffectLayer may change it, so RestoreEffectLayer can
		// undo the change later.
		info.OrigLayer = effectObj != null ? effectObj.layer : -1;
		AttachEffect(effectObj);
		SetEffectLayer(effectObj);
		// The instance becomes active at once only if its delay has passed; otherwise it stays
		// hidden until MyUpdate reaches ShowTime.
		RefreshActive(info);
		if (info.DelPlayEffect != null)
		{
			info.DelPlayEffect(effectObj, info.Param);
		}
	}

	// bStopAll：停掉这个特效的所有实例，否则只停最后播放的一个；bKeepObj：实例留着，下次播放直接用
	public void StopEffect(int effectID, bool bStopAll = true, bool bKeepObj = false)
	{
		// Walking backwards finds the most recently played entry first and keeps indices valid
		// while StopAt removes entries.
		for (int i = m_lstPlaying.Count - 1; i >= 0; i--)
		{
			if (m_lstPlaying[i].EffectId != effectID)
			{
				continue;
			}
			StopAt(i, bKeepObj);
			if (!bStopAll)
			{
				return;
			}
		}
	}

	// 停掉这个特效最早播放的一个
	public void StopTargetIdFirstPlayEffect(int effectID)
	{
		for (int i = 0; i < m_lstPlaying.Count; i++)
		{
			if (m_lstPlaying[i].EffectId == effectID)
			{
				StopAt(i, false);
				return;
			}
		}
	}

	// 删掉停止时留下的实例
	public void RemoveEffect(int effectID)
	{
		for (int i = m_lstKeep.Count - 1; i >= 0; i--)
		{
			if (m_lstKeep[i].EffectId == effectID)
			{
				Object.Destroy(m_lstKeep[i].EffectObj);
				m_lstKeep.RemoveAt(i);
			}
		}
	}

	public void ClearEffect()
	{
		for (int i = m_lstPlaying.Count - 1; i >= 0; i--)
		{
			StopAt(i, false);
		}
		for (int i = 0; i < m_lstKeep.Count; i++)
		{
			Object.Destroy(m_lstKeep[i].EffectObj);
		}
		m_lstKeep.Clear();
	}

	// 进入血脉觉醒（换模型）：挂在旧模型上的特效停掉，挂在对象根上的保留
	public void RemoveEffectOnAvtiveBlood()
	{
		if (m_ModelObj == null)
		{
			return;
		}
		Transform modelTrans = m_ModelObj.transform;
		for (int i = m_lstPlaying.Count - 1; i >= 0; i--)
		{
			GameObject effectObj = m_lstPlaying[i].EffectObj;
			// Matches instances anywhere under the model, so effects attached to the root are
			// kept.
			if (effectObj != null && effectObj.transform.IsChildOf(modelTrans))
			{
				StopAt(i, false);
			}
		}
	}

	// 实例已经被销毁（随旧模型一起）的特效，从记录里去掉
	public void ClearEmptyEffect()
	{
		for (int i = m_lstPlaying.Count - 1; i >= 0; i--)
		{
			EffectInfo info = m_lstPlaying[i];
			// The (object) cast tests the raw reference, while == null uses Unity's destroyed
			// check; together they pick entries whose instance existed and was destroyed, and
			// leave entries that are still loading.
			if ((object)info.EffectObj != null && info.EffectObj == null)
			{
				m_lstPlaying.RemoveAt(i);
			}
		}
	}

	private void StopAt(int index, bool bKeepObj)
	{
		EffectInfo info = m_lstPlaying[index];
		m_lstPlaying.RemoveAt(index);
		// An entry still loading has no instance, so removing it is enough; OnEffectLoad destroys
		// the instance when it arrives.
		if (info.EffectObj == null)
		{
			return;
		}
		if (bKeepObj)
		{
			// The instance is hidden and keeps its entry in m_lstKeep, so PlayEffect can hand it
			// out again.
			info.EffectObj.SetActive(false);
			m_lstKeep.Add(info);
		}
		else
		{
			Object.Destroy(info.EffectObj);
		}
	}
	#endregion

	#region 查询
	public bool ContainsEffect(int effectID)
	{
		return GetEffectCountById(effectID) > 0;
	}

	public int GetEffectCountById(int effectID)
	{
		int count = 0;
		for (int i = 0; i < m_lstPlaying.Count; i++)
		{
			if (m_lstPlaying[i].EffectId == effectID)
			{
				count++;
			}
		}
		return count;
	}

	// 正在播放的这个特效（最早播放的一个已载入的实例）上的 FXController，没有时为 null
	public FXController GetTargetEffectIdFx(int effectID)
	{
		for (int i = 0; i < m_lstPlaying.Count; i++)
		{
			if (m_lstPlaying[i].EffectId != effectID || m_lstPlaying[i].EffectObj == null)
			{
				continue;
			}
			// Inactive children are searched as well, so effects still inside their delay are
			// found.
			FXController fx = m_lstPlaying[i].EffectObj.GetComponentInChildren<FXController>(true);
			if (fx != null)
			{
				return fx;
			}
		}
		return null;
	}

	// 模型上有没有这个挂点
	public bool IsHaveBindPoint(string strPoint)
	{
		if (m_ModelObj == null || string.IsNullOrEmpty(strPoint))
		{
			return false;
		}
		// Searches depth first, by name, through every descendant of the model, not the model
		// itself.
		return FindChild(m_ModelObj.transform, strPoint) != null;
	}

	private static Transform FindChild(Transform parent, string name)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.name == name)
			{
				return child;
			}
			Transform found = FindChild(child, name);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}
	#endregion

	#region 位置
	// 骑乘时特效整体偏移
	public void SetOffset(Vector3 offset)
	{
		m_Offset = offset;
		for (int i = 0; i < m_lstPlaying.Count; i++)
		{
			if (m_lstPlaying[i].EffectObj != null)
			{
				// Only positions are set here; parents are unchanged.
				m_lstPlaying[i].EffectObj.transform.localPosition = m_Offset;
			}
		}
	}

	// true：特效挂在模型上；false：挂在对象根上，不随模型缩放
	public void SetEffectPos(bool bOnModel)
	{
		m_bEffectOnModel = bOnModel;
		for (int i = 0; i < m_lstPlaying.Count; i++)
		{
			AttachEffect(m_lstPlaying[i].EffectObj);
		}
	}

	private GameObject GetAttachObj()
	{
		if (m_bEffectOnModel && m_ModelObj != null)
		{
			return m_ModelObj;
		}
		// Falls back to the root, then to this component's own object when no root was set.
		return m_EffectRoot != null ? m_EffectRoot : gameObject;
	}

	private void AttachEffect(GameObject effectObj)
	{
		if (effectObj == null)
		{
			return;
		}
		GameObject parent = GetAttachObj();
		if (parent != null)
		{
			effectObj.transform.parent = parent.transform;
		}
		// Resets the local transform so the effect sits at the offset, unrotated and at unit scale
		// relative to its parent.
		effectObj.transform.localPosition = m_Offset;
		effectObj.transform.localRotation = Quaternion.identity;
		effectObj.transform.localScale = Vector3.one;
	}

	private void SetEffectLayer(GameObject effectObj)
	{
		if (effectObj == null || m_ModelObj == null)
		{
			return;
		}
		if (bUIModel || m_bIsChating)
		{
			// NGUITools.SetChildLayer applies the layer to the effect and all its children, so the
			// effect renders with the model in the UI or chat camera.
			NGUITools.SetChildLayer(effectObj.transform, m_ModelObj.layer);
		}
	}

	private void RestoreEffectLayer(EffectInfo info)
	{
		if (info.EffectObj != null && info.OrigLayer >= 0)
		{
			NGUITools.SetChildLayer(info.EffectObj.transform, info.OrigLayer);
		}
	}

	private void RefreshActive(EffectInfo info)
	{
		if (info.EffectObj == null)
		{
			return;
		}
		// With ShowTime 10.5, Time.time 10.2 keeps the effect hidden; from 10.5 on it shows,
		// unless IsShowEffect is false.
		bool bActive = m_bIsShowEffect && Time.time >= info.ShowTime;
		if (info.EffectObj.activeSelf != bActive)
		{
			info.EffectObj.SetActive(bActive);
		}
	}
	#endregion

	#region 每帧
	// 到了延迟时间的特效显示出来，过了存在时间的停掉
	public void MyUpdate()
	{
		float fNow = Time.time;
		for (int i = m_lstPlaying.Count - 1; i >= 0; i--)
		{
			EffectInfo info = m_lstPlaying[i];
			// An EndTime of -1 never expires here; such effects end only through a stop call.
			if (info.EndTime >= 0 && fNow >= info.EndTime)
			{
				StopAt(i, false);
				continue;
			}
			RefreshActive(info);
		}
	}

	// 挂在对象根上的特效跟着模型的位置走
	public override void LateUpdate()
	{
		// Effects on the model follow it through parenting, while effects on the root are moved
		// every frame to the model's world position plus the offset, following its position but
		// not its scale or rotation.
		if (m_bEffectOnModel || m_ModelObj == null)
		{
			return;
		}
		for (int i = 0; i < m_lstPlaying.Count; i++)
		{
			GameObject effectObj = m_lstPlaying[i].EffectObj;
			if (effectObj != null)
			{
				effectObj.transform.position = m_ModelObj.transform.position + m_Offset;
			}
		}
	}
	#endregion
}
