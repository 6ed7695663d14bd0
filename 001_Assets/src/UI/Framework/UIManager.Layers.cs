/*
 * Works on whole UI layers of the open-window table. It collects the ids of open windows of one
 * layer type, closes them, toggles the layer root objects, and tracks which windows block scene
 * input. GetOpenUIIds builds a fresh list before any closing starts, so DoCloseUI can change
 * m_dicOpenUI while the loop walks the copy. OnChangeScene closes pop and tip windows first, then
 * clears the cached page info, the target id and the mask set.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面管理的层操作：按层关闭界面（提示层、弹出层），显示 / 隐藏整层（主界面、弹出层、提示层、消息层），
/// 遮罩（AddMask 登记的界面打开期间屏蔽场景输入），切换场景时关掉弹出与提示界面。
/// </summary>
public partial class UIManager
{
	/// <summary>当前选中的界面控件（由界面设置，引导等读取）</summary>
	public GameObject CurUIItem;
	/// <summary>点击特效</summary>
	public GameObject ClickEffect;

	// 登记了遮罩的界面
	private readonly HashSet<int> m_setMaskUI = new HashSet<int>();

	// 某层上已打开的界面编号
	private List<int> GetOpenUIIds(UIPathData.UIType uiType)
	{
		// Entries with a null instance or without path data are left out.
		List<int> ids = new List<int>();
		foreach (KeyValuePair<int, GameObject> pair in m_dicOpenUI)
		{
			UIPathData pathData = UIPathData.GetUIPathData(pair.Key);
			if (pathData != null && pathData.uiType == uiType && pair.Value != null)
			{
				ids.Add(pair.Key);
			}
		}
		return ids;
	}

	private void SetLayerActive(UIPathData.UIType uiType, bool active)
	{
		// The layer root is indexed by the UIType's numeric value. SetActive is called only when
		// the state actually differs.
		GameObject layer = m_LayerRoots[(int)uiType].gameObject;
		if (layer.activeSelf != active)
		{
			layer.SetActive(active);
		}
	}

	/// <summary>关闭所有提示界面（exceptId 除外）</summary>
	public static void CloseAllTipUI(int exceptId = -1)
	{
		UIManager mgr = Instance();
		foreach (int id in mgr.GetOpenUIIds(UIPathData.UIType.TYPE_TIP))
		{
			if (id != exceptId)
			{
				mgr.DoCloseUI(id, false);
			}
		}
	}

	/// <summary>关闭所有弹出界面，缓存栈一并清空</summary>
	public void CloseAllPopUI()
	{
		// The cache stack is cleared before closing. Afterwards m_CurUIId is set to -1 to mark
		// that no pop window is current.
		m_CacheLastUIIds.Clear();
		foreach (int id in GetOpenUIIds(UIPathData.UIType.TYPE_POP))
		{
			DoCloseUI(id, false);
		}
		m_CurUIId = -1;
	}

	/// <summary>切换场景：关掉弹出与提示界面，清掉页签号与遮罩</summary>
	public void OnChangeScene()
	{
		CloseAllPopUI();
		CloseAllTipUI();
		m_dicCacheUIInfo.Clear();
		m_nCacheTargetId = -1;
		m_setMaskUI.Clear();
	}

	/// <summary>有弹出界面显示着</summary>
	public static bool IsHavePopUI()
	{
		// Only the current pop id is checked, so pop windows hidden in the cache are not counted
		// here, unlike in SubUICount.
		return UIIsOpenedById(Instance().m_CurUIId);
	}

	/// <summary>打开着的弹出界面数（含被缓存隐藏的）</summary>
	public int SubUICount()
	{
		return GetOpenUIIds(UIPathData.UIType.TYPE_POP).Count;
	}

	public int GetTipUICount()
	{
		return GetOpenUIIds(UIPathData.UIType.TYPE_TIP).Count;
	}

	/// <summary>显示着的界面：名字 -> 实例；bOnlyTop 时只要最上面的弹出、提示与消息界面所在层</summary>
	public Dictionary<string, GameObject> GetAcitiveUILayer(bool bOnlyTop = false)
	{
		Dictionary<string, GameObject> result = new Dictionary<string, GameObject>();
		foreach (KeyValuePair<int, GameObject> pair in m_dicOpenUI)
		{
			// Inactive windows are skipped, and with bOnlyTop base-layer windows are dropped too.
			// If two windows share a name, the later one overwrites the earlier.
			if (pair.Value == null || !pair.Value.activeInHierarchy)
			{
				continue;
			}
			UIPathData pathData = UIPathData.GetUIPathData(pair.Key);
			if (bOnlyTop && pathData.uiType == UIPathData.UIType.TYPE_BASE)
			{
				continue;
			}
			result[pathData.name] = pair.Value;
		}
		return result;
	}

	public static void ShowMainUI(int nDelayMs = 0)
	{
		Instance().SetLayerActive(UIPathData.UIType.TYPE_BASE, true);
	}

	public static void CloseMainUI()
	{
		Instance().SetLayerActive(UIPathData.UIType.TYPE_BASE, false);
	}

	/// <summary>主界面移出屏幕（剧情、镜头移动时）</summary>
	public static void CloseMainUIByMove()
	{
		CloseMainUI();
	}

	/// <summary>命运副本里隐藏主界面</summary>
	public static void CloseMainUI_DestinyCopyScene(int nDelayMs)
	{
		CloseMainUI();
	}

	/// <summary>特殊玩法结束后恢复主界面</summary>
	public static void ResetMainUIBySpecial()
	{
		ShowMainUI();
	}

	public static void ShowPopUIRoot()
	{
		Instance().SetLayerActive(UIPathData.UIType.TYPE_POP, true);
	}

	public static void ClosePopUIRoot()
	{
		Instance().SetLayerActive(UIPathData.UIType.TYPE_POP, false);
	}

	public void CloseOrOpenTipUI(bool bShow)
	{
		SetLayerActive(UIPathData.UIType.TYPE_TIP, bShow);
	}

	public void CloseOrOpenMesUI(bool bShow)
	{
		SetLayerActive(UIPathData.UIType.TYPE_MESSAGE, bShow);
	}

	public void CloseOrOpenBaseUI(bool bShow)
	{
		SetLayerActive(UIPathData.UIType.TYPE_BASE, bShow);
	}

	/// <summary>界面打开期间挡住场景的输入</summary>
	public static void AddMask(UIPathData pathData)
	{
		if (pathData != null)
		{
			// The mask set is a HashSet, so registering the same window twice still needs only one
			// RemoveMask to clear it.
			Instance().m_setMaskUI.Add(pathData.id);
		}
	}

	public static void RemoveMask(UIPathData pathData)
	{
		if (pathData != null)
		{
			Instance().m_setMaskUI.Remove(pathData.id);
		}
	}

	/// <summary>场景输入被挡住：有登记了遮罩的界面打开着</summary>
	public static bool IsFilterInput()
	{
		UIManager mgr = Instance();
		// Input stays blocked while any registered id is open. Registered ids whose windows have
		// closed are passed over, not removed.
		foreach (int id in mgr.m_setMaskUI)
		{
			if (UIIsOpenedById(id))
			{
				return true;
			}
		}
		return false;
	}
}
