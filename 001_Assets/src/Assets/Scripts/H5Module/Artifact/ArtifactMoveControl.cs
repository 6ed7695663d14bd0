/*
 * This is a plain class, so its owner must call Update every frame. Init records the base
 * position, and every target is computed from it. SetPosition, SetActiveMove and SetUnLockMove
 * only set a target and the moving flag, and Update carries out the motion.
 */
using UnityEngine;

/// <summary>
/// 神器展示场景里一件神器的摆位与表现（ArtifactUICameraLogic 每件神器一个）：ArtifactObj 是它在展示列表里的位置节点，
/// ModelObj 是加载出来的模型（ObjManager.ReloadArtifactModel 挂到 ArtifactObj 下后设置）。
/// 已激活的神器浮在高处（SetPosition）；其他神器激活时，已激活的让位下沉并隐去（SetActiveMove），被激活的那件只关特效；
/// 解锁时从低处升起（SetUnLockMove）。镜头移到它面前时模型停止自转（SetModelState）。未激活的按进度置灰（SetGray）。
/// 位移在 Update 里按帧逼近目标。
/// </summary>
public class ArtifactMoveControl
{
	/// <summary>展示列表里的位置节点</summary>
	public GameObject ArtifactObj;
	/// <summary>加载出的模型</summary>
	public GameObject ModelObj;
	/// <summary>神器编号（列表按它查找）</summary>
	public int m_DataId = -1;
	/// <summary>已激活</summary>
	public bool IsArtifactActivated;

	/// <summary>展示中的神器编号（Init 时给出）</summary>
	public int CurId { get; private set; } = -1;
	/// <summary>Init 过（位置节点已就位）</summary>
	public bool IsInited { get; private set; }
	/// <summary>置灰中</summary>
	public bool IsGray { get; private set; }
	/// <summary>置灰程度 0~1（未激活时为离激活还差的经验比例）</summary>
	public float GrayRate { get; private set; }

	/// <summary>已激活的神器比原位高出的距离</summary>
	private const float RaiseHeight = 0.5f;
	/// <summary>每秒移动的距离</summary>
	private const float MoveSpeed = 2f;
	/// <summary>模型自转速度（度/秒）</summary>
	private const float RotateSpeed = 30f;

	/// <summary>
	/// This stays Vector3.zero until Init, so before Init the raised position would be (0, 0.5, 0).
	/// </summary>
	private Vector3 m_BasePos;
	private Vector3 m_TargetPos;
	private bool m_bMoving;
	/// <summary>
	/// Only SetActiveMove(true) sets this flag, and Update hides the model when the target is
	/// reached.
	/// </summary>
	private bool m_bHideOnArrive;
	/// <summary>
	/// The flag starts true, so models spin until SetModelState(false).
	/// </summary>
	private bool m_bRotate = true;
	/// <summary>
	/// The index starts at 0, so the first ChangeAnima plays "Idle01".
	/// </summary>
	private int m_AnimaIndex;

	private static readonly string[] s_IdleAnimas = { "Idle", "Idle01" };

	/// <summary>记下位置节点的原位</summary>
	public void Init(int nId)
	{
		CurId = nId;
		m_DataId = nId;
		// With no ArtifactObj the base position is not recorded, yet IsInited is still set.
		if (ArtifactObj != null)
		{
			m_BasePos = ArtifactObj.transform.localPosition;
			m_TargetPos = m_BasePos;
		}
		IsInited = true;
	}

	private Vector3 RaisedPos
	{
		get { return m_BasePos + new Vector3(0f, RaiseHeight, 0f); }
	}

	/// <summary>放到该在的位置：已激活的在高处，否则在原位；bMove 为移过去，否则立即到位</summary>
	public void SetPosition(bool bMove)
	{
		if (ArtifactObj == null)
		{
			return;
		}
		// For example, a base of (1, 0, 0) becomes (1, 0.5, 0) once the artifact is activated.
		m_TargetPos = IsArtifactActivated ? RaisedPos : m_BasePos;
		m_bHideOnArrive = false;
		if (ModelObj != null)
		{
			ModelObj.SetActive(true);
		}
		if (bMove)
		{
			m_bMoving = true;
		}
		else
		{
			// Snapping also cancels any movement still under way.
			ArtifactObj.transform.localPosition = m_TargetPos;
			m_bMoving = false;
		}
	}

