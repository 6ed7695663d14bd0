// Constants: static class of constants, written from its uses in 3 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class Constants
	{
		public const int INVALID_ID = 0;
	}
}
