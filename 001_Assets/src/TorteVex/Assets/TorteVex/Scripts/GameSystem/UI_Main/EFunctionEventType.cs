// EFunctionEventType: enum, written from its uses in 1 file of the tree (EventItem.cs, the event
// queue's cells). The event queue's one int: the same numbers as EFunEventType and FuncEventType (one number per event).
// Values the code fixes:
//   EFET_CombatTraining = 0: the dead event (its cell opens relive UI 75 and closes the main UI, as LogicObj/Obj_MainPlayer.cs:47-56 raising 0).
//   EFET_Wanted = 1: the temp bag event (its cell adds the temp bag effect and opens UI 81): GC_AddTmpItemHandler.cs:19-21
//   and Obj_MainPlayer.cs:1032-1034 (Code_Design_Games) raise 1, GC_DeleteTmpItemHandler.cs:24-25 closes UI 81 and ends 1.
//   EFET_WorldBoss = 2: the PK event (FuncEventType.Event_Pk): its cell (Icon_19) opens TipPkState (167), which ends 2 on PK value 0.
//   EFET_InviteTeam = 3: GC_TeamInviteHandler.cs:22-30, TipInvite.cs:85.
//   EFET_InviteGuild = 4: TipInvite.cs:101.
//   EFET_Email = 13: ReciveMail_RetHandler.cs:19-27, MailPanel.cs:131/199.
//   EFET_Marry_PK = 15: MarryManager.cs:72-77 raises 15 with the proposal time its cell counts down; WoMenJieHunBa.cs:168/180 ends 15.
// EFET_ActivityTips = EFunEventType.Activity (AcitivityID). The others are fixed by nothing: numbers no other event uses.

namespace Shark
{
	public enum EFunctionEventType
	{
		EFET_ActivityTips = 5,
		EFET_CombatTraining = 0,
		EFET_Email = 13,
		EFET_HomeWorldBoos = 7,
		EFET_HotUpdate = 8,
		EFET_InviteGuild = 4,
		EFET_InviteTeam = 3,
		EFET_Marry_Activity = 9,
		EFET_Marry_Gift = 10,
		EFET_Marry_LYFU = 11,
		EFET_Marry_PK = 15,
		EFET_Wanted = 1,
		EFET_WorldBoss = 2,
		EFET_Marry_Total = 12,
	}
}
