/*
 * FB_ArtifactBaseLevelUp rows reached through this provider's own static Instance.
 */
namespace Shark
{
	public class FB_ArtifactBaseLevelUpProvider : FBProvider<FB_ArtifactBaseLevelUpProvider, FB_ArtifactBaseLevelUp>
	{
	}
}
