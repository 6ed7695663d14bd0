/*
 * Keeps a head board above its bound object and facing the camera. RunUpdate, called by the object
 * each frame, moves the board through ResetBillBoardPosition. InitCameraPos and InitScale supply
 * the camera transform and the base scale that this uses. During a bridge jump, BindObj points at
 * the jump node while m_OwnerObj keeps the earlier object, and that object is restored once the
 * node is destroyed.
 */
using UnityEngine;

/// <summary>
/// 头顶信息板：跟着绑定的对象走（对象位置上方 fDeltaHeight 处），始终朝向主相机。
/// 对象每帧调用 RunUpdate；主角跳桥时临时绑到跳跃挂点上（IsJumpBridge），挂点销毁后回到原来的对象。
/// </summary>
public class BillBoard : MonoBehaviour
{
	// 主相机（场景的 MainCamera，没有时取 Camera.main）
	public Camera MainCarmra;
	// 信息板离绑定对象的高度
	public float fDeltaHeight = 2.0f;

	private GameObject m_BindObj;
	// 跳桥前绑定的对象
	private GameObject m_OwnerObj;
	private Transform m_CameraTransform;
	private float m_fDefaultScale = 1f;

	public GameObject BindObj
	{
		get { return m_BindObj; }
		set
		{
			m_BindObj = value;
			// Set IsJumpBridge before assigning the jump node. Otherwise the owner is overwritten
			// and cannot be restored.
			if (!IsJumpBridge)
			{
				m_OwnerObj = value;
			}
		}
	}

	private bool m_bIsJumpBridge = false;
	public bool IsJumpBridge
	{
		get { return m_bIsJumpBridge; }
		set { m_bIsJumpBridge = value; }
	}

	public void InitCameraPos()
	{
		if (MainCarmra == null)
		{
			MainCarmra = Camera.main;
		}
		m_CameraTransform = MainCarmra != null ? MainCarmra.transform : null;
	}

	// 记下信息板预制体上的缩放，之后绑定对象缩放时按它换算
	public void InitScale()
	{
		m_fDefaultScale = transform.localScale.x;
	}

	public void ResetBillBoardPosition()
	{
		if (m_BindObj == null)
		{
			return;
		}
		Transform bindTrans = m_BindObj.transform;
		// The height scales with the bound object's y scale. For example, fDeltaHeight 2 at scale
		// 1.5 puts the board 3 units up. The board's own scale is reset to the stored base value,
		// which is 1 if InitScale was never called.
		transform.position = bindTrans.position + Vector3.up * (fDeltaHeight * bindTrans.localScale.y);
		transform.localScale = Vector3.one * m_fDefaultScale;
		if (m_CameraTransform != null)
		{
			transform.rotation = m_CameraTransform.rotation;
		}
	}

	public void RunUpdate()
	{
		if (!enabled)
		{
			return;
		}
		// 跳桥结束，挂点已经销毁
		if (m_bIsJumpBridge && m_BindObj == null)
		{
			m_bIsJumpBridge = false;
			m_BindObj = m_OwnerObj;
		}
		ResetBillBoardPosition();
	}
}
