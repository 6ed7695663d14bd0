/*
 * FB_DiamondGongZhen rows; GetData gives the dictionary AddRow fills.
 */
namespace Shark
{
	public class FB_DiamondGongZhenProvider : FBProvider<FB_DiamondGongZhenProvider, FB_DiamondGongZhen>
	{
	}
}
