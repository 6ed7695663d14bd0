// OpenFuncType: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum OpenFuncType
	{
		MergeEquip = 0,
		OpenWenYuTiShi = 1,
		OpenWenYuTiShi2 = 2,
		OpenWenYuTiShi3 = 3,
	}
}
