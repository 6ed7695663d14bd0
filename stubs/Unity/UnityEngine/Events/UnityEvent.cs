// Stand-in for UnityEngine.Events.UnityEvent: a list of listeners invoked in order.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<UnityAction> m_Listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { m_Listeners.Add(call); }
		public void RemoveListener(UnityAction call) { m_Listeners.Remove(call); }
		public void RemoveAllListeners() { m_Listeners.Clear(); }

		public void Invoke()
		{
			foreach (UnityAction a in m_Listeners.ToArray()) a();
		}
	}
}
