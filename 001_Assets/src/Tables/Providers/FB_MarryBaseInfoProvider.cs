/*
 * All behaviour for FB_MarryBaseInfo comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_MarryBaseInfoProvider : FBProvider<FB_MarryBaseInfoProvider, FB_MarryBaseInfo>
	{
	}
}
