// Stand-in for the namespace Common.Utils, which files import and never use.
namespace Common.Utils
{
	public static class UtilsNamespace
	{
	}
}
