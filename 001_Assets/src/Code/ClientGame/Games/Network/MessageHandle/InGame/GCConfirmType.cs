// GCConfirmType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum GCConfirmType
	{
		AutoMatch = 0,
		CopyOutTime = 1,
		FlyItemCheckFlyLvl = 2,
		OtherConfirm = 3,
		QuickMatch = 4,
		RideItemCheckRideType = 5,
		SingleEnterCopyScenen = 6,
		TeamAskGotoCopyScene = 7,
		UsedVItality = 8,
	}
}
