// ACTTREAS_POINT_TYPE: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ACTTREAS_POINT_TYPE
	{
		ACTTREAS_POINT_TYPE_CAN_EXPLORE = 0,
		ACTTREAS_POINT_TYPE_CANNOT = 1,
		ACTTREAS_POINT_TYPE_CURRENT = 2,
		ACTTREAS_POINT_TYPE_ENTRANCE = 3,
		ACTTREAS_POINT_TYPE_LOCK = 4,
	}
}
