/*
 * All behaviour for FB_OldGodUnitBase comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_OldGodUnitBaseProvider : FBProvider<FB_OldGodUnitBaseProvider, FB_OldGodUnitBase>
	{
	}
}
