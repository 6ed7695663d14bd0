// Stand-in for the namespace Games.AutoFight, which files import and never use.
namespace Games.AutoFight
{
	public static class AutoFightNamespace
	{
	}
}
