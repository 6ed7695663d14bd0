// Stand-in for the namespace Combat.Helper, which files import and never use.
namespace Combat.Helper
{
	public static class HelperNamespace
	{
	}
}
