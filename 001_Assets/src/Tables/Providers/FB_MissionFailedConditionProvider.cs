/*
 * Closes FBProvider over this class and FB_MissionFailedCondition; its body is empty.
 */
namespace Shark
{
	public class FB_MissionFailedConditionProvider : FBProvider<FB_MissionFailedConditionProvider, FB_MissionFailedCondition>
	{
	}
}
