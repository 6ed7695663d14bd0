/*
 * FB_CopySceneLimit store; AddRow casts its argument to FB_CopySceneLimit.
 */
namespace Shark
{
	public class FB_CopySceneLimitProvider : FBProvider<FB_CopySceneLimitProvider, FB_CopySceneLimit>
	{
	}
}
