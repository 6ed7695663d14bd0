// CLIENT_ITEM_SHOW_TYPE: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum CLIENT_ITEM_SHOW_TYPE
	{
		CIST_SOULDECOMPOSE = 0,
	}
}
