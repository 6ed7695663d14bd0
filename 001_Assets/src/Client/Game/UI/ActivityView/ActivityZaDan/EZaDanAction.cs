// EZaDanAction: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EZaDanAction
	{
		BatchZanDanEgg = 0,
		OpenUI = 1,
		ResetOption = 2,
		ZaDanEgg = 3,
	}
}
