// Stand-in for the namespace GameUI.Map, which files import and never use.
namespace GameUI.Map
{
	public static class MapNamespace
	{
	}
}
