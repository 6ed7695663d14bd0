// ItemIdEnum: enum, written from its uses in 1 file of the tree.
// Its one use is the title of RacingRankLogic (UICommonTitle.Init's UI id): the rank window's number, 635 (RacingMainUILogic's ShowUI(635)).

namespace Shark
{
	public enum ItemIdEnum
	{
		XingYuRacingItem = 635,
	}
}
