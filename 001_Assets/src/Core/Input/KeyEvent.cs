/*
 * Keeps the registered key events in a list. Update polls Unity's Input for each one every frame
 * and calls the callback with the state that fired.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// 键盘快捷键（GameManager.KeyEvent）：界面按名字注册按键和回调，GameManager 每帧检查按键。
/// 回调收到触发的状态："Down" 按下；注册为 Down_Press 的还会收到按住时的 "Press" 和松开时的 "Up"。
/// 组合键给出要同时按住的键名（KeyCode 的名字），"None" 表示没有。
/// </summary>
public class KeyEvent
{
	private class KeyEventUnit
	{
		public string Name;
		public Action<string, object[]> Callback;
		public List<KeyCode> Keys;
		public KeyEventState State;
		public bool HasCombineKey;
		public KeyCode CombineKey;
		public object[] Param;
	}

	private List<KeyEventUnit> m_lstEvent = new List<KeyEventUnit>();

	public void RegisterKeyEvent(string strName, Action<string, object[]> callback, List<KeyCode> keys,
		KeyEventState state = KeyEventState.Down, string strCombineKey = "None", bool bParam1 = false, bool bParam2 = false, params object[] param)
	{
		KeyEventUnit newUnit = new KeyEventUnit();
		newUnit.Name = strName;
		newUnit.Callback = callback;
		newUnit.Keys = keys;
		newUnit.State = state;
		// If the combine key name is not a KeyCode name, HasCombineKey is false and the event
		// fires without any held key.
		newUnit.HasCombineKey = strCombineKey != "None" && Enum.TryParse(strCombineKey, out newUnit.CombineKey);
		newUnit.Param = param;
		m_lstEvent.Add(newUnit);
	}

	public void UnRegisterKeyEvent(string strName, Action<string, object[]> callback, KeyEventState state = KeyEventState.Down, bool bParam = false)
	{
		// Matches on name, callback and state only, so every duplicate registration with those
		// three values is removed.
		m_lstEvent.RemoveAll(unit => unit.Name == strName && unit.Callback == callback && unit.State == state);
	}

	public void Update()
	{
		// The loop runs backwards with a bounds check because a callback may unregister events
		// while the loop is running.
		for (int i = m_lstEvent.Count - 1; i >= 0; i--)
		{
			if (i >= m_lstEvent.Count)
			{
				continue;
			}
			KeyEventUnit unit = m_lstEvent[i];
			if (unit.HasCombineKey && !Input.GetKey(unit.CombineKey))
			{
				continue;
			}
			for (int k = 0; k < unit.Keys.Count; k++)
			{
				KeyCode key = unit.Keys[k];
				// Down fires whatever the registered state. Press and Up fire only for Down_Press.
				// A unit with several keys gets one callback for each key that matches.
				if (Input.GetKeyDown(key))
				{
					unit.Callback("Down", unit.Param);
				}
				else if (unit.State == KeyEventState.Down_Press)
				{
					if (Input.GetKey(key))
					{
						unit.Callback("Press", unit.Param);
					}
					else if (Input.GetKeyUp(key))
					{
						unit.Callback("Up", unit.Param);
					}
				}
			}
		}
	}
}
