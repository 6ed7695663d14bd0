/*
 * Stores FB_ChongJiGift rows; skip Clear before refill and ListData duplicates.
 */
namespace Shark
{
	public class FB_ChongJiGiftProvider : FBProvider<FB_ChongJiGiftProvider, FB_ChongJiGift>
	{
	}
}
