// Stand-in for the namespace Singular.Helper, which files import and never use.
namespace Singular.Helper
{
	public static class HelperNamespace
	{
	}
}
