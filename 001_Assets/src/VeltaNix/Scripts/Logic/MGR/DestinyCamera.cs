using UnityEngine;

/// <summary>
/// The camera of the destiny (命盤) scene: it looks at the selected star's centre, either from the star's fixed
/// point or freely from a distance around it, and glides to a new target over one of a few durations.
/// DestinyManager drives it through Instance; the states are the ones the destiny UIs pass (DestinyCamera.CameraState).
/// </summary>
public class DestinyCamera : MonoBehaviour
{
	public enum CameraState
	{
		Default,
		Free,
		FixedToFree,
		FreeExtraSupplement,
		cameraOriginalRota,
		cameraState2,
	}

	// glide times that DestinyManager picks by index
	private static readonly float[] s_Durations = { 0f, 0.5f, 1f, 1.5f };

	public static DestinyCamera Instance;

	public Camera m_Camera;

	public CameraState State = CameraState.Default;
	public bool IsTargetSelected;

	private Vector3 m_RotateCenter;
	private float m_FreeDis;
	private Vector3 m_FixedPos;
	private float m_ViewSize = 1f;

	// the free view's input: x turns around the centre, y tilts (degrees)
	private Vector2 m_InputT = Vector2.zero;

	// the glide to the current target
	private Vector3 m_From;
	private Vector3 m_To;
	private float m_Duration;
	private float m_Elapsed;
	private bool m_Moving;

	public void Awake()
	{
		Instance = this;
		if (m_Camera == null)
		{
			m_Camera = GetComponent<Camera>();
		}
	}

	public void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	private static float GetDuration(int nDurationIndex)
	{
		if (nDurationIndex < 0 || nDurationIndex >= s_Durations.Length)
		{
			return s_Durations[s_Durations.Length - 1];
		}
		return s_Durations[nDurationIndex];
	}

	private void SetTarget(Vector3 rotateCenter, float freeDis, Vector3 fixedPos, float viewSize)
	{
		m_RotateCenter = rotateCenter;
		m_FreeDis = freeDis;
		m_FixedPos = fixedPos;
		m_ViewSize = viewSize;
	}

	// where the camera stands for the current state and target
	private Vector3 GetWantedPos()
	{
		if (State == CameraState.Default)
		{
			return m_FixedPos;
		}
		Vector3 dir = m_FixedPos - m_RotateCenter;
		if (dir.sqrMagnitude < 0.0001f)
		{
			dir = Vector3.back;
		}
		dir = Quaternion.Euler(m_InputT.y, m_InputT.x, 0f) * dir.normalized;
		return m_RotateCenter + dir * (m_FreeDis * m_ViewSize);
	}

	// jump to a target
	public void SetCameraPos(Vector3 rotateCenter, float freeDis, Vector3 fixedPos, int nDurationIndex, float viewSize)
	{
		SetTarget(rotateCenter, freeDis, fixedPos, viewSize);
		m_Moving = false;
		Place(GetWantedPos());
	}

	// glide to a target
	public void ChangeTarget(Vector3 rotateCenter, float freeDis, Vector3 fixedPos, int nDurationIndex, float viewSize)
	{
		SetTarget(rotateCenter, freeDis, fixedPos, viewSize);
		StartMove(GetDuration(nDurationIndex));
	}

	public void SetInputT(Vector2 inputT)
	{
		m_InputT = inputT;
		StartMove(GetDuration(1));
	}

	public void ChangeState(CameraState state)
	{
		State = state;
		if (state == CameraState.Default)
		{
			m_InputT = Vector2.zero;
		}
		StartMove(GetDuration(1));
	}

	public void SelectTarget(bool value)
	{
		IsTargetSelected = value;
	}

	private void StartMove(float fDuration)
	{
		m_From = transform.position;
		m_To = GetWantedPos();
		m_Duration = fDuration;
		m_Elapsed = 0f;
		m_Moving = fDuration > 0f;
		if (!m_Moving)
		{
			Place(m_To);
		}
	}

	private void Place(Vector3 pos)
	{
		transform.position = pos;
		transform.LookAt(m_RotateCenter);
	}

	public void Update()
	{
		if (!m_Moving)
		{
			return;
		}
		m_Elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(m_Elapsed / m_Duration);
		Place(Vector3.Lerp(m_From, m_To, t));
		if (t >= 1f)
		{
			m_Moving = false;
		}
	}
}
