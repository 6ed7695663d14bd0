// EMission_State: enum, written from its uses in 15 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EMission_State
	{
		E_MISSION_DEFAULT = 0,
		eMState_Invalid = 1,
		Invalid = 2,
		ACCEPT = 3,
		Accepted = 4,
		ALREADY = 5,
		Canceptable = 6,
		Completable = 7,
		Completed = 8,
		EMission_Accept = 9,
		EMission_AlReadyDone = 10,
		EMission_AlWaysDone = 11,
		EMission_Doable = 12,
		EMission_Doing = 13,
		EMission_Executing = 14,
		EMission_FINISH = 15,
		EMS_ACCEPTED = 16,
		EMS_COMPLETE = 17,
		EMS_IS_DOING = 18,
		eMState_Doing = 19,
		eMState_Finish = 20,
		ES_Finish = 21,
		FAILED = 22,
		Failed = 23,
		FINISH = 24,
		eMState_End = 25,
	}
}
