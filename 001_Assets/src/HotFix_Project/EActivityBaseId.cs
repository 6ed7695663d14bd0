// EActivityBaseId: enum, written from its uses in 1 file of the tree.
// JuHun is the 聚魂 copy scene's activity row (FB_ActivityBase 48: LimitActivityLogic opens the entry's JuHun page for 48).

namespace Shark
{
	public enum EActivityBaseId
	{
		JuHun = 48,
	}
}
