/*
 * Subclasses FBProvider with itself and FB_WorldBossLike as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WorldBossLikeProvider : FBProvider<FB_WorldBossLikeProvider, FB_WorldBossLike>
	{
	}
}
