// EMergeRankShowKind: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EMergeRankShowKind
	{
		Kind_ActiveRecharge = 0,
		Kind_DiamondShop = 1,
		Kind_IngotConsign = 2,
		Kind_Recharge = 3,
	}
}
