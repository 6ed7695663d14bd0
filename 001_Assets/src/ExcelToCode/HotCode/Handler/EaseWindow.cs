// EaseWindow: enum, written from its uses in 6 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public enum EaseWindow
	{
		ER_Level2Pwd = 0,
		EW_050001 = 1,
		EW_Action_FanLi = 2,
		EW_ArtifactNew = 3,
		EW_Level2PwdSetWin = 4,
		EW_RechargePanel_Index = 5,
		EW_SetName = 6,
		EW_ShenWangLiLian = 7,
	}
}
