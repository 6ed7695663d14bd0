// ESystem_Language: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum ESystem_Language
	{
		E_UI_DJDWHJRW = 0,
		E_UI_KSJRJRW = 1,
		// the mission window's words for a tab with no mission, and what it adds to an accepted / finished mission's name:
		// dictionary rows beside FAILED's 2003154 (the placeholders 2, 6 and 8 showed raw, and 2 is an attribute's name)
		E_UI_YXZSXRW = 2003156,
		RW_CYWYGHBNJRDWRW = 3,
		RW_FWC = 4,
		RW_QJD = 5,
		W_W_J_ = 2003153,
		YTJJ = 7,
		YYWCJ = 2003155,
	}
}
