/*
 * FB_GodWeaponBase store; Clear resets the id map and ListData.
 */
namespace Shark
{
	public class FB_GodWeaponBaseProvider : FBProvider<FB_GodWeaponBaseProvider, FB_GodWeaponBase>
	{
	}
}
