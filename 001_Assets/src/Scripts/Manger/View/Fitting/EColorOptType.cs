// EColorOptType: enum, written from its uses in 5 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EColorOptType
	{
		None = 0,
		ColorChanged = 1,
		IndexChanged = 2,
	}
}
