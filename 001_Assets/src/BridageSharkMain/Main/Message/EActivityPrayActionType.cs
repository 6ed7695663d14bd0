// EActivityPrayActionType: enum, written from its uses in 1 file of the tree.
// Values fixed by the senders: CG_ActivityPray_Ask's Action 0 on opening, 1 one draw, 2 ten draws (ActivityPrayData), 3 the shop (UpdateDataByMessage).

namespace Shark
{
	public enum EActivityPrayActionType
	{
		ClickBtnOne = 1,
		ClickBtnTen = 2,
		ExChangeShop = 3,
		SyncData = 0,
	}
}
