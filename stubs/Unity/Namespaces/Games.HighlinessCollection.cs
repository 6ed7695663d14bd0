// Stand-in for the namespace Games.HighlinessCollection, which files import and never use.
namespace Games.HighlinessCollection
{
	public static class HighlinessCollectionNamespace
	{
	}
}
