/*
 * Closes FBProvider over this class and FB_RechargeGift; its body is empty.
 */
namespace Shark
{
	public class FB_RechargeGiftProvider : FBProvider<FB_RechargeGiftProvider, FB_RechargeGift>
	{
	}
}
