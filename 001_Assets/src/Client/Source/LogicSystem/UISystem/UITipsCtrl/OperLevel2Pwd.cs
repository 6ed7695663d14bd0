// OperLevel2Pwd: enum, written from its uses in 1 file of the tree.
// Sent as CG_Level2PwdShow.type: each member carries ELevel2PwdUnLockType's number for the same request.

namespace Shark
{
	public enum OperLevel2Pwd
	{
		DEL_BAG = 1,
		SAIL_ITEM = 3,
	}
}
