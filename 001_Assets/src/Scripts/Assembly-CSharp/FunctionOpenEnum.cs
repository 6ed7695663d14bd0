// FunctionOpenEnum: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum FunctionOpenEnum
	{
		enumGOLD_RED = 0,
		FunctionOpenEnum_ActivityPray = 1,
	}
}
