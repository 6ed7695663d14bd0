// Stand-in for the namespace CoroutineMachine, which files import and never use.
namespace CoroutineMachine
{
	public static class CoroutineMachineNamespace
	{
	}
}
