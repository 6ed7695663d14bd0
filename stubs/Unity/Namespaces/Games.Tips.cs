// Stand-in for the namespace Games.Tips, which files import and never use.
namespace Games.Tips
{
	public static class TipsNamespace
	{
	}
}
