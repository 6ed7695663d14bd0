// EXingHunUnLockType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EXingHunUnLockType
	{
		EXHT_Item = 0,
		EXHT_Level = 1,
		EXHT_ZhuanJing = 2,
		Item = 3,
		SoulLevel = 4,
		ZhuanJing = 5,
		ZhuanZhi = 6,
	}
}
