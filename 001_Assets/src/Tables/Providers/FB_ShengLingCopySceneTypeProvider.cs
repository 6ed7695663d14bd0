/*
 * All behaviour for FB_ShengLingCopySceneType comes from FBProvider; this class declares nothing
 * extra.
 */
namespace Shark
{
	public class FB_ShengLingCopySceneTypeProvider : FBProvider<FB_ShengLingCopySceneTypeProvider, FB_ShengLingCopySceneType>
	{
	}
}
