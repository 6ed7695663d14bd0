/*
 * FB_JiLingAttrPercentLevelUp rows; long ids are cast to int.
 */
namespace Shark
{
	public class FB_JiLingAttrPercentLevelUpProvider : FBProvider<FB_JiLingAttrPercentLevelUpProvider, FB_JiLingAttrPercentLevelUp>
	{
	}
}
