// Stand-in for the namespace Common.Event, which files import and never use.
namespace Common.Event
{
	public static class EventNamespace
	{
	}
}
