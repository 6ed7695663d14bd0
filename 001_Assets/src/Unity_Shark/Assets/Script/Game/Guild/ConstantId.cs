// ConstantId: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class ConstantId
	{
		public const int SCOUND_DOWNLOAD = 0;
		public const int SCOUND_UI_BUTTON = 1;
		public const int SCOUND_UI_BUTTON_CLOSE = 2;
	}
}
