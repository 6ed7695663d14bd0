// Stand-in for the namespace Games.CopyScene, which files import and never use.
namespace Games.CopyScene
{
	public static class CopySceneNamespace
	{
	}
}
