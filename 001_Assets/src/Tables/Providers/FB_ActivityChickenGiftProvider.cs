/*
 * FB_ActivityChickenGift store; Clear must run before refilling, or ListData keeps old rows.
 */
namespace Shark
{
	public class FB_ActivityChickenGiftProvider : FBProvider<FB_ActivityChickenGiftProvider, FB_ActivityChickenGift>
	{
	}
}
