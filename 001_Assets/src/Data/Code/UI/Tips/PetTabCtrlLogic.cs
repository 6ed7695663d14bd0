/*
 * Keeps the pet window's selected tab and sub-tab. The static open callback either switches the
 * live instance at once or parks the request in static pending fields, which OnEnable applies and
 * then resets to -1. Awake registers the single instance, and OnDestroy unregisters it.
 */
using UnityEngine;

/// <summary>
/// 宠物界面的页签控制：别处打开宠物界面时把要选的页签（第一个参数）和子页（第二个参数）交给 ItemButtonOnClick，
/// 界面开着就马上切过去，还没开就记着，等界面 OnEnable 时切。
/// </summary>
public class PetTabCtrlLogic : ComponentBase
{
	private static PetTabCtrlLogic m_Instance;
	private static int m_nPendingTab = -1;
	private static int m_nPendingSubTab = -1;

	private int m_nCurTab = 0;
	private int m_nCurSubTab = 0;

	public static PetTabCtrlLogic Instance
	{
		get { return m_Instance; }
	}

	public int CurTab
	{
		get { return m_nCurTab; }
	}

	public int CurSubTab
	{
		get { return m_nCurSubTab; }
	}

	public override void Awake()
	{
		base.Awake();
		m_Instance = this;
	}

	public override void OnEnable()
	{
		base.OnEnable();
		if (m_nPendingTab >= 0)
		{
			SelectTab(m_nPendingTab, m_nPendingSubTab);
			m_nPendingTab = -1;
			m_nPendingSubTab = -1;
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		// Clears the static only if it still points here, so a newer instance registered by its
		// own Awake is not wiped when an older one is destroyed.
		if (m_Instance == this)
		{
			m_Instance = null;
		}
	}

	// UIManager.ShowUI 的打开回调：param[0] 页签，param[1] 子页
	public static void ItemButtonOnClick(bool bSuccess, object[] param)
	{
		if (!bSuccess)
		{
			return;
		}
		// A missing, null or non-int entry falls back to 0, so a bare open shows the first tab.
		int nTab = param != null && param.Length > 0 && param[0] is int ? (int)param[0] : 0;
		int nSubTab = param != null && param.Length > 1 && param[1] is int ? (int)param[1] : 0;
		// An instance that exists but is inactive also takes the pending path, so the switch waits
		// for its OnEnable.
		if (m_Instance != null && m_Instance.gameObject.activeInHierarchy)
		{
			m_Instance.SelectTab(nTab, nSubTab);
		}
		else
		{
			m_nPendingTab = nTab;
			m_nPendingSubTab = nSubTab;
		}
	}

	public void SelectTab(int nTab, int nSubTab)
	{
		// Negative values clamp to 0. Pages are chosen by the tab alone; the sub-tab is only
		// stored for CurSubTab readers.
		m_nCurTab = nTab < 0 ? 0 : nTab;
		m_nCurSubTab = nSubTab < 0 ? 0 : nSubTab;
		AttributeList attrList = GetAttrList();
		if (attrList == null)
		{
			return;
		}
		// 页签的内容按顺序挂在 m_lstGameObj 上，只开选中的那一页
		for (int i = 0; i < attrList.m_lstGameObj.Count; i++)
		{
			GameObject page = attrList.m_lstGameObj[i];
			if (page != null)
			{
				page.SetActive(i == m_nCurTab);
			}
		}
	}
}
