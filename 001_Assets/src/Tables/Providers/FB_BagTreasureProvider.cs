/*
 * Stores FB_BagTreasure rows; the empty body meets the new() constraint.
 */
namespace Shark
{
	public class FB_BagTreasureProvider : FBProvider<FB_BagTreasureProvider, FB_BagTreasure>
	{
	}
}
