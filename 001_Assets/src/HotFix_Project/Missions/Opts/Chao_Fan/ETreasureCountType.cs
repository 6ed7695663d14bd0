// ETreasureCountType: enum, written from its uses in 5 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ETreasureCountType
	{
		ETreasureCountType_Fifty = 0,
		ETreasureCountType_Free = 1,
		ETreasureCountType_Once = 2,
		ETreasureCountType_Ten = 3,
		Fifty = 4,
		Free = 5,
		Once = 6,
		Once_Pay = 7,
		TCT_CONSUME_FIFTY = 8,
		TCT_CONSUME_ONE = 9,
		TCT_CONSUME_TEN = 10,
		TCT_ONE = 11,
		Ten = 12,
	}
}
