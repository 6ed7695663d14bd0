/*
 * FB_CombatPetBase rows; the long GetDataById overload casts to int.
 */
namespace Shark
{
	public class FB_CombatPetBaseProvider : FBProvider<FB_CombatPetBaseProvider, FB_CombatPetBase>
	{
	}
}
