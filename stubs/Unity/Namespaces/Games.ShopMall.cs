// Stand-in for the namespace Games.ShopMall, which files import and never use.
namespace Games.ShopMall
{
	public static class ShopMallNamespace
	{
	}
}
