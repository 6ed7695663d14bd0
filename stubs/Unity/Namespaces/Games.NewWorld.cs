// Stand-in for the namespace Games.NewWorld, which files import and never use.
namespace Games.NewWorld
{
	public static class NewWorldNamespace
	{
	}
}
