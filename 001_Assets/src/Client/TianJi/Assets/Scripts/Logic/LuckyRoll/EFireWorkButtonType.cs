// EFireWorkButtonType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EFireWorkButtonType
	{
		CloseFreePanel = 0,
		FreeCoin = 1,
		FreePanel = 2,
		Help = 3,
		HighBtn = 4,
		HighOne = 5,
		HighTen = 6,
		LowBtn = 7,
		LowOne = 8,
		LowTen = 9,
		MaskAll = 10,
		MaskRoll = 11,
	}
}
