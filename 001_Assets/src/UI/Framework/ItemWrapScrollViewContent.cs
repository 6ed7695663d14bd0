/*
 * Places a fixed set of child cells for data indices from mStartIndex onward along one axis, and
 * calls back so the owner can fill each cell. Init must come before CalChild or CalChildForCard,
 * because positions use the spacing and start index stored by Init. ResetPosition and
 * WrapRealIndex act only on the cells collected by those calls.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 无限滑动列表的内容节点：总共 nTotalCount 个位置，只实际创建 nActualCount 个格子（它的子物体）循环使用。
/// 每个格子显示一个数据序号（从 mStartIndex 起依次排下去），格子换到新序号时回调 OnItemPosChange(序号, 格子)：
/// 往后滚时回调 onGoBack，往前滚时回调 onGoForward。ResetPosition 回到某个序号，WrapRealIndex 重画显示某个序号的格子。
/// </summary>
public class ItemWrapScrollViewContent : ComponentBase
{
	public delegate void OnItemPosChange(int nRealIndex, GameObject go);

	/// <summary>正在重置位置（调用者在批量重画时设置）</summary>
	public bool isResetting;
	/// <summary>第一个格子显示的数据序号</summary>
	public int mStartIndex;

	private int m_nItemSizeX;
	private int m_nItemSizeY;
	private int m_nTotalCount;
	private int m_nActualCount;
	private bool m_bHorizontal;
	private OnItemPosChange m_OnGoBack;
	private OnItemPosChange m_OnGoForward;
	private readonly List<Transform> m_lstChild = new List<Transform>();
	private Vector3 m_LastPosition;

	/// <summary>
	/// nItemSizeX：格子间距（横排时为横向间距）；nTotalCount：数据位置总数；nActualCount：实际格子数；
	/// nItemSizeY：竖向间距（-1 时与横向相同）；bHorizontal：横排；nStartIndex：起始序号
	/// </summary>
	public void Init(int nItemSizeX, int nTotalCount, int nActualCount, OnItemPosChange onGoBack, OnItemPosChange onGoForward, int nItemSizeY = -1, bool bHorizontal = false, int nStartIndex = 0)
	{
		m_nItemSizeX = nItemSizeX;
		// Any value of 0 or below, not only -1, falls back to the horizontal spacing.
		m_nItemSizeY = nItemSizeY > 0 ? nItemSizeY : nItemSizeX;
		m_nTotalCount = nTotalCount;
		m_nActualCount = nActualCount;
		m_bHorizontal = bHorizontal;
		m_OnGoBack = onGoBack;
		m_OnGoForward = onGoForward;
		mStartIndex = nStartIndex;
	}

	public void SetTotalSize(int nTotalCount)
	{
		// Only the count changes; cells are not moved until ResetPosition clamps against the new
		// count.
		m_nTotalCount = nTotalCount;
	}

	/// <summary>收集 parent 下的格子，按序号排好位置</summary>
	public void CalChild(Transform parent)
	{
		m_lstChild.Clear();
		// Stops after nActualCount cells; when nActualCount is 0 or less, every child is taken.
		for (int i = 0; i < parent.childCount && (m_nActualCount <= 0 || m_lstChild.Count < m_nActualCount); i++)
		{
			m_lstChild.Add(parent.GetChild(i));
		}
		for (int i = 0; i < m_lstChild.Count; i++)
		{
			m_lstChild[i].localPosition = GetHorizontalPositionByIndex(mStartIndex + i);
		}
	}

	/// <summary>卡牌列表用：同 CalChild，格子按名字里的序号排</summary>
	public void CalChildForCard(Transform parent)
	{
		CalChild(parent);
		// Names that are not integers sort last as int.MaxValue; for example, children 2, 0, x, 1
		// become 0, 1, 2, x before positions are reassigned. The sort happens after CalChild's
		// count limit, so it only reorders the children already taken.
		m_lstChild.Sort((a, b) => ParseIndex(a.name).CompareTo(ParseIndex(b.name)));
		for (int i = 0; i < m_lstChild.Count; i++)
		{
			m_lstChild[i].localPosition = GetHorizontalPositionByIndex(mStartIndex + i);
		}
	}

	private static int ParseIndex(string name)
	{
		int n;
		return int.TryParse(name, out n) ? n : int.MaxValue;
	}

	public void ClearChildList()
	{
		m_lstChild.Clear();
	}

	/// <summary>序号 nIndex 的位置</summary>
	public Vector3 GetHorizontalPositionByIndex(int nIndex)
	{
		if (m_bHorizontal)
		{
			// Horizontal lists grow along +x and vertical ones along -y: index 3 with spacing 100
			// sits at (300,0,0) or (0,-300,0).
			return new Vector3(nIndex * m_nItemSizeX, 0f, 0f);
		}
		return new Vector3(0f, -nIndex * m_nItemSizeY, 0f);
	}

	/// <summary>回到序号 nIndex：格子从它起依次重画</summary>
	public void ResetPosition(int nIndex = 0)
	{
		int nOldStart = mStartIndex;
		// Clamped so the cells never run past the last data index: with 50 positions and 10 cells,
		// ResetPosition(45) starts at 40. When there are fewer positions than cells, the start is
		// 0.
		mStartIndex = Mathf.Clamp(nIndex, 0, Mathf.Max(0, m_nTotalCount - m_lstChild.Count));
		// The callback is chosen only by direction relative to the old start; an unchanged start
		// counts as going back, so onGoBack redraws every cell.
		OnItemPosChange onChange = mStartIndex >= nOldStart ? m_OnGoBack : m_OnGoForward;
		for (int i = 0; i < m_lstChild.Count; i++)
		{
			m_lstChild[i].localPosition = GetHorizontalPositionByIndex(mStartIndex + i);
			if (onChange != null)
			{
				onChange(mStartIndex + i, m_lstChild[i].gameObject);
			}
		}
	}

	/// <summary>横排列表回到序号 nIndex</summary>
	public void ResetHorizontalPosition(int nIndex)
	{
		ResetPosition(nIndex);
	}

	/// <summary>重画显示序号 nRealIndex 的格子</summary>
	public void WrapRealIndex(int nRealIndex)
	{
		int i = nRealIndex - mStartIndex;
		// Indices outside the cells currently shown are ignored, and redraws always go through
		// onGoBack.
		if (i < 0 || i >= m_lstChild.Count || m_OnGoBack == null)
		{
			return;
		}
		m_OnGoBack(nRealIndex, m_lstChild[i].gameObject);
	}

	/// <summary>重画全部格子</summary>
	public void ReWrapContent()
	{
		for (int i = 0; i < m_lstChild.Count; i++)
		{
			// Goes through WrapRealIndex, so nothing is redrawn when onGoBack is null.
			WrapRealIndex(mStartIndex + i);
		}
	}

	/// <summary>记下滚动区的位置（重新打开时回到这里）</summary>
	public void SetLastPosition(Vector3 pos)
	{
		m_LastPosition = pos;
	}
}
