/*
 * Holds FB_CharmLoveRankRewardBase rows; later rows override earlier ones by id.
 */
namespace Shark
{
	public class FB_CharmLoveRankRewardBaseProvider : FBProvider<FB_CharmLoveRankRewardBaseProvider, FB_CharmLoveRankRewardBase>
	{
	}
}
