/*
 * An empty subclass naming FBProvider for FB_LevelSealCopyScene, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_LevelSealCopySceneProvider : FBProvider<FB_LevelSealCopySceneProvider, FB_LevelSealCopyScene>
	{
	}
}
