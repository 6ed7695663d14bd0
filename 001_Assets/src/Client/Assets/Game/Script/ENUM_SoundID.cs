// ENUM_SoundID: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ENUM_SoundID
	{
		ENUM_SOUND_UIHOMEREQUEST = 0,
		ENUM_SOUND_UILOGIN_UP = 1,
		ENUM_SOUND_UISPECIAL_HB = 2,
	}
}
