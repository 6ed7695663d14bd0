// UIBagMainLogic: partial class holding ESelectTabIndex, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public partial class UIBagMainLogic
	{
		public enum ESelectTabIndex
		{
			IndexOfLongGu = 0,
			IndexOfSpecial = 1,
		}
	}
}
