// Stand-in for the namespace Games.Bag, which files import and never use.
namespace Games.Bag
{
	public static class BagNamespace
	{
	}
}
