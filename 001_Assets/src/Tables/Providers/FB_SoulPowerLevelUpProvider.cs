/*
 * An empty subclass naming FBProvider for FB_SoulPowerLevelUp, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_SoulPowerLevelUpProvider : FBProvider<FB_SoulPowerLevelUpProvider, FB_SoulPowerLevelUp>
	{
	}
}
