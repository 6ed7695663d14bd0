// Stand-in for the namespace Games.Scene, which files import and never use.
namespace Games.Scene
{
	public static class SceneNamespace
	{
	}
}
