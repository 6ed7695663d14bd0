/*
 * Places the main camera each LateUpdate. During chat it sits at a fixed offset from the chat
 * target; while locked it stays put. Otherwise it eases the current distance and angles toward the
 * desired ones and sits on a sphere around the target. Most callers set only desired values.
 * SetImmediateAngle and ResetCameraPosition with immediately snap the current values and apply
 * them at once. Every distance that goes through SetCameraDistance is clamped to a range that
 * depends on isFit or IsSpecialFit.
 */
using UnityEngine;

/// <summary>
/// 主相机：绕着跟随目标转的第三人称相机。距离在 MIN_DISTANCE 与 MAX_DISTANCE 之间（3D 视角与试穿时用 3DFit 的范围），
/// 每帧向期望距离、角度靠拢；锁定时不动；和 NPC 对话时转到对话目标前面；寻路时自动转到角色身后；震屏时加一点偏移。
/// </summary>
public class CameraLogic : MonoBehaviour
{
	public enum CameraShakeMode
	{
		vertical = 0,
		Horizontal = 1,
		Random = 2,
	}

	public static CameraLogic Instance;

	// 3D 视角（可自由转动）与试穿模式
	public static bool Is3DMode;
	/// <summary>
	/// This static flag switches the distance range for every instance to the 3DFit limits.
	/// </summary>
	public static bool isFit;

	public float MIN_DISTANCE = 4f;
	public float MAX_DISTANCE = 14f;
	public float MIN_3DFit_DISTANCE = 2f;
	public float MAX_3DFit_DISTANCE = 6f;
	/// <summary>
	/// The camera position is lowered by this amount on every apply; the look point is not lowered.
	/// </summary>
	public float FitDownValue;

	public float m_fDistance = 10f;
	public float m_fDesiredDistance = 10f;
	public float m_fCurXAngle = 30f;
	public float m_fCurYAngle;
	public float m_CustomXAngle = 30f;
	public float m_CustomDis = 10f;
	/// <summary>
	/// Yaw gap in degrees above which IsCameraMoving stays true.
	/// </summary>
	public float m_RotateOutValue = 1f;
	public float m_RotateSpeedRatio = 1f;
	public float m_DistanceSpeedRatio = 1f;

	public bool m_bIsLock;
	public bool IsCameraMoving;
	public bool IsSetOtherTarget;
	public bool IsSpecialFit;
	public bool IsChating;
	public bool IsJumping;
	public bool IsOnDragCamera;

	private Transform m_Target;
	private GameObject m_ModelObj;
	private Vector3 m_TargetPos;
	/// <summary>
	/// A Time.time value; until then GetBIsLock reports locked even when m_bIsLock is false.
	/// </summary>
	private float m_fUnlockTime;
	private float m_fLastDistance = 10f;
	/// <summary>
	/// A value of -1 means no distance is marked.
	/// </summary>
	private float m_fMarkedDistance = -1f;
	private float m_fDesiredXAngle = 30f;
	private float m_fDesiredYAngle;
	private bool m_bAutoPathing;
	private float m_fShakeEndTime;

	// 对话时相机相对对话目标的位置
	private Transform m_ChatTarget;
	private float m_fChatZDis;
	private float m_fChatYDis;
	private float m_fChatYRota;
	private int m_nChatLayer;

	private const float DefaultDistance = 10f;
	private const float ShakeTime = 0.3f;
	private const float ShakePower = 0.1f;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>主角进场景时（Obj_MainPlayer.OnPlayerEnterScene）：跟随主角（GfxLogicBrige.GoMainPlayer），回到默认距离与角度</summary>
	public void Init()
	{
		if (GfxLogicBrige.Instance.GoMainPlayer != null)
		{
			m_Target = GfxLogicBrige.Instance.GoMainPlayer.transform;
		}
		m_fDistance = m_fDesiredDistance = DefaultDistance;
		// Distance and pitch snap back here; yaw keeps its current value.
		m_fCurXAngle = m_fDesiredXAngle = m_CustomXAngle;
		m_bIsLock = false;
		IsChating = false;
		IsCameraMoving = false;
	}

	public static void Set3DMode(bool is3D)
	{
		Is3DMode = is3D;
		if (Instance != null)
		{
			// Passing -1 makes the desired distance m_CustomDis, clamped to the new range.
			Instance.SetCameraDistance(-1f);
		}
	}

