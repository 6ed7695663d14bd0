// SystemValueConst: enum, written from its uses in 1 file of the tree.
// Impact_DeathPK: the death-PK buff, 9998, which TipPkState and PlayerData count by that number.

namespace Shark
{
	public enum SystemValueConst
	{
		Impact_DeathPK = 9998,
	}
}
