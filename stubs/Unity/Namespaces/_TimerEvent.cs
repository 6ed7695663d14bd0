// Stand-in for the namespace _TimerEvent, which files import and never use.
namespace _TimerEvent
{
	public static class _TimerEventNamespace
	{
	}
}
