// EBenYuanType: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EBenYuanType
	{
		BenYuanSuit = 0,
		Maha = 1,
		Sattva = 2,
		Youga = 3,
	}
}
