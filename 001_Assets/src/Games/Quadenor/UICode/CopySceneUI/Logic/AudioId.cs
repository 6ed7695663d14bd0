// AudioId: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class AudioId
	{
		public const int Btn_Default = 0;
		public const int Btn_Click = 1;
		public const int UI_Click_3 = 2;
	}
}
