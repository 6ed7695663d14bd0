/*
 * Subclasses FBProvider with itself and FB_VipDayGift as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_VipDayGiftProvider : FBProvider<FB_VipDayGiftProvider, FB_VipDayGift>
	{
	}
}
