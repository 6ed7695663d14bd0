// UIConfig: static class of constants, written from its uses in 11 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public static class UIConfig
	{
		public const int CopySceneEnter = 314; // logic CopySceneEnterControlLogic
		public const int Find = 1;
		public const int GameSetUpLogic = 73; // logic GameSetUpLogic
		public const int GaoJiPingBiLogic = UIInfo.GaoJiPingBiLogic;
		public const int GuildWarehouseMustItem = 194; // logic GuildWarehouseMustItem = UIInfo.GuildWarehouseMustItem
		public const int JiLingUISubPanel_Base = 6120; // JiLingUILogic's pages: 6120 + tab (map, tree), clear of UIInfo's ids
		public const int JL_QiLingDecompose = UIInfo.JLQiLingDecomposeLogic; // the QiLing window shows it as 619
		public const int JL_TianMingDecompose = UIInfo.JLTianMingDecomposeLogic; // the TianMing window shows it as 620
		public const int Level2PwdForceLock1Panel = UIInfo.Level2PwdForceLock1Panel;
		public const int ShenWangEquipOptTips = UIInfo.ShenWangEquipOptTips;
		public const int TeamCreate = UIInfo.TeamCreate;
		public const int TeamInfoUI = 125; // logic MyTeamUILogic
	}
}
