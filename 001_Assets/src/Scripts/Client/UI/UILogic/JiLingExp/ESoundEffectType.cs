// ESoundEffectType: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class ESoundEffectType
	{
		public const int UI_Button_PopOut_Close = 0;
		public const int UI_Button_System_Click = 1;
	}
}
