// ETimerLogicTag: static class of constants (the code hands its members to int parameters and compares them with ints), written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class ETimerLogicTag
	{
		public const int ETLT_UI = 0;
	}
}
