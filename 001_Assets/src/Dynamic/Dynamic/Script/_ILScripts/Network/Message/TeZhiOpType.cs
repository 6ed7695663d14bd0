// TeZhiOpType: enum, written from its uses in 1 file of the tree.
// The number the server sends back for CG_TeZhiOpt_Ask's Type (ETeZhiOptType: Take 0, TakeOff 1, StrengthenLvl 2).

namespace Shark
{
	public enum TeZhiOpType
	{
		Equip = 0,
		UnEquip = 1,
		UpgradeEquip = 2,
	}
}
