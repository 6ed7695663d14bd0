// Stand-in for the namespace Lib.Core, which files import and never use.
namespace Lib.Core
{
	public static class CoreNamespace
	{
	}
}
