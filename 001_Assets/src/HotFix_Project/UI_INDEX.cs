// UI_INDEX: static class of constants, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public static class UI_INDEX
	{
		public const int BIG_MAP = UIInfo.MiniMapUI; // world map
		public const int CYCLE_ONLINE_NOTICE = 1;
		public const int EQUIP_DESCRIPTION = 2;
		public const int EQUIPOVER_CHANGE_LVUP = 3;
		public const int GODDESS = 4;
		public const int INTRODUCE_TIPS = 5;
		public const int INVITATION_CODE = 6;
		public const int MAIN = 7;
		public const int MESSAGE_BOX = 8;
		public const int MISSION = 9;
		public const int OTHER_USER_INFO = 10;
		public const int PLAYER_INFO_CHANGE = 11;
		public const int ROLE_TIPS = 12;
		public const int SET_CHAT = 13;
		public const int SHOW_ITEM_TIPS = 14;
		public const int SYSTEM_SET_DIALOG = 15;
		public const int TASK_ROUND_TIPS = UIInfo.TASK_ROUND_TIPS;
		public const int TOCK_CROSS = 17;
		public const int TWO_YIWOTAI = 18;
		public const int UI_COMBATPET_COMPOUND = UIInfo.CombatPetUI; // the compound tab keeps its tab (7) for the war-pet window, as the level-up tab keeps 0 for 585
	}
}
