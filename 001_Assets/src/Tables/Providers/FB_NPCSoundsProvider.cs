/*
 * All behaviour for FB_NPCSounds comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_NPCSoundsProvider : FBProvider<FB_NPCSoundsProvider, FB_NPCSounds>
	{
	}
}
