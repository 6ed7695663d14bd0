// EGuShenId: enum, written from its uses in 1 file of the tree.
// ChiLong: the first god of FB_OldGodUnitBase (the GuShen window selects it first).

namespace Shark
{
	public enum EGuShenId
	{
		ChiLong = 1,
	}
}
