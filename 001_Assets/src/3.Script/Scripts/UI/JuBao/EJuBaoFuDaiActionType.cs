// EJuBaoFuDaiActionType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EJuBaoFuDaiActionType
	{
		Ask = 0,
		AskReward = 4, // 1 is the pool choice (DrawSelectItemLogic sends Action 1), 5 the warehouse take-all
		Draw = 2,
		DrawReward = 3,
	}
}
