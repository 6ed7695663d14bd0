// Stand-in for the namespace UI.Guild, which files import and never use.
namespace UI.Guild
{
	public static class GuildNamespace
	{
	}
}
