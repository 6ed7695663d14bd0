/*
 * All behaviour for FB_Sounds comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_SoundsProvider : FBProvider<FB_SoundsProvider, FB_Sounds>
	{
	}
}
