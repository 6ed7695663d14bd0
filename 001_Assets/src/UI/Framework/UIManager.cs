/*
 * Opens, tracks and closes UI windows by integer id, taking each id's prefab path, layer and name
 * from UIPathData. A lazily created singleton builds a persistent UI root with a camera and one
 * child root per layer. DoShowUI loads a prefab synchronously through Resources, instantiates it
 * under its layer root and records it in m_dicOpenUI, which every query, close and cache step
 * reads. The pop layer keeps one visible window through m_CurUIId and the m_CacheLastUIIds stack:
 * opening pushes the old window and closing pops back. A separate id-to-number table lets callers
 * leave a tab number for a window to read once it opens.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 界面管理：按界面编号（UIInfo）打开、关闭、查找界面。
/// ShowUI 由 UIPathData 取预制体路径，Resources.Load 出预制体，实例化到它所在层的根节点下，记进已打开表，再回调；
/// 已打开的界面不会再开第二个。弹出层（TYPE_POP）同时只显示一个：新开一个时前一个隐藏并压进缓存栈，
/// 关掉当前的时（bShowCacheUI）把缓存栈顶的重新显示。AddCacheUIInfo 给界面留一个页签号，界面打开后用 GetCacheUIInfo 取。
/// </summary>
public partial class UIManager
{
	/// <summary>
	/// The only instance; it is created by Instance() and is never replaced afterwards.
	/// </summary>
	private static UIManager s_Instance;

	public static UIManager Instance()
	{
		// InitRoot runs once, right after construction, so the first call of any static member
		// that reaches Instance() builds the whole UI root.
		if (s_Instance == null)
		{
			s_Instance = new UIManager();
			s_Instance.InitRoot();
		}
		return s_Instance;
	}

	/// <summary>
	/// Parent of every layer root, the UI camera, the no-layer object and the click-effect node.
	/// </summary>
	private GameObject m_UIRoot;
	/// <summary>
	/// Indexed by (int)UIPathData.UIType; it holds TYPE_MAX (9) entries.
	/// </summary>
	private Transform[] m_LayerRoots;

	/// <summary>主界面层的根节点</summary>
	public Transform BaseUIRoot;
	/// <summary>登录场景的主相机（登录、选角背后的画面），进第一个场景时加载界面把它关掉</summary>
	public Camera _mainCam;

	/// <summary>当前显示的弹出界面，没有时为 -1</summary>
	public int m_CurUIId = -1;
	/// <summary>被后开的弹出界面盖住而隐藏的界面，栈顶是最近的一个</summary>
	public Stack<int> m_CacheLastUIIds = new Stack<int>();
	/// <summary>正在加载的界面</summary>
	public Dictionary<int, UIPathData> DicWaitLoad = new Dictionary<int, UIPathData>();

	// 已打开的界面：编号 -> 实例
	private readonly Dictionary<int, GameObject> m_dicOpenUI = new Dictionary<int, GameObject>();
	// 关闭时销毁（帧末）的界面：同一帧里再打开它时，先把旧的销毁完（异步加载时旧界面总是先销毁），它的 OnDestroy 不会落在新界面之后
	private readonly Dictionary<int, GameObject> m_dicClosing = new Dictionary<int, GameObject>();
	// 界面编号 -> 留给它的页签号
	private readonly Dictionary<int, int> m_dicCacheUIInfo = new Dictionary<int, int>();
	// 最近一次 AddCacheUIInfo 的目标界面
	private int m_nCacheTargetId = -1;

	private void InitRoot()
	{
		m_UIRoot = new GameObject("UI Root");
		// DontDestroyOnLoad on the root keeps every layer and every open window under it across
		// scene loads.
		Object.DontDestroyOnLoad(m_UIRoot);
		m_UIRoot.AddComponent<UIRoot>();
		GameObject camObj = new GameObject("UICamera");
		camObj.transform.parent = m_UIRoot.transform;
		camObj.AddComponent<Camera>();
		camObj.AddComponent<UICamera>();
		// the login scene's camera (the view behind login and role select): the loading window turns it off when the
		// first world scene loads, while the UI camera under "UI Root" stays on
		_mainCam = new GameObject("Main Camera").AddComponent<Camera>();
		// LayerName must have at least TYPE_MAX entries or the loop throws; e.g. index 1 creates
		// "PopUIRoot".
		m_LayerRoots = new Transform[(int)UIPathData.UIType.TYPE_MAX];
		for (int i = 0; i < m_LayerRoots.Length; i++)
		{
			GameObject layer = new GameObject(UIPathData.LayerName[i] + "Root");
			layer.transform.parent = m_UIRoot.transform;
			// Zero position and unit scale so windows placed under a layer root use the UI root's
			// space.
			layer.transform.localPosition = Vector3.zero;
			layer.transform.localScale = Vector3.one;
			m_LayerRoots[i] = layer.transform;
		}
		// Alias of the TYPE_BASE root (index 0) for callers outside this class.
		BaseUIRoot = m_LayerRoots[(int)UIPathData.UIType.TYPE_BASE];
		// 点击特效的节点（拍照时关掉，截完再开）
		ClickEffect = new GameObject("ClickEffect");
		// Under the UI root, so the click-effect node persists across scenes with the rest of the
		// UI.
		ClickEffect.transform.parent = m_UIRoot.transform;
	}

	/// <summary>界面所在层的根节点（整个界面根时传 -1）</summary>
	public Transform GetUIRootTransform(int uiType = -1)
	{
		// Any out-of-range value returns the whole root: -1 by default, and also 9, since the
		// array holds indices 0 to 8.
		if (uiType < 0 || uiType >= m_LayerRoots.Length)
		{
			return m_UIRoot.transform;
		}
		return m_LayerRoots[uiType];
	}

	// ---------------- 打开 ----------------

	public static void ShowUI(int uiId, UILoadTask.OnOpenUIDelegate delOpenUI = null, params object[] param)
	{
		// Static entry point; all state lives on the singleton.
		Instance().DoShowUI(uiId, delOpenUI, param);
	}

	private void DoShowUI(int uiId, UILoadTask.OnOpenUIDelegate delOpenUI, object[] param)
	{
		// An unknown id reports false to the callback and changes nothing.
		UIPathData pathData = UIPathData.GetUIPathData(uiId);
		if (pathData == null)
		{
			Debug.LogError("ShowUI: no UI " + uiId);
			if (delOpenUI != null)
			{
				delOpenUI(false, param);
			}
			return;
		}
		GameObject uiObj;
		// An open window is never instantiated a second time; it is only brought forward, and the
		// callback reports true at once. The null check also catches a destroyed object still in
		// the table.
		if (m_dicOpenUI.TryGetValue(uiId, out uiObj) && uiObj != null)
		{
			BringToTop(pathData, uiObj);
			if (delOpenUI != null)
			{
				delOpenUI(true, param);
			}
			return;
		}
		// Drops a stale entry whose object was destroyed, so the window is loaded again.
		m_dicOpenUI.Remove(uiId);
		// The load is synchronous, so the entry exists only while Resources.Load runs; a request
		// for the same id made during that load returns here without any callback.
		if (DicWaitLoad.ContainsKey(uiId))
		{
			return;
		}
		DicWaitLoad[uiId] = pathData;
		GameObject res = Resources.Load(pathData.path) as GameObject;
		DicWaitLoad.Remove(uiId);
		// Nothing has been hidden yet at this point, so a missing prefab leaves the current pop
		// window showing and reports false.
		if (res == null)
		{
			Debug.LogError("ShowUI: no prefab " + pathData.path);
			if (delOpenUI != null)
			{
				delOpenUI(false, param);
			}
			return;
		}
		if (pathData.uiType == UIPathData.UIType.TYPE_POP)
		{
			// Hides the current pop window before the new one is built; HideCurPopUI leaves
			// m_CurUIId at -1, and without the next assignment a tab number left during the new
			// window's Awake would be filed under -1.
			HideCurPopUI(uiId);
			// 界面的 Awake 里留的页签号（AddCacheUIInfo）记在它自己名下
			m_CurUIId = uiId;
		}
		GameObject closing;
		// Remove returns true only when an entry existed; the null check is false once the
		// deferred Destroy has run at frame end, so a reopen after that frame only drops the
		// entry.
		if (m_dicClosing.TryGetValue(uiId, out closing) && m_dicClosing.Remove(uiId) && closing != null)
		{
			Object.DestroyImmediate(closing);
		}
		// Placed under the root of its own layer, indexed by uiType.
		uiObj = Object.Instantiate(res, m_LayerRoots[(int)pathData.uiType]) as GameObject;
		// Named after the record so GetUIByName and UIPathData.GetUIPathData(name) can find it.
		uiObj.name = pathData.name;
		uiObj.transform.localPosition = Vector3.zero;
		uiObj.transform.localScale = Vector3.one;
		// Recorded before MarkInited and the callback run, so both already see the window as open.
		m_dicOpenUI[uiId] = uiObj;
		// Only ComponentBase components on the root object are marked, not those on children.
		foreach (ComponentBase comp in uiObj.GetComponents<ComponentBase>())
		{
			comp.MarkInited();
		}
		if (pathData.uiType == UIPathData.UIType.TYPE_POP)
		{
			// Set again after instantiation, so the new window is current even if code run during
			// Instantiate or MarkInited changed m_CurUIId.
			m_CurUIId = uiId;
		}
		// Runs on every main HUD open; CreateNoLimitUI returns early once the object exists.
		if (uiId == Shark.EUIID.UI_MainUI)
		{
			CreateNoLimitUI();
		}
		if (delOpenUI != null)
		{
			delOpenUI(true, param);
		}
	}

	// 已打开的界面再次打开：显示出来；弹出界面成为当前的
	private void BringToTop(UIPathData pathData, GameObject uiObj)
	{
		// Example: A is current and B is covered, stack [B]. Showing B hides A and pushes it,
		// giving [A, B]; RemoveFromCache takes B out, leaving [A], and B becomes current. Non-pop
		// windows skip this part.
		if (pathData.uiType == UIPathData.UIType.TYPE_POP && m_CurUIId != pathData.id)
		{
			HideCurPopUI(pathData.id);
			RemoveFromCache(pathData.id);
			m_CurUIId = pathData.id;
		}
		// Reactivates a hidden window of any layer; an already active one is left alone.
		if (!uiObj.activeSelf)
		{
			uiObj.SetActive(true);
		}
	}

	// 把当前弹出界面隐藏并压进缓存栈
	private void HideCurPopUI(int newUIId)
	{
		// Nothing to hide when no pop window is current, or when the window reopening is the
		// current one.
		if (m_CurUIId == -1 || m_CurUIId == newUIId)
		{
			return;
		}
		GameObject cur;
		// Only a window that still exists is deactivated and pushed; a stale id is dropped. In
		// both cases m_CurUIId ends as -1.
		if (m_dicOpenUI.TryGetValue(m_CurUIId, out cur) && cur != null)
		{
			cur.SetActive(false);
			m_CacheLastUIIds.Push(m_CurUIId);
		}
		m_CurUIId = -1;
	}

	// ---------------- 关闭 ----------------

	/// <summary>关闭界面；bShowCacheUI 时若它是当前弹出界面，重新显示缓存栈顶的界面；关完回调 delCloseUI</summary>
	public static void CloseUI(int uiId, bool bShowCacheUI = true, bool bImmediately = false, UILoadTask.OnOpenUIDelegate delCloseUI = null, params object[] param)
	{
		// The callback runs even when nothing was closed, with false; the callback is then passed
		// through unchanged.
		bool bClosed = Instance().DoCloseUI(uiId, bShowCacheUI);
		if (delCloseUI != null)
		{
			delCloseUI(bClosed, param);
		}
	}

	/// <summary>关闭界面；bMultiCheck：调用方关完随即打开另一个界面（多界面切换），这时不把缓存栈顶的界面重新显示出来</summary>
	public static void CloseUI(int uiId, bool bShowCacheUI = true, bool bImmediately = false, bool bMultiCheck = false)
	{
		// Restoring the covered window is off whenever bMultiCheck is set, whatever bShowCacheUI
		// says.
		Instance().DoCloseUI(uiId, bShowCacheUI && !bMultiCheck);
	}

	private bool DoCloseUI(int uiId, bool bShowCacheUI)
	{
		GameObject uiObj;
		// A window that is not open is still taken out of the cache stack; its tab number stays.
		if (!m_dicOpenUI.TryGetValue(uiId, out uiObj))
		{
			RemoveFromCache(uiId);
			return false;
		}
		// The window leaves the open table, its tab number and the cache stack before its
		// components are disposed.
		m_dicOpenUI.Remove(uiId);
		m_dicCacheUIInfo.Remove(uiId);
		RemoveFromCache(uiId);
		if (uiObj != null)
		{
			// Each root ComponentBase gets OnPreDestroy and then ProcessDispose, one component at
			// a time, while the object is still active.
			foreach (ComponentBase comp in uiObj.GetComponents<ComponentBase>())
			{
				comp.OnPreDestroy();
				comp.ProcessDispose();
			}
			// Deactivated at once because Destroy only takes effect at frame end; it is kept in
			// m_dicClosing so a reopen in the same frame can DestroyImmediate it first.
			uiObj.SetActive(false);
			Object.Destroy(uiObj);
			m_dicClosing[uiId] = uiObj;
		}
		// Only closing the current pop window brings a covered one back; closing a covered window
		// just removes it from the stack.
		if (m_CurUIId == uiId)
		{
			m_CurUIId = -1;
			if (bShowCacheUI)
			{
				ShowLastCacheUI();
			}
		}
		return true;
	}

	// 重新显示缓存栈顶的界面
	private void ShowLastCacheUI()
	{
		// Pops until an entry is still open; e.g. stack [5, 3] with 5 already gone drops 5 and
		// shows 3. If none is left, m_CurUIId stays -1.
		while (m_CacheLastUIIds.Count > 0)
		{
			int lastId = m_CacheLastUIIds.Pop();
			GameObject last;
			if (m_dicOpenUI.TryGetValue(lastId, out last) && last != null)
			{
				m_CurUIId = lastId;
				last.SetActive(true);
				return;
			}
		}
	}

	private void RemoveFromCache(int uiId)
	{
		// Returns early when the id is absent, so no rebuild takes place.
		if (!m_CacheLastUIIds.Contains(uiId))
		{
			return;
		}
		// Listing a stack yields its items top first, and the Stack constructor pushes in list
		// order. Example: pushes 1, 2, 3 list as [3, 2, 1]; removing 2 gives [3, 1]; Reverse gives
		// [1, 3]; the new stack has 3 on top, so the order is kept. List.Remove drops only the
		// topmost copy.
		List<int> rest = new List<int>(m_CacheLastUIIds);
		rest.Remove(uiId);
		rest.Reverse();
		m_CacheLastUIIds = new Stack<int>(rest);
	}

	// ---------------- 查询 ----------------

	/// <summary>已打开的界面实例，未打开时为 null</summary>
	public static GameObject GetUIByUIInfo(int uiId)
	{
		GameObject uiObj;
		// Null both for ids never opened and for windows whose object has been destroyed.
		if (Instance().m_dicOpenUI.TryGetValue(uiId, out uiObj) && uiObj != null)
		{
			return uiObj;
		}
		return null;
	}

	public static GameObject GetUIByName(string name)
	{
		// Names are the constant names UIPathData reads, compared case-sensitively.
		UIPathData pathData = UIPathData.GetUIPathData(name);
		return pathData == null ? null : GetUIByUIInfo(pathData.id);
	}

	/// <summary>界面已打开且显示着</summary>
	public static bool UIIsOpenedById(int uiId)
	{
		GameObject uiObj = GetUIByUIInfo(uiId);
		// Covered pop windows are inactive, so this is false for them while IsAlreadyOpen is true.
		return uiObj != null && uiObj.activeSelf;
	}

	/// <summary>界面已打开（显示或被缓存隐藏）</summary>
	public static bool IsAlreadyOpen(int uiId)
	{
		return GetUIByUIInfo(uiId) != null;
	}

	// ---------------- 页签缓存 ----------------

	/// <summary>给当前弹出界面留一个页签号</summary>
	public static void AddCacheUIInfo(int nInfo)
	{
		// Uses m_CurUIId as it stands: with no current pop window the number is filed under -1.
		// Awake of a new pop window can use it because DoShowUI sets m_CurUIId before
		// instantiating.
		UIManager mgr = Instance();
		mgr.m_nCacheTargetId = mgr.m_CurUIId;
		mgr.m_dicCacheUIInfo[mgr.m_CurUIId] = nInfo;
	}

	/// <summary>给指定界面留一个页签号，它打开后取用（不给时为第一页 0）</summary>
	public static void AddCacheUIInfoToUI(int uiId, int nInfo = 0)
	{
		UIManager mgr = Instance();
		// Names the target explicitly, so the number can be left before the window opens or for a
		// window outside the pop layer.
		mgr.m_nCacheTargetId = uiId;
		mgr.m_dicCacheUIInfo[uiId] = nInfo;
	}

	/// <summary>当前弹出界面（没有时为最近留过页签号的界面）的页签号，没有时为 -1</summary>
	public static int GetCacheUIInfo()
	{
		UIManager mgr = Instance();
		int nInfo;
		// The current pop window's own number is tried first.
		if (mgr.m_dicCacheUIInfo.TryGetValue(mgr.m_CurUIId, out nInfo))
		{
			return nInfo;
		}
		// 另一个仍打开着的界面（被盖住的背包……）留的页签号不给新界面
		if (!mgr.m_dicOpenUI.ContainsKey(mgr.m_nCacheTargetId) && mgr.m_dicCacheUIInfo.TryGetValue(mgr.m_nCacheTargetId, out nInfo))
		{
			// Reached only while the last target is not yet in m_dicOpenUI; DoShowUI records a
			// window only after Instantiate, so a non-pop window can read its number during Awake.
			// Once it is open, this branch no longer serves it.
			return nInfo;
		}
		// -1 when neither key has a number.
		return -1;
	}

	public static void RemoveCacheUIInfo()
	{
		UIManager mgr = Instance();
		// Drops both keys; a missing key is ignored.
		mgr.m_dicCacheUIInfo.Remove(mgr.m_CurUIId);
		mgr.m_dicCacheUIInfo.Remove(mgr.m_nCacheTargetId);
	}

	/// <summary>清掉页签号与缓存栈：之后关闭界面不再重新显示被盖住的界面，被盖住的界面一并关闭</summary>
	public static void ClearAllCacheUI()
	{
		UIManager mgr = Instance();
		// Clears every tab number and the target, then closes each covered window with restore
		// off; the current pop window stays open.
		mgr.m_dicCacheUIInfo.Clear();
		mgr.m_nCacheTargetId = -1;
		while (mgr.m_CacheLastUIIds.Count > 0)
		{
			mgr.DoCloseUI(mgr.m_CacheLastUIIds.Pop(), false);
		}
	}

	// ---------------- 控件 ----------------

	public static void SetLabel(UILabel label, string text)
	{
		// A null label is ignored.
		if (label != null)
		{
			label.text = text;
		}
	}

	/// <summary>设置文字颜色：colorStr 为 "[rrggbbaa]" 或 "rrggbb" 形式</summary>
	public static void SetLabelColor(UILabel label, string colorStr)
	{
		// A null label or a null or empty string is ignored.
		if (label == null || string.IsNullOrEmpty(colorStr))
		{
			return;
		}
		label.color = Instance().getColorByString(colorStr);
	}

	public static void SetSprite(UISprite sprite, string spriteName, UIAtlas atlas = null)
	{
		if (sprite == null)
		{
			return;
		}
		if (atlas != null)
		{
			// The atlas is set before the name, so the name is resolved in the new atlas; a null
			// atlas keeps the current one.
			sprite.atlas = atlas;
		}
		sprite.spriteName = spriteName;
	}

	/// <summary>"[rrggbbaa]" / "[rrggbb]" / "rrggbb" 转成颜色</summary>
	public Color getColorByString(string colorStr)
	{
		// Brackets and spaces are stripped, then pairs are read as r, g, b, a; missing channels
		// stay 1. E.g. "[ff8000]" gives (1, 0.502, 0, 1). An odd trailing digit is ignored, and a
		// non-hex pair makes Convert.ToInt32 throw.
		string hex = colorStr.Trim().TrimStart('[').TrimEnd(']');
		float[] c = { 1f, 1f, 1f, 1f };
		for (int i = 0; i < 4 && i * 2 + 1 < hex.Length; i++)
		{
			c[i] = System.Convert.ToInt32(hex.Substring(i * 2, 2), 16) / 255f;
		}
		return new Color(c[0], c[1], c[2], c[3]);
	}

	/// <summary>在 parent 下建一个空节点（放格子等动态物体的根）</summary>
	public static GameObject CreateEmptyNode(GameObject parent)
	{
		// With a null parent the node stays at the scene root, so its local position and scale are
		// world values.
		GameObject node = new GameObject("EmptyNode");
		if (parent != null)
		{
			node.transform.parent = parent.transform;
		}
		node.transform.localPosition = Vector3.zero;
		node.transform.localScale = Vector3.one;
		return node;
	}

	// ---------------- 预制体 ----------------

	public delegate void OnLoadUIPrefab(GameObject instGo, object param1, object param2, object param3);

	/// <summary>实例化 path 处的预制体到 parent 下并回调</summary>
	public static void LoadUIPrefab(string path, OnLoadUIPrefab delLoad, GameObject parent = null, object param1 = null, object param2 = null, object param3 = null)
	{
		// Synchronous load; on a missing prefab only an error is logged, and the callback is never
		// called.
		GameObject res = Resources.Load(path) as GameObject;
		if (res == null)
		{
			Debug.LogError("LoadUIPrefab: no prefab " + path);
			return;
		}
		// A null parent instantiates at the scene root.
		GameObject instGo = Object.Instantiate(res, parent != null ? parent.transform : null) as GameObject;
		if (delLoad != null)
		{
			delLoad(instGo, param1, param2, param3);
		}
	}

	/// <summary>实例化编号 uiId 的子面板预制体并回调（由调用者挂到自己的节点下）</summary>
	public static void LoadUISubPanel(int uiId, UILoadTask.OnLoadUIItemDelegate delLoad, object param = null)
	{
		// The sub-panel table is checked first; ids not listed there fall back to the window
		// table.
		UIPathData pathData = UIPathData.GetSubPanelPathData(uiId);
		if (pathData == null)
		{
			Debug.LogError("LoadUISubPanel: no UI " + uiId);
			return;
		}
		GameObject res = Resources.Load(pathData.path) as GameObject;
		if (res == null)
		{
			Debug.LogError("LoadUISubPanel: no prefab " + pathData.path);
			return;
		}
		// Left without a parent; the callback attaches it.
		GameObject instGo = Object.Instantiate(res) as GameObject;
		// 子面板以其预制体命名（UIBagCtrl 按 "MainPlayerShow/TitleShow" 找主角展示的节点）；子面板表里的按表中的名字（几页同形时共用一个预制体）
		instGo.name = UIPathData.IsListedSubPanel(uiId) ? pathData.name : res.name;
		// A null callback leaves the instance unparented in the scene.
		if (delLoad != null)
		{
			delLoad(instGo, param);
		}
	}

	/// <summary>实例化编号 uiId 的格子预制体并回调（同 LoadUISubPanel）</summary>
	public static void LoadItem(int uiId, UILoadTask.OnLoadUIItemDelegate delLoad, object param = null)
	{
		// Same lookup, naming and callback as a sub panel.
		LoadUISubPanel(uiId, delLoad, param);
	}

	/// <summary>把滚动区移到裁剪偏移 (fOffsetX, fOffsetY) 处；bSpring 为缓动过去（这里直接到位）</summary>
	public static void SetScrollViewOffset(UIScrollView scrollView, float fOffsetY, bool bSpring = false, float fOffsetX = 0f)
	{
		if (scrollView == null)
		{
			return;
		}
		// A scroll view with no panel is left as it is.
		UIPanel panel = scrollView.panel;
		if (panel == null)
		{
			return;
		}
		Vector2 cur = panel.clipOffset;
		// MoveRelative takes the move off clipOffset, so moving by (current - target) lands
		// exactly on the target; e.g. clip Y -120 and fOffsetY -300 give a move of 180, and the
		// clip Y ends at -300.
		scrollView.MoveRelative(new Vector3(cur.x - fOffsetX, cur.y - fOffsetY, 0f));
	}
}
