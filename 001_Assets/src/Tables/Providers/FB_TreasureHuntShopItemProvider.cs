/*
 * Subclasses FBProvider with itself and FB_TreasureHuntShopItem as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TreasureHuntShopItemProvider : FBProvider<FB_TreasureHuntShopItemProvider, FB_TreasureHuntShopItem>
	{
	}
}
