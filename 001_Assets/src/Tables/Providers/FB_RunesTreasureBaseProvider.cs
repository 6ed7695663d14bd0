/*
 * All behaviour for FB_RunesTreasureBase comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_RunesTreasureBaseProvider : FBProvider<FB_RunesTreasureBaseProvider, FB_RunesTreasureBase>
	{
	}
}
