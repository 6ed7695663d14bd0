// ERoleNumType: enum, written from its uses in 1 file of the tree.
// Values the code fixes: the players-shown count saved in PlayerPreferenceData.RoleNumSet, which ChuJiPingBiLogic.
// RoleNumSetting writes as 0..3 before GameSettingManager.SetRoleNum_None/_Low/_Middle/_Hight write Low/Middle/Hight/
// UltraHigh.

namespace Shark
{
	public enum ERoleNumType
	{
		Low = 0,
		Middle = 1,
		Hight = 2,
		UltraHigh = 3,
	}
}
