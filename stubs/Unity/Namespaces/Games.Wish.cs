// Stand-in for the namespace Games.Wish, which files import and never use.
namespace Games.Wish
{
	public static class WishNamespace
	{
	}
}
