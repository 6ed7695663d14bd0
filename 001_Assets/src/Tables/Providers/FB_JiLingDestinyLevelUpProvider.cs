/*
 * Holds FB_JiLingDestinyLevelUp rows; ListData keeps AddRow order.
 */
namespace Shark
{
	public class FB_JiLingDestinyLevelUpProvider : FBProvider<FB_JiLingDestinyLevelUpProvider, FB_JiLingDestinyLevelUp>
	{
	}
}
