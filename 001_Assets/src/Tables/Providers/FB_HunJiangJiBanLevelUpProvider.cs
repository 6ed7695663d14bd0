/*
 * FB_HunJiangJiBanLevelUp table; long ids are cast to int.
 */
namespace Shark
{
	public class FB_HunJiangJiBanLevelUpProvider : FBProvider<FB_HunJiangJiBanLevelUpProvider, FB_HunJiangJiBanLevelUp>
	{
	}
}
