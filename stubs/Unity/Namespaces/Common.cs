// Stand-in for the namespace Common, which files import and never use.
namespace Common
{
	public static class CommonNamespace
	{
	}
}
