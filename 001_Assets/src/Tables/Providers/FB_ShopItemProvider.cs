/*
 * All behaviour for FB_ShopItem comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_ShopItemProvider : FBProvider<FB_ShopItemProvider, FB_ShopItem>
	{
	}
}
