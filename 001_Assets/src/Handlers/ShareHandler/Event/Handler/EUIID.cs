// EUIID: static class of constants, written from its uses in 35 files of the tree.
// The main HUD's anchor ids are fixed by the code (NewMianUIControlLogic registers and looks its panels up by number):
// the Center panels CenterCollectUI 191 (CollectItemIcon), CenterEventQueueUI 193, CenterProgressBarUI 196,
// CenterBottomMissionUI 307, CenterNpcPaoPaoUI 339, CenterKuaFuActivity 453, CenterPassiveSkillPanel 475; in the
// BottomRight MainUI_FlyRoot 189, MainUI_AutoEquip 91, BossAttentionUI 240 (EUIId.FlyPanel, AutoEquipTip, BossAttentionUI);
// MainUI_BattleMircoMapUI 206 (the TopLeft's only panel), MainUI_TopRightUI 207 (the TopRight's only panel).
// The other values are fixed by nothing: the members are only ordered (as their names suggest); UI_MainUI has an id of its own.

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
		public const int CloseSceneUI = 8;
		public const int EUI_GetPathUI = 9;
		public const int EUI_TipItem = 10;
		public const int MainUI_AutoEquip = 91;
		public const int MainUI_BattleMircoMapUI = 206;
		public const int MainUI_BodyUI = 13;
		public const int MainUI_CharacterPanel = 14;
		public const int MainUI_CutSceneButton = 15;
		public const int MainUI_FlyRoot = 189;
		public const int MainUI_FunctionButtonUI = 17;
		public const int MainUI_TopCenter = 18;
		public const int MainUI_TopRightUI = 207;
		public const int MainUIBangZuan = 20;
		public const int Mercenary = 21;
		public const int NewHot = 22;
		public const int RuneSetUI = 23;
		public const int UI_Another_Player = 24;
		public const int UI_BenYuanQiangHua = 25;
		public const int UI_BenYuanTuPo = 26;
		public const int UI_Buy_New_Check = 27;
		public const int UI_Buy_New_Tip = 28;
		public const int UI_CopySceneEndPanel = 29;
		public const int UI_DailySignPanel = 30;
		public const int UI_DeadMain = 31;
		public const int UI_Diamond = 32;
		public const int UI_DirectShop = 33;
		public const int UI_Embed_Assist = 34;
		public const int UI_GamCoinShop = 35;
		public const int UI_GanEnHuiKui = 36;
		public const int UI_GuaJiMode = 37;
		// the main HUD (NewMianUIControlLogic): an id of its own beside UIInfo's, mapped by UIPathData
		public const int UI_MainUI = 1000;
		public const int UI_Marry_Messida = 39;
		public const int UI_Marry_WuNv = 40;
		public const int UI_MissionDialogue = 41;
		public const int UI_MyPlayerCharacter = 42;
		public const int UI_NewSevenDayPanel = 43;
		public const int UI_NiuDanJi = 44;
		public const int UI_NpcDialogRight = 45;
		public const int UI_NPCSelectMode = 46;
		public const int UI_NpcTalk = 47;
		public const int UI_PlayerTab_CreateRole = 48;
		public const int UI_PlayerTab_SelectRole = 49;
		public const int UI_ProgressBar = 50;
		public const int UI_QiangHuaShouHu = 51;
		public const int UI_RenewShouHu_Ask = 52;
		public const int UI_Sale_Setting = 53;
		public const int UI_SellItemConfirm = 54;
		public const int UI_sevenStar_explain = 55;
		public const int UI_ShenShouShouHuang_XiSkill_Tip = 56;
		public const int UI_ShootManager = 57;
		public const int UI_ShouHuRenew = 58;
		public const int UI_SpVIP = 59;
		public const int UI_TipShenShou = 60;
		public const int UI_VipProbation = 61;
		public const int UI_VipRenew = 62;
		public const int UI_XingHunTeZhi = 63;
		public const int UI_YingYanLevelRewards = 64;
		public const int UIDiamondCompound = 65;
		public const int UIEquipmentAll = 66;
		public const int UIEquipmentSet = 67;
		public const int UIFaQiMain = 68;
		public const int UIGuildMgr = 69;
		public const int UIID_Common_SpendMoney = 70;
		public const int UIID_DorveraKunDuoBao = 71;
		public const int UIID_JiuYao = 72;
		public const int UIID_LingYuanGou = 73;
		public const int UIID_WorkingUI = 74;
		public const int UIMenuUILogic = 75;
		public const int UIPackgePanel = 76;
		public const int UIPetHomepage = 77;
		public const int UIRealm = 78;
		public const int UIRunenMain = 79;
		public const int UISelectOption = 80;
		public const int UISkillPanel = 81;
		public const int UIStarMain = 82;
		public const int UIStateMainPanel = 83;
		public const int UIWingStarMain = 84;
		public const int UnlockUI = 85;
		public const int WishUI = 86;
	}
}
