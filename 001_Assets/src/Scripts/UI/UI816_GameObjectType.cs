// UI816_GameObjectType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum UI816_GameObjectType
	{
		// XianShiMiaoShaLogic reads its five reward cells at 0..4 first
		PnBuyed = 5,
	}
}
