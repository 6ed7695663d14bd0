// SpecialSoundId: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum SpecialSoundId
	{
		SOUND_MONDAY_LUCKDRAW_COMMON_CLICK2 = 0,
		SOUND_MONDAY_LUCKDRAW_SELECT_SEATS = 1,
		SOUND_MONDAY_LUCKDRAW_SELECT_SUCCESS = 2,
	}
}
