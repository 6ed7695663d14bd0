/*
 * Closes FBProvider over this class and FB_JuHunLevelUp; it adds no members of its own.
 */
namespace Shark
{
	public class FB_JuHunLevelUpProvider : FBProvider<FB_JuHunLevelUpProvider, FB_JuHunLevelUp>
	{
	}
}
