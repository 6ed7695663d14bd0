// Stand-in for the namespace Games.Shop, which files import and never use.
namespace Games.Shop
{
	public static class ShopNamespace
	{
	}
}
