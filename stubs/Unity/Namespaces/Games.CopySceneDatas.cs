// Stand-in for the namespace Games.CopySceneDatas, which files import and never use.
namespace Games.CopySceneDatas
{
	public static class CopySceneDatasNamespace
	{
	}
}
