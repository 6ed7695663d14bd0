// ENUMUILevel: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public static class ENUMUILevel
	{
		public const int Tips = 426; // UIInfo.TipsUI
		public const int Tips116 = 3306; // new UIInfo.Tips116
		public const int Tips237 = 3307; // new UIInfo.TipEquipCompare
		public const int Warehouse = 3308; // new UIInfo.Warehouse
	}
}
