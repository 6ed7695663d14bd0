// ActivityButtonType: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ActivityButtonType
	{
		ActivityButtonType_FU_Exp = 0,
		ActivityButtonType_FU_Gold = 1,
		ActivityButtonType_ZhuZhan = 2,
	}
}
