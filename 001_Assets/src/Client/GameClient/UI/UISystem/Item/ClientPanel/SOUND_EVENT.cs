// SOUND_EVENT: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum SOUND_EVENT
	{
		UI_GM_SHEZHI_CLICK = 0,
		UI_MALL_CHECKBOX = 1,
	}
}
