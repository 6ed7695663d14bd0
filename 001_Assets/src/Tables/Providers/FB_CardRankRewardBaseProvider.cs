/*
 * Stores FB_CardRankRewardBase rows; ListData follows AddRow call order.
 */
namespace Shark
{
	public class FB_CardRankRewardBaseProvider : FBProvider<FB_CardRankRewardBaseProvider, FB_CardRankRewardBase>
	{
	}
}
