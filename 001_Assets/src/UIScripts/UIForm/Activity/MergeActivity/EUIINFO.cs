// EUIINFO: enum, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public enum EUIINFO
	{
		UI_MergeActivity = 280, // logic MergeActivityPanel = UIInfo.MergeActivityPanel
		UI_PublicWelfert = UIInfo.UI_PublicWelfert, // UIInfo.ActivityUI
		UI_Recharge = UIInfo.Recharge,
	}
}
