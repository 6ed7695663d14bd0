// Stand-in for the namespace Core, which files import and never use.
namespace Core
{
	public static class CoreNamespace
	{
	}
}
