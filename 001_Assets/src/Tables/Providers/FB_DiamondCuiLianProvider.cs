/*
 * Stores FB_DiamondCuiLian rows shared via the static Instance.
 */
namespace Shark
{
	public class FB_DiamondCuiLianProvider : FBProvider<FB_DiamondCuiLianProvider, FB_DiamondCuiLian>
	{
	}
}
