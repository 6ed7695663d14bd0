// RewardState: enum of the reward kinds that DrawSelectItemLogic shows (MondayLuckDrawSelectItemPanel.RewardState is another enum).
// ITEM, FASHION, UNREAL index DrawSelectItemLogic's three columns (ItemStateArry[3], slot type*2+n, FB_SYHJuBaoFuDaiItem.Type); NONE is none of them.

namespace Shark
{
	public enum RewardState
	{
		NONE = -1,
		FASHION = 1,
		ITEM = 0,
		UNREAL = 2,
	}
}
