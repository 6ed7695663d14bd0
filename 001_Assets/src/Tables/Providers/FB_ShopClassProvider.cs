/*
 * An empty subclass naming FBProvider for FB_ShopClass, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_ShopClassProvider : FBProvider<FB_ShopClassProvider, FB_ShopClass>
	{
	}
}
