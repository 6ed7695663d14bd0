/*
 * Holds FB_ArtifactBaseLevelUpSpecial rows; all logic lives in FBProvider.
 */
namespace Shark
{
	public class FB_ArtifactBaseLevelUpSpecialProvider : FBProvider<FB_ArtifactBaseLevelUpSpecialProvider, FB_ArtifactBaseLevelUpSpecial>
	{
	}
}
