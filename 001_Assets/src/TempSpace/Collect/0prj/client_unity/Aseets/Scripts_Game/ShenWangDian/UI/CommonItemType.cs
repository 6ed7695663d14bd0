// CommonItemType: enum, written from its uses in 16 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum CommonItemType
	{
		Square_Big = 0,
		Square_Small = 1,
	}
}
