// Stand-in for UnityEngine.Coroutine: a running coroutine (its IEnumerator stack), stepped by EngineLoop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal bool m_Finished;
		internal object m_Waiting;
		internal int m_ReadyFrame;
		internal float m_ResumeTime;
		internal bool m_EndOfFrame;

		internal Coroutine() { }
	}
}
