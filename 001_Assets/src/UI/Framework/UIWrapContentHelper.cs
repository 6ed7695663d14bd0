/*
 * Binds a UICustomWrapContent to a data count. Create hooks the wrap content's onInitializeItem,
 * and Refresh sets the index range and re-sorts the cells. Each recycled cell is then shown and
 * passed to OnRenderEvent with its data index, or hidden when the index falls outside the count.
 * ResetScroll returns the scroll view to its start and calls Refresh(0), so every cell stays
 * hidden until the caller refreshes with the new count.
 */
using UnityEngine;

/// <summary>
/// 循环列表的助手：Refresh(条数) 后，列表的每个复用格子按它对应的数据序号回调 OnRenderEvent(格子, 序号)，
/// 序号超出条数的格子隐藏；ResetScroll 让滚动区回到起点并隐藏格子，由随后的 Refresh(新条数) 重画。
/// </summary>
public class UIWrapContentHelper
{
	public delegate void UIWrapContentRenderDelegate(GameObject vObj, int nIndex);

	public UIWrapContentRenderDelegate OnRenderEvent;

	private UICustomWrapContent m_WrapContent;
	private int m_nCount;
	private bool m_bNoStopSpring;

	public static UIWrapContentHelper Create(UICustomWrapContent wrapContent)
	{
		UIWrapContentHelper helper = new UIWrapContentHelper();
		helper.m_WrapContent = wrapContent;
		// A null wrap content still yields a helper, and Refresh, ResetScroll and
		// SetRestrictWithinPanel then do nothing.
		if (wrapContent != null)
		{
			wrapContent.onInitializeItem = helper.OnInitializeItem;
		}
		return helper;
	}

	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		// Cells past the data are hidden instead of rendered; with 5 items, the cell at realIndex
		// 5 is switched off.
		if (realIndex < 0 || realIndex >= m_nCount)
		{
			go.SetActive(false);
			return;
		}
		if (!go.activeSelf)
		{
			go.SetActive(true);
		}
		if (OnRenderEvent != null)
		{
			OnRenderEvent(go, realIndex);
		}
	}

	/// <summary>按 nCount 条数据重排、重画格子</summary>
	public void Refresh(int nCount)
	{
		// The count is stored before the null check, so OnInitializeItem judges cells by the
		// latest count.
		m_nCount = nCount;
		if (m_WrapContent == null)
		{
			return;
		}
		m_WrapContent.minIndex = 0;
		// For 5 items the range is 0..4. For 0 items it is 0..0, but cell 0 is still hidden
		// because 0 is not below a count of 0.
		m_WrapContent.maxIndex = nCount > 0 ? nCount - 1 : 0;
		m_WrapContent.SortBasedOnScrollMovement();
	}

	/// <summary>滚动区回到起点，格子重排并隐藏；调用者随后的 Refresh(新条数) 从第一条重画</summary>
	public void ResetScroll()
	{
		if (m_WrapContent == null)
		{
			return;
		}
		UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(m_WrapContent.gameObject);
		if (scrollView != null)
		{
			if (!m_bNoStopSpring)
			{
				SpringPanel spring = scrollView.GetComponent<SpringPanel>();
				if (spring != null)
				{
					spring.enabled = false;
				}
			}
			scrollView.ResetPosition();
		}
		// the cells are laid out anew and hidden: the data may have changed, the old count no longer holds
		Refresh(0);
	}

	/// <summary>ResetScroll 时不停下正在回弹的滚动</summary>
	public void SetNoStopSpring(bool bNoStop)
	{
		m_bNoStopSpring = bNoStop;
	}

	/// <summary>滚动区是否限制在面板范围内</summary>
	public void SetRestrictWithinPanel(bool bRestrict)
	{
		if (m_WrapContent == null)
		{
			return;
		}
		UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(m_WrapContent.gameObject);
		if (scrollView != null)
		{
			scrollView.restrictWithinPanel = bRestrict;
		}
	}
}
