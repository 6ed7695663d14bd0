// EFunEventType: enum, written from its uses in 1 file of the tree (FuncEventManager raises these into the event queues,
// EventQueueUILogic and EventItem read the same int as FuncEventType and EFunctionEventType): one number per event.
// Values the code fixes:
//   GroupInvite = 3: GC_TeamInviteHandler.cs:22-30 raises the team invite as 3; TipInvite.cs:85 reads 3 as the team list.
//   GuildInvite = 4: TipInvite.cs:101 reads 4 as the guild invite list (GC_InviteGuildToPlayer_Ret, as FuncEventManager.cs:142/296).
// Values paired with a member of the other enums (same event, same number), not fixed by a literal:
//   Activity = EFunctionEventType.EFET_ActivityTips (AcitivityID: FuncEventManager.cs:299, EventItem.cs:227);
//   PVP = FuncEventType.Event_Pk (2: TipPkState.cs:183);
//   GuaJi, Shouwei, Guard, Findbaobei, VipExpires, BackHouseTunShi = FuncEventType's Event_Guaji, Event_BuyMedicine,
//   Event_Renew_Unlimited, Event_ActivityFind, Event_VipEventExpires, Event_Tunshi (FuncEventManager.cs:382-541 raises
//   them into the new queue, EventQueueUILogic.InitNewEventPanel shows them: CheckMedicne = the buy-medicine event).
// Arena is fixed by nothing: a number no other event uses.

namespace Shark
{
	public enum EFunEventType
	{
		Activity = 5,
		Arena = 6,
		BackHouseTunShi = 22,
		Findbaobei = 20,
		GroupInvite = 3,
		GuaJi = 17,
		Guard = 19,
		GuildInvite = 4,
		PVP = 2,
		Shouwei = 18,
		VipExpires = 21,
	}
}
