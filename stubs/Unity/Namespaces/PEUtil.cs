// Stand-in for the namespace PEUtil, which files import and never use.
namespace PEUtil
{
	public static class PEUtilNamespace
	{
	}
}
