// Stand-in for the namespace Games.BG, which files import and never use.
namespace Games.BG
{
	public static class BGNamespace
	{
	}
}
