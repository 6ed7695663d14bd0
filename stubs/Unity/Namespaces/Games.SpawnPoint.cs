// Stand-in for the namespace Games.SpawnPoint, which files import and never use.
namespace Games.SpawnPoint
{
	public static class SpawnPointNamespace
	{
	}
}
