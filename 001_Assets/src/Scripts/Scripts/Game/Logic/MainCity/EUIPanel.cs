// EUIPanel: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public static class EUIPanel
	{
		public const int U_BossShut = 175; // logic BossShutUILogic
		public const int U_TakePohonoPanel = UIInfo.U_TakePohonoPanel;
	}
}
