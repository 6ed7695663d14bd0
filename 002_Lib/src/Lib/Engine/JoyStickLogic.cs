/*
 * Routes drag input to static callbacks that other code assigns. IsInSky chooses between the
 * angle-based sky callback and the position-based land callback, and an unset callback is skipped.
 */
using System;
using UnityEngine;

/// <summary>
/// 摇杆：拖动时把方向交给热更层（地面移动或空中飞行），松开时通知停止
/// </summary>
public class JoyStickLogic : MonoBehaviour
{
	public static Action<float> _DragInSky;
	public static Action<Vector3> _DragOnLand;
	public static Action _DragStopNextSkill;

	private static JoyStickLogic s_Instance;

	public static JoyStickLogic Instance()
	{
		return s_Instance;
	}

	public bool IsOnDragMove;
	public bool IsInSky;

	void Awake()
	{
		s_Instance = this;
	}

	public void OnDragMove(Vector3 tarPos, float angle)
	{
		// Set before the callbacks run, so they already see the drag state.
		IsOnDragMove = true;
		if (IsInSky)
		{
			if (_DragInSky != null)
			{
				_DragInSky(angle);
			}
		}
		else if (_DragOnLand != null)
		{
			_DragOnLand(tarPos);
		}
	}

	public void OnDragEnd()
	{
		IsOnDragMove = false;
		if (_DragStopNextSkill != null)
		{
			_DragStopNextSkill();
		}
	}

	void OnDestroy()
	{
		if (s_Instance == this)
		{
			s_Instance = null;
		}
	}
}
