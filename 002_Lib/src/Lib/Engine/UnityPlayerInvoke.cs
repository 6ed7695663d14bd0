/*
 * Forwards each frame's Update to ActUpdate when it is set. Instance is the last copy to wake, and
 * only that copy clears it on destroy.
 */
using System;
using UnityEngine;

/// <summary>
/// 把引擎的帧回调转给场景对象的逻辑更新
/// </summary>
public class UnityPlayerInvoke : MonoBehaviour
{
	public static UnityPlayerInvoke Instance { get; private set; }

	public Action ActUpdate;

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

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}
}
