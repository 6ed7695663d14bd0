// Stand-in for the namespace GUIStateMachine, which files import and never use.
namespace GUIStateMachine
{
	public static class GUIStateMachineNamespace
	{
	}
}
