/*
 * FB_AncientSealShopItem rows; RowType returns typeof(FB_AncientSealShopItem).
 */
namespace Shark
{
	public class FB_AncientSealShopItemProvider : FBProvider<FB_AncientSealShopItemProvider, FB_AncientSealShopItem>
	{
	}
}
