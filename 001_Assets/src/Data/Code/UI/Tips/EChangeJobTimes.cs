// EChangeJobTimes: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EChangeJobTimes
	{
		ECJT_Fifth = 0,
		ECJT_Fourth = 1,
		ECJT_Sixth = 2,
		ECJT_Third = 3,
	}
}
