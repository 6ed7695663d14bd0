// Stand-in for the namespace JaldeLio.Utils, which files import and never use.
namespace JaldeLio.Utils
{
	public static class UtilsNamespace
	{
	}
}
