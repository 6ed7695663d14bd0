// Stand-in for the namespace Games.Mgr, which files import and never use.
namespace Games.Mgr
{
	public static class MgrNamespace
	{
	}
}
