// EMission_State: enum, written from its uses in 15 files of the tree.
// Values fixed by the code:
//   1 = accepted, in progress; 2 = done, can be handed in: the server's mission state byte (GC_SetMissionState.State,
//     GC_AddMission's SMDMissionUnit.State, cast in MissionContainer.cs:153 and MissionUnit.cs:22) is compared with
//     plain numbers in Assets/Scripts/Gfx/Logic/Handler/GCSetMissionState.cs:24,35,52 (State 1 -> the mission's
//     "started" data dot, Status 0; State 2 -> its "done" data dot, Status 1).
//   0 = no state: a MissionUnit made by MissionUnit(int) (MissionUnit.cs:28) never sets State, and
//     MissionContainer.cs:171 returns E_MISSION_DEFAULT for a mission the player does not have.
// Names of the same state share a value: the HUD's tracker switch (C_/MissionShortCutItem.cs:390-422: eMState_Invalid,
// eMState_Doing, eMState_Finish, eMState_End) reads the same units as MissionManager.cs:1524-1527 (Accepted,
// Completable) and :1616-1622 (Canceptable, Accepted, Completable, Failed); BranchItem.cs:71-87 (Invalid, Accepted,
// Completed, Failed); NpcDialogLogic.cs:450-457,758-768 (EMission_Doable: the accept dialog, EMission_AlReadyDone: the
// hand-in dialog), :1151 (EMission_Doing); MissionLogic_Infos.cs:194,355-367 (ACCEPT, FAILED, FINISH: the hand-in);
// AreaItem.cs:32 (EMission_Accept), GroupPointManager.cs:1034 (EMS_ACCEPTED), Obj_GroupPoint.cs:458 (EMS_IS_DOING),
// MissionRoundManager.cs:134 (EMission_Executing); ChatEmotionPanel.cs:704 (EMission_FINISH), ChatEmotionForFriend.cs:471
// (EMS_COMPLETE), ArtifactUnitUILogic.cs:1200 (ES_Finish): the state a held mission reaches when done.
// No number is fixed for "can be accepted" (3), "failed" (4), ALREADY (5, handed in) and EMission_AlWaysDone
// (6, repeatable): they only stand clear of the fixed ones.

namespace Shark
{
	public enum EMission_State
	{
		E_MISSION_DEFAULT = 0,

		// 已接取，进行中
		Accepted = 1,
		eMState_Doing = 1,
		EMission_Doing = 1,
		EMission_Executing = 1,
		EMS_IS_DOING = 1,
		EMS_ACCEPTED = 1,
		EMission_Accept = 1,
		ACCEPT = 1,

		// 已完成，可交付
		Completable = 2,
		Completed = 2,
		eMState_Finish = 2,
		EMission_AlReadyDone = 2,
		EMission_FINISH = 2,
		EMS_COMPLETE = 2,
		ES_Finish = 2,
		FINISH = 2,

		// 可接取
		Canceptable = 3,
		Invalid = 3,
		eMState_Invalid = 3,
		EMission_Doable = 3,

		// 失败
		Failed = 4,
		FAILED = 4,
		eMState_End = 4,

		ALREADY = 5,
		EMission_AlWaysDone = 6,
	}
}
