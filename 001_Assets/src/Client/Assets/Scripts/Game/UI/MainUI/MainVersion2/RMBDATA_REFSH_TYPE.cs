// RMBDATA_REFSH_TYPE: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum RMBDATA_REFSH_TYPE
	{
		FD_DAY = 0,
		FD_FOREVER = 1,
		FD_MONTH = 2,
		FD_WEEK = 3,
	}
}
