/*
 * Keeps an ordered list of handler delegates for each integer event type. FireEvent walks a copy
 * of that list and uses Matches to compare each handler's declared parameters with the runtime
 * arguments. It invokes only the matching handlers, by reflection, so one type can hold handlers
 * of different shapes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GfxFramework
{
	/// <summary>
	/// 表现层事件：按事件类型登记回调，FireEvent 时按登记顺序调用参数个数与类型相符的回调
	/// </summary>
	public class GfxEventManager
	{
		private readonly Dictionary<int, List<Delegate>> m_Events = new Dictionary<int, List<Delegate>>();

		void Add(int type, Delegate handler)
		{
			if (handler == null)
			{
				return;
			}
			List<Delegate> list;
			if (!m_Events.TryGetValue(type, out list))
			{
				list = new List<Delegate>();
				m_Events.Add(type, list);
			}
			// Delegate equality compares target and method, so registering the same method on the
			// same object twice keeps one entry.
			if (!list.Contains(handler))
			{
				list.Add(handler);
			}
		}

		void Remove(int type, Delegate handler)
		{
			List<Delegate> list;
			if (handler != null && m_Events.TryGetValue(type, out list))
			{
				// Removing an unknown handler does nothing; an emptied list stays in the
				// dictionary.
				list.Remove(handler);
			}
		}

		public void RegisterEvent(int type, Action handler) { Add(type, handler); }
		public void RegisterEvent<T>(int type, Action<T> handler) { Add(type, handler); }
		public void RegisterEvent<T1, T2>(int type, Action<T1, T2> handler) { Add(type, handler); }
		public void RegisterEvent<T1, T2, T3>(int type, Action<T1, T2, T3> handler) { Add(type, handler); }

		public void UnRegisterEvent(int type, Action handler) { Remove(type, handler); }
		public void UnRegisterEvent<T>(int type, Action<T> handler) { Remove(type, handler); }
		public void UnRegisterEvent<T1, T2>(int type, Action<T1, T2> handler) { Remove(type, handler); }
		public void UnRegisterEvent<T1, T2, T3>(int type, Action<T1, T2, T3> handler) { Remove(type, handler); }

		public void FireEvent(int type, params object[] args)
		{
			List<Delegate> list;
			if (!m_Events.TryGetValue(type, out list))
			{
				return;
			}
			// Copying first lets handlers register or unregister during the loop without changing
			// what this call invokes.
			Delegate[] handlers = list.ToArray();
			for (int i = 0; i < handlers.Length; i++)
			{
				if (!Matches(handlers[i], args))
				{
					continue;
				}
				try
				{
					handlers[i].DynamicInvoke(args);
				}
				catch (System.Reflection.TargetInvocationException e)
				{
					// A throwing handler is logged with its inner exception, and the remaining
					// handlers still run.
					Debug.LogError(string.Format("### GfxEvent {0}: {1}", type, e.InnerException));
				}
			}
		}

		static bool Matches(Delegate handler, object[] args)
		{
			System.Reflection.ParameterInfo[] ps = handler.Method.GetParameters();
			if (ps.Length != args.Length)
			{
				return false;
			}
			for (int i = 0; i < ps.Length; i++)
			{
				// Example: args (someGameObject) match Action<GameObject> but not Action or
				// Action<int>; a null argument matches any reference-type parameter.
				if (args[i] == null)
				{
					if (ps[i].ParameterType.IsValueType)
					{
						return false;
					}
				}
				else if (!ps[i].ParameterType.IsInstanceOfType(args[i]))
				{
					return false;
				}
			}
			return true;
		}
	}
}
