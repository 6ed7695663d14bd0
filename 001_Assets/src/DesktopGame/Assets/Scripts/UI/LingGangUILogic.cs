// LingGangUILogic: partial class holding OpenType, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public partial class LingGangUILogic
	{
		public enum OpenType
		{
			LEVEL = 0,
			SKILL = 1,
			STEP = 2,
		}
	}
}
