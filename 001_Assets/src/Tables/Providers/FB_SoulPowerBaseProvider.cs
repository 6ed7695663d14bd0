/*
 * An empty subclass naming FBProvider for FB_SoulPowerBase, with itself as the first type
 * argument.
 */
namespace Shark
{
	public class FB_SoulPowerBaseProvider : FBProvider<FB_SoulPowerBaseProvider, FB_SoulPowerBase>
	{
	}
}
