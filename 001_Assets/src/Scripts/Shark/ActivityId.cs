// ActivityId: enum, written from its uses in 29 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ActivityId
	{
		Activity_Survive_New = 0,
		ActivityEgypt = 1,
	}
}
