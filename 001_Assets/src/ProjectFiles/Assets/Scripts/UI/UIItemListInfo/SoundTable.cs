// SoundTable: static class of constants and nested types, written from its uses in 10 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class SoundTable
	{
		public const int eSound_Click = 0;
		public const int eSoundTable_UI_CLICKBUTTON = 1;
		public const int eSoundTable_UI_General_ClickButton = 2;
		public const int eSoundTable_UI_General_CloseMenu = 3;
		public const int OPEN_UI_3 = 4;

		public static class eSound
		{
			public const int dialog_click = 0;
			public const int dialog_close = 1;
			public const int KaiFuPaiHang_Buy = 2;
			public const int KaiFuPaiHang_Close = 3;
		}

		public static class eSoundKey
		{
			public const int UI_BACK = 0;
			public const int UI_CLICK = 1;
		}

		public static class eSoundList
		{
			public const int BTN_COMMON_SURE = 0;
		}
	}
}
