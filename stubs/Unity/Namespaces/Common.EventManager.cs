// Stand-in for the namespace Common.EventManager, which files import and never use.
namespace Common.EventManager
{
	public static class EventManagerNamespace
	{
	}
}
