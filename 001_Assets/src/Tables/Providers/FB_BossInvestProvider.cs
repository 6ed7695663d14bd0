/*
 * Holds FB_BossInvest rows, shared through the provider's static Instance.
 */
namespace Shark
{
	public class FB_BossInvestProvider : FBProvider<FB_BossInvestProvider, FB_BossInvest>
	{
	}
}
