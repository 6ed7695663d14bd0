// EPlayerNumConfig: enum, written from its uses in 1 file of the tree.
// Values the code fixes: the display tab's players-shown buttons by index (DisplaySetLogic.RoleNumSetting: 0 None,
// 1 Low, 2 Middle, 3 Hight), which DisplaySetLogic.InitRoleNum reads back from the saved ERoleNumType
// (PlayerPreferenceData.RoleNumSet: ERoleNumType.Low = 0 ... UltraHigh = 3).

namespace Shark
{
	public enum EPlayerNumConfig
	{
		None = 0,
		Low = 1,
		Middle = 2,
		Hight = 3,
	}
}
