// Stand-in for the namespace Common.State, which files import and never use.
namespace Common.State
{
	public static class StateNamespace
	{
	}
}
