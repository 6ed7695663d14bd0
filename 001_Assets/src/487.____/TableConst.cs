// TableConst: static class of constants and nested types, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class TableConst
	{
		public enum FakeobjAction
		{
			ActionName_chujidaiji = 0,
			ActionName_xiuxian_01 = 1,
		}
	}
}
