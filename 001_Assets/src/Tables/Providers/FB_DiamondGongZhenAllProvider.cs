/*
 * FB_DiamondGongZhenAll table; RowType reports FB_DiamondGongZhenAll.
 */
namespace Shark
{
	public class FB_DiamondGongZhenAllProvider : FBProvider<FB_DiamondGongZhenAllProvider, FB_DiamondGongZhenAll>
	{
	}
}
