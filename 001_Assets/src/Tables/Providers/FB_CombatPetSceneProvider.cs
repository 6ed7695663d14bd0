/*
 * FB_CombatPetScene table; Clear empties both collections together.
 */
namespace Shark
{
	public class FB_CombatPetSceneProvider : FBProvider<FB_CombatPetSceneProvider, FB_CombatPetScene>
	{
	}
}
