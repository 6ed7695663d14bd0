// EOperationActivityType: enum, written from its uses in 1 file of the tree.
// The values are the gift types of FB_OperationActivityList / FB_OperationActivityGift, numbered as SignTypeItem's
// and CommonGiftItem's ESignType number them (level gifts 1, online 2, festival 5).

namespace Shark
{
	public enum EOperationActivityType
	{
		ET_SevenSign = 0,
		ET_LevelUpGift = 1,
		ET_OnLineReward = 2,
		ET_FreeLottery = 3,
		ET_FirstPuchGift = 4,
		ET_OperationFestival = 5,
		ET_DayPayGift = 6,
		ET_DayConsumeGift = 7,
		ET_FindReward = 8,
	}
}
