/*
 * Singleton helper that finds, attaches and removes ComponentBase logic on GameObjects. At attach
 * time it decides whether the new component counts as initialized now, waits for a later
 * ProcessInit, or is deferred to the next frame. A null GameObject gives null or an empty list
 * instead of an exception.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 界面逻辑组件（ComponentBase）的挂载与查找：在 GameObject 上取、挂、移除逻辑组件，
/// 挂在显示着的物体上时引擎随即调用它的 Awake / OnEnable，这时记为已初始化。
/// </summary>
public class ComponentFactory
{
	private static ComponentFactory s_Inst;

	public static ComponentFactory Inst
	{
		get
		{
			if (s_Inst == null)
			{
				s_Inst = new ComponentFactory();
			}
			return s_Inst;
		}
	}

	public T GetComponent<T>(GameObject go, object param = null) where T : Component
	{
		if (go == null)
		{
			return null;
		}
		return go.GetComponent<T>();
	}

	public T GetComponentInChildren<T>(GameObject go, bool includeInactive = false, object param = null) where T : Component
	{
		if (go == null)
		{
			return null;
		}
		return go.GetComponentInChildren<T>(includeInactive);
	}

	public List<T> GetComponentsInChildren<T>(GameObject go, bool includeInactive = false) where T : Component
	{
		if (go == null)
		{
			return new List<T>();
		}
		return new List<T>(go.GetComponentsInChildren<T>(includeInactive));
	}

	/// <summary>取 go 上的 T，没有就挂上；bInit 时让它初始化（物体未显示时显示出来）</summary>
	public T CheckAndCreateComponent<T>(GameObject go, bool bInit = true, object param = null) where T : ComponentBase
	{
		return CheckAndCreateComponent(go, typeof(T), bInit, param) as T;
	}

	public ComponentBase CheckAndCreateComponent(GameObject go, Type type, bool bInit = true, object param = null)
	{
		if (go == null || type == null)
		{
			return null;
		}
		// An existing component of the type is reused, and only ProcessInit runs on it (when bInit
		// is set); that call returns early if initialization already ran.
		ComponentBase comp = go.GetComponent(type) as ComponentBase;
		if (comp == null)
		{
			// 挂上时物体显示着，引擎即调用 Awake（Awake 可能把物体自己隐藏：那也已初始化过）
			bool bActive = go.activeInHierarchy;
			// 挂上而先不初始化（bInit 为假，物体上还没有别的逻辑组件）：适配器这时不转交 Awake，调用方随后设好字段再 ProcessInit
			// （至迟下一帧）才转交；挂上时把物体先藏起，ProcessInit 再显示它
			bool bDefer = bActive && !bInit && go.GetComponent<ComponentBase>() == null;
			if (bDefer)
			{
				go.SetActive(false);
			}
			comp = go.AddComponent(type) as ComponentBase;
			if (comp == null)
			{
				return null;
			}
			if (bDefer)
			{
				// If the caller calls ProcessInit before the next frame, IsInited is already true
				// and this coroutine does nothing.
				StartCoroutineManager.inst.ProcessFun(InitNextFrame(comp));
			}
			else if (bActive)
			{
				// A component added to an object that is inactive in the hierarchy stays uninited,
				// so a later ProcessInit still activates it.
				comp.MarkInited();
			}
		}
		if (bInit)
		{
			comp.ProcessInit(param);
		}
		return comp;
	}

	private static System.Collections.IEnumerator InitNextFrame(ComponentBase comp)
	{
		yield return null;
		if (comp != null && !comp.IsInited)
		{
			comp.ProcessInit();
		}
	}

	/// <summary>移除组件（它的 OnDisable / OnDestroy 随之被调用）</summary>
	public void RemoveComponent(Component comp)
	{
		if (comp == null)
		{
			return;
		}
		ComponentBase logic = comp as ComponentBase;
		if (logic != null)
		{
			// ProcessDispose clears timers and coroutines right away, because Destroy only takes
			// effect at the end of the frame.
			logic.ProcessDispose();
		}
		Object.Destroy(comp);
	}

	/// <summary>销毁 go 下所有挂着 T 的子物体</summary>
	public void DestroyChildren<T>(GameObject go) where T : Component
	{
		if (go == null)
		{
			return;
		}
		List<GameObject> lstDel = new List<GameObject>();
		foreach (T comp in go.GetComponentsInChildren<T>(true))
		{
			// go itself is skipped even if it holds a T; inactive children are included.
			if (comp.gameObject != go)
			{
				lstDel.Add(comp.gameObject);
			}
		}
		for (int i = 0; i < lstDel.Count; i++)
		{
			Object.Destroy(lstDel[i]);
		}
	}
}
