// Stand-in for the namespace Zenvalor.GuildWar, which files import and never use.
namespace Zenvalor.GuildWar
{
	public static class GuildWarNamespace
	{
	}
}
