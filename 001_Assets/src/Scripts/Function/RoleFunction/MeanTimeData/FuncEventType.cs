// FuncEventType: enum, written from its uses in 4 files of the tree (FuncEventManager.FuncEventType hands EnterWuYanJue on as an int).
// The event queue's one int: the same numbers as EFunEventType and EFunctionEventType (one number per event).
// Values the code fixes:
//   Event_Dead = 0: LogicObj/Obj_MainPlayer.cs:52-54 raises the dead event (relive UI 75) as 0; FindEevtUnit.PlayerRelife ends it.
//   FT_JoystickMove = 0: Obj_MainPlayer.cs:902-904 raises it where the relive UI opens: the dead event.
//   Event_Pk = 2: TipPkState.cs:183 ends 2 on PK value 0 without the death-PK buff, as CheckPkState (EventQueueUILogic.cs:200-202).
//   EnterWuYanJue = 2: the buff handlers queue it for the buff FB_ClientConfig 9 names, then check the PK state (Event_CheckPkState
//   ends 2 when the PK value and the death-PK buff are gone): the PK event.
//   Event_Mail = 13: ReciveMail_RetHandler.cs:19-27 and MailPanel.cs:131/199 raise and end the mail event as 13.
// Values paired with EFunEventType (FuncEventManager raises them into the new queue, InitNewEventPanel shows them):
//   Event_Guaji = GuaJi, Event_BuyMedicine = Shouwei (CheckMedicne), Event_Renew_Unlimited = Guard, Event_ActivityFind =
//   Findbaobei, Event_VipEventExpires = VipExpires, Event_Tunshi = BackHouseTunShi; Event_ActivityBegin = Shark.EventType.
//   EventType_SuccessJionGuild (GC_SystemBroadcastMsgHandler.cs:370-373 gives it an AcitivityID, read only there).
// Event_GuildWanYanDaTi is fixed by nothing: a number no other event uses.

namespace Shark
{
	public enum FuncEventType
	{
		Event_ActivityBegin = 23,
		Event_ActivityFind = 20,
		Event_BuyMedicine = 18,
		Event_Dead = 0,
		Event_Guaji = 17,
		Event_GuildWanYanDaTi = 24,
		Event_Mail = 13,
		Event_Pk = 2,
		Event_Renew_Unlimited = 19,
		Event_Tunshi = 22,
		Event_VipEventExpires = 21,
		FT_JoystickMove = 0,
		EnterWuYanJue = 2,
	}
}
