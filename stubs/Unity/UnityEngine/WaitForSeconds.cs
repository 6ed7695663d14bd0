// Stand-in for UnityEngine.WaitForSeconds: a coroutine resumes after this many seconds of scaled game time.
namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
}
