// Stand-in for the namespace Games.UIBehaviour, which files import and never use.
namespace Games.UIBehaviour
{
	public static class UIBehaviourNamespace
	{
	}
}
