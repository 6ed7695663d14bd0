/*
 * FB_DestinyBaseLevelUp rows held in one static Instance.
 */
namespace Shark
{
	public class FB_DestinyBaseLevelUpProvider : FBProvider<FB_DestinyBaseLevelUpProvider, FB_DestinyBaseLevelUp>
	{
	}
}
