/*
 * Holds the objects a story event works on, plus two helpers: one moves a transform into another's
 * place, and one loads a clip from Resources and plays it.
 */
using UnityEngine;

/// <summary>
/// 剧情事件：把剧情角色的翅膀换成玩家当前的翅膀（替身挂到翅膀挂点上，换上翅膀的动作）
/// </summary>
public class USGameSetWing : MonoBehaviour
{
	public GameObject parentObj;
	public GameObject dummyObj;
	public bool isEnable = true;

	public GameObject GetParentObj()
	{
		return parentObj;
	}

	public GameObject GetDummyObj()
	{
		return dummyObj;
	}

	public bool IsEnable()
	{
		return isEnable;
	}

	public void ChangeParent(Transform child, Transform newParent)
	{
		// The child goes under newParent's parent, not under newParent, and copies its local pose,
		// so it takes newParent's place as a sibling.
		child.parent = newParent.parent;
		child.localPosition = newParent.localPosition;
		child.localRotation = newParent.localRotation;
		child.localScale = newParent.localScale;
	}

	public void ChangeAnim(GameObject target, string animPath)
	{
		AnimationClip clip = Resources.Load(animPath) as AnimationClip;
		Animation anim = target.GetComponent<Animation>();
		// Nothing happens if the path loads no AnimationClip or the target has no Animation
		// component.
		if (clip != null && anim != null)
		{
			anim.AddClip(clip, clip.name);
			anim.Play(clip.name);
		}
	}
}
