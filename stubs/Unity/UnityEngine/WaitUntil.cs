// Stand-in for UnityEngine.WaitUntil: a coroutine waits until the predicate is true.
using System;

namespace UnityEngine
{
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;

		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }

		public override bool keepWaiting { get { return !m_Predicate(); } }
	}
}
