// Stand-in for the namespace VelvomexGame.GameManager, which files import and never use.
namespace VelvomexGame.GameManager
{
	public static class GameManagerNamespace
	{
	}
}
