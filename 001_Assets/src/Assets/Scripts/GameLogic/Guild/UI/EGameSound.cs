// EGameSound: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EGameSound
	{
		public const int eGS_SoundEffect_Common_Button_Close = 0;
		public const int eGS_SoundEffect_Common_Button_Confirm = 1;
		public const int eGS_SoundEffect_Common_OpenUI = 2;
		public const int eGS_SoundEffect_FB_EnterRelic = 3;
	}
}
