// EResId: enum, written from its uses in 2 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public enum EResId
	{
		UI_ExchangeShop = UIInfo.DrawSelectItemUI, // the lucky bag's 更换 (ChangeItemBtnOnClick) picks the bag's pool there
		UI_JuBao = UIInfo.JuBaoMainUILogic,
	}
}
