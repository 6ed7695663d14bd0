/*
 * Subclasses FBProvider with itself and FB_TaiGuRelicShopItem as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TaiGuRelicShopItemProvider : FBProvider<FB_TaiGuRelicShopItemProvider, FB_TaiGuRelicShopItem>
	{
	}
}
