/*
 * Base behaviour for UI logic. It records whether initialization has run, and it owns timer ids
 * and coroutines so that ProcessDispose can stop them together. For each component type it decides
 * whether the engine-side adapter should deliver the first OnEnable or Start, by scanning the IL
 * of the type's Awake for direct calls. ComponentFactory attaches these components and then either
 * calls MarkInited or ProcessInit, or leaves them for ProcessInit later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Shark;
using UnityEngine;

/// <summary>
/// 界面逻辑的基类：挂在界面（或界面里的格子、子面板）的 GameObject 上，由引擎按 Awake / OnEnable / Start / Update / OnDisable / OnDestroy 驱动；
/// 子类在 Awake 里用 GetAttrList() 取预制体上登记的控件。另外提供：子控件逻辑的挂载（CheckAndAddComp）、
/// 计时器（CreateAndAddTimer，随组件销毁而移除）、协程、子面板的显示与隐藏（SetRootObjActive / ProcessInit）。
/// </summary>
public class ComponentBase : MonoBehaviour
{
	/// <summary>
	/// Cached on the first GetAttrList call; if the object has no AttributeList it stays null, and
	/// every later call looks again.
	/// </summary>
	private AttributeList m_AttrList;
	/// <summary>
	/// Set by ProcessInit or MarkInited and never cleared, so ProcessInit does its work only once
	/// per component.
	/// </summary>
	private bool m_bInited;
	/// <summary>
	/// Ids returned by CreateAndAddTimer; ProcessDispose removes each one from TimerManager.
	/// </summary>
	private readonly List<int> m_lstTimer = new List<int>();
	/// <summary>
	/// Routines started through AddAndProcessCoroutine; ProcessDispose stops them.
	/// </summary>
	private readonly List<IEnumerator> m_lstCoroutine = new List<IEnumerator>();
	/// <summary>CreateUpdateTimer 登记的刷新节奏（TimerManager.RemoveUpdateTimer 用它注销）</summary>
	protected Shark.UpdateTimerType updateTimerType = Shark.UpdateTimerType.FRAME;

	/// <summary>刷新节奏的常量（子类写 UpdateTimerType.FRAME 或 ComponentBase.UpdateTimerType.FRAME）</summary>
	public static class UpdateTimerType
	{
		public const Shark.UpdateTimerType FRAME = Shark.UpdateTimerType.FRAME;
		public const Shark.UpdateTimerType OneThousand = Shark.UpdateTimerType.OneThousand;
	}

	/// <summary>Awake 已经跑过（由 ProcessInit / ComponentFactory 挂载时记下）</summary>
	public bool IsInited
	{
		get { return m_bInited; }
	}

	public virtual void Awake()
	{
	}

	// 热更组件由引擎侧的适配器驱动：适配器只转交 Awake，组件在自己的 Awake 末尾调用 OnEnable()、Start() 完成第一次显示；
	// 之后再显示时适配器才转交 OnEnable。Awake 里没有自己调用的（只写了 Start 或 OnEnable 的组件），仍由引擎第一次调用。
	static readonly Dictionary<Type, HashSet<string>> s_AwakeDelivers = new Dictionary<Type, HashSet<string>>();

	protected override bool TakesFirstMessage(string message)
	{
		// Returns false for a message the type's Awake already calls itself. For example, an Awake
		// that ends with OnEnable(); Start(); gives false for both, so neither runs twice.
		return !AwakeDelivers(GetType()).Contains(message);
	}

	// 组件的 Awake（及它调用的基类 Awake）里直接调用的本组件的 OnEnable / Start
	static HashSet<string> AwakeDelivers(Type type)
	{
		HashSet<string> found;
		// The scan runs once per concrete type; later calls use the cached set.
		if (!s_AwakeDelivers.TryGetValue(type, out found))
		{
			found = new HashSet<string>();
			// Looks up only a parameterless instance Awake, public or not. If there is none,
			// ScanAwake gets null and returns, leaving the set empty.
			ScanAwake(type, type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null), found, new HashSet<MethodBase>());
			s_AwakeDelivers[type] = found;
		}
		return found;
	}

	static void ScanAwake(Type type, MethodBase awake, HashSet<string> found, HashSet<MethodBase> seen)
	{
		// seen stops the scan from revisiting an Awake it has already scanned while following a
		// chain of base.Awake calls.
		if (awake == null || !seen.Add(awake))
		{
			return;
		}
		MethodBody body = awake.GetMethodBody();
		// Abstract or extern methods have no IL and add nothing.
		byte[] il = body != null ? body.GetILAsByteArray() : null;
		if (il == null)
		{
			return;
		}
		// call (0x28) / callvirt (0x6F) 后跟 4 字节的方法记号
		for (int i = 0; i + 4 < il.Length; i++)
		{
			// Bytes are tested one by one rather than instruction by instruction, so a matching
			// byte inside an operand is also tried; if its token does not resolve, ResolveMethod
			// throws and the catch skips it.
			if (il[i] != 0x28 && il[i] != 0x6F)
			{
				continue;
			}
			MethodBase callee;
			try
			{
				// The four bytes after the opcode are read as an Int32 metadata token and resolved
				// in the module that defines this Awake.
				callee = awake.Module.ResolveMethod(BitConverter.ToInt32(il, i + 1));
			}
			catch (Exception)
			{
				continue;
			}
			// Keeps only parameterless instance methods declared on the component's own type or
			// one of its bases.
			if (callee == null || callee.IsStatic || callee.GetParameters().Length != 0 || !callee.DeclaringType.IsAssignableFrom(type))
			{
				continue;
			}
			if (callee.Name == "OnEnable" || callee.Name == "Start")
			{
				found.Add(callee.Name);
			}
			else if (callee.Name == "Awake")
			{
				// A nested Awake call, such as base.Awake(), is followed, so an OnEnable or Start
				// called from a base class's Awake also counts.
				ScanAwake(type, callee, found, seen);
			}
		}
	}

	public virtual void OnEnable()
	{
	}

	public virtual void OnDisable()
	{
	}

	public virtual void OnDestroy()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void LateUpdate()
	{
	}

	/// <summary>界面关闭、销毁之前（UIManager.CloseUI 调用）</summary>
	public virtual void OnPreDestroy()
	{
	}

	/// <summary>回收进缓存池：隐藏</summary>
	public virtual void OnRecle()
	{
		SetRootObjActive(false);
	}

	/// <summary>从缓存池取出再用：显示</summary>
	public virtual void OnReUse()
	{
		SetRootObjActive(true);
	}

	/// <summary>分页切到本组件所在的页：返回是否处理了显示</summary>
	public virtual bool OnComponentShow()
	{
		SetRootObjActive(true);
		return true;
	}

	/// <summary>分页离开本组件所在的页：返回是否处理了隐藏</summary>
	public virtual bool OnComponentHide()
	{
		SetRootObjActive(false);
		return true;
	}

	public AttributeList GetAttrList()
	{
		if (m_AttrList == null)
		{
			m_AttrList = GetComponent<AttributeList>();
		}
		return m_AttrList;
	}

	/// <summary>取 go 上的 T，没有就挂上；bInit 时立即初始化（跑 Awake / OnEnable）</summary>
	public T CheckAndAddComp<T>(GameObject go, bool bInit = true, object param = null) where T : ComponentBase
	{
		// Delegates to ComponentFactory, which reuses an existing T on go and adds one only if
		// none is there.
		return ComponentFactory.Inst.CheckAndCreateComponent<T>(go, bInit, param);
	}

	/// <summary>同上；第二个参数为假时挂上而先不初始化（调用方随后 ProcessInit，如 YuanShenMainUI、ShenYuUILogic 的页签）</summary>
	public T CheckAndAddComp<T>(GameObject go, bool addnew) where T : ComponentBase
	{
		return ComponentFactory.Inst.CheckAndCreateComponent<T>(go, addnew, null);
	}

	/// <summary>初始化：第一次调用时让组件所在的物体显示出来，引擎随之调用它的 Awake / OnEnable（父节点隐藏时只转交 Awake）</summary>
	public void ProcessInit(object param = null)
	{
		// The flag is set before SetActive, so code that runs during activation sees the component
		// as inited, and a nested ProcessInit returns at once.
		if (m_bInited)
		{
			return;
		}
		m_bInited = true;
		// Only an inactive object is activated; if its parents are active, the engine delivers
		// Awake and OnEnable as it becomes visible.
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
		// 父节点隐藏着（物体本身显示）：适配器此时就转交 Awake，不等物体在层级里显示
		if (!gameObject.activeInHierarchy)
		{
			EngineLoop.DeliverAwake(this);
		}
	}

	public void ForceInit()
	{
		ProcessInit(null);
	}

	/// <summary>记下组件已初始化（挂在显示着的物体上时引擎已调用了 Awake）</summary>
	internal void MarkInited()
	{
		m_bInited = true;
	}

	/// <summary>释放：移除计时器、停掉协程</summary>
	public void ProcessDispose()
	{
		// Timers are removed and coroutines stopped before the lists are cleared. The update timer
		// is unregistered under the last type passed to CreateUpdateTimer, which is FRAME by
		// default.
		for (int i = 0; i < m_lstTimer.Count; i++)
		{
			TimerManager.Inst.RemoveTimer(m_lstTimer[i]);
		}
		m_lstTimer.Clear();
		for (int i = 0; i < m_lstCoroutine.Count; i++)
		{
			StopCoroutine(m_lstCoroutine[i]);
		}
		m_lstCoroutine.Clear();
		TimerManager.Inst.RemoveUpdateTimer(updateTimerType, this);
	}

	public void SetRootObjActive(bool active)
	{
		// Compares activeSelf, not activeInHierarchy, so a hidden parent does not cause an extra
		// SetActive call.
		if (gameObject.activeSelf != active)
		{
			gameObject.SetActive(active);
		}
	}

	/// <summary>登记本组件的 Update 刷新（FRAME 每帧，OneThousand 每秒）；组件是 MonoBehaviour，Update 由引擎每帧调用，登记供 TimerManager.RemoveUpdateTimer 注销</summary>
	public void CreateUpdateTimer(Shark.UpdateTimerType type = Shark.UpdateTimerType.FRAME)
	{
		// Only the latest type is remembered for ProcessDispose to unregister.
		updateTimerType = type;
		TimerManager.Inst.CreateUpdateTimer(type, this);
	}

	/// <summary>延时 fTime 秒后每 fInterval 秒调用 func 一次，共 nCount 次（-1 为不限）；返回计时器编号，组件销毁时一并移除</summary>
	public int CreateAndAddTimer(float fTime, float fInterval, int nCount, bool bUpdateWhilePaused, Timer.ProcessOnceCallBack func, object param = null, Timer.ProcessOnceCallBack endFunc = null, object endParam = null)
	{
		// The component is passed as owner, and the id is tracked here so ProcessDispose can
		// remove timers the caller never removed.
		int id = TimerManager.Inst.CreateTimer(fTime, fInterval, nCount, bUpdateWhilePaused, func, param, endFunc, endParam, this);
		m_lstTimer.Add(id);
		return id;
	}

	/// <summary>同上，暂停时不走（bUpdateWhilePaused 为假）</summary>
	public int CreateAndAddTimer(float fTime, float fInterval, int nCount, Timer.ProcessOnceCallBack func, object param = null, Timer.ProcessOnceCallBack endFunc = null, object endParam = null)
	{
		return CreateAndAddTimer(fTime, fInterval, nCount, false, func, param, endFunc, endParam);
	}

	public void RemoveTimer(int nTimerId)
	{
		// An id missing from the local list is still passed on to TimerManager.
		m_lstTimer.Remove(nTimerId);
		TimerManager.Inst.RemoveTimer(nTimerId);
	}

	public void CheckAndRemoveTimer(int nTimerId)
	{
		// Negative ids are ignored, such as the -1 that MessageBoxLogic uses to mean no timer.
		if (nTimerId >= 0)
		{
			RemoveTimer(nTimerId);
		}
	}

	public void AddAndProcessCoroutine(IEnumerator routine)
	{
		if (routine == null)
		{
			return;
		}
		// a logic made with new over a node of its window (DorveraKunDuoBaoReward) has no GameObject: the game's runner runs it
		if (gameObject == null)
		{
			StartCoroutineManager.inst.ProcessFun(routine);
			return;
		}
		// A routine on an object that is inactive in the hierarchy is dropped without running,
		// because Unity cannot start coroutines there.
		if (!gameObject.activeInHierarchy)
		{
			return;
		}
		m_lstCoroutine.Add(routine);
		StartCoroutine(routine);
	}

	public void RemoveCoroutine(IEnumerator routine)
	{
		if (routine == null)
		{
			return;
		}
		// A routine not in the list is still passed to StopCoroutine.
		m_lstCoroutine.Remove(routine);
		StopCoroutine(routine);
	}

	public void DeleteChildObj(GameObject child)
	{
		if (child != null)
		{
			// Detaching first takes the child out of its parent's children at once; Destroy only
			// takes effect at the end of the frame, so child counts read in the same frame already
			// leave it out.
			child.transform.parent = null;
			Destroy(child);
		}
	}
}
