/*
 * FB_ActivityPrayShop rows; GetDataById with a long id casts it to int.
 */
namespace Shark
{
	public class FB_ActivityPrayShopProvider : FBProvider<FB_ActivityPrayShopProvider, FB_ActivityPrayShop>
	{
	}
}
