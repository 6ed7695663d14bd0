// GoldType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum GoldType
	{
		ELIXIR = 0,
		GOLD = 1,
		GOLD_BIND = 2,
	}
}
