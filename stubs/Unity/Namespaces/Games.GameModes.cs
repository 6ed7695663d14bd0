// Stand-in for the namespace Games.GameModes, which files import and never use.
namespace Games.GameModes
{
	public static class GameModesNamespace
	{
	}
}
