// EITEM_COLOR: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EITEM_COLOR
	{
		EITEMCOLOR_BLUE = 0,
		EITEMCOLOR_ORANGE = 1,
		EITEMCOLOR_RED = 2,
	}
}