	// 回到角色身后的常规视角
	public static void SetCameraOnPlayerBehindNormal()
	{
		if (Instance == null || Instance.m_Target == null)
		{
			return;
		}
		Instance.m_fDesiredYAngle = Instance.m_Target.eulerAngles.y;
		Instance.m_fDesiredXAngle = Instance.m_CustomXAngle;
		Instance.m_fDesiredDistance = Instance.m_CustomDis;
	}

	/// <summary>
	/// With the defaults, SetCameraDistance(10) gives 10 normally but 6 when isFit is set.
	/// </summary>
	float MinDistance { get { return isFit || IsSpecialFit ? MIN_3DFit_DISTANCE : MIN_DISTANCE; } }
	float MaxDistance { get { return isFit || IsSpecialFit ? MAX_3DFit_DISTANCE : MAX_DISTANCE; } }

	public void SetTarget(Transform target)
	{
		m_Target = target;
	}

	public Transform GetTarget()
	{
		return m_Target;
	}

	public void SetModelObj(GameObject model)
	{
		m_ModelObj = model;
	}

	public bool GetBIsLock()
	{
		// Example: SetUnlockTime(Time.time + 2) keeps the camera locked for 2 seconds.
		return m_bIsLock || Time.time < m_fUnlockTime;
	}

	public void SetUnlockTime(float time)
	{
		m_fUnlockTime = time;
	}

	public float GetDistance()
	{
		return m_fDistance;
	}

	/// <summary>设期望距离；小于 0 时回到默认距离</summary>
	public void SetCameraDistance(float distance)
	{
		if (distance < 0f)
		{
			distance = m_CustomDis;
		}
		// Examples: -1 becomes m_CustomDis (10) and stays 10 after the clamp to 4..14; 20 is
		// clamped to 14.
		m_fDesiredDistance = Mathf.Clamp(distance, MinDistance, MaxDistance);
	}

	public void SetMainPlayerCameraDistance(float distance, GameObject mainPlayer)
	{
		if (mainPlayer != null)
		{
			m_Target = mainPlayer.transform;
		}
		SetCameraDistance(distance);
	}

	public void SetLastDistance(float distance)
	{
		m_fLastDistance = distance;
	}

	public void MarkDistance()
	{
		// This records the current distance, not the desired one.
		m_fMarkedDistance = m_fDistance;
	}

	// 血脉觉醒结束：回到觉醒前记下的距离
	public void ResetBloodDistance()
	{
		if (m_fMarkedDistance > 0f)
		{
			SetCameraDistance(m_fMarkedDistance);
			// The marker is reset, so a second call does nothing until MarkDistance runs again.
			m_fMarkedDistance = -1f;
		}
	}

	/// <summary>双指缩放：按拉开的距离改期望距离</summary>
	public void updateDistanceByPinch(float delta)
	{
		// A positive delta brings the camera closer: desired 10, delta 2, ratio 1 gives 8.
		SetCameraDistance(m_fDesiredDistance - delta * m_DistanceSpeedRatio);
	}

	public void SetImmediateAngle(float xAngle, float yAngle)
	{
		m_fCurXAngle = m_fDesiredXAngle = xAngle;
		m_fCurYAngle = m_fDesiredYAngle = yAngle;
		// Current and desired angles are made equal so LateUpdate does not ease the angles;
		// distance still eases.
		ApplyTransform();
	}

	public void SetCameraAutoRoate(float xAngle, float yAngle, float distance)
	{
		m_fDesiredXAngle = xAngle;
		m_fDesiredYAngle = yAngle;
		SetCameraDistance(distance);
		IsCameraMoving = true;
	}

	/// <summary>相机按给定角度与距离看向目标时所在的位置</summary>
	public Vector3 GetCameraPosition(float xAngle, float yAngle, float distance)
	{
		Vector3 center = m_Target != null ? m_Target.position : m_TargetPos;
		Quaternion rot = Quaternion.Euler(xAngle, yAngle, 0f);
		// With pitch 30, yaw 0 and distance 10, forward tilts to (0, -0.5, 0.866), so the camera
		// sits 5 units above and 8.66 units behind the center.
		return center - rot * Vector3.forward * distance;
	}

