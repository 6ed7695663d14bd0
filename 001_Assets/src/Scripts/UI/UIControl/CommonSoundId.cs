// CommonSoundId: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class CommonSoundId
	{
		public const int UI_Ack = 0;
		public const int UI_Button_Close = 1;
		public const int UI_Button_Select = 2;
	}
}
