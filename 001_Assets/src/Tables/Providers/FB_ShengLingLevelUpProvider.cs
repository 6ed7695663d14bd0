/*
 * Closes FBProvider over this class and FB_ShengLingLevelUp; its body is empty.
 */
namespace Shark
{
	public class FB_ShengLingLevelUpProvider : FBProvider<FB_ShengLingLevelUpProvider, FB_ShengLingLevelUp>
	{
	}
}
