/*
 * Closes the UIs listed in an FB_UISpecialHide row. For character creation it also remembers what
 * it closed, so the next row can reopen the ones it no longer lists. That memory lives in a lazily
 * created single instance.
 */
using System.Collections.Generic;
using Shark;

/// <summary>
/// 特殊时刻隐藏界面：大招镜头时关掉表 FB_UISpecialHide 一行列出的界面；创角界面换角色/性别时，
/// 先把上一次为创角关掉的界面重新打开，再关掉新一行列出的。
/// </summary>
public class UISpecialHideManager
{
	private static UISpecialHideManager m_Instacne;

	public static UISpecialHideManager Instacne
	{
		get
		{
			if (m_Instacne == null)
			{
				m_Instacne = new UISpecialHideManager();
			}
			return m_Instacne;
		}
	}

	private readonly List<int> m_lstHiddenForCreateRole = new List<int>();

	public void CloseUI(FB_UISpecialHide vData)
	{
		if (vData == null)
		{
			return;
		}
		for (int i = 0; i < vData.HideUIListLength; i++)
		{
			int nUIId = vData.GetHideUIList(i);
			// Ids of zero or less, and UIs that are not currently open, are skipped.
			if (nUIId > 0 && UIManager.GetUIByUIInfo(nUIId) != null)
			{
				UIManager.CloseUI(nUIId);
			}
		}
	}

	public void CloseUIForCreateRole(FB_UISpecialHide vData)
	{
		List<int> lstNew = new List<int>();
		if (vData != null)
		{
			for (int i = 0; i < vData.HideUIListLength; i++)
			{
				if (vData.GetHideUIList(i) > 0)
				{
					lstNew.Add(vData.GetHideUIList(i));
				}
			}
		}
		for (int i = 0; i < m_lstHiddenForCreateRole.Count; i++)
		{
			int nUIId = m_lstHiddenForCreateRole[i];
			// Example: the last call hid [3,5] and the new row lists [5,7]. UI 3 is reopened if
			// absent, 5 stays hidden, and 7 is closed, so the list becomes [5,7]. A null row
			// reopens everything and leaves the list empty.
			if (!lstNew.Contains(nUIId) && UIManager.GetUIByUIInfo(nUIId) == null)
			{
				UIManager.ShowUI(nUIId);
			}
		}
		m_lstHiddenForCreateRole.Clear();
		for (int i = 0; i < lstNew.Count; i++)
		{
			if (UIManager.GetUIByUIInfo(lstNew[i]) != null)
			{
				UIManager.CloseUI(lstNew[i]);
			}
			m_lstHiddenForCreateRole.Add(lstNew[i]);
		}
	}
}
