// EnumFunctionOpen: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EnumFunctionOpen
	{
		EquipGhost = 0,
		FuLiDaTing = 1,
		OCSilver = 2,
		ShenTong = 3,
		ShenTong1 = 4,
	}
}
