/*
 * Drives one scene camera. ChangeTarget records the current pose and field of view along with the
 * goal, and Update blends toward the goal each frame until the chosen duration has passed.
 * SetCameraPos jumps at once and cancels any blend in progress. CameraState and RotateCenter are
 * only stored here, for other code to read.
 */
using UnityEngine;

/// <summary>
/// 神王殿界面的相机（挂在神王殿场景的相机上，醒来时成为 Instance）：
/// 默认、固定（看着某个物体）、自由（绕中心旋转）三种状态；ChangeTarget 在一段时间内移到新的位置、朝向和视角，SetCameraPos 立即到位。
/// </summary>
public class ShenWangDianCamera : ComponentBase
{
	public enum SWDCameraState
	{
		Default,
		Fixed,
		Free,
	}

	// 过渡时长档位（秒）：ChangeTarget 的 durationIndex 取其中一档
	private static readonly float[] MoveDurations = { 0f, 0.5f, 1f };

	public static ShenWangDianCamera Instance { get; private set; }

	public Camera m_Camera;

	public SWDCameraState CameraState { get; private set; } = SWDCameraState.Default;

	// 旋转中心（自由状态绕它转）
	public Vector3 RotateCenter { get; private set; }

	private Vector3 m_FromPos;
	private Quaternion m_FromRot;
	private float m_FromFov;
	private Vector3 m_ToPos;
	private Quaternion m_ToRot;
	private float m_ToFov;
	private float m_fMoveTime;
	private float m_fMoveDuration;
	private bool m_bMoving;

	public override void Awake()
	{
		base.Awake();
		// The camera that wakes last becomes Instance; OnDestroy clears it only if no newer camera
		// has replaced it.
		Instance = this;
		m_Camera = gameObject.GetComponent<Camera>();
		if (m_Camera == null)
		{
			m_Camera = gameObject.AddComponent<Camera>();
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		if (Instance == this)
		{
			Instance = null;
		}
	}

	public void ChangeState(SWDCameraState state)
	{
		CameraState = state;
	}

	public void ChangeTarget(Vector3 rotateCenter, Quaternion rot, Vector3 pos, int durationIndex, float fieldOfView)
	{
		RotateCenter = rotateCenter;
		// The index is clamped into the table: for example, 5 gives 1 second, and -1 gives 0,
		// which jumps at once.
		float duration = MoveDurations[Mathf.Clamp(durationIndex, 0, MoveDurations.Length - 1)];
		if (duration <= 0f)
		{
			SetCameraPos(rotateCenter, rot, pos, durationIndex, fieldOfView);
			return;
		}
		// Blending from the current pose lets a new target interrupt a running blend without a
		// jump.
		m_FromPos = transform.position;
		m_FromRot = transform.rotation;
		m_FromFov = m_Camera.fieldOfView;
		m_ToPos = pos;
		m_ToRot = rot;
		m_ToFov = fieldOfView;
		m_fMoveTime = 0f;
		m_fMoveDuration = duration;
		m_bMoving = true;
	}

	public void SetCameraPos(Vector3 rotateCenter, Quaternion rot, Vector3 pos, int durationIndex, float fieldOfView)
	{
		RotateCenter = rotateCenter;
		m_bMoving = false;
		transform.position = pos;
		transform.rotation = rot;
		m_Camera.fieldOfView = fieldOfView;
	}

	public override void Update()
	{
		base.Update();
		if (!m_bMoving)
		{
			return;
		}
		m_fMoveTime += Time.deltaTime;
		// m_fMoveDuration is always above zero here, because zero durations never start a blend.
		// For example, 0.25 s into a 0.5 s move, t is 0.5 and the camera sits halfway in position,
		// rotation and field of view.
		float t = Mathf.Clamp01(m_fMoveTime / m_fMoveDuration);
		transform.position = Vector3.Lerp(m_FromPos, m_ToPos, t);
		transform.rotation = Quaternion.Slerp(m_FromRot, m_ToRot, t);
		m_Camera.fieldOfView = Mathf.Lerp(m_FromFov, m_ToFov, t);
		if (t >= 1f)
		{
			m_bMoving = false;
		}
	}
}
