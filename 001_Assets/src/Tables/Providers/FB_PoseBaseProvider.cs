/*
 * All behaviour for FB_PoseBase comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_PoseBaseProvider : FBProvider<FB_PoseBaseProvider, FB_PoseBase>
	{
	}
}
