/*
 * Drives the animation of a mount that its rider updates each frame. When FirstRide is set, the
 * next update restarts the current animation once and then does the normal per-frame animation
 * step.
 */
using UnityEngine;
using Shark;
using Games.Animation_Modle;

namespace Games.LogicObj
{
	/// <summary>
	/// 角色骑着的坐骑：一个挂在角色下的节点，带自己的动画逻辑；由骑乘它的角色每帧驱动（MyUpdate）。
	/// 刚骑上（FirstRide）时，动画逻辑一就绪就从头播放当前动画。
	/// </summary>
	public class Obj_Mount : ComponentBase
	{
		public AnimationLogic AnimLogic;

		public bool FirstRide = false;

		public void MyUpdate()
		{
			if (AnimLogic == null)
			{
				return;
			}
			if (FirstRide)
			{
				FirstRide = false;
				AnimLogic.Play(AnimLogic.CurAnimId, true);
			}
			AnimLogic.AnimationUpdate();
		}
	}
}
