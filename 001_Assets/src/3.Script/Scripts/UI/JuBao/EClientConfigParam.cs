// EClientConfigParam: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EClientConfigParam
	{
		public const int JuBaoFuDai = 0;
		public const int JuBaoPen = 1;
	}
}
