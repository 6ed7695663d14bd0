// EnumSreenEffectType: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EnumSreenEffectType
	{
		public const int ScreenEffectType_Close = 0;
		public const int ScreenEffectType_Normal_BtnEffectSfx = 1;
	}
}
