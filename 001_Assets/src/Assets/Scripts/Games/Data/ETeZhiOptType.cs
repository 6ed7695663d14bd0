// ETeZhiOptType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ETeZhiOptType
	{
		ETeZhiOptType_StrengthenLvl = 0,
		ETeZhiOptType_Take = 1,
		ETeZhiOptType_TakeOff = 2,
	}
}
