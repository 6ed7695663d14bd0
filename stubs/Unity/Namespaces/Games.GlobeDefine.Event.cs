// Stand-in for the namespace Games.GlobeDefine.Event, which files import and never use.
namespace Games.GlobeDefine.Event
{
	public static class EventNamespace
	{
	}
}
