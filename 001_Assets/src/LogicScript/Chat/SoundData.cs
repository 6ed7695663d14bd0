// SoundData: static class of constants and nested types, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class SoundData
	{
		public static class EKeyType
		{
			public const int Common_BtnClick = 0;
		}
	}
}
