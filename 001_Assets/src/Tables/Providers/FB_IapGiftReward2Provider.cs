/*
 * Stores FB_IapGiftReward2 rows; RowType returns typeof(FB_IapGiftReward2).
 */
namespace Shark
{
	public class FB_IapGiftReward2Provider : FBProvider<FB_IapGiftReward2Provider, FB_IapGiftReward2>
	{
	}
}
