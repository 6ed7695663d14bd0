/*
 * All behaviour for FB_RMBAttribute comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_RMBAttributeProvider : FBProvider<FB_RMBAttributeProvider, FB_RMBAttribute>
	{
	}
}
