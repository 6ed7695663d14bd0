// ETreasureActivityTabType: enum, written from its uses in 1 file of the tree.
// TreasureActivityUI's tabs, numbered from 1 as PopUIControl numbers its pages (TreasureActivityUI opens page 1 by default).

namespace Shark
{
	public enum ETreasureActivityTabType
	{
		AllPeopleTreasurePanel = 1,
		TimeLimitedTreasurePanel = 2,
		TreasureHunterPanel = 3,
	}
}
