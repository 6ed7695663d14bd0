// UI_Index: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public static class UI_Index
	{
		public const int UI_ActiveRebate = 525; // UIInfo.AcTreasureHuntMainPanel (the activity treasure hunt: its tab 1 is the hunt)
		public const int UI_ActivityItemList = 142; // UIInfo.ActivityUI (its item list ActivityUILogic)
		public const int UI_ActivityWorld = UIInfo.WorldServerUIControlcs; // UIInfo.WorldServerUI
		public const int UI_ActivityWorldServer = 3391; // new UIInfo.LimitActivityLogic
		public const int UI_BattleSetMain = 73; // logic GameSetUpLogic
		public const int UI_BuyResWindow = 3392; // new UIInfo.UI_BuyResWindow
		public const int UI_Chiji = 439; // UIInfo.ChiJiMainUI (the activity of SearchType 18, as LimitActivityLogic opens it)
		public const int UI_ContributionRank = 3395; // new UIInfo.UI_ContributionRank
		public const int UI_CrossServerDaZhiGouMain = 8;
		public const int UI_CSQingXuanPanel = 9;
		public const int UI_DailyDaZhiGouMain = 14; // UIInfo.ActivityBuyMiddleUI (ActivityBuyMiddleUILogic listens on Event_OpenDaZhiGouUI)
		public const int UI_GivingWindow = 11;
		public const int UI_GuildBattleMain = 100; // UIInfo.GuildMain (GuildChooseTabUI)
		public const int UI_GuildBoss = 13;
		public const int UI_InstanceMain = 3397; // new UIInfo.UI_InstanceMain
		public const int UI_JYBQPanel = 15;
		public const int UI_LevelSealCopySceneEnter = 424; // logic LevelSealCopySceneEnterPanelLogic
		public const int UI_LingYuan_Main = 1029; // UIType.PurchaseAndRestitutUI (零元购, the window that closes itself as 1029)
		public const int UI_LuckyRoll = 3399; // new UIInfo.UI_LuckyRoll
		public const int UI_MemoryPurchase = 760; // UIInfo.IapGiftUILogic (the direct-purchase gift, which closes itself as 760)
		public const int UI_MergeRankMain = 3104; // UIInfo.MergeConsumeRankUI (MergeConsumeRankUILogic listens on Event_OpenMergeRankUI)
		public const int UI_NewRechExchange = 21;
		public const int UI_NewRechMain = 22;
		public const int UI_NewRechShop = 23;
		public const int UI_PandoraWindow = 24;
		public const int UI_TaiGuTreasureMain = 507; // logic TaiGuYiBaoUILogic (its title and close are 507)
		public const int UI_VipMainWindow = 309; // logic VIPMainPanel
		public const int UI_WanGuQiBao = 590; // UIInfo.AcWGQiBaoMainPanel (万古奇宝: the activity menu's ServerCfg.AcWGQiBaoBaseId row opens it, it closes itself as 590)
		public const int UI_WorldServer = 28;
		public const int UI_XinHunDaJi = 396; // logic XinHunDaJi
		public const int UI_ChangeProfessionRecommend = 3393; // new UIInfo.UI_ChangeProfessionRecommend
	}
}
