// EUIType: static class of constants, written from its uses in 18 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).

namespace Shark
{
	public static class EUIType
	{
		public const int BuyCopySceneCount = 0;
		public const int CopySceneEnter = 1;
		public const int EUIType_LevelReward = 2;
		public const int EUIType_Marry = 3;
		public const int EUIType_MarryTest = 4;
		public const int EUIType_MarryTitle = 5;
		public const int EUT_ChangeMenPai_Panel = 6;
		public const int ExpBlessWnd = 7;
		public const int ItemInfo = 8;
		public const int KnapsackPanel = 9;
		public const int LadderMissionUI = 10;
		public const int MainPropertyPanel = 11;
		public const int PeiShiWnd = 12;
		public const int PVPChange = 13;
		public const int RankingList = 14;
		public const int TeamRootUI = 15;
		public const int UI_ActivityPray = 16;
		public const int UI_JianBaoGe = 17;
		public const int UI_QIYUAN_MISSIONE = 18;
		public const int UI_QiYuan_ZhanBu = 19;
		public const int UI_TianJiBaoHe_SpecialItemPanel = 20;
		public const int UI_XingYu_CopySceneFanPai = 21;
		public const int UITypeByKeyWindow = 22;
		public const int WarPetDecomposeUI = 23;
		public const int WarPetEquipListUI = 24;
	}
}
