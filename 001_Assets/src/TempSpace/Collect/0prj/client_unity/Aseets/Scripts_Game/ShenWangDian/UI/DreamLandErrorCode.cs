// DreamLandErrorCode: enum, written from its uses in 1 file of the tree.
// Its values are ShenWangDianData.CheckGroupFetterHint's answers (0 = can unlock, as the details' red point reads it;
// 1-3 a hero short of level, skill, equipment stars; 4 no cost (the last level); 5 too few items).

namespace Shark
{
	public enum DreamLandErrorCode
	{
		DL_CAUSE_CONSUME = 2,
		DL_CAUSE_DENY = 1,
		DL_CAUSE_ITEM = 5,
		DL_CAUSE_LIMIT = 4,
		DL_CAUSE_STAR = 3,
		DL_CAUSE_SUCCESS = 0,
	}
}
