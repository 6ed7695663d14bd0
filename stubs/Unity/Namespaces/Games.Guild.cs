// Stand-in for the namespace Games.Guild, which files import and never use.
namespace Games.Guild
{
	public static class GuildNamespace
	{
	}
}
