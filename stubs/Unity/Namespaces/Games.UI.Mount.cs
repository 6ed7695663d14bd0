// Stand-in for the namespace Games.UI.Mount, which files import and never use.
namespace Games.UI.Mount
{
	public static class MountNamespace
	{
	}
}
