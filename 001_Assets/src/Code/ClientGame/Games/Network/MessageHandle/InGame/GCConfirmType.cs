// GCConfirmType: enum, written from its uses in 1 file of the tree.
// The confirm's answer (GCShowConfirmUIHandler.GoOnUsed_AddVitality) sends CG_ComfirmOperation with ConfirmType 1 for
// the vitality refill's confirm: UsedVItality is 1; the others are only ordered (as their names suggest).

namespace Shark
{
	public enum GCConfirmType
	{
		AutoMatch = 0,
		CopyOutTime = 8,
		FlyItemCheckFlyLvl = 2,
		OtherConfirm = 3,
		QuickMatch = 4,
		RideItemCheckRideType = 5,
		SingleEnterCopyScenen = 6,
		TeamAskGotoCopyScene = 7,
		UsedVItality = 1,
	}
}
