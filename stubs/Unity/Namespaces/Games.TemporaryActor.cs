// Stand-in for the namespace Games.TemporaryActor, which files import and never use.
namespace Games.TemporaryActor
{
	public static class TemporaryActorNamespace
	{
	}
}
