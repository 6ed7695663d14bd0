// ERecastType: enum, written from its uses in 1 file of the tree.
// The XiLian quality types: 0 none, 1 coin (ChangeMoneyQualityItem), 2 low item (OnClickLowQualityItem, 9105), 3 high (9106).

namespace Shark
{
	public enum ERecastType
	{
		High = 3,
		Low = 2,
	}
}
