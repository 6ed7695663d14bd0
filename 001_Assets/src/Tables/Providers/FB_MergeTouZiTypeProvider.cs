/*
 * All behaviour for FB_MergeTouZiType comes from FBProvider; this class declares nothing extra.
 */
namespace Shark
{
	public class FB_MergeTouZiTypeProvider : FBProvider<FB_MergeTouZiTypeProvider, FB_MergeTouZiType>
	{
	}
}
