// EAnlyzeLogicState: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code but 1: a chapter flag of 1 is what RealmPanel and RealmRootUI light the chapter red point for
// (the same loops as CombatUpAnalyzeLogic's with CAN_GET_REWARD); 0 is a chapter not done (RealmPanel's tip 11728).

namespace Games.GlobeDefine
{
	public enum EAnlyzeLogicState
	{
		CAN_GET_REWARD = 1,
		FINISH_NOT_REWARD = 1,
		REWARD_DRAW = 2,
	}
}
