// EMission_RoundCooldownType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EMission_RoundCooldownType
	{
		EMission_RoundCooldownType_Daily = 0,
		EMission_RoundCooldownType_Weekly = 1,
	}
}
