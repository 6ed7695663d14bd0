// SoulPowerRedPointType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum SoulPowerRedPointType
	{
		All = 0,
		JieUp = 1,
		LevelUp = 2,
		Lock = 3,
		Normal = 4,
		UnLock = 5,
	}
}
