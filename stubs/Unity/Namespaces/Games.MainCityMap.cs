// Stand-in for the namespace Games.MainCityMap, which files import and never use.
namespace Games.MainCityMap
{
	public static class MainCityMapNamespace
	{
	}
}
