/*
 * All behaviour for FB_MarryTitleBase comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_MarryTitleBaseProvider : FBProvider<FB_MarryTitleBaseProvider, FB_MarryTitleBase>
	{
	}
}
