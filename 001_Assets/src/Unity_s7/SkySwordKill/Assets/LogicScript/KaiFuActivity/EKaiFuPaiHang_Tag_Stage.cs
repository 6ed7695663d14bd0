// EKaiFuPaiHang_Tag_Stage: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EKaiFuPaiHang_Tag_Stage
	{
		EType_Ing = 0,
		EType_wait = 1,
		EType_End = 2,
	}
}
