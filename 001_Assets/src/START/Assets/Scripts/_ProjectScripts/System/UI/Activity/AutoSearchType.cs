// AutoSearchType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum AutoSearchType
	{
		AutoSearchType_Compete = 0,
		AutoSearchType_ContinueMission = 1,
		AutoSearchType_Guild = 2,
		AutoSearchType_Guild_Entertainment = 3,
		AutoSearchType_NPC = 4,
		AutoSearchType_SubMission = 5,
		AutoSearchType_UI = 6,
	}
}
