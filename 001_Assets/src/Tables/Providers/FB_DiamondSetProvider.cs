/*
 * Holds FB_DiamondSet rows; ListData keeps insertion order.
 */
namespace Shark
{
	public class FB_DiamondSetProvider : FBProvider<FB_DiamondSetProvider, FB_DiamondSet>
	{
	}
}
