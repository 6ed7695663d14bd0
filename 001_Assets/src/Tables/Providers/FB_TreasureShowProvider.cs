/*
 * Subclasses FBProvider with itself and FB_TreasureShow as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_TreasureShowProvider : FBProvider<FB_TreasureShowProvider, FB_TreasureShow>
	{
	}
}
