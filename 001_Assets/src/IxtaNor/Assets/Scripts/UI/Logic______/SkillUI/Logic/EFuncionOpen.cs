// EFuncionOpen: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFuncionOpen
	{
		eFuncionOpen_burstGoldSkill = 0,
		eFuncionOpen_PhysicalAttack = 1,
		eFuncionOpen_Spell = 2,
		eFuncionOpen_Star = 3,
		eFuncionOpen_Treatment = 4,
	}
}
