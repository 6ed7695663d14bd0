/*
 * Holds FB_GodWeaponLevel rows; the long overload casts ids to int.
 */
namespace Shark
{
	public class FB_GodWeaponLevelProvider : FBProvider<FB_GodWeaponLevelProvider, FB_GodWeaponLevel>
	{
	}
}
