/*
 * Subclasses FBProvider with itself and FB_WorldBoss as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WorldBossProvider : FBProvider<FB_WorldBossProvider, FB_WorldBoss>
	{
	}
}
