/*
 * FB_HuanJingLevel table; AddRow casts objects to FB_HuanJingLevel.
 */
namespace Shark
{
	public class FB_HuanJingLevelProvider : FBProvider<FB_HuanJingLevelProvider, FB_HuanJingLevel>
	{
	}
}