	/// <summary>别的神器激活时：已激活的沉回原位并隐去（bDisappear），或回到高处重新显示</summary>
	public void SetActiveMove(bool bDisappear)
	{
		// Artifacts that are not activated are left untouched.
		if (ArtifactObj == null || !IsArtifactActivated)
		{
			return;
		}
		if (bDisappear)
		{
			m_TargetPos = m_BasePos;
			m_bHideOnArrive = true;
		}
		else
		{
			m_TargetPos = RaisedPos;
			m_bHideOnArrive = false;
			if (ModelObj != null)
			{
				ModelObj.SetActive(true);
			}
		}
		// A model that is going away stays visible while it sinks, and is hidden only on arrival.
		// The 0.5 distance at speed 2 takes about 0.25 seconds.
		m_bMoving = true;
	}

	/// <summary>正在激活的那件：关掉 / 打开它身上的特效（位置节点下的 Effect）</summary>
	public void SetEffectDisappear(bool bDisappear)
	{
		if (ArtifactObj == null)
		{
			return;
		}
		Transform effect = ArtifactObj.transform.Find("Effect");
		if (effect != null)
		{
			effect.gameObject.SetActive(!bDisappear);
		}
	}

	/// <summary>解锁：从原位升到高处</summary>
	public void SetUnLockMove()
	{
		if (ArtifactObj == null)
		{
			return;
		}
		// The flag is set before SetPosition, so the target becomes the raised position. The reset
		// to base makes the rise always start from the low point.
		IsArtifactActivated = true;
		ArtifactObj.transform.localPosition = m_BasePos;
		SetGray(false, 0f);
		SetPosition(true);
	}

	/// <summary>播激活动作</summary>
	public void StartActive()
	{
		PlayAnima("Active");
	}

	/// <summary>换一个待机动作（展示场景重新打开时）</summary>
	public void ChangeAnima()
	{
		// The index cycles through 0, 1, 0 and so on.
		m_AnimaIndex = (m_AnimaIndex + 1) % s_IdleAnimas.Length;
		PlayAnima(s_IdleAnimas[m_AnimaIndex]);
	}

	private void PlayAnima(string name)
	{
		if (ModelObj == null)
		{
			return;
		}
		Animator animator = ModelObj.GetComponentInChildren<Animator>();
		if (animator != null)
		{
			animator.Play(name);
		}
	}

	/// <summary>bIdle：不在镜头前，模型自转；否则停下正对镜头</summary>
	public void SetModelState(bool bIdle)
	{
		m_bRotate = bIdle;
		if (!bIdle && ModelObj != null)
		{
			// Stopping discards the accumulated spin and faces the model forward.
			ModelObj.transform.localRotation = Quaternion.identity;
		}
	}

	/// <summary>置灰：rate 为灰的程度（0~1）</summary>
	public void SetGray(bool bGray, float rate)
	{
		IsGray = bGray;
		// For example, a rate of 1.4 becomes 1, and the rate is 0 whenever gray is off.
		GrayRate = bGray ? Mathf.Clamp01(rate) : 0f;
		if (ArtifactObj == null)
		{
			return;
		}
		Transform gray = ArtifactObj.transform.Find("Gray");
		if (gray != null)
		{
			gray.gameObject.SetActive(bGray);
		}
	}

	/// <summary>每帧：移向目标位置，到了后按需隐去；模型自转</summary>
	public void Update()
	{
		if (ArtifactObj == null)
		{
			return;
		}
		if (m_bMoving)
		{
			Transform trans = ArtifactObj.transform;
			// MoveTowards never overshoots, so the exact equality check below is eventually met.
			trans.localPosition = Vector3.MoveTowards(trans.localPosition, m_TargetPos, MoveSpeed * Time.deltaTime);
			if (trans.localPosition == m_TargetPos)
			{
				m_bMoving = false;
				if (m_bHideOnArrive && ModelObj != null)
				{
					ModelObj.SetActive(false);
				}
			}
		}
		// Hidden models do not spin.
		if (m_bRotate && ModelObj != null && ModelObj.activeSelf)
		{
			ModelObj.transform.Rotate(0f, RotateSpeed * Time.deltaTime, 0f);
		}
	}
}
