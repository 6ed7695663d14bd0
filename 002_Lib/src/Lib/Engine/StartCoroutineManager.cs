/*
 * Runs coroutines for other code on a host object that is created on first access and kept across
 * scene loads; null routines and null handles are ignored.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 给不是MonoBehaviour的逻辑代码开协程
/// </summary>
public class StartCoroutineManager : MonoBehaviour
{
	private static StartCoroutineManager s_Inst;

	public static StartCoroutineManager inst
	{
		get
		{
			if (s_Inst == null)
			{
				GameObject go = new GameObject("StartCoroutineManager");
				DontDestroyOnLoad(go);
				s_Inst = go.AddComponent<StartCoroutineManager>();
			}
			return s_Inst;
		}
	}

	public Coroutine ProcessFun(IEnumerator routine)
	{
		if (routine == null)
		{
			return null;
		}
		return StartCoroutine(routine);
	}

	public void StopCor(Coroutine cor)
	{
		if (cor != null)
		{
			StopCoroutine(cor);
		}
	}

	public void RemoveCoroute(IEnumerator routine)
	{
		if (routine != null)
		{
			// Stopping by enumerator works only for the same instance that was passed to
			// ProcessFun.
			StopCoroutine(routine);
		}
	}

	void OnDestroy()
	{
		if (s_Inst == this)
		{
			s_Inst = null;
		}
	}
}
