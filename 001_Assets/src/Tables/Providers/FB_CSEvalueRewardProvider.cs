/*
 * FB_CSEvalueReward store; missing ids give null from GetDataById.
 */
namespace Shark
{
	public class FB_CSEvalueRewardProvider : FBProvider<FB_CSEvalueRewardProvider, FB_CSEvalueReward>
	{
	}
}
