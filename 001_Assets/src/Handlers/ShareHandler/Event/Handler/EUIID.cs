// EUIID: static class of constants, written from its uses in 35 files of the tree.
// The main HUD's anchor ids are fixed by the code (NewMianUIControlLogic registers and looks its panels up by number):
// the Center panels CenterCollectUI 191 (CollectItemIcon), CenterEventQueueUI 193, CenterProgressBarUI 196,
// CenterBottomMissionUI 307, CenterNpcPaoPaoUI 339, CenterKuaFuActivity 453, CenterPassiveSkillPanel 475; in the
// BottomRight MainUI_FlyRoot 189, MainUI_AutoEquip 91, BossAttentionUI 240 (EUIId.FlyPanel, AutoEquipTip, BossAttentionUI);
// MainUI_BattleMircoMapUI 206 (the TopLeft's only panel), MainUI_TopRightUI 207 (the TopRight's only panel).
// The other values are fixed by nothing: the HUD panels' members are only ordered (as their names suggest); the UIs'
// ids (what ShowUI / CloseUI / GetUIByUIInfo are given) follow from 2001, clear of UIInfo's and UIType's ids, so that
// UIPathData maps each to its own UI (WishUI is UIInfo.WishUI); UI_MainUI has an id of its own.
// Members that mean a window UIInfo numbers (WishUI, UIDiamondCompound, UISkillPanel, UI_VipRenew, UI_VipProbation, UI_Marry_Messida, UI_MissionDialogue, UI_Marry_WuNv) take its number.

