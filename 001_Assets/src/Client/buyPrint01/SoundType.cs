// SoundType: enum, written from its uses in 4 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum SoundType
	{
		BUTTON_CLICK = 0,
		CloseButton = 1,
		CommonButton = 2,
		EQUIP_SPLIT = 3,
		TYPE_SE_CLICK = 4,
		TYPE_SE_CLOSE = 5,
		TYPE_SE_NUMBOARD = 6,
		XiLian_AddLowQuality = 7,
		XiLian_Effect = 8,
		XiLian_LockButton = 9,
		XiLian_SelectButton = 10,
	}
}
