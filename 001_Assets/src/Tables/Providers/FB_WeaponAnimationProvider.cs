/*
 * Subclasses FBProvider with itself and FB_WeaponAnimation as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WeaponAnimationProvider : FBProvider<FB_WeaponAnimationProvider, FB_WeaponAnimation>
	{
	}
}
