// ELimitState: enum, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ELimitState
	{
		eLS_None = 0,
		eLS_AttackAll = 1,
		eLS_HP = 2,
		eLS_MagDef = 3,
		eLS_PhysDef = 4,
		eLS_Speed = 5,
		EnumUnknow = 6,
	}
}
