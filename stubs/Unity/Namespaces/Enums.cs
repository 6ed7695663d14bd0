// Stand-in for the namespace Enums, which files import and never use.
namespace Enums
{
	public static class EnumsNamespace
	{
	}
}
