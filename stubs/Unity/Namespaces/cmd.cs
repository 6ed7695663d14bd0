// Stand-in for the namespace cmd, which files import and never use.
namespace cmd
{
	public static class cmdNamespace
	{
	}
}
