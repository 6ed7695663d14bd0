/*
 * An empty subclass naming FBProvider for FB_ShenWangZhanJiaCsShop, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_ShenWangZhanJiaCsShopProvider : FBProvider<FB_ShenWangZhanJiaCsShopProvider, FB_ShenWangZhanJiaCsShop>
	{
	}
}
