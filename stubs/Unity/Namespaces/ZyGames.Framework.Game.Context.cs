// Stand-in for the namespace ZyGames.Framework.Game.Context, which files import and never use.
namespace ZyGames.Framework.Game.Context
{
	public static class ContextNamespace
	{
	}
}
