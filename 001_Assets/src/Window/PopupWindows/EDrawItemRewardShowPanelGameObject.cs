// EDrawItemRewardShowPanelGameObject: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EDrawItemRewardShowPanelGameObject
	{
		BottleRoot = 0,
		normalBtnGroup = 1,
		selectBtnGroup = 2,
		ShowBottle = 3,
		ShowItemPre = 4,
		ShowItemRoot = 5,
	}
}
