// EMissionType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EMissionType
	{
		Branch = 0,
		Daily = 1,
		Sectinon = 2,
	}
}
