// EQuickChangeType: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EQuickChangeType
	{
		ChangeEquip = 0,
		Collecion = 1,
		EQCTBag = 2,
		EQCTCollect = 3,
		HuanZhuangPanel = 4,
		TiHuan = 5,
	}
}
