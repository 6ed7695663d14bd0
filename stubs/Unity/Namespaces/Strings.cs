// Stand-in for the namespace Strings, which files import and never use.
namespace Strings
{
	public static class StringsNamespace
	{
	}
}
