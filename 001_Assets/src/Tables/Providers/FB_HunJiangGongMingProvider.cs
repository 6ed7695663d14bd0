/*
 * FB_HunJiangGongMing rows; RowType names FB_HunJiangGongMing for the loader.
 */
namespace Shark
{
	public class FB_HunJiangGongMingProvider : FBProvider<FB_HunJiangGongMingProvider, FB_HunJiangGongMing>
	{
	}
}
