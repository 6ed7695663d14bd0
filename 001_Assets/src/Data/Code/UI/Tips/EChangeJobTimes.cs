// EChangeJobTimes: enum, written from its uses in 1 file of the tree.
// The values are the job changes done (ChangeJobId % 10), as their names say and as the other job-change checks (>= 6, >= 7) count.

namespace Shark
{
	public enum EChangeJobTimes
	{
		ECJT_Fifth = 5,
		ECJT_Fourth = 4,
		ECJT_Sixth = 6,
		ECJT_Third = 3,
	}
}
