// Stand-in for the namespace Assets.Scripts.GameLogic.Object, which files import and never use.
namespace Assets.Scripts.GameLogic.Object
{
	public static class ObjectNamespace
	{
	}
}
