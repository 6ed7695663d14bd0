// UI_Index: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public static class UI_Index
	{
		public const int UI_ActiveRebate = UIInfo.AcTreasureHuntMainPanel; // the activity treasure hunt: its tab 1 is the hunt
		public const int UI_ActivityItemList = UIInfo.ActivityUI; // its item list ActivityUILogic
		public const int UI_ActivityWorld = UIInfo.WorldServerUIControlcs; // UIInfo.WorldServerUI
		public const int UI_ActivityWorldServer = UIInfo.LimitActivityLogic;
		public const int UI_BattleSetMain = 73; // logic GameSetUpLogic
		public const int UI_BuyResWindow = UIInfo.UI_BuyResWindow;
		public const int UI_Chiji = UIInfo.ChiJiMainUI; // the activity of SearchType 18, as LimitActivityLogic opens it
		public const int UI_ContributionRank = UIInfo.UI_ContributionRank;
		public const int UI_CrossServerDaZhiGouMain = 8;
		public const int UI_CSQingXuanPanel = 9;
		public const int UI_DailyDaZhiGouMain = UIInfo.ActivityBuyMiddleUI; // ActivityBuyMiddleUILogic listens on Event_OpenDaZhiGouUI
		public const int UI_GivingWindow = 11;
		public const int UI_GuildBattleMain = UIInfo.GuildMain; // GuildChooseTabUI
		public const int UI_GuildBoss = 13;
		public const int UI_InstanceMain = UIInfo.UI_InstanceMain;
		public const int UI_JYBQPanel = 15;
		public const int UI_LevelSealCopySceneEnter = 424; // logic LevelSealCopySceneEnterPanelLogic
		public const int UI_LingYuan_Main = 1029; // UIType.PurchaseAndRestitutUI (零元购, the window that closes itself as 1029)
		public const int UI_LuckyRoll = UIInfo.UI_LuckyRoll;
		public const int UI_MemoryPurchase = UIInfo.IapGiftUILogic; // the direct-purchase gift, which closes itself as 760
		public const int UI_MergeRankMain = UIInfo.MergeConsumeRankUI; // MergeConsumeRankUILogic listens on Event_OpenMergeRankUI
		public const int UI_NewRechExchange = 21;
		public const int UI_NewRechMain = 22;
		public const int UI_NewRechShop = 23;
		public const int UI_PandoraWindow = 24;
		public const int UI_TaiGuTreasureMain = 507; // logic TaiGuYiBaoUILogic (its title and close are 507)
		public const int UI_VipMainWindow = 309; // logic VIPMainPanel
		public const int UI_WanGuQiBao = UIInfo.AcWGQiBaoMainPanel; // 万古奇宝: the activity menu's ServerCfg.AcWGQiBaoBaseId row opens it, it closes itself as 590
		public const int UI_WorldServer = 28;
		public const int UI_XinHunDaJi = 396; // logic XinHunDaJi
		public const int UI_ChangeProfessionRecommend = UIInfo.UI_ChangeProfessionRecommend;
	}
}
