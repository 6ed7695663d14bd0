/*
 * Keeps Timer objects in a dictionary keyed by integer id and advances them every frame. The first
 * CreateTimer builds a DontDestroyOnLoad object carrying Driver, whose Update calls Tick with both
 * scaled and unscaled frame time. A timer whose Tick returns true is dropped. Ids start at 1 and
 * only increase, so a removed id is not handed out again. The per-type component lists are kept by
 * CreateUpdateTimer and RemoveUpdateTimer; Tick does not read them.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 计时器管理：CreateTimer 登记、RemoveTimer 移除，每帧由挂在 "TimerManager" 物体上的驱动脚本推进；
/// 另记下各组件登记的 Update 刷新（ComponentBase.CreateUpdateTimer）。
/// </summary>
public class TimerManager
{
	private static TimerManager s_Inst;

	public static TimerManager Inst
	{
		get
		{
			if (s_Inst == null)
			{
				s_Inst = new TimerManager();
			}
			return s_Inst;
		}
	}

	/// <summary>每帧推进 TimerManager 的引擎脚本</summary>
	public class Driver : MonoBehaviour
	{
		void Update()
		{
			Inst.Tick(Time.deltaTime, Time.unscaledDeltaTime);
		}
	}

	private readonly Dictionary<int, Timer> m_dicTimer = new Dictionary<int, Timer>();
	private readonly List<int> m_lstTickIds = new List<int>();
	private readonly Dictionary<UpdateTimerType, List<ComponentBase>> m_dicUpdate = new Dictionary<UpdateTimerType, List<ComponentBase>>();
	private int m_nNextId = 1;
	private GameObject m_DriverObj;

	/// <summary>
	/// The driver object is rebuilt if it has been destroyed, because a destroyed Unity object
	/// compares equal to null.
	/// </summary>
	private void CheckDriver()
	{
		if (m_DriverObj == null)
		{
			m_DriverObj = new GameObject("TimerManager");
			Object.DontDestroyOnLoad(m_DriverObj);
			m_DriverObj.AddComponent<Driver>();
		}
	}

	public int CreateTimer(float fTime, float fInterval, int nCount, bool bUpdateWhilePaused, Timer.ProcessOnceCallBack func, object param = null, Timer.ProcessOnceCallBack endFunc = null, object endParam = null, ComponentBase owner = null)
	{
		CheckDriver();
		Timer timer = new Timer();
		timer.id = m_nNextId++;
		timer.fLeftTime = fTime;
		timer.fInterval = fInterval;
		timer.nLeftCount = nCount;
		timer.bUpdateWhilePaused = bUpdateWhilePaused;
		timer.func = func;
		timer.param = param;
		timer.endFunc = endFunc;
		timer.endParam = endParam;
		timer.owner = owner;
		timer.bHasOwner = owner != null;
		m_dicTimer[timer.id] = timer;
		return timer.id;
	}

	public void RemoveTimer(int nTimerId)
	{
		m_dicTimer.Remove(nTimerId);
	}

	public void CreateUpdateTimer(UpdateTimerType type, ComponentBase comp)
	{
		List<ComponentBase> list;
		if (!m_dicUpdate.TryGetValue(type, out list))
		{
			list = new List<ComponentBase>();
			m_dicUpdate[type] = list;
		}
		// Registering the same component twice for one type has no effect.
		if (!list.Contains(comp))
		{
			list.Add(comp);
		}
	}

	public void RemoveUpdateTimer(UpdateTimerType type, ComponentBase comp)
	{
		List<ComponentBase> list;
		if (m_dicUpdate.TryGetValue(type, out list))
		{
			list.Remove(comp);
		}
	}

	/// <summary>推进所有计时器：暂停（timeScale 为 0）时只推进 bUpdateWhilePaused 的</summary>
	public void Tick(float fDelta, float fUnscaledDelta)
	{
		m_lstTickIds.Clear();
		// Ids are copied before the loop so callbacks can create or remove timers safely. A timer
		// removed by an earlier callback is skipped by TryGetValue, and a timer created during
		// this pass first ticks on the next frame.
		m_lstTickIds.AddRange(m_dicTimer.Keys);
		for (int i = 0; i < m_lstTickIds.Count; i++)
		{
			Timer timer;
			if (!m_dicTimer.TryGetValue(m_lstTickIds[i], out timer))
			{
				continue;
			}
			// Timers with bUpdateWhilePaused get unscaled time, so they keep running while
			// timeScale is 0.
			if (timer.Tick(timer.bUpdateWhilePaused ? fUnscaledDelta : fDelta))
			{
				m_dicTimer.Remove(timer.id);
			}
		}
	}
}
