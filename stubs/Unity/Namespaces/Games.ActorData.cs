// Stand-in for the namespace Games.ActorData, which files import and never use.
namespace Games.ActorData
{
	public static class ActorDataNamespace
	{
	}
}
