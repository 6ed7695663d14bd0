// enSoundID: static class of constants, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace notBase
{
	public static class enSoundID
	{
		public const int SoundID_Item_Click = 0;
		public const int SoundID_other_QiDian = 1;
		public const int SoundID_Ui_Button_Click = 2;
	}
}
