// SlotCheckResult: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum SlotCheckResult
	{
		CanInlay = 0,
		NoCanInlay = 1,
		OnlyUpgrade = 2,
	}
}
