// EClientConfigType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EClientConfigType
	{
		LuckyRoll1CostTip = 0,
		ResonanceStone = 1,
		ResonanceStoneNum = 2,
	}
}
