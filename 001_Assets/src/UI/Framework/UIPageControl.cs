/*
 * Drives one tab button and the page it owns. Selection swaps the two look objects and shows or
 * hides the page, running the page callbacks around that. m_bActive remembers selection, so a page
 * bound by InitControl after SetActive still shows. m_bInited makes onInit run once per binding,
 * before its first onShow. The red point is recomputed only when SetRedPointDel or RefreshRedPoint
 * is called.
 */
using UnityEngine;

/// <summary>
/// 分页按钮：挂在页签按钮上（视图里设 ActiveGo 选中样式、InActiveGo 未选中样式、RedPoint 红点）。
/// InitControl 绑定它的页面（第一次显示前执行 onInit，显示时 onShow，隐藏时 onHide）；SetActive / SetInActive 切换选中，
/// 并显示 / 隐藏页面；红点由 SetRedPointDel 给的判断决定，RefreshRedPoint 时刷新。
/// </summary>
public class UIPageControl : MonoBehaviour
{
	public delegate bool CanShowRedPoint();

	public GameObject ActiveGo;
	public GameObject InActiveGo;
	public GameObject RedPoint;

	private GameObject m_Page;
	private EventDelegate m_OnInit;
	private EventDelegate m_OnShow;
	private EventDelegate m_OnHide;
	private bool m_bInited;
	private bool m_bActive;
	private CanShowRedPoint m_RedPointDel;

	public void InitControl(GameObject page, EventDelegate onInit = null, EventDelegate onShow = null, EventDelegate onHide = null)
	{
		m_Page = page;
		m_OnInit = onInit;
		m_OnShow = onShow;
		m_OnHide = onHide;
		// Binding again resets the init flag, so onInit runs again for the new page.
		m_bInited = false;
		if (m_bActive)
		{
			ShowPage();
		}
	}

	/// <summary>选中：选中样式，显示页面</summary>
	public void SetActive()
	{
		m_bActive = true;
		SetLook(true);
		ShowPage();
	}

	/// <summary>取消选中：未选中样式，隐藏页面</summary>
	public void SetInActive()
	{
		// onHide runs only on a real change from selected, so a repeated SetInActive calls it
		// once.
		bool bWasActive = m_bActive;
		m_bActive = false;
		SetLook(false);
		if (m_Page != null && m_Page.activeSelf)
		{
			m_Page.SetActive(false);
		}
		if (bWasActive && m_OnHide != null)
		{
			m_OnHide.Execute();
		}
	}

	public void SetRedPointDel(CanShowRedPoint redPointDel)
	{
		m_RedPointDel = redPointDel;
		RefreshRedPoint();
	}

	public void RefreshRedPoint()
	{
		if (RedPoint != null)
		{
			// With no delegate the red point is hidden.
			RedPoint.SetActive(m_RedPointDel != null && m_RedPointDel());
		}
	}

	private void SetLook(bool bActive)
	{
		if (ActiveGo != null)
		{
			ActiveGo.SetActive(bActive);
		}
		if (InActiveGo != null)
		{
			InActiveGo.SetActive(!bActive);
		}
	}

	private void ShowPage()
	{
		if (m_Page == null)
		{
			return;
		}
		// Order on every show: activate, onInit on the first show only, then onShow, which also
		// runs when an already selected tab is selected again.
		if (!m_Page.activeSelf)
		{
			m_Page.SetActive(true);
		}
		if (!m_bInited)
		{
			m_bInited = true;
			if (m_OnInit != null)
			{
				m_OnInit.Execute();
			}
		}
		if (m_OnShow != null)
		{
			m_OnShow.Execute();
		}
	}
}
