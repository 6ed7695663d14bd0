// EMission_Type: enum, written from its uses in 6 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EMission_Type
	{
		Branch = 0,
		Copy = 1,
		E_MISSION = 2,
		EMission_Main = 3,
		EMission_Type_Main = 4,
		EMT_FAMILY = 5,
		EMT_MAIN = 6,
		EMT_MAINSUIT = 7,
		EMT_NPC = 8,
		EMT_TEAMCOPY = 9,
		EMT_TransferFlow = 10,
		Normal = 11,
	}
}
