/*
 * Switches a PVP result view between a win panel and a lose panel. The static flag set by
 * ShowWinPanel or ShowLosePanel persists while no instance exists, so a choice made before the
 * view opens is applied in OnEnable; if an instance is live, it is refreshed at once.
 */
using UnityEngine;

/// <summary>
/// PVP 结算界面：胜利和失败两块（m_lstGameObj 的 0、1）。副本结束数据（CopySceneEndData）决定胜利时调 ShowWinPanel：
/// 界面开着就切到胜利那块，还没开就记着，界面 OnEnable 时显示。
/// </summary>
public class PvpFinalUILogic : ComponentBase
{
	private static PvpFinalUILogic m_Instance;
	private static bool m_bShowWin = false;

	private GameObject m_WinPanel;
	private GameObject m_LosePanel;

	public static bool IsShowWin
	{
		get { return m_bShowWin; }
	}

	public override void Awake()
	{
		base.Awake();
		// Only the latest instance to wake is refreshed by the static calls.
		m_Instance = this;
		AttributeList attrList = GetAttrList();
		if (attrList != null && attrList.m_lstGameObj.Count > 1)
		{
			m_WinPanel = attrList.m_lstGameObj[0];
			m_LosePanel = attrList.m_lstGameObj[1];
		}
	}

	public override void OnEnable()
	{
		base.OnEnable();
		Refresh();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		if (m_Instance == this)
		{
			m_Instance = null;
		}
		// Destroying the view resets the flag, so the next view starts on the lose panel unless it
		// is told otherwise.
		m_bShowWin = false;
	}

	public static void ShowWinPanel()
	{
		m_bShowWin = true;
		if (m_Instance != null)
		{
			m_Instance.Refresh();
		}
	}

	public static void ShowLosePanel()
	{
		m_bShowWin = false;
		if (m_Instance != null)
		{
			m_Instance.Refresh();
		}
	}

	private void Refresh()
	{
		if (m_WinPanel != null)
		{
			m_WinPanel.SetActive(m_bShowWin);
		}
		if (m_LosePanel != null)
		{
			m_LosePanel.SetActive(!m_bShowWin);
		}
	}
}
