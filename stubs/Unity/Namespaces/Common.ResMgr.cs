// Stand-in for the namespace Common.ResMgr, which files import and never use.
namespace Common.ResMgr
{
	public static class ResMgrNamespace
	{
	}
}
