// Stand-in for UnityEngine.WaitForSecondsRealtime: waits this many seconds of unscaled time.
namespace UnityEngine
{
	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		readonly float m_WaitUntil;

		public WaitForSecondsRealtime(float time) { m_WaitUntil = Time.realtimeSinceStartup + time; }

		public override bool keepWaiting { get { return Time.realtimeSinceStartup < m_WaitUntil; } }
	}
}
