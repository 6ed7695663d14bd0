// EChangeMenPaiConditionType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EChangeMenPaiConditionType
	{
		ECMPCT_BACKPACK = 0,
		ECMPCT_FORBIDCHANGESEX = 1,
		ECMPCT_LEVEL = 2,
		ECMPCT_SCENECLASS = 3,
	}
}
