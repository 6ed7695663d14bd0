/*
 * Closes FBProvider over this class and FB_ShengLingCopySceneLimit; it adds no members of its own.
 */
namespace Shark
{
	public class FB_ShengLingCopySceneLimitProvider : FBProvider<FB_ShengLingCopySceneLimitProvider, FB_ShengLingCopySceneLimit>
	{
	}
}
