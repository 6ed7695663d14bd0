// CommonDefine: static class of constants, written from its uses in 1 file of the tree.
// The value follows the platform's tick length.

namespace Shark
{
	public static class CommonDefine
	{
		public const int TIME_TICKS_PER_MILLISECOND = (int)System.TimeSpan.TicksPerMillisecond;
	}
}
