// EKeyBoardType: enum, written from its uses in 12 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Games.GlobeDefine
{
	public enum EKeyBoardType
	{
		Type_ChangeToMoney = 0,
		Type_Shop = 1,
	}
}