namespace Shark
{
	public static class EUIID
	{
		public const int BossAttentionUI = 240;
		public const int CenterBottomMissionUI = 307;
		public const int CenterCollectUI = 191;
		public const int CenterEventQueueUI = 193;
		public const int CenterKuaFuActivity = 453;
		public const int CenterNpcPaoPaoUI = 339;
		public const int CenterPassiveSkillPanel = 475;
		public const int CenterProgressBarUI = 196;
		public const int CloseSceneUI = UIInfo.LoadingEffect; // the scene change's fly effect (LoadingEffectLogic), which the HUD closes when its mask fades in
		public const int EUI_GetPathUI = 2002;
		public const int EUI_TipItem = 2003;
		public const int MainUI_AutoEquip = 91;
		public const int MainUI_BattleMircoMapUI = 206;
		public const int MainUI_BodyUI = 13;
		public const int MainUI_CharacterPanel = 14;
		public const int MainUI_CutSceneButton = 15;
		public const int MainUI_FlyRoot = 189;
		public const int MainUI_FunctionButtonUI = 17;
		public const int MainUI_TopCenter = 2004;
		public const int MainUI_TopRightUI = 207;
		public const int MainUIBangZuan = 2005;
		public const int Mercenary = 2006;
		public const int NewHot = 2007;
		public const int RuneSetUI = 2008;
		public const int UI_Another_Player = 2009;
		public const int UI_BenYuanQiangHua = 371;
		public const int UI_BenYuanTuPo = 2011;
		public const int UI_Buy_New_Check = UIInfo.AuctionUI; // the auction window (NewAuctionUIControl), which GC_Level2PwdShowHandeler looks up as 107
		public const int UI_Buy_New_Tip = UIInfo.AuctionBuyTip; // NewAuctionBuyTip, which closes itself as UIInfo.AuctionBuyTip (33)
		public const int UI_CopySceneEndPanel = UIInfo.PveCopyEndUI; // the copy-scene end (PveCopyEndUI, shown as 179), which closes itself as this
		public const int UI_DailySignPanel = 2015;
		public const int UI_DeadMain = UIInfo.RelifeUILogic; // the death window (OpenReliveUI ShowUI(75))
		public const int UI_Diamond = 2017;
		public const int UI_DirectShop = 2018;
		public const int UI_Embed_Assist = 2019;
		public const int UI_GamCoinShop = 2020;
		public const int UI_GanEnHuiKui = 2021;
		public const int UI_GuaJiMode = 2022;
		// the main HUD (NewMianUIControlLogic): RelifeUILogic re-opens it as ShowUI(28) / GetUIByUIInfo(28)
		public const int UI_MainUI = 28;
		public const int UI_Marry_Messida = UIInfo.DiJieYinYuan; // GC_MarrySuccess opens it and fires Event_ShowYinYuanPanelBtn, which DiJieYinYuan hears
		public const int UI_Marry_WuNv = UIInfo.WuNvUI; // WuNvUI closes itself as it
		public const int UI_MissionDialogue = UIInfo.MissionDialogue;
		public const int UI_MyPlayerCharacter = 2026;
		public const int UI_NewSevenDayPanel = 2027;
		public const int UI_NiuDanJi = 2028;
		public const int UI_NpcDialogRight = 2029;
		public const int UI_NPCSelectMode = UIInfo.PkModeChangeUI; // PvpModelUILogic's chooser: PkModeChangeUI closes 295
		public const int UI_NpcTalk = 2031;
		public const int UI_PlayerTab_CreateRole = UIInfo.KneadFaceUI; // the in-game face window (KneadFaceUILogic), opened as 468
		public const int UI_PlayerTab_SelectRole = UIInfo.TipKneadfaceItem; // its confirm (TipKneadfaceItem), closed as 493
		public const int UI_ProgressBar = 2034;
		public const int UI_QiangHuaShouHu = 2035;
		public const int UI_RenewShouHu_Ask = 2036;
		public const int UI_Sale_Setting = 2037;
		public const int UI_SellItemConfirm = UIInfo.TipSellItemUILogic; // the bag's sell window, which closes itself as this (its title 255)
		public const int UI_sevenStar_explain = UIInfo.TipSevenStarEffect; // the seven-star attributes (SevenStarUILogic ShowUI(513))
		// the ShouHuangXi skill tip closes the id it is opened under (ShenShouHuangXiLogic ShowUI(624))
		public const int UI_ShenShouShouHuang_XiSkill_Tip = 624;
		public const int UI_ShootManager = 2041;
		public const int UI_ShouHuRenew = UIInfo.ShouHuRenew; // opened as 258
		public const int UI_SpVIP = 2043;
		public const int UI_TipShenShou = 2044;
		public const int UI_VipProbation = UIInfo.VipProbationUI; // TipsBtnItem opens it by that name, VipProbation closes it by this
		public const int UI_VipRenew = UIInfo.VipRenew;
		public const int UI_XingHunTeZhi = 432; // the trait bag: ShowUI(432) (TeZhiUILogiccs, TeZhiItem)
		public const int UI_YingYanLevelRewards = 2048;
		public const int UIDiamondCompound = UIInfo.DiamondCompoundPanel; // its logic DiamondCompoundPanel
		public const int UIEquipmentAll = 2050;
		public const int UIEquipmentSet = 2051;
		public const int UIFaQiMain = 2052;
		public const int UIGuildMgr = 2053;
		public const int UIID_Common_SpendMoney = 2054;
		public const int UIID_DorveraKunDuoBao = 2055;
		public const int UIID_JiuYao = 2056;
		public const int UIID_LingYuanGou = 2057;
		public const int UIID_WorkingUI = 2058;
		public const int UIMenuUILogic = 2059;
		public const int UIPackgePanel = 2060;
		public const int UIPetHomepage = 2061;
		public const int UIRealm = 2062;
		public const int UIRunenMain = 2063;
		public const int UISelectOption = 2064;
		public const int UISkillPanel = UIInfo.UI_NewSkillModule; // the skill window
		public const int UIStarMain = 2066;
		public const int UIStateMainPanel = 2067;
		public const int UIWingStarMain = 2068;
		public const int UnlockUI = 2069;
		public const int WishUI = UIInfo.WishUI;
	}
}
