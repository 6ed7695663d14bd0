// EFireWorkLableType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFireWorkLableType
	{
		Dic = 0,
		HighOne = 1,
		HighTen = 2,
		LowOne = 3,
		LowTen = 4,
		MonetNum = 5,
		Money = 6,
		Time = 7,
	}
}
