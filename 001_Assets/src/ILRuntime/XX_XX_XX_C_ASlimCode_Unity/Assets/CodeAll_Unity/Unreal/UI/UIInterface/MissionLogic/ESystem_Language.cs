// ESystem_Language: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ESystem_Language
	{
		E_UI_DJDWHJRW = 0,
		E_UI_KSJRJRW = 1,
		E_UI_YXZSXRW = 2,
		RW_CYWYGHBNJRDWRW = 3,
		RW_FWC = 4,
		RW_QJD = 5,
		W_W_J_ = 6,
		YTJJ = 7,
		YYWCJ = 8,
	}
}
