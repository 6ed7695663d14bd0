// Stand-in for the namespace AppG, which files import and never use.
namespace AppG
{
	public static class AppGNamespace
	{
	}
}
