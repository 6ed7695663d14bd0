/*
 * An empty subclass naming FBProvider for FB_ShengLingCopyScene, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_ShengLingCopySceneProvider : FBProvider<FB_ShengLingCopySceneProvider, FB_ShengLingCopyScene>
	{
	}
}
