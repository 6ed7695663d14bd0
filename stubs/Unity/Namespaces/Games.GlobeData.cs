// Stand-in for the namespace Games.GlobeData, which files import and never use.
namespace Games.GlobeData
{
	public static class GlobeDataNamespace
	{
	}
}
