// Stand-in for the namespace Common.Events, which files import and never use.
namespace Common.Events
{
	public static class EventsNamespace
	{
	}
}
