// EBaiWanJiJieState: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EBaiWanJiJieState
	{
		BWJJS_CANGET = 0,
		BWJJS_Disable = 1,
		BWJJS_HAVEGET = 2,
		EBWJJ_Complete = 3,
		EBWJJ_Done = 4,
	}
}
