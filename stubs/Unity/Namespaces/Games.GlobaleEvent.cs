// Stand-in for the namespace Games.GlobaleEvent, which files import and never use.
namespace Games.GlobaleEvent
{
	public static class GlobaleEventNamespace
	{
	}
}
