/*
 * An empty subclass naming FBProvider for FB_RewardSurvey, with itself as the first type argument.
 */
namespace Shark
{
	public class FB_RewardSurveyProvider : FBProvider<FB_RewardSurveyProvider, FB_RewardSurvey>
	{
	}
}
