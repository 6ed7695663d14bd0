/*
 * Subclasses FBProvider with itself and FB_WarPetArrayEffect as type arguments; adds nothing.
 */
namespace Shark
{
	public class FB_WarPetArrayEffectProvider : FBProvider<FB_WarPetArrayEffectProvider, FB_WarPetArrayEffect>
	{
	}
}
