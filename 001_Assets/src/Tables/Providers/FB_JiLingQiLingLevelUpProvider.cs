/*
 * FB_JiLingQiLingLevelUp rows, reached through this provider's static Instance.
 */
namespace Shark
{
	public class FB_JiLingQiLingLevelUpProvider : FBProvider<FB_JiLingQiLingLevelUpProvider, FB_JiLingQiLingLevelUp>
	{
	}
}
