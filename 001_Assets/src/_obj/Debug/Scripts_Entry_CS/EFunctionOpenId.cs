// EFunctionOpenId: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFunctionOpenId
	{
		Achv = 0,
		CardGame = 1,
		Compound = 2,
		eFO_Fly = 3,
		eFO_WarPet = 4,
		Equipment = 5,
		Guild = 6,
		Halt = 7,
		Pet = 8,
		Realm = 9,
		Rune = 10,
		Seek = 11,
		Skill = 12,
		SoulCreate = 13,
		StarSoul = 14,
		State = 15,
		Tick = 16,
		Title = 17,
		Wing = 18,
	}
}
