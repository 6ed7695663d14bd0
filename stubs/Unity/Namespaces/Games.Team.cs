// Stand-in for the namespace Games.Team, which files import and never use.
namespace Games.Team
{
	public static class TeamNamespace
	{
	}
}
