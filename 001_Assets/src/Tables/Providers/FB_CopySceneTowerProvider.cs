/*
 * FB_CopySceneTower table; duplicate ids: list keeps both, lookup the last.
 */
namespace Shark
{
	public class FB_CopySceneTowerProvider : FBProvider<FB_CopySceneTowerProvider, FB_CopySceneTower>
	{
	}
}
