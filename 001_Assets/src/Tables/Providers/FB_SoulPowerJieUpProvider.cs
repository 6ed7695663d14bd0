/*
 * Closes FBProvider over this class and FB_SoulPowerJieUp; it adds no members of its own.
 */
namespace Shark
{
	public class FB_SoulPowerJieUpProvider : FBProvider<FB_SoulPowerJieUpProvider, FB_SoulPowerJieUp>
	{
	}
}
