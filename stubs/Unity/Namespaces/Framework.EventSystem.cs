// Stand-in for the namespace Framework.EventSystem, which files import and never use.
namespace Framework.EventSystem
{
	public static class EventSystemNamespace
	{
	}
}
