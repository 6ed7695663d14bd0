// EOperationActivityType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EOperationActivityType
	{
		ET_DayConsumeGift = 0,
		ET_DayPayGift = 1,
		ET_FindReward = 2,
		ET_FirstPuchGift = 3,
		ET_FreeLottery = 4,
		ET_LevelUpGift = 5,
		ET_OnLineReward = 6,
		ET_OperationFestival = 7,
		ET_SevenSign = 8,
	}
}
