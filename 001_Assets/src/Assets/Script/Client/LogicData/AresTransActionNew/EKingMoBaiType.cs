// EKingMoBaiType: enum, written from its uses in 2 files of the tree.
// Fixed by the code: the worship's sender writes Type 0 for the flower and 1 for the bomb (MoBaiPanelLogic, MoBaiEffectItem).

namespace Shark
{
	public enum EKingMoBaiType
	{
		EKingMoBai_Bomb = 1,
		EKingMoBai_Flower = 0,
	}
}
