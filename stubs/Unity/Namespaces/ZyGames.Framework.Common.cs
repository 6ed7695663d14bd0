// Stand-in for the namespace ZyGames.Framework.Common, which files import and never use.
namespace ZyGames.Framework.Common
{
	public static class CommonNamespace
	{
	}
}
