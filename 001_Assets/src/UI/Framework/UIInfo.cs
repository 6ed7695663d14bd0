/// <summary>
/// 界面编号：每个界面一个编号，UIManager.ShowUI / CloseUI / GetUIByUIInfo 用它找界面；
/// 编号对应的预制体路径、层级见 UIPathData（默认路径 "UI/<名字>"）。
/// 编号规则：代码里直接写的编号（ShowUI(77)、CloseUI(49)、UICommonTitle.Init(654) ……）就是那个界面的编号：
/// 前一段每个常量的注释写着定下它的那处代码（哪个类的关闭按钮关它、GetUIByUIInfo(n) 取的是哪个逻辑类、
/// ShowUI(n) 的回调发的事件由哪个类接）。代码只用编号打开的界面按它的逻辑类起名。
/// 几个名字指同一个界面时，先写的那个是它的名字（UIPathData 按先登记的名字定预制体路径 "UI/<名字>"），
/// 其余写成 = 那个名字。没有代码定编号的名字保留原值，原值被代码占用的从 3000 起重排
/// （避开 UIType 1001-1033、EUIID 2001-2069 与各 PopUIControl 子页基数）。
/// 登录界面 168、选角界面 90 是 LoginUI 里直接写的编号。
/// </summary>
public static class UIInfo
{
	// ---- 代码直接写定的编号 ----
	// ShowUI(17): FunctionMenuItem.SkillBtnOnClick -> skill window (SkillTabCtrlLogic, its title eUIID.Skill; MainChatUILogic K key opens UI_NewSkillModule)
	public const int UI_NewSkillModule = 17;
	// ShowUI(18): MiniMapLogic.ShopBtnOnClick, ShopHelper -> exchange shop (ShopJiFenOnlyPanel, Event_ExShopOpenTab/BuyTab)
	public const int ExchangeShopUI = 18;
	// ShowUI(41): MiniMapLogic.EnterMiniMapPanelBtnOnClick -> world map; MiniMapPanel.CloseBtnOnClick closes 41
	public const int MiniMapUI = 41;
	// UICommonTitle.Init(45): CardGamePanel; FunctionMenuItem.CardBtnOnClick ShowUI(45)
	public const int CardGamePanel = 45;
	// ShowUI(46): FunctionMenuItem.RealmBtnOnClick, PlayerInfoBoardLogic.CombatPowetBtnOnClick -> RealmRootUI (its title, Event_SwitchPanel)
	public const int RealmRootUI = 46;
	// ShowUI(48): FunctionMenuItem.WingBtnOnClick -> wing window (WingPanel)
	public const int WingUI = 48;
	// UICommonTitle.Init(49): TattooPanel; FunctionMenuItem.EquipBtnOnClick ShowUI(49)
	public const int TattooPanel = 49;
	// Title(68): OtherPlayerPropertyUILogic.cs:90 OtherPlayerPropertyUILogic.InitInspector -> OtherPlayerPropertyUILogic
	public const int OtherPlayerPropertyUILogic = 68;
	// CloseUI(71): MissionCompleteLogic.cs:32 MissionCompleteLogic.CloseUI -> MissionCompleteLogic
	public const int MissionCompletePanel = 71;
	// ShowUI(72): MissionCompleteLogic.cs:38 MissionCompleteLogic.CloseUI -> EndStoryUILogic
	public const int EndStoryUILogic = 72;
	// ShowUI(73): FunctionMenuItem.GameSetBtnOnClick; ActivityUtils ShowUI(73) fires Event_GotoCombatSetPanel, which GameSetUpLogic handles -> settings window
	public const int GameSetUpLogic = 73;
	// CloseUI(75): RelifeUILogic.cs:623 RelifeUILogic.CloseRelifeUI -> RelifeUILogic
	public const int RelifeUILogic = 75;
	// ShowUI(77): FunctionMenuItem.PersionBtnOnClick, PlayerInfoBoardLogic.OnClick (head), C key -> character/bag window; GetUIByUIInfo(77).GetComponent<UIBagCtrl>, UIBagCtrl.OnClickCloseBackPack closes UIInfo.BAG
	public const int BAG = 77;
	// Title(80): PopBatchUsed.cs:226 PopBatchUsed.SetAttributes -> PopBatchUsed
	public const int PopBatchUsed = 80;
	// CloseUI(81): GC_DeleteTmpItemHandler, Obj_MainPlayer.UpdateTmpBagRemainTime close it when the temporary bag is empty -> temporary bag
	public const int TmpBag = 81;
	// ShowUI(82): MissionShortCutItem.OnMissionItemClick, SwitchMissionTeamUILogic Q key -> mission window (MissionLogic: Event_SetMissionListSelect)
	public const int MissionPanel = 82;
	// ShowUI(83) / CloseUI(83): GCStoryEventHandler (GC_StoryEvent's client story) -> story dialogue (MissionDialogue, Event_ShowFubenStory; it closes EUIID.UI_MissionDialogue)
	public const int MissionDialogue = 83;
	// CloseUI(85): ItemMissionLogic.cs:169 ItemMissionLogic.OnSubmitClick -> ItemMissionLogic
	public const int ItemMissionLogic = 85;
	// UICommonTitle.Init(86): CardTreasureHuntPanel; FunctionMenuItem.LingPuBtnOnClick ShowUI(86)
	public const int CardTreasureHuntPanel = 86;
	// Title(89): SevenStarUILogic.cs:102 SevenStarUILogic.InitInspector -> SevenStarUILogic
	public const int SevenStarUILogic = 89;
	// ShowUI(90): LoginUI.OpenSelectRoleOK -> role select (SelectRoleUILogic)
	public const int SelCharCreateSelectRoot = 90;
	// ShowUI(92): FunctionMenuItem.ZuoJiBtnOnClick -> mount/pet window (Event_JumpZuoJiShouHun: PetTrainUILogic)
	public const int PetTrainUILogic = 92;
	// CloseUI(96): AddOrDelPanelLogic.cs:159 AddOrDelPanelLogic.CloseUI -> AddOrDelPanelLogic
	public const int AddOrDelPanelLogic = 96;
	// ShowUI(98): FunctionMenuItem.GuildBtnOnClick -> guild list; GuildListPanel closes 98
	public const int GuildListPanel = 98;
	// Title(99): CreatGuildPanel.cs:50 CreatGuildPanel.InitInspector -> CreatGuildPanel
	public const int CreatGuildPanel = 99;
	// ShowUI(100): EventQueueUILogic -> guild main window (GuildChooseTabUI, its tabs base 1500)
	public const int GuildMain = 100;
	// ShowUI(105): GuildMemberItem.cs:255 GuildMemberItem.GuildMemberItemBtnOnClick -> GuildMemberPopTip
	public const int GuildMemberPop = 105;
	// ShowUI(107): MiniMapLogic.AuctionBtnonClick -> auction (NewAuctionUIControl: Event_JumpWantSaleUIStep0; its base 500)
	public const int AuctionUI = 107;
	// CloseUI(124): RealRecordPanelLogic.cs:42 RealRecordPanelLogic.OnCloseClick -> RealRecordPanelLogic
	public const int RealRecordPanelLogic = 124;
	// ShowUI(125): TowerPanel.JumpTeamUI, SwitchMissionTeamUILogic, ChatWindow, MoDuoDSLogic ... -> the team window (TeamRootUILogic,
	// tabs TeamPlatformUILogic / MyTeamUILogic / TeamApplicantUILogic); GC_JoinTeamHandler opens it as TeamRootUI, its title
	// closes TeamRootUILogic, MarryCopySceneUILogic opens UICreateTeam, TeamShortCut ENPCINTERACTION_TEAMBUILD: one window
	public const int TeamRootUI = 125;
	// ShowUI(128): GameMenuItem.ShowTongTianTa -> tower (TowerPanel: Event_FirstFunOpenTower)
	public const int TowerPanel = 128;
	// CloseUI(129): TowerCountDownEnterPanel.ClosePanel; GCCopySceneStartHandler ShowUI(129) fires Event_UpdateTowerCountDownEnterPanel
	public const int TowerCountDownEnterPanel = 129;
	// Title(134): RankUILogic.cs:97 RankUILogic.Awake -> RankUILogic
	public const int RankUILogic = 134;
	// CloseUI(135): PvPContestPanel.cs:313 PvPContestPanel.UpdateTime -> PvPContestPanel
	public const int PvPContestPanel = 135;
	// ShowUI(142): MiniMapLogic.ActivityBtnOnClick -> activity hall (ActivityUIControl: Event_ActivityJump)
	public const int ActivityUI = 142;
	// ShowUI(144): WeekPlanUILogic.CommonBtnOnClick (an activity of the week plan, PlayerDataPool.SelectActivityItem) -> the activity's
	// tip (PopTipActivity, the one reader of SelectActivityItem; it closes UIDefine.POPTIPFORACTIVITY); the hall's item opens it as ActivityItemDetailUI
	public const int PopTipActivity = 144;
	// CloseUI(147): RosefinchUILogic.cs:259 RosefinchUILogic.CloseUIBtnOnClick -> RosefinchUILogic
	public const int RosefinchUILogic = 147;
	// CloseUI(148): PopStrMsg.cs:132 PopStrMsg.ClosePopStrMsgUI -> PopStrMsg
	public const int PopStrMsg = 148;
	// CloseUI(149): PopTipImpact.cs:326 PopTipImpact.ClosePopImpactUI -> PopTipImpact
	public const int PopTipImpact = 149;
	// CloseUI(151): GuildDinnerUI.cs:232 GuildDinnerUI.OnClickEnterGuildSceneBtn -> GuildDinnerUI
	public const int GuildDinnerUI = 151;
	// CloseUI(153): FestivalItem.GoRewardBtnOnClick, a cell of OperationActivityUILogic (its close: EViewType.ViewActivity); MiniMapLogic.FuLiBtnOnClick ShowUI(153)
	public const int OperationActivityUILogic = 153;
	// CloseUI(156): GuildCretorTip.cs:92 GuildCretorTip.ClosePopEquipUI -> GuildCretorTip
	public const int GuildCretorTip = 156;
	// CloseUI(157): PopTipGetPath.cs:197 PopTipGetPath.ClosePopGetPathUI -> PopTipGetPath
	public const int PopTipGetPath = 157;
	// ShowUI(158): TipsBtnItem.ItemFriendBtnOnClick, MarryInfoUILogic -> friend window (FriendPanel in FriendNewUI/: Event_OnDiamondTabSelect, its tabs base 900)
	public const int FriendNewUI = 158;
	// ShowUI(159): MiniMapLogic.ShopJiFenBtnOnClick, ShopHelper.OpenShopBuyItemById (EX get-path), IntegralUILogic -> the points
	// shop (ShopJiFenPanel; ShopTabLogic its tab)
	public const int ShopJiFenPanel = 159;
	// CloseUI(162): IntegralUILogic.cs:228 IntegralUILogic.CLoseUIBtnOnClick -> IntegralUILogic
	public const int IntegralUILogic = 162;
	// CloseUI(163): IntegralUILogic.cs:256 TipIntegral.CloseUIBtnOnClick -> TipIntegral
	public const int TipIntegral = 163;
	// Title(166): TipInvite.cs:35 TipInvite.InitAttr -> TipInvite
	public const int TipInvite = 166;
	// Title(167): TipPkState.cs:106 TipPkState.InitAttr -> TipPkState
	public const int TipPkState = 167;
	// ShowUI(168): LoginUI -> login window
	public const int LogOnUI = 168;
	// Title(169): GuildFormationUpgradeUI.cs:98 GuildFormationUpgradeUI.Awake -> GuildFormationUpgradeUI
	public const int GuildFormationUpgradeUI = 169;
	// CloseUI(170): GuildBattleEndUI.cs:161 GuildBattleEndUILogic.OnExit -> GuildBattleEndUILogic
	public const int GuildBattleEndUILogic = 170;
	// ShowUI(171): FittingManager.ShowFittingUI (menu item Fitting, the character window's avatar button), HideFittingUI closes 171 -> fitting room (FittingMainLogic)
	public const int FittingMainLogic = 171;
	// ShowUI(175): GC_ShowAlertTip_Handler.cs:17 GC_ShowAlertTip_Handler.Execute -> BossShutUILogic
	public const int BossShutUILogic = 175;
	// ShowUI(179): GC_LadderMatch_Ret_Handler.cs:68 GC_LadderMatch_Ret_Handler.Execute -> PveCopyEndUI
	public const int PveCopyEndUI = 179;
	// CloseUI(182): OpenFunctionUILogic.cs:382 OpenFunctionUILogic.HideUI -> OpenFunctionUILogic
	public const int OpenFunctionUILogic = 182;
	// ShowUI(183): HonorData.cs:551 HonorData.PushNewAchvOnPlaying -> AchievementNotify
	public const int AchievementNotify = 183;
	// ShowUI(208): PlayerInfoBoardLogic.CombatPowetBtnOnClick, GameMenuItem -> TipUILogic (Event_ShowRechargeBtn)
	public const int TipUILogic = 208;
	// Title(209): WeekPlanLogic.cs:47 WeekPlanUILogic.InitInspector -> WeekPlanUILogic
	public const int WeekPlanUI = 209;
	// CloseUI(210): TipStoneEffect.cs:94 TipStoneEffect.CloseUIBtnOnClick -> TipStoneEffect
	public const int TipStoneEffect = 210;
	// ShowUI(211): FunctionMenuItem.HeChengBtnOnClick -> GetUIByUIInfo(211) DiamondCompoundPanel
	public const int DiamondCompoundPanel = 211;
	// CloseUI(220): GoToCopySceneUILogic.cs:115 GoToCopySceneUILogic.onRefuseBtnClick; GCShowConfirmUIHandler.cs:102 -> GoToCopySceneUILogic.OnOpenUI
	public const int GoToCopySceneUILogic = 220;
	// Title(225): TipMopUpLogic.cs:39 TipMopUpLogic.InitInspector -> TipMopUpLogic
	public const int TipMopUpLogic = 225;
	// Title(226): GuildWarehousePanel.cs:169 GuildWarehousePanel.Awake -> GuildWarehousePanel
	public const int GuildWarehousePanel = 226;
	// Title(228): TipButCopySceneCountLogic.cs:63 TipButCopySceneCountLogic.InitInspector -> TipButCopySceneCountLogic
	public const int TipButCopySceneCountLogic = 228;
	// ShowUI(230): FunctionMenuItem.ArtifactBtnOnClick; ArtifactUILogic.OnCloseBtnClick closes 230
	public const int ArtifactUI = 230;
	// Title(231): WorldBossUILogic.cs:56 WorldBossUILogic.GetTabBtns -> WorldBossUILogic
	public const int WorldBoss = 231;
	// ShowUI(234): GC_OfflineRewardHandler (the offline reward it keeps, Event_UpdateOffLineReward), GC_OpenLevelRewardHandler's check,
	// the top-right menu's Online row -> the offline reward window (UIOfflineReward)
	public const int OfflineRewardUI = 234;
	// CloseUI(241): SealCSUI.cs:381 SealCSUI.CloseEndUI -> SealCSUI
	public const int SealCSUI = 241;
	// Title(243): ChangeJobLogic.cs:636 ChangeJobLogic.InitInspector -> ChangeJobLogic
	public const int ChangeJobUI = 243;
	// CloseUI(245): TipStarSoulMessageLogic.cs:62 TipStarSoulMessageLogic.InitStarSoulMessage -> TipStarSoulMessageLogic
	public const int TipStarSoulMessageLogic = 245;
	// Title(248): BossCopyScene.cs:49 BossCopyScene.InitInspector -> BossCopyScene
	public const int BossCopyScene = 248;
	// CloseUI(249): TipEnterCopySceneUILogic.cs:38 TipEnterCopySceneUILogic.OnCloseBtnClick -> TipEnterCopySceneUILogic
	public const int TipEnterCopySceneUILogic = 249;
	// Title(250): TreasureUI.cs:47 TreasureUI.InitInspector -> TreasureUI
	public const int TreasureUI = 250;
	// ShowUI(251): CommonTreasure/EquipTreasurePanel.ShowTreasureShowUI -> TreasureShowPanel
	public const int TreasureShowUI = 251;
	// Title(252): BossCopySceneInfo.cs:47 BossCopySceneInfo.InitInspector -> BossCopySceneInfo
	public const int BossCopySceneInfo = 252;
	// CloseUI(254): SectionRewardPanel.cs:104 SectionRewardPanel.GetBtnOnClick -> SectionRewardPanel
	public const int SectionRewardPanel = 254;
	// Title(255): TipSellItemUILogic.cs:48 TipSellItemUILogic.SetAttributes -> TipSellItemUILogic
	public const int TipSellItemUILogic = 255;
	// ShowUI(256): FunctionMenuItem.ShenWenBtnOnClick (menu 神纹), GetPathItem/PaintMissionItem with a tab (AddCacheUIInfoToUI, Event_SwitchPanel) -> rune window (RuneControlUILogic reads the cached tab; its title ResourceItemIdDefine.RuneControlUILogicTitleId)
	public const int RuneControlUILogic = 256;
	// ShowUI(257): Obj_MainPlayer.cs:1107 Obj_MainPlayer.OnBloodAwaken -> BloodShowUI (the awakening's show; it closes itself as UIWindowsEnums.BLOODSHOW)
	public const int BloodShowUI = 257;
	// ShowUI(258, UpdateShouHuRenew): EventQueueUILogic.RenewShouHuBtnOnClick -> ShouHuRenew (Event_UpdateShouHuPanel)
	public const int ShouHuRenew = 258;
	// CloseUI(260): NewAuctionItemTip.cs:679 NewAuctionItemTip.CloseUIBtnOnClick -> NewAuctionItemTip
	public const int NewAuctionItemTip = 260;
	// ShowUI(261): AuctionManagerHelper.cs:625 AuctionManager.OnGetItemRecommendPrice -> OtherPlayerSalePanelLogic
	public const int OtherPlayerSalePanelLogic = 261;
	// CloseUI(263): StarAttribute.cs:206 StarAttribute.CloseUI -> StarAttribute
	public const int StarAttribute = 263;
	// CloseUI(265): baoxiang.cs:602 baoxiang.LingquBtn -> baoxiang
	public const int baoxiang = 265;
	// CloseUI(266): TipStarSoulSkill.cs:383 TipStarSoulSkill.OnCloseBtnClick -> TipStarSoulSkill
	public const int TipStarSoulSkill = 266;
	// CloseUI(284): TipSuiCong.cs:287 TipSuiCong.ClosePopItemUI -> TipSuiCong
	public const int TipSuiCong = 284;
	// CloseUI(286): FuLiPanel.cs:318 FuLiPanel.Init -> FuLiPanel
	public const int FuLiPanel = 286;
	// CloseUI(290): BuyGiftPanel.cs:201 BuyGiftPanel.OnClickClose -> BuyGiftPanel
	public const int BuyGiftPanel = 290;
	// ShowUI(291): LogicObj/Obj_MainPlayer.cs:310 Obj_MainPlayer.UseItemByUseLogic -> SelectGiftPanel
	public const int SelectGiftPanel = 291;
	// ShowUI(292): GC_Function_Open_Handler.cs GC_SyncFunctionOpen_Handler.Execute (functions 60/140/42/43/44/64) -> Event_InitGetSkill -> TipGetSkillLogic (it closes itself as TipSkillPanel)
	public const int TipGetSkillLogic = 292;
	// CloseUI(295): PkModeChangeUI.cs:99 PkModeChangeUI.OnClickCloseBtn -> PkModeChangeUI
	public const int PkModeChangeUI = 295;
	// CloseUI(296): TipGotoWorldBossUILogic.cs:217 TipGotoWorldBossUILogic.OnEnterCopySceneBtnClick -> TipGotoWorldBossUILogic
	public const int TipGotoWorldBossUI = 296;
	// CloseUI(298): KingMoBaiUILogic.cs:407 KingMoBaiUILogic.CloseUIBtnOnClick -> KingMoBaiUILogic
	public const int KingMoBaiUILogic = 298;
	// ShowUI(300)/CloseUI(300): MoBaiPanelLogic.ChangeDanMuState (the worship panel's bullet button) -> DanMuUILogic (its mask is UIPathData 300)
	public const int DanMuUILogic = 300;
	// Title(301): MoDuoDSLogic.cs:69 MoDuoDSLogic.InitAttr -> MoDuoDSLogic
	public const int MoDuoDSLogic = 301;
	// Title(302): KingStartLogic.cs:66 KingStartLogic.InitAttr -> KingStartLogic
	public const int KingStartLogic = 302;
	// Title(303): GuildBattleWSUI.cs:67 GuildBattleWSUI.Awake -> GuildBattleWSUI
	public const int GuildBattleWSUI = 303;
	// ShowUI(306): MiniMapLogic.EnterMiniMapPanelBtnOnClick (faction-war scene map); ShiLiZhanMapPanel closes 306
	public const int ShiLiZhanMapPanel = 306;
	// Title(308): GuildLuckyPacketUI.cs:188 GuildLuckyPacketUI.Awake -> GuildLuckyPacketUI
	public const int GuildLuckyPacketUI = 308;
	// ShowUI(309): PlayerInfoBoardLogic.VipBtnOnClick -> VIP/recharge main (VIPMainPanel: Event_SwitchPanel; its tabs base 200)
	public const int VIPMainPanel = 309;
	// ShowUI(312, MoveTipPos): GameMenuItem's top-right row of ParamList 312, whose callback fires Event_FuLiPos with the
	// row's place -> ActivityPanel (KaiFu/Logic), the one listener of Event_FuLiPos: the tags of FB_AllActivity under the row
	public const int ActivityPanel = 312;
	// ShowUI(314): PaintMissionItem.cs:317 PaintMissionItem.BeStrongBtnOnClick -> CopySceneEnterControlLogic
	public const int CopySceneEnterControlLogic = 314;
	// CloseUI(319): FirstRecharge.cs:819 FirstRecharge.OnClickClose -> FirstRecharge
	public const int FirstRechargePanel = 319;
	// CloseUI(321): YunGouUILogic.cs:469 YunGouUILogic.CloseUIBtnOnClick -> YunGouUILogic
	public const int YunGouUILogic = 321;
	// CloseUI(323): TipJuHunItem.cs:367 TipJuHunItem.ClosePopItemUI -> TipJuHunItem
	public const int TipJuHunItem = 323;
	// CloseUI(325): TipJuHunZhaoHuan.cs:99 TipJuHunZhaoHuan.CloseBtn -> TipJuHunZhaoHuan
	public const int TipJuHunZhaoHuan = 325;
	// CloseUI(326): TipSaoDangByJh.cs:210 TipSaoDangByJh.CloseUIBtnOnClick -> TipSaoDangByJh
	public const int TipSaoDangByJh = 326;
	// ShowUI(327): TipsManager.cs:649 TipsManager.ShowCommonSkillTips -> SkillTips
	public const int SkillTips = 327;
	// ShowUI(328): GC_Function_Open_Handler.cs:44 GC_SyncFunctionOpen_Handler.Execute -> ShowFunctionUI
	public const int ShowFunctionUI = 328;
	// CloseUI(329): HunGeTips.cs:202 HunGeTips.OnClickClose -> HunGeTips
	public const int HunGeTips = 329;
	// Title(330): BloodCultureLogic.cs:56 BloodCultureLogic.InitInspector -> BloodCultureLogic
	public const int BloodCultureLogic = 330;
	// CloseUI(331): TipGotoOffLineCard.cs:149 TipGotoOffLineCard.ConfigBtnOnClick -> TipGotoOffLineCard
	public const int TipGotoOffLineCard = 331;
	// CloseUI(335): GetNewModelUILogic.cs:862 GetNewModelUILogic.OnCloseGetNewModelPanelBtnClick -> GetNewModelUILogic
	public const int GetNewModelUILogic = 335;
	// ShowUI(340): PaintMissionItem.cs:711 PaintMissionItem.OnOpenUI -> XianYuMainPanel
	public const int XianYuMainPanel = 340;
	// UICommonTitle.Init(341): ShenShouUIRoot; FunctionMenuItem.ShenShouBtnOnClick ShowUI(341)
	public const int ShenShouUIRoot = 341;
	// CloseUI(342): BuyFireWorksTips.cs:150 BuyFireWorksTips.ConfirmBtnOnClick -> BuyFireWorksTips
	public const int BuyFireWorksTips = 342;
	// CloseUI(344): TipPetEquip.cs:624 TipPetEquip.ClosePopEquipUI -> TipPetEquip
	public const int TipPetEquip = 344;
	// CloseUI(345): TipPetEquip.cs:682 TipPetEquipCompare.CloseUIBtnOnClick -> TipPetEquipCompare
	public const int TipPetEquipCompare = 345;
	// Title(346): ActivityAvatarUI.cs:232 ActivityAvatarUI.InitInspector -> ActivityAvatarUI
	public const int ActivityAvatarUI = 346;
	// ShowUI(347): GC_LadderData_Handler (LadderType 1) -> ladder window (LadderUIControl, its tabs base 6201)
	public const int LadderUIControl = 347;
	// CloseUI(350): TipTreasurePlace.cs:116 TipTreasurePlace.CloseUIBtnOnClick -> TipTreasurePlace
	public const int TipTreasurePlace = 350;
	// ShowUI(355): EventQueueUILogic.ShowVipExpiresPanelOnClick, PlayerInfoBoardLogic.SetVipLevel -> VIP renew window (VipRenew)
	public const int VipRenew = 355;
	// ShowUI(358): TipsManager.cs:533 TipsManager.ToPopShenQiEquipTip -> TipShenQi
	public const int TipShenQi = 358;
	// ShowUI(362): ActivityMenuItem.cs:2112 (SearchType Type_FIFAWorldCup) -> WorldCupMainUI
	public const int WorldCupMainUI = 362;
	// CloseUI(363): WorldCupLastRoundUI.cs:170 WorldCupLastRoundUI.OnCloseBtnClick -> WorldCupLastRoundUI
	public const int WorldCupLastRoundUI = 363;
	// CloseUI(364): WorldCupRewardUI.cs:65 WorldCupRewardUI.OnCloseBtnClick -> WorldCupRewardUI
	public const int WorldCupRewardUI = 364;
	// CloseUI(365): TipExchangeItem.cs:193 TipExchangeItem.CloseBtnOnClick -> TipExchangeItem
	public const int TipExchangeItem = 365;
	// Title(366): TipHuLing.cs:133 TipHuLing.InitInspector -> TipHuLing
	public const int TipHuLing = 366;
	// Title(367): JuLingCopySceneEnterPanel.cs:139 JuLingCopySceneEnterPanel.InitInspector -> JuLingCopySceneEnterPanel
	public const int JuLingCopySceneEnterPanel = 367;
	// CloseUI(368): GC_BenYuan_Handler.cs:17, TipsBtnItem.cs:601 -> TipBenYuanEquip (the BenYuan item tip)
	public const int TipBenYuanEquip = 368;
	// ShowUI(369): BenYuanItemCtrl.cs:416 BenYuanItemCtrl.BtnOnClickByAuction -> TipBenYuanEquipCompare
	public const int TipBenYuanEquipCompare = 369;
	// CloseUI(370): BenYuanMainUI.cs:970 BenYuanMainUI.OnCloseBtnClick -> BenYuanMainUI
	public const int BenYuanMainUI = 370;
	// ShowUI(371): TipsBtnItem.cs:603 TipsBtnItem.BenYuanQHBtnOnClick -> BenYuanQiangHuaPanel
	public const int BenYuanQiangHuaPanel = 371;
	// CloseUI(372): TipBenYuanItem.cs:348 TipBenYuanItem.ClosePopItemUI -> TipBenYuanItem
	public const int TipBenYuanItem = 372;
	// CloseUI(373): BenYuanStepUpUI.cs:378 BenYuanStepUpUI.OnCloseBtnClick -> BenYuanStepUpUI
	public const int BenYuanStepUpUI = 373;
	// CloseUI(374): TianDaoShengYuanPanel.cs:279 TianDaoShengYuanPanel.OnClickClose -> TianDaoShengYuanPanel
	public const int TianDaoShengYuanPanel = 374;
	// CloseUI(375): TianDaoShengYuanRank.cs:39 TianDaoShengYuanRank.OnClickClose -> TianDaoShengYuanRank
	public const int TianDaoShengYuanRank = 375;
	// CloseUI(378): ActivityStepRewardUILogic.cs:120 ActivityStepRewardUILogic.CloseUIBtnOnClick -> ActivityStepRewardUILogic
	public const int ActivityStepRewardUILogic = 378;
	// Title(380): LingBaoQiLing.cs:88 LingBaoQiLing.InitInspector -> LingBaoQiLing
	public const int LingBaoQiLing = 380;
	// CloseUI(383): TipAuctionPassword.cs:279 TipAuctionPassword.ClosePanel -> TipAuctionPassword
	public const int TipAuctionPassword = 383;
	// ShowUI(385): GameMenuItem, PaintMissionItem -> cross-server window
	public const int WorldServerUI = 385;
	// Title(387): FuLiDaTingPanel.cs:54 FuLiDaTingPanel.InitInspector -> FuLiDaTingPanel
	public const int FuLiDaTingPanel = 387;
	// CloseUI(388): MarryMainUI.cs:57 MarryMainUI.OnClickClose -> MarryMainUI
	public const int MarryMainUI = 388;
	// CloseUI(389): AskMarryPanel.cs:179 AskMarryPanel.OnClickCloseUI -> AskMarryPanel
	public const int AskMarryPanel = 389;
	// CloseUI(391): DiJieYinYuan.cs:107 DiJieYinYuan.OnClickClose -> DiJieYinYuan
	public const int DiJieYinYuan = 391;
	// CloseUI(392): MarryYuYuePanel.cs:276 MarryYuYuePanel.OnClickClose -> MarryYuYuePanel
	public const int MarryYuYuePanel = 392;
	// CloseUI(394): MarryYaoQingPanel.cs:355 MarryYaoQingPanel.OnClickClose -> MarryYaoQingPanel
	public const int MarryYaoQingPanel = 394;
	// ShowUI(396): LimitActivityLogic.cs:423 LimitActivityLogic.GoBtnOnClick -> XinHunDaJi
	public const int XinHunDaJi = 396;
	// CloseUI(397): HongNiangPanel.cs:31 HongNiangPanel.OnClickClose -> HongNiangPanel
	public const int HongNiangPanel = 397;
	// CloseUI(398): DailyRechargeLogic.cs:368 DailyRechargeLogic.OnCloseBtn -> DailyRechargeLogic
	public const int DailyRechargeLogic = 398;
	// ShowUI(399): GC_GetFlower_Ret_Handler.cs:14 GC_GetFlower_Ret_Handler.Execute -> FlowerMainUI
	public const int FlowerMainUI = 399;
	// CloseUI(404): BinKeGuanLi.cs:66 BinKeGuanLi.OnClickClose -> BinKeGuanLi
	public const int BinKeGuanLi = 404;
	// CloseUI(406): MarryJiNianRi.cs:51 MarryJiNianRi.OnClickClose -> MarryJiNianRi
	public const int MarryJiNianRi = 406;
	// ShowUI(408): FunctionMenuItem.JieYuanBtnOnClick -> JieYuan main window; TipsBtnItem.JieSoulBtnOnClick_n opens 408 then its JieSoul panel 415
	public const int JieYuanMainUI = 408;
	// ShowUI(409): TipsManager.cs:1299 TipsManager.ShowJieYuanJingHuaTips -> JieYuanJingHuaItemTips
	public const int JieYuanJingHuaItemTips = 409;
	// CloseUI(410): TipJieYuanEquipCompare.cs:38 TipJieYuanEquipCompare.CloseUIBtnOnClick -> TipJieYuanEquipCompare
	public const int TipJieYuanEquipCompare = 410;
	// CloseUI(411): TipJieYuanItem.cs:306 TipJieYuanItem.ClosePopItemUI -> TipJieYuanItem
	public const int TipJieYuanItem = 411;
	// CloseUI(412): JieYuanDecomposeUI.cs:428 JieYuanDecomposeUI.OnCloseBtnClick -> JieYuanDecomposeUI
	public const int JieyuanDecomposeUI = 412;
	// ShowUI(416): PetShengLingUILogic.cs:887 PetShengLingUILogic.HelpBtnOnClick -> ShengLingItem
	public const int ShengLingItem = 416;
	// Title(418): ShengLingCopySceneUILogic.cs:58 ShengLingCopySceneUILogic.InitInspector -> ShengLingCopySceneUILogic
	public const int ShengLingCopySceneUILogic = 418;
	// Title(419): TipShengLingDropBox.cs:26 TipShengLingDropBox.InitInspector -> TipShengLingDropBox
	public const int TipShengLingDropBox = 419;
	// ShowUI(422): PlayerInfoBoardLogic.OnLevelSealBtnClick -> LevelSeal (its title 422)
	public const int LevelSeal = 422;
	// Title(423): ExpBlessing.cs:283 ExpBlessing.Init -> ExpBlessing
	public const int ExpBlessing = 423;
	// ShowUI(424): LevelSeal.cs:186 LevelSeal.OnJoinBtnClick -> LevelSealCopySceneEnterPanelLogic
	public const int LevelSealCopySceneEnterPanelLogic = 424;
	// Title(427): PeiShiUILogic.cs:101 PeiShiUILogic.InitInspector -> PeiShiUILogic
	public const int PeiShiUIPanel = 427;
	// CloseUI(428): TempLeavePanel.cs:192 TempLeavePanel.OnGoToBtnClick -> TempLeavePanel
	public const int TempLeavePanel = 428;
	// ShowUI(429): FunctionMenuItem.StarSoulBtnOnClick -> star-soul window (NewStarSoulUIControl: Event_OnItemZhuanJingClick)
	public const int StarSoulMainUI = 429;
	// CloseUI(430): TeZhiQiangHuaUI.cs:269 TeZhiQiangHuaUI.CloseUIBtnOnClick -> TeZhiQiangHuaUI
	public const int TeZhiQiangHuaUI = 430;
	// CloseUI(431): TeZhiFenJieUILogic.cs:488 FenJieCompare.CloseBtnOnClick -> FenJieCompare
	public const int FenJieCompare = 431;
	// ShowUI(435): TeZhiSkillItem.cs:54 TeZhiSkillItem.ItemBtnOnClick -> TipTeZhiSkillItem
	public const int TipTeZhiSkillItem = 435;
	// ShowUI(436): ChangeJobLogic.cs:2054 ChangeJobLogic.OnClickMingge -> MingGeTips
	public const int MingGeTips = 436;
	// ShowUI(437): TeZhiItemCtrl.cs:295 TeZhiItemCtrl.BtnOnClick -> TipTeZhiEquipCompare
	public const int TipTeZhiEquipCompare = 437;
	// CloseUI(439): ChiJiMainUI.cs:147 ChiJiMainUI.OnCloseBtnClick -> ChiJiMainUI
	public const int ChiJiMainUI = 439;
	// CloseUI(440): TipResetZhuanJing.cs:64 TipResetZhuanJing.CloseUIBtnOnClick -> TipResetZhuanJing
	public const int TipResetZhuanJing = 440;
	// ShowUI(442): KuaFuChiJiMainUI.cs:170 KuaFuChiJiMainUI.WaitShowUI -> ChiJiEndUI
	public const int ChiJiEndUI = 442;
	// CloseUI(443): TipNewStarSoulEquip.cs:399 TipNewStarSoulEquip.ClosePopEquipUI -> TipNewStarSoulEquip
	public const int TipNewStarSoulEquip = 443;
	// CloseUI(448): BenYuanSellUI.cs:179 BenYuanSellUI.ConfirmSell -> BenYuanSellUI
	public const int BenYuanSellUI = 448;
	// CloseUI(449): KuaFuChiJiMapPanel.OnClickCloseMap; KuaFuChiJiMainUI.OnClickShowMap opens 449
	public const int KuaFuChiJiMapPanel = 449;
	// CloseUI(450): ChiJiRankUI.cs:172 ChiJiRankUI.OnClickCloseRankUI -> ChiJiRankUI
	public const int ChiJiRankUI = 450;
	// CloseUI(451): TipEmotion.cs:88 TipEmotion.OnCloseBtnClick -> TipEmotion
	public const int TipEmotion = 451;
	// ShowUI(468): TipsBtnItem.cs:388 TipsBtnItem.KneadFaceBtnOnClick -> KneadFaceUILogic
	public const int KneadFaceUI = 468;
	// ShowUI(470): TipsManager.cs:20 TipsManager.ShowCommonItemTipsForZhanJia -> CommonItemTipsUILogic
	public const int CommonItemTipsUI = 470;
	// ShowUI(471): TipsManager.cs:155 TipsManager.ShowZhanJiaEquipTips -> CommonEquipTipsUILogic
	public const int CommonEquipTipsUI = 471;
	// CloseUI(473): DrawUILogic.cs:108 DrawUILogic.Update -> DrawUILogic
	public const int DrawUILogic = 473;
	// ShowUI(474): TipsManager.cs:862 TipsManager.ShowOnlyGetPathTips -> OnlyGetPathTipsUILogic
	public const int OnlyGetPathTipsUILogic = 474;
	// ShowUI(476): TipsManager.cs:891 TipsManager.ShowPropertyIntroTips -> PropertyDetailInfo
	public const int PropertyDetailInfo = 476;
	// ShowUI(477): TipsManager.cs:921 TipsManager.ShowAttrTips -> TipsAttrUILogic
	public const int TipsAttrUILogic = 477;
	// ShowUI(482): TipsManager.cs:1010 TipsManager.ShowSelectListTips -> StarSoulEquipListPanel
	public const int StarSoulEquipListPanel = 482;
	// ShowUI(484): TipsManager.ShowBossAttrTips -> TipsAttrUILogic (boss attributes); TipsAttrUILogic closes 477 and 484
	public const int BossAttrTipsUI = 484;
	// ShowUI(485): TipsManager.ShowStarSoulTips -> CommonItemTipsUILogic on the star-soul item tip
	public const int StarSoulItemTipsUI = 485;
	// ShowUI(487): CardItem.cs:402 CardItem.CardBtnOnClick -> CardTrainPanel
	public const int CardTrainPanel = 487;
	// Title(490): ZhiLiBiPinUILogic.cs:127 ZhiLiBiPinUILogic.InitAttr -> ZhiLiBiPinUILogic
	public const int ZhiLiBiPinUILogic = 490;
	// ShowUI(491): LingGangAccumlatePanel.cs:587 LingGangAccumlatePanel.CanCGXuLing -> Level2PwdUnLockUILogic
	public const int Level2PwdUnLockUILogic = 491;
	// Title(493): TipKneadfaceItem.cs:27 TipKneadfaceItem.InitInspector -> TipKneadfaceItem
	public const int TipKneadfaceItem = 493;
	// CloseUI(494): Vip1GetUI.cs:87 Vip1GetUI.OnClickClose -> Vip1GetUI
	public const int Vip1GetUI = 494;
	// Title(497): LingGangMainUI.cs:108 LingGangMainUI.InitInspect -> LingGangMainUI
	public const int LingGangMainPanel = 497;
	// Title(498): LingGangFenJieUI.cs:86 LingGangFenJieUI.Init -> LingGangFenJieUI
	public const int LingGangFenJieUI = 498;
	// CloseUI(502): MondayLuckDrawSelectItemPanel.cs:474 MondayLuckDrawSelectItemPanel.OnClickClose -> MondayLuckDrawSelectItemPanel
	public const int MondayLuckDrawSelectItemPanel = 502;
	// CloseUI(503): MondayLuckDrawShowPanel.cs:99 MondayLuckDrawShowPanel.OnClickOk -> MondayLuckDrawShowPanel
	public const int MondayLuckDrawShowPanel = 503;
	// CloseUI(505): LevelReward.cs:74 LevelRewardUI.CloseUI -> LevelRewardUI
	public const int LevelRewardUI = 505;
	// CloseUI(506): DestinyUI.cs:567 DestinyUI.OnClickClose -> DestinyUI
	public const int DestinyUI = 506;
	// Title(507): TaiGuYiBaoUILogic.cs:30 TaiGuYiBaoUILogic.GetAttr -> TaiGuYiBaoUILogic
	public const int TaiGuYiBaoUILogic = 507;
	// ShowUI(510): ShenQiRenZhuPanel.cs:456 ShenQiRenZhuPanel.SwitchTag -> OpenShenQiRenZhuTip
	public const int OpenShenQiRenZhuTip = 510;
	// Title(512): GuildShopUI.cs:69 GuildShopUI.Awake -> GuildShopUI
	public const int GuildShopUI = 512;
	// ShowUI(513): SevenStarUILogic.cs:359 SevenStarUILogic.OnBtnAttr -> TipSevenStarEffect (it closes as EUIID.UI_sevenStar_explain)
	public const int TipSevenStarEffect = 513;
	// CloseUI(516): CardRankUI.cs:616 CardRankUI.OnClickClose -> CardRankUI
	public const int CardRankUI = 516;
	// ShowUI(517): TipsManager.cs:1196 TipsManager.ShowBulkBuyTips -> BulkBuyTipsUILogic
	public const int BulkBuyTipsUI = 517;
	// CloseUI(518): TipLogic_JuLing.cs:110 TipJulingEnter.OnBtnChallenge -> TipJulingEnter
	public const int TipJulingEnter = 518;
	// ShowUI(519): FunctionMenuItem.MarryBtnOnClick -> marry main window; MarryInfoUILogic closes 519
	public const int MarryInfoUILogic = 519;
	// CloseUI(524): MarryLoverActivityPanel.cs:269 MarryLoverActivityPanel.ClosePanelOnClick -> MarryLoverActivityPanel
	public const int MarryLoverActivityPanel = 524;
	// CloseUI(525): AcTreasureHuntMainPanel.cs:185 AcTreasureHuntMainPanel.OnClickClose -> AcTreasureHuntMainPanel
	public const int AcTreasureHuntMainPanel = 525;
	// ShowUI(526): AcTreasUIHuntEnterItem.cs:168 AcTreasUIHuntEnterItem.OnBtnPreview -> TipAcTreasPreview
	public const int TipAcTreasPreview = 526;
	// CloseUI(530): ChickenLittleDailyMissionPanel.cs:99 ChickenLittleDailyMissionPanel.OnClickCloseBtn -> ChickenLittleDailyMissionPanel
	public const int ChickenLittleDailyMission = 530;
	// Title(540): HomeShopUI.cs:62 HomeShopUI.Awake -> HomeShopUI
	public const int HomeShopUI = 540;
	// CloseUI(560): XingYuUILogic.cs:597 XingYuUILogic.CloseUI -> XingYuUILogic
	public const int XingYuUILogic = 560;
	// CloseUI(561): XinYuanReward.cs:217 XinYuanReward.CloseRewardUI -> XinYuanReward
	public const int XinYuanReward = 561;
	// Title(572): JieYuanShopUI.cs:71 JieYuanShopUI.Awake -> JieYuanShopUI
	public const int JieYuanShopUI = 572;
	// Title(582): GreetingCardUIRoot.cs:48 GreetingCardUIRoot.InitInspector -> GreetingCardUIRoot
	public const int GreetingCardUIRoot = 582;
	// Title(584): XiLianFuBenEnterUI.cs:29 XiLianFuBenEnterUI.Init -> XiLianFuBenEnterUI
	public const int XiLianFuBenEnterUI = 584;
	// Title(585): CombatPetUI.cs:79 CombatPetUI.Init -> CombatPetUI
	public const int CombatPetUI = 585;
	// CloseUI(586): ShenWangZhanJiaUILogic.cs:1101 ShenWangZhanJiaUILogic.CloseBtnOnClick -> ShenWangZhanJiaUILogic
	public const int ShenWangZhanJiaUILogic = 586;
	// CloseUI(587): CombatPetCopySceneEnter.cs:515 CombatPetCopySceneEnter.CloseBtnOnClick -> CombatPetCopySceneEnter
	public const int CombatPetCopySceneEnter = 587;
	// CloseUI(588): ZhanJiaDecomposeUI.cs:400 ZhanJiaDecomposeUI.OnCloseBtnClick -> ZhanJiaDecomposeUI
	public const int ZhanJiaDecomposeUI = 588;
	// CloseUI(590): AcWGQiBaoMainPanel.cs:147 AcWGQiBaoMainPanel.OnBtnClose -> AcWGQiBaoMainPanel
	public const int AcWGQiBaoMainPanel = 590;
	// ShowUI(591): TipsManager.ShowWarPetSkillTips -> SkillTips of a war pet skill
	public const int WarPetSkillTips = 591;
	// Title(593): WarPetDecomposeUI.cs:101 WarPetDecomposeUI.Init -> WarPetDecomposeUI
	public const int WarPetDecomposeUI = 593;
	// CloseUI(594): ZhanJiaCSShop.cs:104 ZhanJiaCSShop.ClosePanel -> ZhanJiaCSShop
	public const int ZhanJiaCSShop = 594;
	// CloseUI(595): ZhanJiaItemShop.cs:37 ZhanJiaItemShop.CloseOnClick -> ZhanJiaItemShop
	public const int ZhanJiaItemShop = 595;
	// CloseUI(596): ZhanJiaCSNextTip.cs:24 ZhanJiaCSNextTip.CloseOnClick -> ZhanJiaCSNextTip
	public const int ZhanJiaCSNextTip = 596;
	// CloseUI(597): BuyPaintPanel.cs:344 BuyPaintPanel.OnClickClose -> BuyPaintPanel
	public const int BuyPaintPanel = 597;
	// ShowUI(592): ShenWangZhanJiaUILogic.OnGetPathBtnClick -> the armour trial (ZhanJiaCSUILogic; its title Init(592))
	public const int ZhanJiaCSUILogic = 592;
	// CloseUI(600): BuyPaintLevelPanel.cs:317 BuyPaintLevelPanel.OnCloseBtnClick -> BuyPaintLevelPanel
	public const int BuyPaintLevelPanel = 600;
	// CloseUI(601): CombatPetEquipDecomposeUILogic.cs:386 CombatPetEquipDecomposeUILogic.OnCloseBtnClick -> CombatPetEquipDecomposeUILogic
	public const int CombatPetEquipDecomposeUI = 601;
	// CloseUI(602): CombatPetEquipStrengthenPanelLogic.cs:1087 CombatPetEquipStrengthenPanelLogic.OnCloseBtnClick -> CombatPetEquipStrengthenPanelLogic
	public const int CombatPetEquipPanel = 602;
	// ShowUI(604): FunctionMenuItem.SoulPowerBtnOnClick -> soul power window
	public const int SoulPowerPanel = 604;
	// ShowUI(605): FunctionMenuItem.QiYuanBtnOnClick -> QiYuan window
	public const int QiYuanPanel = 605;
	// CloseUI(610): ZhuTianBaoLunUILogic.cs:485 ZhuTianBaoLunUILogic.OnClickCloseBtn -> ZhuTianBaoLunUILogic
	public const int ZhuTianBaoLunUILogic = 610;
	// CloseUI(611): ChangeJob6Tip.cs:228 ChangeJob6Tip.OnCloseTip -> ChangeJob6Tip
	public const int ChangeJob6Tip = 611;
	// ShowUI(612): FunctionMenuItem.JiLingBtnOnClick -> JiLing window (JiLingUILogic: Event_JiLingAttrShowType)
	public const int JiLingUILogic = 612;
	// Title(613): JiLingJingJieUI.cs:98 JiLingJingJieUI.InitInspector -> JiLingJingJieUI
	public const int JiLingJingJieUI = 613;
	// Title(614): JiLingQiLingUILogic.cs:135 JiLingQiLingUILogic.InitAttr -> JiLingQiLingUILogic
	public const int JiLingQiLingUILogic = 614;
	// Title(615): JiLingTianMingUILogic.cs:100 JiLingTianMingUILogic.InitAttr -> JiLingTianMingUILogic
	public const int JiLingTianMingUILogic = 615;
	// Title(616): JiLingWuHunUILogic.cs:237 JiLingWuHunUILogic.InitAttrbutes -> JiLingWuHunUILogic
	public const int JiLingWuHunUILogic = 616;
	// CloseUI(617): CardExpandDecomposeUI.cs:346 CardExpandDecomposeUI.OnCloseBtnClick -> CardExpandDecomposeUI
	public const int CardExpandDecomposeUI = 617;
	// CloseUI(622): JiLingMapTips.cs:140 JiLingMapTips.ClosePanel -> JiLingMapTips
	public const int JiLingMapTips = 622;
	// CloseUI(623): BagSetUpUILogic.cs:319 BagSetUpUILogic.OnClickCloseBtn -> BagSetUpUILogic
	public const int BagSetUpUILogic = 623;
	// ShowUI(624): ShenShouHuangXiLogic.cs:678 LockAttrData.OnSkillItemClick -> ShouHuangXiSkillTip
	public const int ShouHuangXiSkillTip = 624;
	// UICommonTitle.Init(625): DiamondMainPanel; FunctionMenuItem.DiaBtnOnClick ShowUI(625)
	public const int DiamondMainPanel = 625;
	// CloseUI(626): DiaGongZhenAttr.cs:116 DiaGongZhenAttr.CloseUI -> DiaGongZhenAttr
	public const int DiaGongZhenAttr = 626;
	// ShowUI(627): FunctionMenuItem.ShenWangDianBtnOnClick; ShenWangDianMainLogic.Btn_Close_OnClick closes 627
	public const int ShenWangDianMainUI = 627;
	// UICommonTitle.Init(628): ShenYuUILogic; GameMenuItem ShowUI(628)
	public const int ShenYuUILogic = 628;
	// Title(629): ShenYuRank.cs:145 ShenYuRank.InitAttribute -> ShenYuRank
	public const int ShenYuRank = 629;
	// CloseUI(630): ShenWangDianAttrSource.cs:188 ShenWangDianAttrSource.Close -> ShenWangDianAttrSource
	public const int ShenWangDianAttrSource = 630;
	// CloseUI(631): ShenWangZhanLingLogic.cs:320 ShenWangZhanLingLogic.OnCloseBtnClick -> ShenWangZhanLingLogic
	public const int ShenWangZhanLingLogic = 631;
	// Title(633): XingYuTuStarInfoPanel.cs:346 XingYuTuStarInfoPanel.InitVariables -> XingYuTuStarInfoPanel
	public const int XingYuTuStarInfoPanel = 633;
	// Title(634): RacingTaskLogic.cs:63 RacingTaskLogic.InitInspector -> RacingTaskLogic
	public const int RacingTaskLogic = 634;
	// ShowUI(635): RacingMainUILogic.cs:128 RacingMainUILogic.OpenRankBtnClick -> RacingRankLogic (its title's Init takes ItemIdEnum.XingYuRacingItem)
	public const int RacingRankLogic = 635;
	// Title(636): RacingPointAwardLogic.cs:45 RacingPointAwardLogic.InitInspector -> RacingPointAwardLogic
	public const int RacingPointAwardLogic = 636;
	// CloseUI(637): RacingShopLogic.cs:59 RacingShopLogic.CloseRacingShopBtnClick -> RacingShopLogic
	public const int RacingShopLogic = 637;
	// CloseUI(638): YuanShenLevelTip.cs:126 YuanShenLevelTip.OnCloseBtnClick -> YuanShenLevelTip
	public const int YuanShenLevelTip = 638;
	// CloseUI(643): XingYuSceneSelect.cs:141 XingYuSceneSelect.DelayClose -> XingYuSceneSelect
	public const int XingYuSceneSelect = 643;
	// CloseUI(646): ChangeJob8Tips.cs:287 ChangeJob8Tips.ClosePanel -> ChangeJob8Tips
	public const int ChangeJob8Tips = 646;
	// CloseUI(648): ZheKouShopUI.cs:134 ZheKouShopUI.OnClickCloseUI -> ZheKouShopUI
	public const int ZheKouShopUI = 648;
	// CloseUI(651): LuckyRollActivitytips.cs:66 LuckyRollActivityTip.OnClickCloseBtn -> LuckyRollActivityTip
	public const int LuckyRollActivityTip = 651;
	// CloseUI(652): QiYuanBaoGeUILogic.cs:193 QiYuanBaoGeUILogic.OnClickClose -> QiYuanBaoGeUILogic
	public const int QiYuanBaoGeUI = 652;
	// CloseUI(653): QiYuanResultUI.cs:315 QiYuanResultUI.closeBtn -> QiYuanResultUI; ShowUI(EUIType.UI_TianJiBaoHe_SpecialItemPanel): GC_QiYuanBaoGe_Ret_Handler, whose result (Event_QiYuanBaoGe_PlayRewardsAnim) it shows
	public const int QiYuanResultUI = 653;
	// UICommonTitle.Init(654): GuShenUILogic; FunctionMenuItem.GuShenBtnOnClick ShowUI(654)
	public const int GuShenUI = 654;
	// UICommonTitle.Init(655): GuShenZhuZhanTip
	public const int GuShenZhuZhanTip = 655;
	// ShowUI(656): TipsManager.cs:1376 TipsManager.ToPopGuShenEquipTip -> TipGuShenEquip
	public const int TipGuShenEquip = 656;
	// ShowUI(658): TipsManager.cs:1346 TipsManager.ToPopGuShenItemTip -> TipGuShenItem
	public const int TipGuShenItem = 658;
	// Title(660): GuShenDecomposeTip.cs:91 GuShenDecomposeTip.InitInspector -> GuShenDecomposeTip
	public const int GuShenDecomposeTip = 660;
	// Title(661): GuShenLevelUpTip.cs:260 GuShenLevelUpTip.InitInspector -> GuShenLevelUpTip
	public const int GuShenLevelUpTip = 661;
	// ShowUI(662): TipsManager.cs:1407 TipsManager.ToPopGuShenDiamondEquipTip -> TipGuShenDiamondEquip
	public const int TipGuShenDiamondEquip = 662;
	// Title(668): CollectSuitUILogic.cs:71 CollectSuitUILogic.InitInspector -> CollectSuitUILogic
	public const int CollectSuitUILogic = 668;
	// ShowUI(700): ChangeJobLogic.cs:816 ChangeJobLogic.OnClickYuanShen -> YuanShenTips
	public const int YuanShenTips = 700;
	// UICommonTitle.Init(701): YuanShenMainUI; FunctionMenuItem.HuaShenBtnOnClick ShowUI(701)
	public const int YuanShenMainUI = 701;
	// CloseUI(760): IapGiftUILogic.cs:76 IapGiftUILogic.CloseBtnOnClick -> IapGiftUILogic
	public const int IapGiftUILogic = 760;
	// CloseUI(804): JuBaoPenUILogic.OnClickClose (the 2400 bowl, without the count label) -> JuBaoPen bowl; the activity menu's row 2400 opens it
	public const int JuBaoPenUI = 804;
	// CloseUI(806): ActivityPrayUILogic.cs:522 ActivityPrayUILogic.OnCloseBtnClick -> ActivityPrayUILogic
	public const int ActivityPrayPanel = 806;
	// Title(808): ActivityPrayShopTip.cs:58 ActivityPrayShopTip.InitInspector -> ActivityPrayShopTip
	public const int ActivityPrayShopTip = 808;
	// ShowUI(809): FunctionMenuItem.MaiDianStarSoulBtnOnClick -> MaiDian star-soul window (MaiDianStarSoul; its tips 810/811)
	public const int MaiDianStarSoul = 809;
	// CloseUI(810): MaiDianStarSoulComponentTip.cs:260 MaiDianStarSoulComponentTip.OnClickCloseBtn -> MaiDianStarSoulComponentTip
	public const int MaiDianStarSoulComponentTip = 810;
	// CloseUI(811): MaiDianStarSoulChuZhanTip.cs:140 MaiDianStarSoulChuZhanTip.OnClickCloseBtn -> MaiDianStarSoulChuZhanTip
	public const int MaiDianStarSoulChuZhanTip = 811;
	// Title(812): GuiZeLingYuUI.cs:99 GuiZeLingYuUI.InitInspector -> GuiZeLingYuUI
	public const int GuiZeLingYuUI = 812;
	// CloseUI(815): JingPinTeHuiLogic.cs:198 JingPinTeHuiLogic.OnClickClose -> JingPinTeHuiLogic
	public const int JingPinTeHuiLogic = 815;
	// CloseUI(819): JianBaoGePanel.cs:361 JianBaoGePanel.OnCloseBtnClick -> JianBaoGePanel
	public const int JianBaoGePanel = 819;
	// ShowUI(EUIType.UI_JianBaoGe): GC_JianBaoGe_RetHandler, whose draw result (Event_JianBaoGeResult) JianBaoGeTip shows; CloseUI(822): JianBaoGeTip
	public const int JianBaoGeTip = 822;
	// Title(825): HuiJi.cs:87 HuiJiLogic.InitSpr -> HuiJiLogic
	public const int HUIJIPANEL = 825;
	// Title(830): ui_MergeConsumeRankTip.cs:49 MergeConsumeRankTip.InitAttribute -> MergeConsumeRankTip
	public const int MergeConsumeRankTip = 830;
	// CloseUI(834): VIPLuxuryGifts.cs:319 VIPLuxuryGifts.OnClickClose -> VIPLuxuryGifts
	public const int VIPLuxuryGifts = 834;
	// CloseUI(835): TianZunCardPanel.cs:87 TianZunCardPanel.OnClickClose -> TianZunCardPanel
	public const int TianZunCardPanel = 835;
	// CloseUI(836): ActivityZaDanUILogic.cs:519 ActivityZaDanUILogic.OnCloseBtnClick -> ActivityZaDanUILogic
	public const int ActivityZaDanUILogic = 836;
	// CloseUI(837): ActivityZaDanShowTip.cs:82 ActivityZaDanShowTip.OnCloseBtnClick -> ActivityZaDanShowTip
	public const int ActivityZaDanShowTip = 837;
	// CloseUI(841): BaiWanJiJieLogic.cs:316 BaiWanJiJieLogic.CloseBtnOnClick -> BaiWanJiJieLogic
	public const int BaiWanJiJieLogic = 841;
	// ShowUI(842): FunctionMenuItem.RongYaoAwakeBtnOnClick -> RongYaoAwakeUILogic
	public const int RongYaoAwakeUILogic = 842;
	// ShowUI(843): TipsManager.cs:827 TipsManager.ShowNewSkillTips -> NewSkillIcon
	public const int NewSkillIcon = 843;
	// Title(844): LongHunUILogic.cs:141 LongHunUILogic.InitInspector -> LongHunUILogic
	public const int LongHunUILogic = 844;
	// Title(845): OfflineCompetitionMainUI.cs:36 OfflineCompetitionMainUI.InitInspector -> OfflineCompetitionMainUI (the activity hall's 离线竞技, its UIID)
	public const int OfflineCompetitionMainUI = 845;
	// Title(846): OfflineCompetitionRankRewardShowPanel.cs:25 OfflineCompetitionRankRewardShowPanel.InitInspector -> OfflineCompetitionRankRewardShowPanel
	public const int OfflineCompetitionRankRewardShowPanel = 846;
	// CloseUI(847): BuyOfflineCompetitionCountUI.cs:97 BuyOfflineCompetitionCountUI.OnCancleBtnClick -> BuyOfflineCompetitionCountUI
	public const int BuyOfflineCompetitionCountUI = 847;
	// CloseUI(848): OfflineCompetitionCopySceneEndPanel.cs:181 OfflineCompetitionCopySceneEndPanel.CountDownEnd -> OfflineCompetitionCopySceneEndPanel
	public const int OfflineCompetitionCopySceneEndPanel = 848;
	// Title(849): OfflineCompetitionRecordPanel.cs:15 OfflineCompetitionRecordPanel.InitInspector -> OfflineCompetitionRecordPanel
	public const int OfflineCompetitionRecordPanel = 849;
	// ShowUI(852): FreeVipTipUI.OpenFristRecharge, GameMenuItem (menu 309 before the first recharge) -> the new first-recharge window; GetNewModelUILogic fires Event_NewFirstRechargeUIModelUpdate while it is open, which no class of the tree takes: no window class
	public const int NewFirstRecharge = 852;
	// CloseUI(856): FunctionType_StarSoulPanel.cs:661 StarSoulSelectPanel.OnCloseBtnClicked -> StarSoulSelectPanel
	public const int StarSoulSelectPanel = 856;
	// ShowUI(857): FunctionType_StarSoulPanel.cs:672 StarSoulSelectPanel.OnJBBtnClicked -> YokeInfoPanel
	public const int YokeInfoPanel = 857;
	// ShowUI(858): FunctionType_StarSoulPanel.cs:95 StarSoulBattleInfo.OnLockBtnClicked -> StarSoulUnlockPanel
	public const int StarSoulUnlockPanel = 858;
	// ShowUI(860): PlayerInfoBoardLogic.OnOpenDaWanKaClick -> QQ DaWanKa privilege window (QQDaWanKaPrivilegeItem closes 309 inside it)
	public const int QQDaWanKaUI = 860;
	// ShowUI(861): PlayerInfoBoardLogic.OnOpenQQDaTingClick -> QQ game hall window
	public const int QQDaTingUI = 861;
	// CloseUI(862): ExitUI.cs:30 ExitUI.OnClickContinueGameBtn -> ExitUI
	public const int ExitUI = 862;
	// Title(863): MoYuUILogic.cs:26 MoYuUILogic.InitInspector -> MoYuUILogic
	public const int MoYuUILogic = 863;
	// ---- 其余界面 ----
	public const int AchievementPanel = 2;
	public const int AchievementShare = 3;
	// the chat's achievement link opens the share window (AchvItemClickMenuPanel) by this name; it closes as AchievementShare
	public const int AchievementShareUI = AchievementShare;
	public const int AchvTopPanel = 5;
	public const int AcRedBagPanel = 6;
	public const int ActionMain = 7;
	public const int ActivateBenyuanUI = 8;
	public const int ActiveTip_UI = 9;
	public const int ActivityAppleShowTip = 10;
	public const int ActivityAppleUILogic = 11;
	// the activity hall's 活跃形象 button (ActivityUILogic.ShowActivityAvatarUI) opens ActivityAvatarUI, which closes 346
	public const int ActivityAvatarUILogic = 346;
	public const int ActivityBoardUI = 13;
	public const int ActivityBuyMiddleUI = 14;
	public const int ActivityGroupBuyFightingUI = 15;
	public const int ActivityYuYueSuccessPanel = 24;
	public const int AcTreasHuntMainUI = AcTreasureHuntMainPanel; // the hunt item's tip (TipsBtnItem.OnBtnAcTreasHuntItemUse) caches its tab and opens it; the panel reads that tab and closes 525
	public const int AcWarGod_ItemLackUI = 26;
	public const int AddFriend_AddOrDel_UI = AddOrDelPanelLogic; // the add/delete friend confirm (FriendManager opens it, AddOrDelPanelLogic closes itself as 96)
	public const int AniLevelUpCurLayerPanel = 29;
	public const int AuctionBuyTip = 33;
	public const int AuctionPanel = 34;
	public const int AuctionPanelUI = 35;
	public const int AuctionPasswordUI = 36;
	public const int AutoPkMainPanel = 38;
	public const int BackPackUIPanel = 39;
	public const int BAG_POPUIBASE = 42;
	// the bag's 设置 (UIBagCtrl.OnClickBagSetUpBtn) opens the bag settings, which close themselves as 623 (BagSetUpUILogic)
	public const int BAG_SETUP_POP = BagSetUpUILogic;
	public const int BAG_STRENGTH = 44;
	public const int BaoWuGiftDescripPanel = SelectGiftPanel; // ShowUI: TipsBtnItem.GiftsOnClick (BagType 2), whose callback fires Event_InitSelectGiftPanel
	public const int BattlefieldCampUI = 51;
	public const int BindGoldExchange = 52;
	public const int BindMoneyGetPanel = 53;
	public const int BindMoneyTab = 54;
	public const int BindYuanBao = 55;
	public const int BlackCardUI = 56;
	public const int BlessingUI = 57;
	public const int BossRankingList = 60;
	public const int BossRankPanelNew = 61;
	public const int BossRankUI = 62;
	public const int BrawlCSUI = 63;
	public const int BuyMoneySuggestPanel = 65;
	public const int BuyUI = 66;
	public const int BuyYuanBaoPanel = 67;
	public const int CardGameMainPanel = 69;
	public const int CardsExpandPanel = 70;
	public const int CBTQFuliPanel = 74;
	public const int ChickenLittleMysteriousGift = 87;
	public const int CHONGZHI = 93;
	// the armour trial's surprise shop (ZhanJiaCSShop, which closes itself as 594): the copy scene's HUD opens it as ChooseYiBaoUI
	public const int ChooseYiBaoUI = ZhanJiaCSShop;
	public const int CollectUI = 95;
	public const int CombatPetEquipUI = 101;
	public const int CombatPetSoulPanel = 102;
	public const int ConnectError_UI = 106;
	public const int CopyScenePanel = 108;
	public const int CopySceneTargetUI = 109;
	public const int CoupleTestIconPanel = 110;
	public const int CustomLoading = 111;
	public const int DeathUI = 112;
	public const int DestinyCommonItemTips = 113;
	public const int DestinysystemPanel = 114;
	public const int DestinyUI_NatalChart = 115;
	public const int Diamond_UI = 116;
	public const int DiamondActivityShopUI = 117;
	public const int DiamondHomeText = 119;
	public const int DiamondShopWithBuy = 120;
	public const int DiamondShow = 121;
	public const int DorveraFaMoKu = 122;
	public const int DorveraFaMoKuRankUI = 123;
	// CloseUI(UIInfo.EndStoryUI): EndStoryUILogic closes itself by this name after its 4.4 s; it is shown as 72: one window
	public const int EndStoryUI = EndStoryUILogic;
	public const int EnterGameNew = 127;
	public const int EquipEnhancePanel = 130;
	public const int EquipTransferPanel = 131;
	public const int ErrorUI_UI = 132;
	public const int ExChangeArtifactAlert = 133;
	// ShowUI(UIInfo.EXP_BLESSING): the role window's attribute page (UIBagCtrl.ShowExpBlessingBtnOnClick) opens the blessing, whose own title is 423: one window
	public const int EXP_BLESSING = ExpBlessing;
	public const int ExpCSOpUI = 138;
	public const int ExpPotionMallPanel = 139;
	public const int ExShopPanel = 140;
	// FestivalDropLogic opens it with WorldBossUILogic.OnItemBtnClick, whose Event_OnOpenWorldBossUI only the world-boss window hears
	public const int FestivalShopUI = WorldBoss;
	public const int FormationPanel = 150;
	public const int FriendContactsUI = 152;
	public const int FriendUI = 154;
	public const int FuDaiRewardShowPanel = 155;
	// ExpAddActLogic opens it and fires Event_ActivityJump, which only the activity hall (ActivityUIControl) hears
	public const int GetActivity = ActivityUI;
	public const int GetDimondTabLabelList = 161;
	// WingData's new wing opens GetNewModelUILogic, which closes 335 (the star generals' handlers open 335)
	public const int GetNewModelUI = 335;
	public const int GetNewModelUIPanel = 165;
	public const int GoldNotEnoughPanel = 172;
	public const int GoldRedPackShowPanel = 173;
	public const int Guide_32 = 174;
	public const int GuildBattleEnterUI = 176;
	public const int GuildBlessPanel = 178;
	// GuildInfoPanel.BattleArrayBtnOnClick (the guild info page's 阵法) opens the formation window (GuildFormationUpgradeUI, title 169) by this name
	public const int GuildFormation = GuildFormationUpgradeUI;
	public const int GuildManagerPanel = 186;
	public const int GuildMemberDetailInfo = 187;
	public const int GuildRight = 189;
	public const int GuildShopWithBuy = 190;
	public const int GuildTempAttrCanDonatePanel = 191;
	public const int GuildTempAttrPanel = 192;
	public const int GuildWareHouseExChangePanel = 193;
	public const int GuildWarehouseMustItem = 194;
	public const int GuildWarehouseUI = 196;
	// GuShenMainPanel opens the GuShen decompose window (GuShenDecomposeTip, title 660, closes 660) by this name
	public const int GuShen_DecomposeUI = 660;
	// GuShenMainPanel opens the GuShen main-fight window (GuShenZhuZhanTip, title 655, closes 655) by this name
	public const int GuShen_ZhuZhanUI = 655;
	public const int GuShenAttrUI = 199;
	public const int GuShenBag = 200;
	// the GuShen inlay page opens the LingJing bag (GuShenDiamondBagTip, title and close 202) by this name
	public const int GuShenDiamondBagPanel = 202;
	public const int GuShenDiamondBagTip = 202;
	// GuShenMainPanel opens the GuShen level-up window (GuShenLevelUpTip, title 661) by this name
	public const int GuShenLevelUpUI = 661;
	// the GuShen inlay page opens the LingJing suits (GuShenDiamondSuitTip, title and close UIWIDGET.GUSHEN_DIAMOND_INFO 3379) by this name
	public const int GuShenSuitInfoPanel = 3379;
	public const int GuShenTipsCompare = 205;
	public const int HCYBShop = 207;
	public const int HornQuickGetUI = 212;
	public const int HunliUnlockTipsPanel = 216;
	public const int IapChargeUI = 217;
	public const int IllustrationDescribe = BAG_STRENGTH; // the strengthening resonance (EquipSource closes itself as this; the role window's 强化 opens it as BAG_STRENGTH)
	public const int ImmortalRankPanel = 219;
	public const int InitInfo = 221;
	public const int ItemUpStarUI = 223;
	public const int JEWELRY_SYSTEM_POP = 224;
	public const int JieSoulStoneForm = 227;
	// JieYuanMainUI opens the JieYuan attribute totals (JieYuanAttrSource, which closes as JieYuanAttrForm 3078) by this name
	public const int JieyuanAttrInfoUI = 3078;
	public const int JieyuanLevelUI = 233;
	public const int JieYuanStrengthenBase = 239;
	public const int JieYuanSuitUI = 240;
	// ShowUI(621): JiLingQiLingUILogic.cs:566 AttrInfoBtnOnClick (anchors it on CurUIItem) -> JiLingAttrLogic, which closes as it
	public const int JiLingAttrUI = 621;
	public const int JoinGUildUI = 244;
	public const int KaiFuActivityTipUI = 246;
	public const int LingGangUI = 259;
	public const int LoadingWindow = 262;
	public const int LoveRingEquipPanel = 267;
	public const int LuckyRollShowTen = 268;
	public const int LunHuiHeroListUI = 269;
	public const int MailOperateUi = 271;
	public const int MainCityScanRookUI = 272;
	public const int MainPetSoulStoneTabPanel = 273;
	public const int MallSendGiftLogic = 274;
	public const int MarriageFubenEndUI = 275;
	public const int MarryConfirmPanel = 276;
	public const int MarryCopySceneUI = 277;
	public const int MedalForgeUI = 278;
	public const int MemoryChallengeRewardPanel = 279;
	public const int MergeActivityPanel = 280;
	public const int MessageBox = 282;
	public const int MissionAwardPanel = 285;
	public const int MonsterAttackedUI = 294;
	public const int MosaicForm = 297;
	public const int name = 299;
	public const int NewTitleUnlockPanel = 304;
	public const int NpcDialogUI = 305;
	public const int OCSliverShopUI = 307;
	public const int OpenAddRobMember = 310;
	public const int OpenDialog = 311;
	public const int PastStudyConfirmUI = 315;
	public const int PetSkillLevelUpPanel = 317;
	public const int PetSoulPanel = 318;
	public const int PlayerInfoDlog = 322;
	public const int PopWeddingInvitationPanel = 324;
	public const int QQConfidantsPanel = 333;
	public const int RaisePawn = 337;
	public const int RandomListUI = 338;
	public const int RealmPanel = 339;
	public const int RechargePanel = 343;
	public const int RoleInfo = 353;
	public const int RoleInfoForm = 354;
	public const int RoleUI = 356;
	public const int SDirPurchaseUI = 359;
	public const int ShopBuy = 376;
	public const int ShopHintUI = 377;
	public const int SkyBookPanel = 384;
	public const int StarTreasureBoxTipUI = 393;
	public const int SystemTipsUI = 400;
	public const int TakePhoto = 401;
	// the armour trial's next-challenge tip (ZhanJiaCSNextTip, which closes itself as 596): the copy scene's HUD opens it as TaozhuangReplacingUI
	public const int TaozhuangReplacingUI = ZhanJiaCSNextTip;
	public const int TipBossEquip = 414;
	public const int TipEquipUIPanel = 417;
	// KaiFuActivityUI's locked tab shows it and fires Event_OpenKaiFuActivityTip: the tip OpenKaiFuActivityTip (UIType.OpenKaiFuActivityTip)
	public const int TipMessageBox = 420;
	public const int TipOldGodEquip = 421;
	public const int TipSkillPanel = TipGetSkillLogic;
	public const int TipsUI = 426;
	// Title(250): the item tip's 寻宝 opens the same window as the top-right menu's 250 (TreasureUI, its title 250)
	public const int TreasureHuntMainUI = 250;
	public const int UI_Mail = 438;
	public const int UIChangeGuildNameNew = 445;
	public const int UICreateTeam = 125; // the team window (TeamRootUI)
	public const int UNLOCK_PANEL = 452;
	public const int ViewShareImagePanel = 453;
	public const int Vip = 454;
	public const int VipBuyUI = 455;
	public const int VipIntroductionUI = 456;
	public const int VipPanel = 458;
	public const int VipPriceUI = 459;
	public const int VipProbationUI = 460;
	public const int VipShop = 461;
	public const int WangHuoBattleURResultUI = 462;
	public const int WanLingWarUI = 463;
	public const int WanMoDaoWorldBoss = 464;
	public const int WAREHOUSE_ITEMLIST = 465;
	public const int WarPatternPanel = 466;
	// TipsBtnItem's 强化/升星 on a worn war-pet equip (it sets WarPetEquipCurSelectEquipGuid, which the strengthen window reads): that window, 602
	public const int WarPetEquipSynthesisPanel = CombatPetEquipPanel;
	public const int WingPanel2 = 472;
	public const int WinShowNewFashion = 475;
	public const int WoMenJieHunBa = MarryConfirmPanel; // the proposal confirm (MarryManager opens MarryConfirmPanel, WoMenJieHunBa closes itself)
	public const int WonderfulActivityUIPanel = 479;
	public const int WorldBossArea = 481;
	public const int WorldBossOldPanel = 483;
	public const int WuNvUI = 486;
	public const int XianShiMiaoSha2 = 488;
	public const int XianShiQiangGouUI = 489;
	public const int XYMainPanel = 495;
	public const int YuanBaoExChangeTip = 496;
	// ShowUI(UIInfo.YunGouJinBiGame): GC_YunGou_Ret_Handler (OptType 0) -> YunGouUILogic, which closes itself as 321: one window
	public const int YunGouJinBiGame = YunGouUILogic;
	public const int ZhanBuUI = 504;
	public const int ZhuanJingFenJieBag = 509;
	public const int ShouHuCardPanel = 3000;
	public const int ActivityItemDetailUI = PopTipActivity; // ShowUI: ActivityUILogic.ShowBtnOnClick, after it sets SelectActivityItem
	public const int ActivityMain = 3002;
	public const int ActivityMainUI = 3003;
	public const int ActivityPrayShowPanel = 807; // ShowUI(807): ActivityPrayUILogic.UpdateTenByMessage
	public const int AngelLevelUp = 3006;
	public const int ArtifactPanel = 3007;
	public const int ArtificePopSystem = 3008;
	public const int BAG_PANEL = 3009;
	public const int BAGMAINPLAYERSHOW = 3010;
	public const int BagsUI = 3011;
	public const int BaiWanJiJieUI2 = 3012;
	public const int BaoWuBuyPanel = BuyGiftPanel; // ShowUI: TipsBtnItem.GiftsOnClick (BagType 4), whose callback fires Event_InitBuyGiftPanel
	public const int BZYTipsUI = 3014;
	public const int CardTreasureHunt = 3015;
	public const int CardTreasureUI = 3016;
	public const int CashTip = 3017;
	public const int CGUIInputNewUI = 3018;
	public const int ChangeGuildNameUI = 3019;
	public const int ChangeJobSkillTip = 3020;
	// ShowUI(348): the sect item's use (Obj_MainPlayer SetSect, TipsBtnItem.ShowChangeMenPaiUI); UICommonTitle.Init(348) -> ChangeMenPaiUILogic
	public const int ChangeMenPaiUI = 348;
	// ShowUI(349): GC_ChangeMenPai_RetHandler -> ChangeMenPaiEndUILogic
	public const int ChangeMenPaiEndUILogic = 349;
	public const int ChangeMoneyTips = 3022;
	// the rename window (ChangeNameUILogic) opens as ChangePlayerNameUI and closes itself as ChangeNameInfo: one window
	public const int ChangeNameInfo = 3024;
	public const int ChangePlayerNameUI = 3024;
	public const int CHANGETITLEPANEL = 3025;
	public const int ChickenLittleHelpTips = 3026;
	// ChickenLittleUILogic's help tab shows ChickenLittleHelpTips, whose panel (ChickenLittleHowToPlayPanel) closes itself by this name: one window
	public const int ChickenLittleHowToPlayPanel = ChickenLittleHelpTips;
	public const int ChickenLittleMysteriousGiftPanel = ChickenLittleMysteriousGift;
	public const int ChickenLittleUI = 3029;
	public const int ChongJiFanliUI = 3030;
	public const int COMBATNUMBER = 3031;
	// the war-pet equip tab's StrengthenBtn (CombatPetEquipStrengthenUI) and TipUILogic's rows (602, then CombatPetEquipStrengthenBase):
	// the one strengthen window, CombatPetEquipStrengthenPanelLogic, which closes itself as 602
	public const int CombatPetEquipStrengthenBase = CombatPetEquipPanel;
	public const int CombatPetEquipStrengthenUI = CombatPetEquipPanel;
	public const int ComposeDescribePanel = 3035;
	public const int ConnectingUI = 3036;
	public const int DrawItemRewardShowPanel = 3037;
	public const int DrawSelectItemUI = 3038;
	public const int EnterSceneMission = 3039;
	public const int EQUIPDECOMPOSEPANEL = 3040;
	public const int ExchangePanel = 3041;
	public const int ExChangeShopUI = 3042;
	public const int FateActivityPanel = 3043;
	public const int FindAwardPanel = 3045;
	public const int FindExpBallGetExpPanel = 3046;
	public const int FLowerRetUI = FlowerMainUI; // the flower window's result page (FLowerRet closes the window as it)
	public const int FlowerUI = FlowerMainUI; // the flower window's send page (ChatTool opens the window as it)
	public const int FreeBossPanel = 3050;
	public const int FuncPerTipUI = 3052;
	public const int FunctionForm = 3053;
	public const int FunctionOpenInitPanel = 3054;
	public const int FuwenShowUI = 3055;
	public const int GetModifyWin = 3056;
	public const int GetNewArtifact = 3057;
	// GetNewArtifactUILogic, shown as GetNewArtifact (LoadingWindow), closes itself by this name: one window
	public const int FateBreakGetNew = GetNewArtifact;
	public const int GetSkill = 3058;
	public const int GiftMarket_Direct = 3059;
	public const int GodWeaponQGPanel = 3060;
	public const int GodWenPanel = 3061;
	public const int GoldBattle = 3062;
	public const int GuideUI = 3063;
	public const int GuildBattleRules = GuildBattleWSUI; // GuildBlessPanel.OnClickVictoryBtn: the win-streak rewards, whose assigning lights its red point
	public const int GuildBossUI = 3065;
	public const int GuildCreateWindow = 3066;
	public const int GuildGroupMemTip = 3067;
	// GuildInfoPanel.OnClickHornUI (the info page's horn, VIP 4) opens the guild horn (GuildHornUI, title and close GuildRight 189) by this name
	public const int GuildHornBuyUI = GuildRight;
	public const int HelpTipsUI = 3069;
	public const int HeritagePanel = 3070;
	public const int HonorSelectPanel = 3071;
	public const int HonorUnlockPanel = 3072;
	public const int Huanying = 3073;
	public const int IngotConsign = 3074;
	public const int InputSceneMirrorPanel = 3075;
	// HongNiangPanel.OnClickBtn_3 (the HongNiang's third button, for a role with a partner) opens the divorce window (JieChuGuanXi) as ShowUI(395); it closes by this name
	public const int JieChuGuanXi = 395;
	// MarryInfoUILogic.OnClickJieHunLiuCheng (the marriage info page's 结婚流程) and MarryFriendUI open it as ShowUI(405); it closes by this name
	public const int JieHunLiuCheng = 405;
	public const int JieYuanAttrForm = 3078;
	public const int JieYuanEquipPanel = 3080;
	// JieYuanMainUI opens the JieSoul window (JieSoulStoneUILogic, which closes as JieSoulStoneForm 227) by this name
	public const int JieyuanJieSoulUI = 227;
	// the JieYuan level-up window closes itself by this name; JieYuanMainUI opens it as JieyuanLevelUI (233)
	public const int JieYuanLevelUp = 233;
	public const int JieyuanLevelUpInfoUI = 3083;
	// JieYuanMainUI opens the JieYuan suits (JieYuanSuitUI, which closes as JieYuanSuitUI 240) by this name
	public const int JieyuanSetUI = 240;
	public const int JieYuanSoulPanel = 3086;
	public const int JiLingAllAttrUpTip = 3087;
	public const int JIPIN = 3088;
	public const int KaiFuActivityTip = KaiFuActivityTipUI; // the server-open rank tip (KaiFuActivityUI opens it as 246, KaiFuPaiHangRankTip closes itself as it)
	public const int KaiFuActivityUI = 3090;
	public const int LadderEndResUI = 3092;
	// ShowUI(357): GC_Ladder_Round_Result_Handlre -> a ladder round's result (LadderSmallResUILogic, the rounds of LadderMatchData; it closes itself as LadderSmallResUI)
	public const int LadderSmallResUI = 357;
	public const int LevelGiftCopySceneUIPanel = 3094;
	public const int LevelUpLabel = 3095;
	public const int LifeSkillUI = 3096;
	public const int LimitSpecialDiscount = 3097;
	public const int LingBaoDecomposeUI = 3098;
	public const int LinkUrlMessageBox = 3099;
	// ShowUI: Obj_MainPlayer.ChangeSceneEffect (GC_ENTER_SCENE with the fly effect) -> LoadingEffectLogic; the HUD closes it as EUIID.CloseSceneUI
	public const int LoadingEffect = 3100;
	// NetworkSystem (connection lost with no session) looks for the login window as LoginUI: its logic class on LogOnUI
	public const int LoginUI = LogOnUI;
	public const int LogoMov = 3102;
	public const int LunHuiLiaoTianUI = 3103;
	public const int MergeConsumeRankUI = 3104;
	// ShowUI(UIInfo.MissionChap): MissionManager.OnMissionSumbit's chapter end, whose callback fires Event_InitEndStoryUI, the one event of EndStoryUILogic (72)
	public const int MissionChap = EndStoryUILogic;
	// CloseUI(MissionUI): MissionLogic_Infos.OnGotoClick closes the mission window (82) before the path search
	public const int MissionUI = 82;
	public const int MLDSelectRewardPanel = MondayLuckDrawSelectItemPanel; // ShowUI: MondayLuckDrawPanel.OnClickSelectReward; the choice window closes itself as 502
	public const int MondayLuckDrawPanel = 3109;
	public const int MoneyNot = 3111;
	public const int MopUpNeedUI = 3112;
	public const int MopUpUI = 3113;
	public const int MoveUI = 3114;
	public const int NationalDayActivityUI = 3115;
	public const int NavigationUI = 3116;
	public const int NewDreamShop = 3117;
	// the layer a guide shows on while nothing filters the input (GuideManager.OnUIChange): the main HUD, not a window of its own
	public static readonly int ObjectAdaption = Shark.EUIID.UI_MainUI;
	// the offline competition's end (CopySceneEndData shows it for copy scene 57): OfflineCompetitionCopySceneEndPanel, which closes itself as 848
	public const int OfflineCompetitionDescription = OfflineCompetitionCopySceneEndPanel;
	public const int OnHookNewSystemPanel = 3120;
	public const int OtherPlayerSummolPartnerUI = 3121;
	// ShowUI(UIInfo.OtherRankingUI): the merge consume rank's RankBtn (MergeConsumeRankUILogic) opens the rank tip, whose own title is 830: one window
	public const int OtherRankingUI = MergeConsumeRankTip;
	public const int PlayerBagUI = 3123;
	// the other player's info panel (PlayerDetailLogic) that ChatTool shows as PlayerInfoDlog
	public const int PlayerDetail = PlayerInfoDlog;
	public const int PlayerDetailUI = PlayerInfoDlog;
	public const int POP_TIP_STAR_PICTURE = 3126;
	public const int PreDestinyGetArea = 3127;
	public const int PromptBuyCountUI = 3128;
	public const int PuzzlePanel = 3129;
	// GC_ShowPuzzleNextHandler shows the puzzle as PuzzlePanel; PuzzleLogic closes it as PuzzleUI
	public const int PuzzleUI = PuzzlePanel;
	public const int QiYuanBaoGeRewardUI = 3132;
	public const int QualityPanel = 3134;
	public const int Recharge = 3135;
	public const int RechargeBackUI = 3136;
	public const int RechargeNowBox = 3137;
	public const int RechargeShopUI = 3138;
	public const int RechargeView = 3139;
	// Obj_MainPlayer.OnCorpse shows the death window that OpenReliveUI shows as 75
	public const int ReliveUI = RelifeUILogic;
	public const int RESOLVEITEMPANEL = 3141;
	public const int RINGTIPS = 3142;
	public const int ROLEBINDMONEY = 3143;
	public const int RoleCultivationUI = 3144;
	public const int RoleDetailsGuShenUI = 3145;
	public const int RoleGuidePromptDialog = 3146;
	public const int RoleInfoUI = 3147;
	public const int RoleWindow = 3148;
	// the fitting room's RongYao button (FittingMainLogic.OnRongYaoAwakeBtnClick) opens the awakening window, 842
	public const int RongYaoAwakeJJC = 842;
	public const int SealCSOpUI = 3150;
	public const int SearchResult = 3151;
	public const int SelectMissionPanel = 3152;
	public const int SelectServerUI = 3153;
	// UIBagCtrl.OnBtnSevenStar opens it; SevenStarUILogic's own title closes 89
	public const int SEVEN_STAR_MAIN_PANEL = SevenStarUILogic;
	public const int ShangCheng = 3155;
	public const int SharePanel = 3156;
	public const int ShendShou_Develop_EquipDetail = 3157;
	public const int ShenShouAddSlotCountPanel = 3158;
	// the item tip's 使用 on an offline card (TipsBtnItem) opens the offline-card window as this name, the HUD notice (AutoEquipLogic) as 331: one window
	public const int ShenShouDonateNotePanel = TipGotoOffLineCard;
	public const int ShenShouWeaponItemSellPanel = 3160;
	// ShowUI(632): ShenWangZhanLingLogic.cs:302 OnBuyBtnClick -> ShenWangZhanLingBuyTip, which closes as it
	public const int ShenWangZhanLingBuyTip = 632;
	public const int ShilnUnlock = 3162;
	public const int ShilnUnlock2 = 3163;
	public const int SHOP_TIP_SELLITEM = TipSellItemUILogic; // the bag's sell window (UIBagCtrl.SellBtnOnClick fires Event_InitTipSellItem, which TipSellItemUILogic takes; its title is 255)
	public const int ShopPanel = 3165;
	public const int ShopTypeCountPanel = ExchangeShopUI; // ShopJiFenOnlyPanel.Close: the shop opened as 18
	// GuildInfoPanel.ShopBtnOnClick (the guild info page's 商店) opens the guild shop (GuildShopUI, title 512) by this name
	public const int ShopUI = GuildShopUI;
	// GuShenItemCtrl opens the GuShen equipment compare (TipGuShenEquipCompare, which closes as GuShenTipsCompare 205) by this name
	public const int SkyBookEquipCmpPanel = 205;
	public const int SkyBookEquipListPanel = 3169;
	public const int SMDTianCiHongFuPanel = TipAcRedBag; // AcRedBagBtnItem: the chat box's packet opens the red packet TipAcRedBag closes
	public const int SparPanel = 3171;
	// the role window's second bottom-left button (UIBagCtrl.OnClickStarAttribute) opens the star attributes, which close themselves as StarAttribute: one window
	public const int STAR_ATTRIBUTE = StarAttribute;
	public const int StarSecretLevelUpUI = 3173;
	// the star soul's daily divination (NewStarSoulRoll), shown as 433 by the cultivate tab's free-roll button (NewStarSoulCultivate.OnClickFreeRoll), closes itself by this name
	public const int StarSoulRoll = 433;
	// NewStarSoulUIControl.CloseUIBtnOnClick closes UIInfo.StarSoulUI: the star-soul window shown as 429
	public const int StarSoulUI = StarSoulMainUI;
	public const int StepRewardActivityShowUI = ActivityStepRewardUILogic; // ShowUI: ActivityUILogic.StepRewardBtnOnClick (the hall's 阶段奖励); the window closes itself as 378
	// TheInheritUI titles and closes itself by this id; the mission tracker opens it as eUIID.TheInherit 3407: one window
	public const int StockCharacteristics = TheInherit;
	// TipsBtnItem (Tips_new) finds, shows and closes the bag window (UIBagCtrl) under this name
	public const int StorageMainUI = BAG;
	public const int StoryTalkAutoBattleInfo = 3180;
	public const int SuitCollectUI = 3181;
	public const int SystemSettingUI = 3182;
	public const int TattooTagPanel = 3183;
	public const int TeamCopyUI = 3184;
	// the robot offer: TeamManager opens it as OpenAddRobMember (310), it closes itself as TeamRobotMemberUI: one window
	public const int TeamRobotMemberUI = OpenAddRobMember;
	public const int TeamRootUILogic = 125; // the team window (TeamRootUI)
	public const int TeamToCopySceneConfirmUI = 3188;
	public const int TeamUI = 3189;
	public const int TheNatalChartUI = 3190;
	public const int TianJiBaoHePanel = 3191;
	public const int TipAcRedBag = 3192;
	public const int TipEquipUI = 3194;
	// ShowUI(281): TipGotoWorldBossUILogic.cs:347 -> TipRecharge.OnOpenUI (the lack of yuanbao: RandomShopLogic, YunGouUILogic ...)
	public const int TipRecharge = 281;
	public const int TipShengLingSkill = 3197;
	// the ShengLing special rewards (TipShengLingSpecialItem), shown as 416 by the pet ShengLing tab's help button, close themselves by this name: one window
	public const int TipShengLingSpecail = ShengLingItem;
	public const int TipTeZhiItem = 3199;
	// the trait skill tip (TipTeZhiSkillItem), shown as 435 by TeZhiSkillItem, closes itself by this name: one window
	public const int TipTeZhiSkill = TipTeZhiSkillItem;
	public const int TipWorldServer = 3201;
	public const int TitlesInAchvPanel = 3202;
	public const int TongGongSpeedErrorAlert = 3204;
	// the treasure-dig activity (TreasureActivityUI): the activity menu's row 4252 (FB_ActivityBase.UIID) opens it, it closes itself by this
	public const int TreasureActivity = 3205;
	public const int UI_ATR = 3207;
	public const int UI_FirstBattlePanel = 3208;
	public const int UI_MapMarked = 3209;
	public const int UI_MoreFunctionList = 3210;
	// ShowUI(47): MiniMapLogic.GMBtnOnClick, the same method as MainChatUILogic.GMBtnOnClick, which opens UI_QAndA
	public const int UI_QAndA = 47;
	public const int UI_Survey = 3212;
	public const int UIBattleList = 3213;
	// ShowUI(238): LogicObj/Obj_MainPlayer.cs:843 Obj_MainPlayer.EquipItemInBackPack -> UIEquipRing.OnOpenUI
	public const int UIEquipRing = 238;
	// HotFixStart's quit function (the Escape / back key) shows UIExitConfirm: the exit box ExitUI, which closes itself as 862
	public const int UIExitConfirm = ExitUI;
	public const int UIGoodsDetailsPopUpControl = 3216;
	public const int UnBindMoneyTab = 3217;
	// AchievementNotify's click opens it on tab 2 (AddCacheUIInfoToUI, Event_SwitchPanel), as the role window's achievement tab (UIBagCtrl achTab)
	public const int UnionMainPanel = BAG;
	public const int WeddingActivityPanel = 3219;
	public const int WelfareActivityUI = 3220;
	public const int WingCoatPlotUILogic = 3221;
	// GC_GetPvpRankData_RetHandler: the contest panel (PvPContestPanel), with the rank data it shows
	public const int WinPvPContestMain = PvPContestPanel;
	public const int WishingStarUI = 3223;
	public const int WishUI = 3224;
	public const int WorldBossFreeAndPersonUI = 3225;
	public const int WorldCupShopUI = 365; // the exchange tip TipExchangeItem, which closes 365
	public const int XianShiMiaoSha = 3228;
	public const int XianShiTeMaiLogicUI = 3229;
	public const int XingHunType = 3230;
	public const int XMasFuliPanel = 3233;
	public const int YuanBaoPanel = 3234;
	public const int YuanBaoTouZiPanel = 3235;
	public const int YueKaPanel = 3236;
	public const int YuYueChengGong = ActivityYuYueSuccessPanel; // the wedding booked window: GC_OrderWedding_RetHandler opens it as 24, YuYueChengGong closes itself under this name
	public const int YVipPanel = 3238;
	// ZhanJiaCSPaint opens the painting's level, buy and reward preview panels under these names; the panels close themselves as 600, 597
	// and EXUIWindow.PaintRewardPreview
	public const int ZhanJiaPaintingBuyLevel = BuyPaintLevelPanel;
	public const int ZhanJiaPaintingBuyPanel = BuyPaintPanel;
	public const int ZhanJiaPaintingRewardPreview = PaintRewardPreview;
	// the speciality tab's 分解 (ZhuanJingLogic) opens the speciality decompose bag, which closes itself as ZhuanJingFenJieBag: one window
	public const int ZhuanJingFenJie = ZhuanJingFenJieBag;
	// the speciality tab's reset (ZhuanJingLogic.ResetBtnOnClick, with a reset stone held) opens the reset confirmation, which closes itself as TipResetZhuanJing: one window
	public const int ZhuanJingResetTipsUI = TipResetZhuanJing;
	public const int BagUI = BAG;
	// 回到登录场景时 LoadingWindow 显示的账号登录界面，就是登录界面（UIPathData 按先登记的 LogOnUI 找它）
	public const int LoginAccount = LogOnUI;
	// GCCharListHandler closes the login panel under this name when the role list opens: the login UI too
	public const int LoginNewPanel = LogOnUI;
	// ---- 界面编号类（EaseWindow、UIConfig、EUIType ……）里指的界面，UIInfo 原来没有的 ----
	// MiniMapLogic.ShowFreeCameraUI ShowUI(30); EGameUIBuildInfo.FreeViewCameraPanel
	public const int FreeViewCameraPanel = 30;
	// DialogType.FLYCUTTER
	public const int FlyCutterUI = 3300;
	// EGameUIWindow.UI_IAPReChargePanel
	public const int UI_IAPReChargePanel = 3302;
	// EGameUIWindow.UI_KLDSPanel
	public const int UI_KLDSPanel = 3303;
	// EGameUIWindow.UI_VIPComparePanel
	public const int UI_VIPComparePanel = 3304;
	// ENPCINTERACTION.ENPCINTERACTION_TEAMBUILD
	public const int ENPCINTERACTION_TEAMBUILD = 125; // the team window (TeamRootUI)
	// ENUMUILevel.Tips116
	public const int Tips116 = 3306;
	// ENUMUILevel.Tips237
	public const int TipEquipCompare = 3307;
	// ENUMUILevel.Warehouse
	public const int Warehouse = 3308;
	// EResId.UI_JuBao
	public const int JuBaoMainUILogic = 3309;
	// EResType.Guild_Donation
	public const int DonationPanel = 3310;
	// EResType.UI_UnBindMoneyPanel
	public const int UI_UnBindMoneyPanel = 3313;
	// EResUI.FUNCTION_PREVIEW: the function preview's tip, the window FuncPerTipUI (its logic TipFuncPer closes it by this name)
	public const int TipFuncPer = FuncPerTipUI;
	// EResUI.ShenZhuangEquipDecompose
	public const int ShenZhuangEquipDecomposeLogic = 3315;
	// EUIFunctionID.UIFuncID_DyUI_CharacterInfoCommon
	public const int UIFuncID_DyUI_CharacterInfoCommon = 3316;
	// EUIINFO.UI_PublicWelfert: MergeExpAddAct opens it and fires Event_ActivityJump, which only the activity hall (ActivityUIControl) hears
	public const int UI_PublicWelfert = ActivityUI;
	// EUIIndex.CombatPetStarUpgradeView: TipsBtnItem's callback fires Event_OpenComatPetStarUpgradePanel, which CombatPetEquipStrengthenPanelLogic (602) hears
	public const int CombatPetStarUpgradeView = CombatPetEquipPanel;
	// EUIIndex.WXPetDecomposeUI
	public const int WXPetDecomposeUI = 3319;
	// EUIIndex.WXPetStrengthUI
	public const int WXPetStrengthUI = 3320;
	// EUIIndex.WXQiBaoUI: the 万古奇宝 item's 使用 (TipsBtnItem.OnBtnAcWGQiBaoItemUse) caches tab 2 and opens it -> AcWGQiBaoMainPanel
	public const int WXQiBaoUI = AcWGQiBaoMainPanel;
	// EUIModel.TipEquipTunShi
	public const int TipEquipTunShi = 3322;
	// EUIPanel.U_TakePohonoPanel
	public const int U_TakePohonoPanel = 3323;
	// ShowUI(336, SpecialFittingUILogic.OnShowUI): Obj_OtherPlayer's special outfit use and guard fitting -> SpecialFittingUILogic (it closes itself as EUIPrefabID.PanelSpecialFitting)
	public const int SpecialFittingUILogic = 336;
	// EUITragetType.ChuJiPingBiUI
	public const int ChuJiPingBiLogic = 3326;
	// EUIType.BuyCopySceneCount: ExpEnterPanelLogic's callback fires Event_InitBuyCopySceneCountUI, which TipButCopySceneCountLogic (title and close 228) hears
	public const int BuyCopySceneCount = TipButCopySceneCountLogic;
	// EUIType.CopySceneEnter
	public const int ExpEnterPanelLogic = 3328;
	// EUIType.EUIType_Marry
	public const int MarryUIRoot = 3329;
	// EUIType.EUIType_MarryTest: GC_ChooseListQingYuan opens CoupleTestIconPanel and fires the event MarryTestUI hears; MarryTestUI closes by this name
	public const int EUIType_MarryTest = CoupleTestIconPanel;
	// EUIType.EUIType_MarryTitle
	// MarryInfoUILogic.OnClickMarryTitle (the marriage info page's 称号) opens it as ShowUI(520); it closes by EUIType.EUIType_MarryTitle
	public const int MarryTitlePanel = 520;
	// EUIType.EUT_ChangeMenPai_Panel
	public const int EUT_ChangeMenPai_Panel = ChangeMenPaiUI;
	// EUIType.ExpBlessWnd: MainPlayerPropertyPanel.ShowExpBlessingBtnOnClick opens the blessing, as UIBagCtrl's EXP_BLESSING does (title 423)
	public const int ExpBlessWnd = ExpBlessing;
	// EUIType.ItemInfo
	public const int ItemInfo = 3334;
	// EUIType.LadderMissionUI
	public const int LadderMissionUI = 3336;
	// EUIType.MainPropertyPanel
	public const int MainPlayerPropertyPanel = 3337;
	// EUIType.PVPChange
	public const int PVPChange = 3338;
	// EUIType.RankingList
	public const int RankingList = 134; // the rankings window (RankUILogic)
	// EUIType.UI_QIYUAN_MISSIONE
	public const int TipQiYuanMission = 3340;
	// EUIType.UI_QiYuan_ZhanBu
	public const int SelectZhanBu = 609; // CloseUI(609): GC_Level2PwdShowHandeler.XingYunQiYuanClick, as SelectZhanBu closes itself after the same CG_XingYunExtra_Ask
	public const int XingYunBuQi = SelectZhanBu; // CloseUI(XingYunBuQi): Level2PwdUnLockUILogic.cs:515, after the same CG_XingYunExtra_Ask
	// EUIType.UI_TianJiBaoHe_SpecialItemPanel
	public const int UI_TianJiBaoHe_SpecialItemPanel = 3342;
	// EUIType.UI_XingYu_CopySceneFanPai
	public const int UI_XingYu_CopySceneFanPai = 3343;
	// EUIType.WarPetEquipListUI
	public const int WarPetEquipListPanel = 3344;
	// EUIWinID.StoryTime
	public const int StoryTime = 3345;
	// EUIWindow.StructureGemGu
	public const int StructureGemGu = 3346;
	// ShowUI(361): FuLiPanel.SwitchOppo (the welfare hall's Oppo tab, shown only on the Oppo channel) -> OppoPrivilegeUI, which closes itself as EUIWindowType.OppoPrivilegeUI
	public const int OppoPrivilegeUI = 361;
	// EViewType.ViewActivity
	public const int FestivalItemCompare = OperationActivityUILogic;
	// EXUIWindow.PaintBuyMessage
	public const int PaintBuyMessage = 3349;
	// EXUIWindow.PaintRewardPreview
	public const int PaintRewardPreview = 3350;
	// EXUIWindow.PaintShowPanel; ShowUI(599): GC_GetPaintingReward (type 2, with items) -> PaintShowPanel (its Window attribute: 599, Event_InitPaintShowPanel)
	public const int PaintShowPanel = 599;
	// EaseWindow.EW_050001: GC_GuildHorn_Ret closes the guild horn (GuildHornUI, GuildRight 189) that sent CG_GuildHorn_Ask by it
	public const int EW_050001 = GuildRight;
	// EaseWindow.EW_Action_FanLi
	public const int EW_Action_FanLi = 3354;
	// EaseWindow.EW_ArtifactNew: GC_OpenShenWangShiLian Ret_Type 2 sets ArtifactData.GetNewArtifactId and shows it: the new-artifact window (GetNewArtifactUILogic)
	public const int EW_ArtifactNew = GetNewArtifact;
	// EaseWindow.EW_Level2PwdSetWin
	public const int EW_Level2PwdSetWin = 3356;
	// EaseWindow.EW_ShenWangLiLian: the trial's page (ShenWangLiLian, which sends CG_OpenShenWangShiLian) is the welfare hall's ShenWang tab: GC_OpenShenWangShiLian closes it
	public const int EW_ShenWangLiLian = FuLiPanel;
	// FunctionPanelID.CSSCOPE_UI
	public const int CsShop = 3360;
	// PanelID.FindTwicePanel; ShowUI(214): FindReward.OnClickFind (a find of more than once), whose callback fires Event_FindTwiceInfo, the event of FindTwicePanel
	public const int FindTwicePanel = 214;
	// UIASSETS.JIBAN_PANEL
	public const int JIBAN_PANEL = 3362;
	// UIASSETS.JiBanGetAwardUsePanel
	public const int JiBanGetAwardUsePanel = 3363;
	// UIConfig.GaoJiPingBiLogic
	public const int GaoJiPingBiLogic = 3364;
	// UIConfig.JL_QiLingDecompose
	public const int JLQiLingDecomposeLogic = 619; // JiLingQiLingUILogic.cs:622 ShowUI(619)
	// UIConfig.JL_TianMingDecompose
	public const int JLTianMingDecomposeLogic = 620; // JiLingTianMingUILogic.cs:387 ShowUI(620)
	// UIConfig.Level2PwdForceLock1Panel
	public const int Level2PwdForceLock1Panel = 3367;
	// EaseWindow.ER_Level2Pwd: GC_Level2Pwd_Ret with ShowPanel shows the forced unlock's count-down, Level2PwdForceLock1Panel
	public const int ER_Level2Pwd = Level2PwdForceLock1Panel;
	// UIConfig.ShenWangEquipOptTips; ShowUI(639): ShenWangEquipItem, ShenWangEquipLogic, whose callbacks fire its Event_ShowShenWangEquipOptTips
	public const int ShenWangEquipOptTips = 639;
	// UIConfig.TeamCreate
	public const int TeamCreate = 3369;
	// UIControllID.UnLockEquipQuickChangePanel
	public const int UnLockEquipQuickChangePanel = 3370;
	// UIDefine.UI_PICTURE_PUZZLE_ID
	public const int PicturePuzzleUI = 3372;
	// UIInfo2.ZhuTianBaoLunZiYuan
	public const int ZhuTianBaoLunZiYuan = 3373;
	// UILayoutConfig.ENUM_COMPOUNDPANEL: NormalCompoundPanel (page 702 of the compound window) closes the window by it
	public const int NormalCompoundPanel = DiamondCompoundPanel;
	// UIName.DecomposeSelectPanel
	public const int DecomposeSelectPanel = 3375;
	// UINameConst.MainFuncButton
	public const int MainFuncButton = 3376;
	// UINameConst.PrivilegeUI
	public const int PrivilegeUI = 3377;
	// UINameConst.equipCompoundPanel
	public const int equipCompoundPanel = 3378;
	// UIWIDGET.GUSHEN_DIAMOND_INFO
	public const int GuShenDiamondSuitTip = 3379;
	// UIWidgetID.DecomposeSoulPower
	public const int SoulPowerDecomposeUI = 3380;
	// UIWindowsEnums.BLOODTIPS
	public const int BloodTips = 3382;
	// UI_Defined.UI_WarPetMainView: the war-pet window (CombatPetUI)
	public const int UI_WarPetMainView = CombatPetUI;
	// UI_INDEX.TASK_ROUND_TIPS
	public const int TASK_ROUND_TIPS = 3386;
	// UI_INDEX.UI_COMBATPET_COMPOUND
	public const int UI_COMBATPET_COMPOUND = 3387;
	// UI_Index.UI_ActiveRebate: ActivityMenuItem opens it with tab 1 for ServerCfg.ActivityTreasureHuntId's row -> AcTreasureHuntMainPanel (tab 1 开始寻宝)
	public const int UI_ActiveRebate = AcTreasureHuntMainPanel;
	// UI_Index.UI_ActivityWorld: ActivityMenuItem's callback fires Event_OnOpenWorldServerUI, which WorldServerUIControlcs (title 385) hears
	public const int WorldServerUIControlcs = WorldServerUI;
	// UI_Index.UI_ActivityWorldServer
	public const int LimitActivityLogic = 3391;
	// UI_Index.UI_BuyResWindow
	public const int UI_BuyResWindow = 3392;
	// UI_Index.UI_ChangeProfessionRecommend
	public const int UI_ChangeProfessionRecommend = 3393;
	// UI_Index.UI_Chiji
	public const int UI_Chiji = 3394;
	// UI_Index.UI_ContributionRank
	public const int UI_ContributionRank = 3395;
	// UI_Index.UI_InstanceMain
	public const int UI_InstanceMain = 3397;
	// UI_Index.UI_LingYuan_Main: the activity menu's 零元购 (ActivityBaseID.ACXianGouLiBaoBase, row 1061) opens it, the window
	// that closes itself as UIType.PurchaseAndRestitutUI (PurchaseAndRestitutUI: ServerCfg.LingYuanGouEnd): one window
	public const int UI_LingYuan_Main = global::UIType.PurchaseAndRestitutUI;
	// UI_Index.UI_LuckyRoll
	public const int UI_LuckyRoll = 3399;
	// UI_Index.UI_MemoryPurchase: the activity menu's direct-purchase gift (ActivityBaseID.IapGiftActivityId) opens it, the
	// window that closes itself as 760 (IapGiftUILogic: ServerCfg.IapGiftId, IapGiftEndTime): one window
	public const int UI_MemoryPurchase = IapGiftUILogic;
	// UI_Index.UI_TaiGuTreasureMain: the activity menu's 泰古遗宝 opens TaiGuYiBaoUILogic, which titles and closes itself as 507: one window
	public const int UI_TaiGuTreasureMain = TaiGuYiBaoUILogic;
	// UI_Index.UI_WanGuQiBao: ActivityMenuItem opens it for ServerCfg.AcWGQiBaoBaseId's row -> AcWGQiBaoMainPanel (it closes 590)
	public const int UI_WanGuQiBao = AcWGQiBaoMainPanel;
	// eUIID.BroadSword
	public const int BroadSword = 3403;
	// eUIID.EquipRefine
	public const int EquipRefine = 3404;
	// eUIID.MissionReward
	public const int MissionReward = 3405;
	// eUIID.TheInherit
	public const int TheInherit = 3407;
	// eUIName.ExpCSUI: ExpCSUI closes itself by this name; the copy scene's HUD buttons open it as ExpCSOpUI: one window
	public const int ExpCSUI = ExpCSOpUI;
	// eUIName.RechargeGiftPanel: PersonBossPanelUILogic's first-recharge button: RechargeGiftPanel is the VIP window's page 203
	public const int RechargeGiftPanel = VIPMainPanel;
	// 小鸡快跑的结算排行（ChickenLittleEndRankPanel：GC_ChickenLittlePlayerList 到达时打开）
	public const int ChickenLittleEndRankPanel = 3471;

}
