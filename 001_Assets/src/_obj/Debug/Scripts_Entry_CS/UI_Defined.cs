// UI_Defined: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum UI_Defined
	{
		UI_Bag = 0,
		UI_LIANXIREN_CANSAI = 1,
		UI_WarPetMainView = 2,
	}
}
