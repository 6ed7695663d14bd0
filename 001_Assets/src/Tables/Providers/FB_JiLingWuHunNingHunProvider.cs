/*
 * All behaviour for FB_JiLingWuHunNingHun comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_JiLingWuHunNingHunProvider : FBProvider<FB_JiLingWuHunNingHunProvider, FB_JiLingWuHunNingHun>
	{
	}
}
