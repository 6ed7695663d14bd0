/*
 * Forwards Unity's Update, LateUpdate, quit and pause callbacks to delegates that other code
 * assigns, and skips any delegate that is null. The last instance to wake becomes Instance.
 */
using System;
using UnityEngine;

/// <summary>
/// 把引擎的帧回调转给热更逻辑（界面更新、LateUpdate、退出与暂停）
/// </summary>
public class UnityInvoke : MonoBehaviour
{
	public static UnityInvoke Instance { get; private set; }

	public Action ActUpdate;
	public Action ActLateUpdate;
	public Action ActOnApplicationQuit;
	public Action<bool> ActOnApplicationPause;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (ActUpdate != null)
		{
			ActUpdate();
		}
	}

	void LateUpdate()
	{
		if (ActLateUpdate != null)
		{
			ActLateUpdate();
		}
	}

	void OnApplicationQuit()
	{
		if (ActOnApplicationQuit != null)
		{
			ActOnApplicationQuit();
		}
	}

	void OnApplicationPause(bool pause)
	{
		if (ActOnApplicationPause != null)
		{
			ActOnApplicationPause(pause);
		}
	}

	void OnDestroy()
	{
		// Clears Instance only if it still points here, so destroying an older copy leaves a newer
		// one registered.
		if (Instance == this)
		{
			Instance = null;
		}
	}
}
