/*
 * FB_IapGift table shared through its static Instance.
 */
namespace Shark
{
	public class FB_IapGiftProvider : FBProvider<FB_IapGiftProvider, FB_IapGift>
	{
	}
}
