/*
 * Plays the effects tied to animations and keeps track of them. PlayAnimEffect records each effect
 * id under its animation and forwards it to the EffectLogic; the ObjEffectLogic property fetches
 * that component from the same GameObject on first use. StopAnimEffect stops every recorded id for
 * that animation and drops its list. The callback set by SetAnimEffectCallBack is passed with
 * every later PlayEffect call.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

namespace Games.Animation_Modle
{
	/// <summary>
	/// 动作带的特效：动作播放时在拥有者的特效逻辑（ObjEffectLogic，与动画逻辑挂在同一物体上）上播放，
	/// 按动作记下播过的特效，动作被打断时 StopAnimEffect 一起停掉；界面模型可以登记特效加载完的回调。
	/// 安卓上其他玩家的动画逻辑记下它的主人（IsOtherPlayer / OtherPlayer），按主人是否显示决定是否更新。
	/// </summary>
	public partial class AnimationLogic
	{
		public bool IsOtherPlayer = false;
		public Games.LogicObj.Obj_OtherPlayer OtherPlayer;

		private EffectLogic m_ObjEffectLogic;
		public EffectLogic ObjEffectLogic
		{
			get
			{
				if (m_ObjEffectLogic == null)
				{
					m_ObjEffectLogic = gameObject.GetComponent<EffectLogic>();
				}
				return m_ObjEffectLogic;
			}
			set { m_ObjEffectLogic = value; }
		}

		private EffectLoadTask.PlayEffectDelegate m_delAnimEffect;
		private Dictionary<FB_Animation, List<int>> m_AnimEffects = new Dictionary<FB_Animation, List<int>>();

		public void SetAnimEffectCallBack(EffectLoadTask.PlayEffectDelegate delAnimEffect)
		{
			m_delAnimEffect = delAnimEffect;
		}

		// 随动作播放一个特效
		public void PlayAnimEffect(FB_Animation anim, int nEffectId)
		{
			if (anim == null || ObjEffectLogic == null)
			{
				return;
			}
			List<int> effects;
			if (!m_AnimEffects.TryGetValue(anim, out effects))
			{
				effects = new List<int>();
				m_AnimEffects.Add(anim, effects);
			}
			// A repeated id is played again but recorded only once, so StopAnimEffect stops it a
			// single time.
			if (!effects.Contains(nEffectId))
			{
				effects.Add(nEffectId);
			}
			ObjEffectLogic.PlayEffect(nEffectId, m_delAnimEffect);
		}

		public void StopAnimEffect(FB_Animation anim)
		{
			List<int> effects;
			if (anim == null || !m_AnimEffects.TryGetValue(anim, out effects))
			{
				return;
			}
			// Without an EffectLogic nothing is stopped, but the list is still forgotten.
			if (ObjEffectLogic != null)
			{
				for (int i = 0; i < effects.Count; i++)
				{
					ObjEffectLogic.StopEffect(effects[i]);
				}
			}
			m_AnimEffects.Remove(anim);
		}
	}
}
