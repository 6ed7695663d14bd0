// EAnlyzeLogicState: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum EAnlyzeLogicState
	{
		CAN_GET_REWARD = 0,
		FINISH_NOT_REWARD = 1,
		REWARD_DRAW = 2,
	}
}
