// Stand-in for the namespace Games.Events, which files import and never use.
namespace Games.Events
{
	public static class EventsNamespace
	{
	}
}
