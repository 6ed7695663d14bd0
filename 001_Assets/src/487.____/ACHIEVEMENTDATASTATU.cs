// ACHIEVEMENTDATASTATU: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ACHIEVEMENTDATASTATU
	{
		// an achievement's status as the server sends it (HonorData.eAchvState): TheInheritUI moves on when each is drawn (GET)
		// and counts the reached ones (NOT_COMPLE and up)
		GET = 2,
		NOT_COMPLE = 1,
	}
}
