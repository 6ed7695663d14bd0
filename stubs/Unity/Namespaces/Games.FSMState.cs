// Stand-in for the namespace Games.FSMState, which files import and never use.
namespace Games.FSMState
{
	public static class FSMStateNamespace
	{
	}
}
