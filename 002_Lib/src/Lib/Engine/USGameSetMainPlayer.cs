/*
 * OnLoadAnimation adds the clip under animName to the first Animation on target or its children; a
 * null target or a missing Animation does nothing.
 */
using UnityEngine;

/// <summary>
/// 剧情事件：把剧情里的主角替身换成玩家的模型动作与翅膀（表现层把加载好的动作交回这里）
/// </summary>
public class USGameSetMainPlayer : MonoBehaviour
{
	public GameObject wingObj;
	public bool IsSetWing;
	public bool IsShowCurEquipWing;

	public void OnLoadAnimation(AnimationClip clip, string animName, int layer, GameObject target)
	{
		Animation anim = target != null ? target.GetComponentInChildren<Animation>() : null;
		if (anim != null)
		{
			anim.AddClip(clip, animName);
		}
	}
}
