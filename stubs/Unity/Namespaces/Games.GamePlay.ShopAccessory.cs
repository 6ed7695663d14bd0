// Stand-in for the namespace Games.GamePlay.ShopAccessory, which files import and never use.
namespace Games.GamePlay.ShopAccessory
{
	public static class ShopAccessoryNamespace
	{
	}
}
