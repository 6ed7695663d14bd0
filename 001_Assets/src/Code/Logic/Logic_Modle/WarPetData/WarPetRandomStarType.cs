// WarPetRandomStarType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum WarPetRandomStarType
	{
		PetLevel = 1, // the FB_WarPetRandomStar row CombatPetLevelUpLogic reads as 1
	}
}
