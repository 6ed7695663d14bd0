// TableConst: static class of constants and nested types, written from its uses in 1 file of the tree.
// FakeobjAction holds animation clip names (Animation.GetClip takes a name): each value is the clip name after "ActionName_".
// No other value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class TableConst
	{
		public static class FakeobjAction
		{
			public const string ActionName_chujidaiji = "chujidaiji";
			public const string ActionName_xiuxian_01 = "xiuxian_01";
		}
	}
}
