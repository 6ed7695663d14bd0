// SoundKeys: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum SoundKeys
	{
		COMMON_CLOSE_GUI = 0,
		COMMON_GUI = 1,
		COMMON_JOIN_TEAM = 2,
	}
}
