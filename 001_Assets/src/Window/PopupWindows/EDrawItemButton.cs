// EDrawItemButton: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EDrawItemButton
	{
		CloseBtn = 0,
		FirstTabBtn = 1,
		SpecialTabBtn = 2,
		ThirdTabBtn = 3,
	}
}
