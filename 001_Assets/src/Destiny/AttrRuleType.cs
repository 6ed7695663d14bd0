// AttrRuleType: enum, written from its uses in 1 file of the tree.
// Values fixed by the code: AttrLevelLimit (compared with 0).
// The other members are only ordered (as their names suggest); their numbers are not fixed by the code.

namespace Shark
{
	public enum AttrRuleType
	{
		AttrLevelLimit = 0,
		CultureLimit = 1,
		AttrStarMax = 2,
	}
}
