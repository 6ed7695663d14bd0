// eUIName: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public enum eUIName
	{
		ExpCSUI = 138, // UIInfo.ExpCSUI (= ExpCSOpUI, the number the HUD opens it by)
		PersonBossPanelUI = 1,
		RechargeGiftPanel = UIInfo.RechargeGiftPanel, // UIInfo.VIPMainPanel
	}
}
