/*
 * Keeps side state for UIManager that sits outside the open-window table. It holds a
 * most-recent-last list of window ids opened by hotkey, and a read-once equipment guid that one
 * caller sets before opening a window and the opened window takes. It also creates a single
 * no-layer object under the UI root the first time the main HUD opens. The guid pair is static:
 * SetCacheClickedEquip must run before GetCacheClickedEquip, which resets it. The fitting checks
 * read m_dicOpenUI and m_CacheLastUIIds, which the other UIManager file maintains. The HUD toggles
 * only fire CEventManager events.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面管理的杂项状态：按快捷键打开的界面、点击的装备（打开界面时带过去的 guid）、
/// 不受层限制的界面（主界面第一次打开时建立，特殊场景里藏起）、主界面上的自动寻路与目标头像、称号图集、时装界面是否开着。
/// </summary>
public partial class UIManager
{
	/// <summary>称号特效图集，下标即称号表的 AtlasId</summary>
	public static List<UIAtlas> mTitleAtlas = new List<UIAtlas>();

	// 按快捷键打开的界面，栈顶是最近的一个
	private readonly List<int> m_lstKeyCacheUIIds = new List<int>();
	// 打开界面前点击的装备 guid
	private static long s_CacheClickedEquip = -1;
	/// <summary>
	/// Kept apart from the guid so ContanisCacheClickedEquip can tell "set" from "not set" even
	/// when the stored guid is itself -1.
	/// </summary>
	private static bool s_HasCacheClickedEquip;

	/// <summary>把按快捷键打开的界面记下（同一个界面只记一次，移到最上面）</summary>
	public static void PushCacheByKey(int uiId)
	{
		// Instance() builds the manager and its root objects on first use, so a hotkey push before
		// any window has been shown still creates the UI root.
		UIManager mgr = Instance();
		// Remove then Add moves an id to the end without duplicating it; e.g. list [3, 7, 5] and
		// PushCacheByKey(7) gives [3, 5, 7], while a new id 9 gives [3, 5, 7, 9] because Remove on
		// a missing id does nothing.
		mgr.m_lstKeyCacheUIIds.Remove(uiId);
		mgr.m_lstKeyCacheUIIds.Add(uiId);
	}

	/// <summary>记下打开界面时点击的装备，界面打开后用 GetCacheClickedEquip 取走</summary>
	public static void SetCacheClickedEquip(long guid)
	{
		// Overwrites any guid not yet taken, so only the latest click survives.
		s_CacheClickedEquip = guid;
		s_HasCacheClickedEquip = true;
	}

	public static bool ContanisCacheClickedEquip()
	{
		// Reads only the flag, so a guid of -1 that was set still counts as present.
		return s_HasCacheClickedEquip;
	}

	/// <summary>取走记下的装备 guid（取后清空），没有时为 -1</summary>
	public static long GetCacheClickedEquip()
	{
		// Read first, then reset both fields, so a second call returns -1 and
		// ContanisCacheClickedEquip turns false.
		long guid = s_CacheClickedEquip;
		s_CacheClickedEquip = -1;
		s_HasCacheClickedEquip = false;
		return guid;
	}

	// 不受层限制的界面（NoLimitUILogic：喊话、系统公告、装备提示、战力提升、属性与经验变化、物品飞行……）：
	// 主界面第一次打开时建在界面根下，不属于任何一层，关掉、切换界面都不影响它
	private GameObject m_NoLimitUI;

	/// <summary>
	/// Called by DoShowUI each time the main HUD opens; the guard makes it build once while the
	/// object exists, and Unity's null check treats a destroyed object as null, so it would be
	/// built again.
	/// </summary>
	private void CreateNoLimitUI()
	{
		if (m_NoLimitUI != null)
		{
			return;
		}
		// On a missing prefab the field stays null, so the next main HUD open tries the load
		// again.
		GameObject res = Resources.Load("UI/NoLimitUI") as GameObject;
		if (res == null)
		{
			Debug.LogError("ShowUI: no prefab UI/NoLimitUI");
			return;
		}
		// Parented straight under the UI root and not under any of m_LayerRoots, so the per-layer
		// roots never contain it.
		m_NoLimitUI = UnityEngine.Object.Instantiate(res, m_UIRoot.transform) as GameObject;
		m_NoLimitUI.name = "NoLimitUI";
		// Same treatment DoShowUI gives a window: only ComponentBase components on the root object
		// itself are marked, not those on children.
		foreach (ComponentBase comp in m_NoLimitUI.GetComponents<ComponentBase>())
		{
			comp.MarkInited();
		}
	}

	/// <summary>显示 / 隐藏不受层限制的界面（特殊场景、拍照播镜头时藏起）：只调它的透明度，
	/// 各部分不被停用（战力提升的 CombatPower 停用时注销了事件，再显示也不会重新登记）</summary>
	public void ShowNoLimitUI(bool bShow)
	{
		if (m_NoLimitUI != null)
		{
			// Alpha 0 only makes it invisible; every child stays active and keeps running.
			m_NoLimitUI.GetComponent<UIPanel>().alpha = bShow ? 1f : 0f;
		}
	}

	/// <summary>提示层上开着提示面板（物品提示、对比、获取途径可叠到三层）</summary>
	public bool HaveSopThreeTipPanel
	{
		// True once GetTipUICount reports at least one tip window.
		get { return GetTipUICount() > 0; }
	}

	/// <summary>主界面的自动寻路提示</summary>
	public void CloseOrOpenAutoFindWayUI(bool bShow)
	{
		// Nothing here tracks whether the hint is showing, so calling it twice fires the same
		// event twice.
		CEventManager.Instance.FireEvent(bShow ? EEventType.Event_ShowAutoFindWay : EEventType.Event_CloseAutoFindWay);
	}

	/// <summary>关掉主界面上的目标头像</summary>
	public static void CloseTargetInfoBoard()
	{
		// Fires a single event; the HUD listeners close the board.
		CEventManager.Instance.FireEvent(EEventType.Event_CloseTargetInfoBoard_Player);
	}

	/// <summary>称号特效：图片换成称号表 AtlasId 那张图集</summary>
	public static void SetTitleAtlas(UISprite sprite, int nAtlasId)
	{
		// The id must lie in 0..Count-1; e.g. with 3 atlases loaded, id 3 or -1 returns early and
		// leaves the sprite unchanged, as does a null sprite.
		if (sprite == null || nAtlasId < 0 || nAtlasId >= mTitleAtlas.Count)
		{
			return;
		}
		// Swaps only the atlas; the sprite name the caller set stays.
		sprite.atlas = mTitleAtlas[nAtlasId];
	}

	/// <summary>开着的弹出界面里有时装界面</summary>
	public bool bPopUIContainFitting()
	{
		// Returns at the first open pop window that holds a FittingMainLogic.
		foreach (int uiId in GetOpenUIIds(UIPathData.UIType.TYPE_POP))
		{
			if (ContainsFitting(uiId))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>被盖住（进了缓存栈）的界面里有时装界面</summary>
	public bool bCacheUIContainFitting()
	{
		// Stack enumeration runs from top to bottom; ContainsFitting goes through m_dicOpenUI, so
		// ids still on the stack whose window has closed count as false.
		foreach (int uiId in m_CacheLastUIIds)
		{
			if (ContainsFitting(uiId))
			{
				return true;
			}
		}
		return false;
	}

	private bool ContainsFitting(int uiId)
	{
		GameObject uiObj;
		// includeInactive is true because covered pop windows are deactivated by HideCurPopUI;
		// without it a window hidden in the cache stack could never match.
		return m_dicOpenUI.TryGetValue(uiId, out uiObj) && uiObj != null && uiObj.GetComponentInChildren<FittingMainLogic>(true) != null;
	}
}
