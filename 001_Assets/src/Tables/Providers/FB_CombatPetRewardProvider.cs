/*
 * Stores FB_CombatPetReward rows in an id map and ordered list.
 */
namespace Shark
{
	public class FB_CombatPetRewardProvider : FBProvider<FB_CombatPetRewardProvider, FB_CombatPetReward>
	{
	}
}
