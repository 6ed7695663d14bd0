/*
 * An empty subclass naming FBProvider for FB_JiLingWuHunLevelUp, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_JiLingWuHunLevelUpProvider : FBProvider<FB_JiLingWuHunLevelUpProvider, FB_JiLingWuHunLevelUp>
	{
	}
}
