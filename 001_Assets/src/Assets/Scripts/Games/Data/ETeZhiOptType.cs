// ETeZhiOptType: enum, written from its uses in 1 file of the tree.
// The server answers an ask with the same number in GC_TeZhiOpt_Ret's Type (TeZhiOpType: Equip 0, UnEquip 1, UpgradeEquip 2).

namespace Shark
{
	public enum ETeZhiOptType
	{
		ETeZhiOptType_StrengthenLvl = 2,
		ETeZhiOptType_Take = 0,
		ETeZhiOptType_TakeOff = 1,
	}
}
