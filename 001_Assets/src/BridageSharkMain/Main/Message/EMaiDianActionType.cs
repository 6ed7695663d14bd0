// EMaiDianActionType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EMaiDianActionType
	{
		MaiDian_Buy = 0,
		MaiDian_Convert = 1,
		MaiDian_Open = 2,
		MaiDian_SyncData = 3,
		MaiDian_UpLevel = 4,
	}
}
