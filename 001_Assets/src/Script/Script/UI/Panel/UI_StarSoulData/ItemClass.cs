// ItemClass: static class of constants, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class ItemClass
	{
		public const int STARSOUL = 0;
	}
}
