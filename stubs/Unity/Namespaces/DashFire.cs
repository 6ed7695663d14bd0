// Stand-in for the namespace DashFire, which files import and never use.
namespace DashFire
{
	public static class DashFireNamespace
	{
	}
}
