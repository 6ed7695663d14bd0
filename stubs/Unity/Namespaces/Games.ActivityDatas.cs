// Stand-in for the namespace Games.ActivityDatas, which files import and never use.
namespace Games.ActivityDatas
{
	public static class ActivityDatasNamespace
	{
	}
}
