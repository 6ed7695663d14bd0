// ACHV_STATUS: enum, written from its uses in 1 file of the tree.
// The server's status of an achievement, as HonorData.eAchvState numbers it: 0 under way, 1 reached and its reward
// waiting, 2 reward drawn.

namespace Shark
{
	public enum ACHV_STATUS
	{
		STATUS_DRAW = 2,
		STATUS_FINISH = 1,
		STATUS_ING = 0,
		STATUS_NOT_DRAW = 1,
	}
}
