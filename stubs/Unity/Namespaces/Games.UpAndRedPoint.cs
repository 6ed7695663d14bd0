// Stand-in for the namespace Games.UpAndRedPoint, which files import and never use.
namespace Games.UpAndRedPoint
{
	public static class UpAndRedPointNamespace
	{
	}
}
