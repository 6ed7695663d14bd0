// UIWindowsEnums: static class of constants, written from its uses in 2 files of the tree.
// BLOODSHOW is the awakening's show, which Obj_MainPlayer.OnBloodAwaken opens as 257; BLOODTIPS is fixed by nothing.
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public static class UIWindowsEnums
	{
		public const int BLOODSHOW = UIInfo.BloodShowUI; // the awakening's show, opened as 257 (Obj_MainPlayer.OnBloodAwaken)
		public const int BLOODTIPS = UIInfo.BloodTips;
	}
}
