// SoundDefine: static class of constants and nested types, written from its uses in 12 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class SoundDefine
	{
		public const int CLICK_ADD_AND_DEC_BTN_SOUND_ID = 0;
		public const int MoRenJieMianDianJi = 1;
		public const int NORMAL_SOUND_ID = 2;
		public const int QieHuanAnNiu = 3;
		public const int SOUND_BUTTONCLICK_EFFECT_ID = 4;
		public const int Sound_Class_INTERFACE = 5;
		public const int Sound_Class_INTERFACE_CLOSE = 6;
		public const int SOUND_CLOSEBTN_EFFECT_ID = 7;
		public const int SOUND_COMMON_BTNCLICK = 8;
		public const int Switch_UI_Close = 9;
		public const int UI_BUTTON_CLICK_S01 = 10;
		public const int UI_BUTTON_S01 = 11;
		public const int ui_clickqiangxia = 12;
		public const int ui_clickXinlongyao = 13;
		public const int UI_MESSAGE_S01 = 14;

		public static class SoundId
		{
			public const int EFFECT_SYS_CLICK_X1 = 0;
		}
	}
}
