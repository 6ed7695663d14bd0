// Stand-in for UnityEngine.WaitWhile: a coroutine waits while the predicate is true.
using System;

namespace UnityEngine
{
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;

		public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }

		public override bool keepWaiting { get { return m_Predicate(); } }
	}
}
