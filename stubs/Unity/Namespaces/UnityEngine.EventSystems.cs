// Stand-in for the namespace UnityEngine.EventSystems, which files import and never use.
namespace UnityEngine.EventSystems
{
	public static class EventSystemsNamespace
	{
	}
}
