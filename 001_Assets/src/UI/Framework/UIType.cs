/// <summary>
/// 活动、福利等入口用到的界面编号（与 UIInfo 同名的取 UIInfo 的编号；其余从 1001 起）。
/// </summary>
public static class UIType
{
	public const int eAllServerWelfareHallUI = 1001;
	public const int eTaiGuJiTanXu = 1002;
	public const int eUI_EnterPanelUI = 1003;
	// the copy-scene entry window (CopySceneEnterControlLogic, which its panels close as 314)
	public const int eUIType_Attend = UIInfo.CopySceneEnterControlLogic;
	public const int eUIType_AutoCombatSettingUI = 1005;
	public const int eUIType_BuyCopySceneCount = 1006;
	// the war-pet copy scene (CombatPetCopySceneEnter, which titles and closes itself as 587)
	public const int eUIType_CombatPet_CopyScene = UIInfo.CombatPetCopySceneEnter;
	public const int eUIType_Diamond = 1008;
	// the exp copy scene's activity row (ActivityItem keys the copy-scene rows by these ids); not 1009, the job-change row
	public const int eUIType_ExpCopyScene = 1033;
	public const int eUIType_GodeGate = 1010;
	public const int eUIType_GuDiMiJing = 1011;
	public const int eUIType_GuildBattle = 1012;
	public const int eUIType_HuoDongPanel = UIInfo.ActivityUI; // ActivityItem closes its own window, the activity hall, before it leads the role off
	public const int eUIType_JiuChiData = 1014;
	// the JuLing tower's activity row (FB_ActivityBase 1015)
	public const int eUIType_JuLingData = 1015;
	// the JuLing tower (JuLingCopySceneEnterPanel, its own title 367; ActivityItem sets the tower's copy scene before it, as LimitActivityLogic does for 367)
	public const int eUIType_JuLingSoulMonster = UIInfo.JuLingCopySceneEnterPanel;
	public const int eUIType_LvalanceHuanJing = 1017;
	public const int eUIType_OpenDiamondPannel = 1018;
	public const int eUIType_OpenMiniMapOfAutoGua = 1019;
	public const int eUIType_RuleMall = 1020;
	public const int eUIType_TongTianMiShi = 1021;
	public const int eUIType_WelfareCenter = 1022;
	// the world-boss window (WorldBossUILogic, its own title 231)
	public const int eUIType_WorldBossUI = UIInfo.WorldBoss;
	public const int eUIType_XueShiBaoKu = 1024;
	public const int eUIType_XuLingXianZhen = 1025;
	public const int GameMallMainUI = 1026;
	// the server-open window's locked-tab tip: KaiFuActivityUI shows UIInfo.TipMessageBox and fires its event, OpenKaiFuActivityTip titles and closes itself by this
	public const int OpenKaiFuActivityTip = UIInfo.TipMessageBox;
	public const int POPUI = 1028;
	public const int PurchaseAndRestitutUI = 1029;
	public const int UI_CoinScene_Enter = 1030;
	public const int UI_CoinSceneEnd = 1031;
	public const int UI_Massage = 1032;
	public const int UI_Team = UIInfo.TeamRootUI; // the team window
}
