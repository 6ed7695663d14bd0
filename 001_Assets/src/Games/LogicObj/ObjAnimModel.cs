/*
 * Sets up animation and effect components for a display-only model and ticks them itself each
 * frame. InitWing stores the wing effect ID, which is then started or stopped through the effect
 * logic.
 */
using UnityEngine;
using Games.Animation_Modle;

namespace Shark
{
	/// <summary>
	/// 界面模型和假对象（预览、试穿）的模型：动画逻辑、特效逻辑和翅膀特效，没有场景对象的数据。
	/// NeedExcuteUpdate 为假时动画不随帧推进（静止展示）。
	/// </summary>
	public class ObjAnimModel : ComponentBase
	{
		public AnimationLogic AnimLogic;
		public EffectLogic m_EffectLogic;

		public bool NeedExcuteUpdate = true;

		// 当前翅膀特效，没有为 -1
		private int m_CurrentWingEffectId = -1;

		// 模型挂在 "Model" 子节点下（没有就是自己）
		public void InitAnimation(int nCharModelId, AnimationLogic.AnimationFinishedDelegate delFinish)
		{
			Transform model = transform.Find("Model");
			GameObject objModel = model != null ? model.gameObject : gameObject;
			// The components go on this object, while the node passed to them is the model found
			// above.
			AnimLogic = CheckAndAddComp<AnimationLogic>(gameObject);
			AnimLogic.CharModelId = nCharModelId;
			AnimLogic.InitState(objModel, delFinish);
			m_EffectLogic = CheckAndAddComp<EffectLogic>(gameObject);
			m_EffectLogic.bUIModel = true;
			m_EffectLogic.InitEffect(objModel, nCharModelId);
		}

		public void InitWing(int nWingId)
		{
			FB_WingTransmog wing = FB_WingTransmogProvider.Instance.GetDataById(nWingId);
			// An unknown wing ID leaves -1, which turns PlayWingEffect and StopWingEffect into
			// no-ops.
			m_CurrentWingEffectId = wing != null ? wing.EffectID : -1;
		}

		public void PlayWingEffect()
		{
			if (m_EffectLogic != null && m_CurrentWingEffectId != -1)
			{
				m_EffectLogic.PlayEffect(m_CurrentWingEffectId);
			}
		}

		public void StopWingEffect()
		{
			if (m_EffectLogic != null && m_CurrentWingEffectId != -1)
			{
				m_EffectLogic.StopEffect(m_CurrentWingEffectId);
			}
		}

		// 翅膀特效从头播放
		public void ResetWingCurrentDelay()
		{
			StopWingEffect();
			PlayWingEffect();
		}

		public override void Update()
		{
			if (NeedExcuteUpdate && AnimLogic != null)
			{
				AnimLogic.AnimationUpdate();
			}
			// Effects keep updating even while NeedExcuteUpdate freezes the animation.
			if (m_EffectLogic != null)
			{
				m_EffectLogic.MyUpdate();
			}
		}
	}
}
