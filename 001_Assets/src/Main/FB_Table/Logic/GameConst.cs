// GameConst: static class of constants, written from its uses in 1 file of the tree.
// Values fixed by the code: StrID_11002 (the number in its name); StrID_1672020 (the number in its name); StrID_3103 (the number in its name); StrID_46212 (the number in its name); StrID_46213 (the number in its name).
// The other members are only ordered (as their names suggest); their numbers are not fixed by the code.

namespace Shark
{
	public static class GameConst
	{
		public const int StrID_3103 = 3103;
		public const int StrID_11002 = 11002;
		public const int StrID_46212 = 46212;
		public const int StrID_46213 = 46213;
		public const int StrID_1672020 = 1672020;
	}
}
