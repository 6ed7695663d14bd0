// SoundEffectTable: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum SoundEffectTable
	{
		UI_CLICK = 0,
		UI_CLICK_Common = 1,
		UI_CLICK_YEWAI = 2,
	}
}
