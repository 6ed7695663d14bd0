// DialogType: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public static class DialogType
	{
		public const int FLYCUTTER = UIInfo.FlyCutterUI;
	}
}
