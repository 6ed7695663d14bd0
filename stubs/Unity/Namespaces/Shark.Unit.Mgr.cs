// Stand-in for the namespace Shark.Unit.Mgr, which files import and never use.
namespace Shark.Unit.Mgr
{
	public static class MgrNamespace
	{
	}
}
