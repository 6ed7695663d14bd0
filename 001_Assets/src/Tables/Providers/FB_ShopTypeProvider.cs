/*
 * Closes FBProvider over this class and FB_ShopType; its body is empty.
 */
namespace Shark
{
	public class FB_ShopTypeProvider : FBProvider<FB_ShopTypeProvider, FB_ShopType>
	{
	}
}
