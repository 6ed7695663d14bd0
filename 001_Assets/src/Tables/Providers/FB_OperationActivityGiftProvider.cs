/*
 * An empty subclass naming FBProvider for FB_OperationActivityGift, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_OperationActivityGiftProvider : FBProvider<FB_OperationActivityGiftProvider, FB_OperationActivityGift>
	{
	}
}
