// ESystemOpenID: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// E_SYSTEM_ID_TIANBANG is the ladder window's title (UICommonTitle.Init takes the window's id, as LadderUIControl's 347).

namespace Shark
{
	public enum ESystemOpenID
	{
		E_SYSTEM_ID_TIANBANG = 347,
	}
}
