// GameConst: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class GameConst
	{
		public const int StrID_3103 = 0;
		public const int StrID_11002 = 1;
		public const int StrID_46212 = 2;
		public const int StrID_46213 = 3;
		public const int StrID_1672020 = 4;
	}
}
