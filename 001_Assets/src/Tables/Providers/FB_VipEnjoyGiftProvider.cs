/*
 * Subclasses FBProvider with itself and FB_VipEnjoyGift as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_VipEnjoyGiftProvider : FBProvider<FB_VipEnjoyGiftProvider, FB_VipEnjoyGift>
	{
	}
}
