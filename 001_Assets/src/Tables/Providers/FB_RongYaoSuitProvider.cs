/*
 * An empty subclass naming FBProvider for FB_RongYaoSuit, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_RongYaoSuitProvider : FBProvider<FB_RongYaoSuitProvider, FB_RongYaoSuit>
	{
	}
}
