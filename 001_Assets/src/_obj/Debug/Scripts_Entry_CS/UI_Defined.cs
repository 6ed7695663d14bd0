// UI_Defined: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public enum UI_Defined
	{
		UI_Bag = UIInfo.BAG,
		UI_LIANXIREN_CANSAI = UIInfo.FriendNewUI, // the HUD friend button
		UI_WarPetMainView = UIInfo.CombatPetUI, // the war-pet window: the skill bar caches its tab as its tabs cache 585
	}
}
