// ActivityDrawAction: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class ActivityDrawAction
	{
		public const int Ask = 0;
		public const int Draw = 1;
		public const int GetReward = 2;
		public const int Refresh = 3;
		public const int Replace = 4;
	}
}
