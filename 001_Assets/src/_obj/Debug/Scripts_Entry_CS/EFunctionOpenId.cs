// EFunctionOpenId: enum, written from its uses in 2 files of the tree.
// Values fixed by the code: Compound (the comment after its use: 1); Halt (the comment after its use: 8); Seek (the comment after its use: 13); Tick (the comment after its use: 10); eFO_Fly (the fly button's FunctionId label and Obj_OtherPlayer.IsCanFly: 39).
// The other members are only ordered (as their names suggest); their numbers are not fixed by the code.

namespace Shark
{
	public enum EFunctionOpenId
	{
		Achv = 0,
		Compound = 1,
		CardGame = 2,
		eFO_Fly = 39,
		eFO_WarPet = 4,
		Equipment = 5,
		Guild = 6,
		Pet = 7,
		Halt = 8,
		Realm = 9,
		Tick = 10,
		Rune = 11,
		Skill = 12,
		Seek = 13,
		SoulCreate = 14,
		StarSoul = 15,
		State = 16,
		Title = 17,
		Wing = 18,
	}
}
