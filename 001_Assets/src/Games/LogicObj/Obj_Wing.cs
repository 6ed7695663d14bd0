/*
 * Stores a wing's table row and the character wearing it. Init immediately sets the wing object's
 * active state to match whether the owner's model can be shown, and ResetVisible can be called
 * again when that changes.
 */
using UnityEngine;
using Shark;
using Games.LogicObj;

/// <summary>
/// 挂在角色翅膀模型上的逻辑：记下翅膀的配置（FB_CharWing）和穿着它的角色，
/// 翅膀跟随角色的显示状态显示或隐藏。
/// </summary>
public class Obj_Wing : ComponentBase
{
	private FB_CharWing m_CharWing;
	public FB_CharWing CharWing
	{
		get { return m_CharWing; }
	}

	private Obj_Character m_Owner;
	public Obj_Character Owner
	{
		get { return m_Owner; }
	}

	public void Init(FB_CharWing charWing, Obj_Character owner)
	{
		m_CharWing = charWing;
		m_Owner = owner;
		ResetVisible();
	}

	// 角色模型隐藏时翅膀也隐藏
	public void ResetVisible()
	{
		if (m_Owner == null || gameObject == null)
		{
			return;
		}
		bool bShow = m_Owner.CanActiveModel();
		// SetActive is only called when the state actually differs.
		if (gameObject.activeSelf != bShow)
		{
			gameObject.SetActive(bShow);
		}
	}
}
