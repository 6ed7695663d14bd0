// Stand-in for the namespace Games.RedPoint, which files import and never use.
namespace Games.RedPoint
{
	public static class RedPointNamespace
	{
	}
}
