// EUIIndex: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public enum EUIIndex
	{
		CombatPetStarUpgradeView = UIInfo.CombatPetStarUpgradeView, // UIInfo.CombatPetEquipPanel
		WXPetDecomposeUI = UIInfo.WXPetDecomposeUI,
		WXPetStrengthUI = UIInfo.WXPetStrengthUI,
		WXQiBaoUI = UIInfo.AcWGQiBaoMainPanel, // the 万古奇宝 window, which the item opens on its tab 2
	}
}
