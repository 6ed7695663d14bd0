// AcTreasHuntAwType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum AcTreasHuntAwType
	{
		Invalid = 0,
		CanGet = 1,
		Done = 2,
		Lock = 3,
	}
}
