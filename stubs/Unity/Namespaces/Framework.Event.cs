// Stand-in for the namespace Framework.Event, which files import and never use.
namespace Framework.Event
{
	public static class EventNamespace
	{
	}
}
