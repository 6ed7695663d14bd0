// Stand-in for the namespace Common.Base, which files import and never use.
namespace Common.Base
{
	public static class BaseNamespace
	{
	}
}
