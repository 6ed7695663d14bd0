/*
 * Closes FBProvider over this class and FB_PlayerSkinLevelUp; its body is empty.
 */
namespace Shark
{
	public class FB_PlayerSkinLevelUpProvider : FBProvider<FB_PlayerSkinLevelUpProvider, FB_PlayerSkinLevelUp>
	{
	}
}