	/// <summary>相机立即对准某个位置（切场景、传送后）；immediately 时不做过渡</summary>
	public void ResetCameraPosition(Vector3 pos, bool immediately = false, float distance = DefaultDistance)
	{
		// This position is used only while there is no target; UpdateLookTarget overwrites it
		// whenever a target exists.
		m_TargetPos = pos;
		SetCameraDistance(distance);
		if (immediately)
		{
			m_fDistance = m_fDesiredDistance;
			m_fCurXAngle = m_fDesiredXAngle;
			m_fCurYAngle = m_fDesiredYAngle;
			ApplyTransform();
		}
	}

	public void ResetCameraPos()
	{
		m_fDesiredXAngle = m_CustomXAngle;
		// This skips SetCameraDistance, so the last distance is not clamped.
		m_fDesiredDistance = m_fLastDistance;
	}

	/// <summary>快速转回到给定朝向的身后</summary>
	public void FastRecoverCamera(float yAngle)
	{
		m_fDesiredYAngle = yAngle;
		m_fDesiredXAngle = m_CustomXAngle;
		IsCameraMoving = true;
	}

	public void StartAutoPathingCamera()
	{
		m_bAutoPathing = true;
	}

	public void StopAutoPathingCamera()
	{
		m_bAutoPathing = false;
	}

	public void SetChatInfo(float zDis, float yDis, float yRota, int layer)
	{
		m_fChatZDis = zDis;
		m_fChatYDis = yDis;
		m_fChatYRota = yRota;
		m_nChatLayer = layer;
	}

	public void BeginChat(Transform chatTarget)
	{
		m_ChatTarget = chatTarget;
		IsChating = true;
	}

	public void EndChat()
	{
		m_ChatTarget = null;
		IsChating = false;
	}

	public void BeginShakeCamera()
	{
		// The shake lasts 0.3 s and shows only while ApplyTransform runs, meaning outside chat and
		// lock.
		m_fShakeEndTime = Time.time + ShakeTime;
	}

	public void UpdateLookTarget()
	{
		if (m_Target != null)
		{
			m_TargetPos = m_Target.position;
		}
	}

	void LateUpdate()
	{
		// Chat placement ignores the lock and easing. The camera is yDis above the target and
		// looks at a point at that same height, so the view is level.
		if (IsChating && m_ChatTarget != null)
		{
			Quaternion rot = Quaternion.Euler(0f, m_ChatTarget.eulerAngles.y + m_fChatYRota, 0f);
			transform.position = m_ChatTarget.position + rot * new Vector3(0f, m_fChatYDis, m_fChatZDis);
			transform.LookAt(m_ChatTarget.position + Vector3.up * m_fChatYDis);
			return;
		}
		if (GetBIsLock())
		{
			return;
		}
		UpdateLookTarget();
		if (m_bAutoPathing && m_Target != null)
		{
			// During auto-pathing the desired yaw follows the target's facing each frame, so the
			// camera swings behind the target.
			m_fDesiredYAngle = m_Target.eulerAngles.y;
		}
		// At 60 fps with ratio 1, t is about 0.083, so each frame covers about 8% of the remaining
		// gap; a frame of 0.2 s or longer snaps straight to the goal.
		float t = Mathf.Clamp01(Time.deltaTime * 5f * m_RotateSpeedRatio);
		m_fDistance = Mathf.Lerp(m_fDistance, m_fDesiredDistance, Mathf.Clamp01(Time.deltaTime * 5f * m_DistanceSpeedRatio));
		m_fCurXAngle = Mathf.LerpAngle(m_fCurXAngle, m_fDesiredXAngle, t);
		m_fCurYAngle = Mathf.LerpAngle(m_fCurYAngle, m_fDesiredYAngle, t);
		// The flag is recomputed on every unlocked frame, overwriting the true set by
		// SetCameraAutoRoate. It looks only at yaw and distance, not pitch.
		IsCameraMoving = Mathf.Abs(Mathf.DeltaAngle(m_fCurYAngle, m_fDesiredYAngle)) > m_RotateOutValue
			|| Mathf.Abs(m_fDistance - m_fDesiredDistance) > 0.01f;
		ApplyTransform();
	}

	void ApplyTransform()
	{
		Vector3 pos = GetCameraPosition(m_fCurXAngle, m_fCurYAngle, m_fDistance);
		if (Time.time < m_fShakeEndTime)
		{
			// Each frame of the shake adds a new random offset of up to 0.1 units.
			pos += Random.insideUnitSphere * ShakePower;
		}
		transform.position = pos + Vector3.down * FitDownValue;
		// With no target, the camera looks at m_TargetPos.
		transform.LookAt(m_Target != null ? m_Target.position : m_TargetPos);
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}
}
