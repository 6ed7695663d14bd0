// OprType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum OprType
	{
		BREAK = 0,
		USE_COMMON = 1,
		USE_PROP = 2,
		USE_UNLOCK_MATERIAL = 3,
	}
}
