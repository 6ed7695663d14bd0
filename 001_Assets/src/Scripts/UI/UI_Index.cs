// UI_Index: static class of constants, written from its uses in 1 file of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class UI_Index
	{
		public const int UI_ActiveRebate = 0;
		public const int UI_ActivityItemList = 1;
		public const int UI_ActivityWorld = 2;
		public const int UI_ActivityWorldServer = 3;
		public const int UI_BattleSetMain = 4;
		public const int UI_BuyResWindow = 5;
		public const int UI_Chiji = 6;
		public const int UI_ContributionRank = 7;
		public const int UI_CrossServerDaZhiGouMain = 8;
		public const int UI_CSQingXuanPanel = 9;
		public const int UI_DailyDaZhiGouMain = 10;
		public const int UI_GivingWindow = 11;
		public const int UI_GuildBattleMain = 12;
		public const int UI_GuildBoss = 13;
		public const int UI_InstanceMain = 14;
		public const int UI_JYBQPanel = 15;
		public const int UI_LevelSealCopySceneEnter = 16;
		public const int UI_LingYuan_Main = 17;
		public const int UI_LuckyRoll = 18;
		public const int UI_MemoryPurchase = 19;
		public const int UI_MergeRankMain = 20;
		public const int UI_NewRechExchange = 21;
		public const int UI_NewRechMain = 22;
		public const int UI_NewRechShop = 23;
		public const int UI_PandoraWindow = 24;
		public const int UI_TaiGuTreasureMain = 25;
		public const int UI_VipMainWindow = 26;
		public const int UI_WanGuQiBao = 27;
		public const int UI_WorldServer = 28;
		public const int UI_XinHunDaJi = 29;
		public const int UI_ChangeProfessionRecommend = 30;
	}
}
