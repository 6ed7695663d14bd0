// Stand-in for the namespace Games.RandomEvent, which files import and never use.
namespace Games.RandomEvent
{
	public static class RandomEventNamespace
	{
	}
}
