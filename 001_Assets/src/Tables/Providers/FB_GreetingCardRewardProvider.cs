/*
 * FB_GreetingCardReward rows; AddRow casts rows to FB_GreetingCardReward.
 */
namespace Shark
{
	public class FB_GreetingCardRewardProvider : FBProvider<FB_GreetingCardRewardProvider, FB_GreetingCardReward>
	{
	}
}
