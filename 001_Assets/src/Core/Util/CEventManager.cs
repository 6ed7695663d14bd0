/*
 * Handlers of every arity for an event type share one list of plain Delegates, and their shape is
 * checked only when the event fires. Each FireEvent overload copies the list, casts each handler
 * to its own Action shape, calls the ones that match, logs the rest through Mismatch and finally
 * runs onFired. Fire overloads with one to four arguments also accept a parameterless Action;
 * those with five or six do not. The instance is created on first access to Instance.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The game's event hub: UIs and managers register handlers for an EEventType, message handlers and logic fire the
/// event with up to six arguments. A handler is registered once; firing calls the handlers registered at that moment
/// whose argument types match, then the optional callback (e.g. to give pooled arguments back).
/// </summary>
public class CEventManager
{
	private static CEventManager m_Instance;

	public static CEventManager Instance
	{
		get
		{
			// Created on first read; nothing here resets it, so one hub lasts for the process.
			if (m_Instance == null)
			{
				m_Instance = new CEventManager();
			}
			return m_Instance;
		}
	}

	/// <summary>
	/// A list is created on its event's first registration and is kept even after it becomes empty.
	/// </summary>
	private readonly Dictionary<EEventType, List<Delegate>> m_EventHandlers = new Dictionary<EEventType, List<Delegate>>();

	// events whose handlers live as long as the game (scene objects and the login screen register them once)
	private readonly HashSet<EEventType> m_ResidentEvents = new HashSet<EEventType>();

	public void AddResidentEventList(EEventType eventType)
	{
		// This is a set, so adding the same type again changes nothing.
		m_ResidentEvents.Add(eventType);
	}

	private void Add(EEventType eventType, Delegate handler)
	{
		// A null handler is never stored, so a fire never finds a null entry.
		if (handler == null)
		{
			return;
		}
		List<Delegate> handlers;
		if (!m_EventHandlers.TryGetValue(eventType, out handlers))
		{
			handlers = new List<Delegate>();
			m_EventHandlers.Add(eventType, handlers);
		}
		// Delegate equality compares method and target, so registering the same method on the same
		// object twice leaves one entry and one call per fire.
		if (!handlers.Contains(handler))
		{
			handlers.Add(handler);
		}
	}

	private void Remove(EEventType eventType, Delegate handler)
	{
		List<Delegate> handlers;
		// An unknown event type, a null handler or an unregistered handler leaves everything
		// unchanged.
		if (handler != null && m_EventHandlers.TryGetValue(eventType, out handlers))
		{
			handlers.Remove(handler);
		}
	}

	// the handlers as they are when the event fires: a handler may register or unregister while it runs
	private Delegate[] Handlers(EEventType eventType)
	{
		List<Delegate> handlers;
		if (m_EventHandlers.TryGetValue(eventType, out handlers) && handlers.Count > 0)
		{
			// Because of this copy, a handler added during a fire first runs on the next fire, and
			// one removed during it may still run this time if it comes later in the copy.
			return handlers.ToArray();
		}
		return null;
	}

	private static void Mismatch(EEventType eventType, Delegate handler)
	{
		// Logs the event together with the registered delegate's type, which shows what signature
		// that handler expected.
		LogModule.ErrorLog(string.Format("CEventManager: {0} fired with other arguments than its handler {1} takes", eventType, handler.GetType()));
	}

	public void RegisterEvent(EEventType eventType, Action handler)
	{
		Add(eventType, handler);
	}

	public void UnRegisterEvent(EEventType eventType, Action handler)
	{
		Remove(eventType, handler);
	}

	public void FireEvent(EEventType eventType, Action onFired = null)
	{
		// Null when the event has no list or an empty one, which skips the loop.
		Delegate[] handlers = Handlers(eventType);
		if (handlers != null)
		{
			for (int i = 0; i < handlers.Length; i++)
			{
				// A handler of another shape casts to null; it is logged and skipped while the
				// others still run.
				Action handler = handlers[i] as Action;
				if (handler != null)
				{
					handler();
				}
				else
				{
					Mismatch(eventType, handlers[i]);
				}
			}
		}
		// Runs after all handlers, and also when none are registered.
		if (onFired != null)
		{
			onFired();
		}
	}

	public void RegisterEvent<T1>(EEventType eventType, Action<T1> handler)
	{
		Add(eventType, handler);
	}

	public void UnRegisterEvent<T1>(EEventType eventType, Action<T1> handler)
	{
		Remove(eventType, handler);
	}

	public void FireEvent<T1>(EEventType eventType, T1 arg1, Action onFired = null)
	{
		Delegate[] handlers = Handlers(eventType);
		if (handlers != null)
		{
			for (int i = 0; i < handlers.Length; i++)
			{
				// T1 is the type the caller fires with: firing with an int looks for Action<int>,
				// so a handler registered as Action<long> is logged as a mismatch.
				Action<T1> handler = handlers[i] as Action<T1>;
				if (handler != null)
				{
					handler(arg1);
				}
				else if (handlers[i] is Action plain)
				{
					// a handler that takes none of the event's arguments (MiniMapLogic's on Event_CombatPower)
					plain();
				}
				else
				{
					Mismatch(eventType, handlers[i]);
				}
			}
		}
		if (onFired != null)
		{
			onFired();
		}
	}

	public void RegisterEvent<T1, T2>(EEventType eventType, Action<T1, T2> handler)
	{
		Add(eventType, handler);
	}

	public void UnRegisterEvent<T1, T2>(EEventType eventType, Action<T1, T2> handler)
	{
		Remove(eventType, handler);
	}

	public void FireEvent<T1, T2>(EEventType eventType, T1 arg1, T2 arg2, Action onFired = null)
	{
		Delegate[] handlers = Handlers(eventType);
		if (handlers != null)
		{
			for (int i = 0; i < handlers.Length; i++)
			{
				Action<T1, T2> handler = handlers[i] as Action<T1, T2>;
				if (handler != null)
				{
					handler(arg1, arg2);
				}
				else if (handlers[i] is Action plain)
				{
					// Same parameterless fallback as the one-argument overload; both arguments are
					// dropped.
					plain();
				}
				else
				{
					Mismatch(eventType, handlers[i]);
				}
			}
		}
		if (onFired != null)
		{
			onFired();
		}
	}

	public void RegisterEvent<T1, T2, T3>(EEventType eventType, Action<T1, T2, T3> handler)
	{
		Add(eventType, handler);
	}

	public void UnRegisterEvent<T1, T2, T3>(EEventType eventType, Action<T1, T2, T3> handler)
	{
		Remove(eventType, handler);
	}

	public void FireEvent<T1, T2, T3>(EEventType eventType, T1 arg1, T2 arg2, T3 arg3, Action onFired = null)
	{
		Delegate[] handlers = Handlers(eventType);
		if (handlers != null)
		{
			for (int i = 0; i < handlers.Length; i++)
			{
				Action<T1, T2, T3> handler = handlers[i] as Action<T1, T2, T3>;
				if (handler != null)
				{
					handler(arg1, arg2, arg3);
				}
				else if (handlers[i] is Action plain)
				{
					plain();
				}
				else
				{
					Mismatch(eventType, handlers[i]);
				}
			}
		}
		if (onFired != null)
		{
			onFired();
		}
	}

	public void RegisterEvent<T1, T2, T3, T4>(EEventType eventType, Action<T1, T2, T3, T4> handler)
	{
		Add(eventType, handler);
	}

	public void UnRegisterEvent<T1, T2, T3, T4>(EEventType eventType, Action<T1, T2, T3, T4> handler)
	{
		Remove(eventType, handler);
	}

	public void FireEvent<T1, T2, T3, T4>(EEventType eventType, T1 arg1, T2 arg2, T3 arg3, T4 arg4, Action onFired = null)
	{
		Delegate[] handlers = Handlers(eventType);
		if (handlers != null)
		{
			for (int i = 0; i < handlers.Length; i++)
			{
				Action<T1, T2, T3, T4> handler = handlers[i] as Action<T1, T2, T3, T4>;
				if (handler != null)
				{
					handler(arg1, arg2, arg3, arg4);
				}
				else if (handlers[i] is Action plain)
				{
					plain();
				}
				else
				{
					Mismatch(eventType, handlers[i]);
				}
			}
		}
		if (onFired != null)
		{
			onFired();
		}
	}

	public void RegisterEvent<T1, T2, T3, T4, T5>(EEventType eventType, Action<T1, T2, T3, T4, T5> handler)
	{
		Add(eventType, handler);
	}

	public void UnRegisterEvent<T1, T2, T3, T4, T5>(EEventType eventType, Action<T1, T2, T3, T4, T5> handler)
	{
		Remove(eventType, handler);
	}

	public void FireEvent<T1, T2, T3, T4, T5>(EEventType eventType, T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5, Action onFired = null)
	{
		Delegate[] handlers = Handlers(eventType);
		if (handlers != null)
		{
			for (int i = 0; i < handlers.Length; i++)
			{
				// There is no parameterless fallback from five arguments on, so a plain Action
				// registered here is logged as a mismatch.
				Action<T1, T2, T3, T4, T5> handler = handlers[i] as Action<T1, T2, T3, T4, T5>;
				if (handler != null)
				{
					handler(arg1, arg2, arg3, arg4, arg5);
				}
				else
				{
					Mismatch(eventType, handlers[i]);
				}
			}
		}
		// onFired runs even if some handlers were mismatched.
		if (onFired != null)
		{
			onFired();
		}
	}

	public void RegisterEvent<T1, T2, T3, T4, T5, T6>(EEventType eventType, Action<T1, T2, T3, T4, T5, T6> handler)
	{
		Add(eventType, handler);
	}

	public void UnRegisterEvent<T1, T2, T3, T4, T5, T6>(EEventType eventType, Action<T1, T2, T3, T4, T5, T6> handler)
	{
		Remove(eventType, handler);
	}

	public void FireEvent<T1, T2, T3, T4, T5, T6>(EEventType eventType, T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5, T6 arg6, Action onFired = null)
	{
		Delegate[] handlers = Handlers(eventType);
		if (handlers != null)
		{
			for (int i = 0; i < handlers.Length; i++)
			{
				// Six-argument handlers must take the six types in the order they are fired.
				Action<T1, T2, T3, T4, T5, T6> handler = handlers[i] as Action<T1, T2, T3, T4, T5, T6>;
				if (handler != null)
				{
					handler(arg1, arg2, arg3, arg4, arg5, arg6);
				}
				else
				{
					Mismatch(eventType, handlers[i]);
				}
			}
		}
		if (onFired != null)
		{
			onFired();
		}
	}

}
