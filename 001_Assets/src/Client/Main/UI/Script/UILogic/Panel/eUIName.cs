// eUIName: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum eUIName
	{
		ExpCSUI = 0,
		PersonBossPanelUI = 1,
		RechargeGiftPanel = 2,
	}
}
