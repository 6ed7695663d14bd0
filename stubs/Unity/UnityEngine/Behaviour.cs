// Stand-in for UnityEngine.Behaviour: a component that can be enabled or disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				EngineLoop.RefreshState(this);
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; }
		}

		// engine-side life-cycle state (stand-in bookkeeping)
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_OnEnabled;
		internal bool m_FirstEnableDone;

		/// <summary>Not Unity's: the engine side's adapter of hot-fix components. Asked once for "OnEnable" (the one that
		/// comes with Awake) and once for "Start": false when the component delivers that message itself.</summary>
		protected internal virtual bool TakesFirstMessage(string message)
		{
			return true;
		}
	}
}
