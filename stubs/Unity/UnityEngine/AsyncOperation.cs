// Stand-in for UnityEngine.AsyncOperation: an operation that a coroutine can wait for; here work completes at once.
using System;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		bool m_IsDone = true;

		public bool isDone
		{
			get { return m_IsDone; }
			internal set { m_IsDone = value; }
		}

		public float progress { get { return m_IsDone ? 1f : 0f; } }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }

		public event Action<AsyncOperation> completed
		{
			add { if (m_IsDone) value(this); else m_Completed += value; }
			remove { m_Completed -= value; }
		}

		Action<AsyncOperation> m_Completed;

		internal void Complete()
		{
			m_IsDone = true;
			if (m_Completed != null) m_Completed(this);
		}
	}
}
