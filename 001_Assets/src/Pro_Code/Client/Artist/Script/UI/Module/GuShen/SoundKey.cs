// SoundKey: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class SoundKey
	{
		public const int UI_Button_Item = 0;
	}
}
