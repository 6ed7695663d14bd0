// EBaiWanJiJieState: enum, written from its uses in 2 files of the tree.
// Values fixed by the code: a day's reward to claim is 1 (BWJJS_CANGET, EBWJJ_Done: the red points, BaiWanJiJieRedPoint/2,
// read a day's mission data 1 as claimable); the others are ordered: not done 0, claimed 2.

namespace Shark
{
	public enum EBaiWanJiJieState
	{
		BWJJS_CANGET = 1,
		BWJJS_Disable = 0,
		BWJJS_HAVEGET = 2,
		EBWJJ_Complete = 2,
		EBWJJ_Done = 1,
	}
}
