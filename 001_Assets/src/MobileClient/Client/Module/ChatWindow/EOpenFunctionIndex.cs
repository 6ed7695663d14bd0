// EOpenFunctionIndex: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EOpenFunctionIndex
	{
		DianquanShop = 0,
		Guild = 1,
		Huiyuanka = 2,
		RetrieveResources = 3,
		ReturnGift = 4,
	}
}
