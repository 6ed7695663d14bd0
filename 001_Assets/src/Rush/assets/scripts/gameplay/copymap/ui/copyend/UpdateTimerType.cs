// UpdateTimerType: enum, written from its uses in 291 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum UpdateTimerType
	{
		FRAME = 0,
		OneThousand = 1,
	}
}
