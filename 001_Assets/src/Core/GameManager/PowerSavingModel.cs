/*
 * SetCameraPowerSaving saves the frame rate and main camera settings on first entry, then applies
 * the power-saving values. ResetCamera restores the saved values and leaves power saving.
 */
using UnityEngine;

/// <summary>
/// 节电模式：长时间没有操作时（表现层发 Gfx_EnterPowerSave）降低帧率、拉近主相机的远裁剪面以省电，
/// 有操作时（Gfx_ExitPowerSave）恢复。飞行中远景要看得见，只降帧率不动裁剪面。
/// GameManager.gameManager.PowerSavingModel 是唯一的一份。
/// </summary>
public class PowerSavingModel
{
	// 主角等级不超过这个时，挂机后会自动寻路做主线任务
	public static int MaxLvlForAutoMission = 60;

	// 节电模式下的帧率与远裁剪面
	public const int PowerSavingFrameRate = 15;
	public const float PowerSavingFarClipPlane = 60f;

	private bool m_IsPowerSaving;
	private Camera m_Camera;
	private float m_SavedFarClipPlane;
	private int m_SavedFrameRate;

	// 玩家有操作（或开始了挂机这类等同于操作的动作），节电计时重新开始
	public bool IsAnyInput { get; set; }

	public bool IsPowerSaving
	{
		get { return m_IsPowerSaving; }
	}

	public void SetCameraPowerSaving(bool isFlying)
	{
		Camera cam = Camera.main;
		// Only the first entry saves the originals, so repeated calls never overwrite them with
		// power-saving values.
		if (!m_IsPowerSaving)
		{
			m_SavedFrameRate = Application.targetFrameRate;
			m_Camera = cam;
			if (cam != null)
			{
				m_SavedFarClipPlane = cam.farClipPlane;
			}
			m_IsPowerSaving = true;
		}
		IsAnyInput = false;
		Application.targetFrameRate = PowerSavingFrameRate;
		if (m_Camera != null)
		{
			// For example, a saved far plane of 500 becomes 60 when not flying and stays 500 while
			// flying. A saved far plane of 40 stays 40.
			m_Camera.farClipPlane = isFlying ? m_SavedFarClipPlane : Mathf.Min(m_SavedFarClipPlane, PowerSavingFarClipPlane);
		}
	}

	public void ResetCamera()
	{
		if (!m_IsPowerSaving)
		{
			return;
		}
		Application.targetFrameRate = m_SavedFrameRate;
		if (m_Camera != null)
		{
			m_Camera.farClipPlane = m_SavedFarClipPlane;
		}
		// The camera is released so the next entry captures Camera.main again.
		m_Camera = null;
		m_IsPowerSaving = false;
		IsAnyInput = true;
	}
}
