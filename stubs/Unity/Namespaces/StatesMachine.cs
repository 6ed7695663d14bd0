// Stand-in for the namespace StatesMachine, which files import and never use.
namespace StatesMachine
{
	public static class StatesMachineNamespace
	{
	}
}
