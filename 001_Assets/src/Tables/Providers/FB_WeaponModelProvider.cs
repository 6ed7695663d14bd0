/*
 * Subclasses FBProvider with itself and FB_WeaponModel as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WeaponModelProvider : FBProvider<FB_WeaponModelProvider, FB_WeaponModel>
	{
	}
}
