// Stand-in for the namespace Games.Copy, which files import and never use.
namespace Games.Copy
{
	public static class CopyNamespace
	{
	}
}
