/*
 * Keeps FB_DiamondGongZhenEnum rows; GetDataById returns null when absent.
 */
namespace Shark
{
	public class FB_DiamondGongZhenEnumProvider : FBProvider<FB_DiamondGongZhenEnumProvider, FB_DiamondGongZhenEnum>
	{
	}
}
