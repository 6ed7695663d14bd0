// EUIType: static class of constants, written from its uses in 18 files of the tree.
// No value is fixed by the code: the members are only ordered (as their names suggest).
// The members the code gives UIManager as UI ids take the number of the window they mean (UIInfo), as noted on each.

namespace Shark
{
	public static class EUIType
	{
		public const int BuyCopySceneCount = UIInfo.BuyCopySceneCount; // UIInfo.TipButCopySceneCountLogic
		public const int CopySceneEnter = UIInfo.CopySceneEnterControlLogic; // the entry window the exp panel sits in
		public const int EUIType_LevelReward = UIInfo.LevelRewardUI;
		public const int EUIType_Marry = UIInfo.MarryInfoUILogic; // the marry window 519 (menu item 23 opens it; its tabs colour 519's title, whose close button closes it)
		public const int EUIType_MarryTest = UIInfo.CoupleTestIconPanel; // the wedding quiz 110 (GC_ChooseListQingYuan opens it as CoupleTestIconPanel)
		public const int EUIType_MarryTitle = UIInfo.MarryTitlePanel; // the marriage titles 520 (the marriage info page's 称号 opens it by number)
		public const int EUT_ChangeMenPai_Panel = UIInfo.ChangeMenPaiUI; // ChangeMenPaiUILogic closes the sect window 348 by it
		public const int ExpBlessWnd = UIInfo.ExpBlessWnd; // UIInfo.ExpBlessing
		public const int ItemInfo = UIInfo.ItemInfo;
		public const int KnapsackPanel = UIInfo.BAG;
		public const int LadderMissionUI = UIInfo.LadderMissionUI;
		public const int MainPropertyPanel = UIInfo.MainPlayerPropertyPanel;
		public const int PeiShiWnd = 427; // logic PeiShiUILogic
		public const int PVPChange = UIInfo.PVPChange;
		public const int RankingList = UIInfo.RankUILogic; // the rankings window
		public const int TeamRootUI = UIInfo.TeamRootUI;
		public const int UI_ActivityPray = UIInfo.ActivityPrayShowPanel; // the ten-draw result the handler fires is ActivityPrayShowPanel's
		public const int UI_JianBaoGe = UIInfo.JianBaoGeTip; // the draw result the handler fires is JianBaoGeTip's
		public const int UI_QIYUAN_MISSIONE = UIInfo.TipQiYuanMission;
		public const int UI_QiYuan_ZhanBu = UIInfo.SelectZhanBu; // GC_Level2PwdShowHandeler closes the draw panel as 609 after the same CG_XingYunExtra_Ask
		public const int UI_TianJiBaoHe_SpecialItemPanel = UIInfo.QiYuanResultUI; // the draw result the handler fires is QiYuanResultUI's
		public const int UI_XingYu_CopySceneFanPai = UIInfo.UI_XingYu_CopySceneFanPai;
		public const int UITypeByKeyWindow = 22;
		public const int WarPetDecomposeUI = 593; // logic WarPetDecomposeUI
		public const int WarPetEquipListUI = UIInfo.WarPetEquipListPanel;
	}
}
