// ESortFunctionIndexType: enum, written from its uses in 1 file of the tree.
// EffectScore: GuShenMainPanel refreshes its bag with it as the row count (BAG_CAPACITY 600 / BAG_COLUMNS 3).

namespace Shark
{
	public enum ESortFunctionIndexType
	{
		EffectScore = 200,
	}
}
