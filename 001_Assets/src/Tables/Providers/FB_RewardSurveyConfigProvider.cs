/*
 * Closes FBProvider over this class and FB_RewardSurveyConfig; it adds no members of its own.
 */
namespace Shark
{
	public class FB_RewardSurveyConfigProvider : FBProvider<FB_RewardSurveyConfigProvider, FB_RewardSurveyConfig>
	{
	}
}
