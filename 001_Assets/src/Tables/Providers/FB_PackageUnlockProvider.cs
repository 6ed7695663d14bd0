/*
 * All behaviour for FB_PackageUnlock comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_PackageUnlockProvider : FBProvider<FB_PackageUnlockProvider, FB_PackageUnlock>
	{
	}
}
