// ACTTREAS_POINT_TYPE: enum, written from its uses in 1 file of the tree.
// Values fixed by the code: AcTreasureHuntData.SetHuntItemType gives each cell -1 (hidden), 1 (a barrier), 2 (can be dug),
// 3 (the exit) or 4 (the entrance), as AcTreasUIHuntItem's notes number them and IsRedCanShowItem's "2: can be dug" reads.

namespace Shark
{
	public enum ACTTREAS_POINT_TYPE
	{
		ACTTREAS_POINT_TYPE_CAN_EXPLORE = 2,
		ACTTREAS_POINT_TYPE_CANNOT = 1,
		ACTTREAS_POINT_TYPE_CURRENT = 3,
		ACTTREAS_POINT_TYPE_ENTRANCE = 4,
		ACTTREAS_POINT_TYPE_LOCK = -1,
	}
}
