// Stand-in for the namespace SceneLogic, which files import and never use.
namespace SceneLogic
{
	public static class SceneLogicNamespace
	{
	}
}
