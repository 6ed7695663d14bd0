/*
 * Base scene object that holds the server ID, type, model ID and transform. Per-frame ticks and
 * every effect call are forwarded to an optional EffectLogic, so with no logic attached those
 * calls do nothing. Wing support looks up the wing's effect ID once in InitWing, then plays or
 * stops it through the same effect path.
 */
using UnityEngine;
using Shark;
using Games.GlobeDefine;

namespace Games.LogicObj
{
	/// <summary>
	/// 场景对象的基类（玩家、NPC、掉落、采集点 ...）：服务器对象 ID、对象类型、模型 ID、位置，
	/// 和挂在对象上的特效逻辑（EffectLogic）。这里没有模型，只保留数据和逻辑。
	/// 子类在 Init 里设置 m_ObjTransform、m_ObjType，挂上特效逻辑后调用 InitEffect。
	/// </summary>
	public class Obj : ComponentBase
	{
		public Transform m_ObjTransform;
		public Transform ObjTransform
		{
			get { return m_ObjTransform; }
		}

		/// <summary>
		/// Stays -1 until a server ID is assigned; for the main player, ObjManager sets it after
		/// Init.
		/// </summary>
		public int m_ServerID = -1;
		public int ServerID
		{
			get { return m_ServerID; }
			set { m_ServerID = value; }
		}

		public GameDefine_Globe.OBJ_TYPE m_ObjType;
		public GameDefine_Globe.OBJ_TYPE ObjType
		{
			get { return m_ObjType; }
			set { m_ObjType = value; }
		}

		public int m_ModelID = -1;
		public int ModelID
		{
			get { return m_ModelID; }
			set { m_ModelID = value; }
		}

		// 模型节点
		public GameObject ModelNode;

		public Vector3 Position
		{
			// With no transform, the getter returns the origin and the setter does nothing.
			get { return m_ObjTransform != null ? m_ObjTransform.position : Vector3.zero; }
			set
			{
				if (m_ObjTransform != null)
				{
					m_ObjTransform.position = value;
				}
			}
		}

		private EffectLogic m_ObjEffectLogic;
		public EffectLogic ObjEffectLogic
		{
			get { return m_ObjEffectLogic; }
			set { m_ObjEffectLogic = value; }
		}

		// 当前翅膀特效，没有为 -1
		public int m_CurrentWingEffectId = -1;

		// 在组件所在的物体上取 T，没有就挂上
		public T CheckAndAddComp<T>(ComponentBase comp) where T : ComponentBase
		{
			// Looks on the component's own object and forwards to the GameObject overload with
			// that overload's defaults.
			return CheckAndAddComp<T>(comp.gameObject);
		}

		// 在 go 上（go 为空时在 comp 所在的物体上）取 T，没有就挂上
		public T CheckAndAddComp<T>(ComponentBase comp, GameObject go, bool bInit = true, object param = null) where T : ComponentBase
		{
			// A null go falls back to the component's own object.
			GameObject target = go != null ? go : comp.gameObject;
			return CheckAndAddComp<T>(target, bInit, param);
		}

		/// <summary>
		/// Declared with new, so it hides the base Update rather than overriding it; it ticks the
		/// effect logic each frame when one is attached.
		/// </summary>
		protected new virtual void Update()
		{
			if (m_ObjEffectLogic != null)
			{
				m_ObjEffectLogic.MyUpdate();
			}
		}

		public override void LateUpdate()
		{
			if (m_ObjEffectLogic != null)
			{
				m_ObjEffectLogic.LateUpdate();
			}
		}

		// 按显示设置重新决定模型、特效是否显示（角色类各自实现）
		public virtual void ResetVisibal()
		{
		}

		#region 特效
		public void InitEffect()
		{
			if (m_ObjEffectLogic != null)
			{
				// Hands this object to the effect logic. It must be called after the logic is
				// attached, otherwise nothing is set up.
				m_ObjEffectLogic.InitObjEffect(this, false);
			}
		}

		public void PlayEffect(int effectID, EffectLoadTask.PlayEffectDelegate delPlayEffect = null, object param = null, object effectParam = null)
		{
			if (m_ObjEffectLogic != null)
			{
				m_ObjEffectLogic.PlayEffect(effectID, delPlayEffect, param, effectParam);
			}
		}

		// bStopAll：停掉同一特效的所有实例
		public void StopEffect(int effectID, bool bStopAll = true)
		{
			if (m_ObjEffectLogic != null)
			{
				m_ObjEffectLogic.StopEffect(effectID, bStopAll);
			}
		}

		public void StopTargetIdFirstPlayEffect(int effectID)
		{
			if (m_ObjEffectLogic != null)
			{
				m_ObjEffectLogic.StopTargetIdFirstPlayEffect(effectID);
			}
		}

		public void ClearEffect()
		{
			if (m_ObjEffectLogic != null)
			{
				m_ObjEffectLogic.ClearEffect();
			}
		}
		#endregion

		#region 翅膀
		// 翅膀外观对应的特效
		public void InitWing(int nWingId)
		{
			FB_WingTransmog wing = FB_WingTransmogProvider.Instance.GetDataById(nWingId);
			// A missing wing row sets -1, which makes PlayWingEffect and StopWingEffect skip.
			m_CurrentWingEffectId = wing != null ? wing.EffectID : -1;
		}

		public void PlayWingEffect()
		{
			if (m_CurrentWingEffectId != -1)
			{
				PlayEffect(m_CurrentWingEffectId);
			}
		}

		public void StopWingEffect()
		{
			if (m_CurrentWingEffectId != -1)
			{
				StopEffect(m_CurrentWingEffectId);
			}
		}
		#endregion
	}
}
