// EaseWindow: enum, written from its uses in 6 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public enum EaseWindow
	{
		ER_Level2Pwd = UIInfo.Level2PwdForceLock1Panel, // GC_Level2Pwd_Ret's ShowPanel: the forced unlock's count-down window
		EW_050001 = UIInfo.GuildRight, // the guild horn, which GC_GuildHorn_Ret closes when sent
		EW_Action_FanLi = UIInfo.EW_Action_FanLi,
		EW_ArtifactNew = UIInfo.EW_ArtifactNew, // UIInfo.GetNewArtifact
		EW_Level2PwdSetWin = UIInfo.EW_Level2PwdSetWin,
		EW_RechargePanel_Index = UIInfo.RechargePanel,
		EW_SetName = UIInfo.ChangePlayerNameUI,
		EW_ShenWangLiLian = UIInfo.EW_ShenWangLiLian, // UIInfo.FuLiPanel
	}
}
