// EGuildBattleState: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EGuildBattleState
	{
		EGBS_Unknown = 0,
		eState_None = 1,
		EGBS_First = 2,
		EGBS_FirstOver = 3,
		EGBS_Notice = 4,
		EGBS_Prepare = 5,
		EGBS_Ready = 6,
		EGBS_Second = 7,
		Lottery_2 = 8,
		Preliminary = 9,
		Preliminary_2 = 10,
		EGBS_End = 11,
	}
}
