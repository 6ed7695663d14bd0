// ESceneType: enum, written from its uses in 6 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ESceneType
	{
		City = 0,
		Copy = 1,
		DestinyCopyScene_Pve = 2,
		DestinyCopyScene_Train = 3,
		ESCT_LadderCopeScene = 4,
		GalacticHerosTemple = 5,
		NewbieTrampScene = 6,
		yewaitu = 7,
	}
}
