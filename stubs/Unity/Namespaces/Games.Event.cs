// Stand-in for the namespace Games.Event, which files import and never use.
namespace Games.Event
{
	public static class EventNamespace
	{
	}
}
