// ItemSecondType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ItemSecondType
	{
		// TianXingBaoGe compares it with the price in YuanBao: the money the role's YuanBao is kept under
		GOLD = MONEYTYPE.MONEYTYPE_YUANBAO,
	}
}
