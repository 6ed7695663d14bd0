/*
 * Holds FB_BlackCardTick rows; GetDataById returns null when the id is missing.
 */
namespace Shark
{
	public class FB_BlackCardTickProvider : FBProvider<FB_BlackCardTickProvider, FB_BlackCardTick>
	{
	}
}
