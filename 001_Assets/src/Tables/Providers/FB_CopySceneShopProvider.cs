/*
 * FB_CopySceneShop rows; RowType tells the loader FB_CopySceneShop.
 */
namespace Shark
{
	public class FB_CopySceneShopProvider : FBProvider<FB_CopySceneShopProvider, FB_CopySceneShop>
	{
	}
}
