/*
 * Maps window ids to a name, a Resources path, a layer and a depth base. The tables are built
 * lazily by reflection over the public int constants of three id types. Each constant becomes one
 * record named after its field: path and layer come from s_Special when the name is listed there,
 * otherwise from "UI/" + name and the TypeByName rules. The first type holding an id keeps it, and
 * both lookup tables fill in one pass on the first lookup. Sub-panel ids use their own table,
 * s_SubPanels, whose records are built per call and shadow window ids with the same number.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 一个界面的登记信息：编号、名字、预制体路径、所在层（uiType）与层的深度起点（nLayer）。
/// 每个 UIInfo / UIType 编号一条：名字即常量名，路径默认 "UI/" + 名字，层由名字判断（Tip 为提示层，MessageBox 为消息层……），
/// 个别界面的路径、层在 s_Special 里指定。界面实例化后的 GameObject 以名字命名，GetUIPathData(name) 按它找回。
/// </summary>
public class UIPathData
{
	/// <summary>
	/// The value indexes LayerName, s_LayerDepth and UIManager.m_LayerRoots, so all three must keep
	/// this order with one entry per layer. TypeByName yields only TYPE_BASE, TYPE_POP, TYPE_TIP,
	/// TYPE_MESSAGE and TYPE_LOADING; the other layers are reached only through s_Special.
	/// </summary>
	public enum UIType
	{
		/// <summary>
		/// Depth base 0, root "BaseUIRoot". By rule only names starting with the case-sensitive
		/// "MainUI" land here; s_Special adds others such as UI_MainUI, LogOnUI and
		/// FittingMainLogic.
		/// </summary>
		TYPE_BASE = 0,		// 主界面
		/// <summary>
		/// Depth base 100, root "PopUIRoot", and the default for any name no rule matches. Only
		/// this layer takes part in UIManager's one-visible-window rule and cache stack, and
		/// GetSubPanelPathData tags every listed sub panel with it.
		/// </summary>
		TYPE_POP,			// 弹出的功能界面（同时只开一个，前一个进缓存）
		/// <summary>
		/// Depth base 200; s_Special places entries such as GuideUI and EndStoryUILogic here.
		/// </summary>
		TYPE_STORY,			// 剧情
		/// <summary>
		/// Depth base 300; by rule, any name containing "tip" in any case, unless it also contains
		/// "MessageBox" or "Loading", which are tested first. E.g. "TipMessageBox" would fall to
		/// TYPE_MESSAGE by rule, so s_Special lists it here.
		/// </summary>
		TYPE_TIP,			// 提示
		/// <summary>
		/// Depth base 400; reached only through s_Special, e.g. PkModeChangeUI and PlayerInfoDlog,
		/// so opening them does not hide the current pop window.
		/// </summary>
		TYPE_MENUPOP,		// 菜单弹出
		/// <summary>
		/// Depth base 500; any name containing "MessageBox" in any case, tested before every other
		/// rule.
		/// </summary>
		TYPE_MESSAGE,		// 消息框
		/// <summary>
		/// Depth base 600; s_Special places RelifeUILogic here.
		/// </summary>
		TYPE_DEATH,			// 死亡
		/// <summary>
		/// Depth base 700; s_Special places MissionCompletePanel here.
		/// </summary>
		TYPE_MESSAGETIP,	// 飘字
		/// <summary>
		/// Depth base 800; names containing "Loading" in any case that do not also contain
		/// "MessageBox".
		/// </summary>
		TYPE_LOADING,		// 加载
		/// <summary>
		/// The number of layers (9), not a layer itself: it sizes m_LayerRoots, and passing it to
		/// the constructor would index past the nine-entry s_LayerDepth.
		/// </summary>
		TYPE_MAX,
	}

	/// <summary>每层的排序层名，按 UIType 取</summary>
	public static readonly string[] LayerName =
	{
		"BaseUI", "PopUI", "StoryUI", "TipUI", "MenuPopUI", "MessageUI", "DeathUI", "MessageTip", "LoadingUI",
	};

	/// <summary>每层的 UIPanel 深度起点</summary>
	static readonly int[] s_LayerDepth = { 0, 100, 200, 300, 400, 500, 600, 700, 800 };

	/// <summary>
	/// For windows, the constant's value; for listed sub panels, the s_SubPanels key.
	/// </summary>
	public int id;
	/// <summary>
	/// The constant's field name or the s_SubPanels name. UIManager gives instances this name and
	/// GetUIPathData(string) looks it up, so renaming a constant changes both.
	/// </summary>
	public string name;
	/// <summary>
	/// Passed to Resources.Load without an extension; e.g. "UI/Role/BAG" for BAG.
	/// </summary>
	public string path;
	public UIType uiType;
	/// <summary>
	/// Depth base of the layer, fixed in the constructor: TYPE_TIP gives 300. Assigning uiType
	/// later leaves it unchanged.
	/// </summary>
	public int nLayer;

	public UIPathData(int id, string name, string path, UIType uiType)
	{
		this.id = id;
		this.name = name;
		this.path = path;
		this.uiType = uiType;
		// uiType must be below TYPE_MAX because s_LayerDepth has nine entries; e.g. (int)TYPE_POP
		// is 1, giving 100.
		this.nLayer = s_LayerDepth[(int)uiType];
	}

	// 名字 -> (路径, 层)：与默认不同的界面
	static readonly Dictionary<string, KeyValuePair<string, UIType>> s_Special = new Dictionary<string, KeyValuePair<string, UIType>>
	{
		{ "BAG", new KeyValuePair<string, UIType>("UI/Role/BAG", UIType.TYPE_POP) },
		{ "BAGMAINPLAYERSHOW", new KeyValuePair<string, UIType>("UI/Role/MainPlayerShow", UIType.TYPE_POP) },
		// 角色界面左下“强化”打开的强化共振（EquipSource，挂在按钮旁）：提示层，角色界面留着
		{ "BAG_STRENGTH", new KeyValuePair<string, UIType>("UI/Role/BAG_STRENGTH", UIType.TYPE_TIP) },
		// 角色界面左下“星级”打开的装备星级属性（StarAttribute，263，挂在按钮旁）：提示层，角色界面留着
		{ "StarAttribute", new KeyValuePair<string, UIType>("UI/Role/StarAttribute", UIType.TYPE_TIP) },
		// 装备吞噬（3322，战甲画卷任务的前往打开，随后 CloseAllTipUI）是带标题栏的弹出界面，不在提示层
		{ "TipEquipTunShi", new KeyValuePair<string, UIType>("UI/TipEquipTunShi", UIType.TYPE_POP) },
		{ "COMBATNUMBER", new KeyValuePair<string, UIType>("UI/Role/Combat", UIType.TYPE_POP) },
		{ "CHANGETITLEPANEL", new KeyValuePair<string, UIType>("UI/Role/TitleWarePanel", UIType.TYPE_POP) },
		// 聚宝（3309，活动菜单的聚宝福袋）
		{ "JuBaoMainUILogic", new KeyValuePair<string, UIType>("UI/JuBao/JuBaoMainUILogic", UIType.TYPE_POP) },
		{ "DrawSelectItemUI", new KeyValuePair<string, UIType>("UI/JuBao/DrawSelectItemUI", UIType.TYPE_POP) },
		// 乾坤夺宝（2055，活动菜单的乾坤夺宝，EUIID.UIID_DorveraKunDuoBao）
		{ "UIID_DorveraKunDuoBao", new KeyValuePair<string, UIType>("UI/DorveraKunDuoBao/DorveraKunDuoBaoUI", UIType.TYPE_POP) },
		{ "GreetingCardUIRoot", new KeyValuePair<string, UIType>("UI/GreetingCard/GreetingCardUIRoot", UIType.TYPE_POP) },
		{ "WorldCupMainUI", new KeyValuePair<string, UIType>("UI/WorldCup/WorldCupMainUI", UIType.TYPE_POP) },
		{ "TipExchangeItem", new KeyValuePair<string, UIType>("UI/WorldCup/TipExchangeItem", UIType.TYPE_TIP) },
		{ "WorldCupRewardUI", new KeyValuePair<string, UIType>("UI/WorldCup/WorldCupRewardUI", UIType.TYPE_POP) },
		{ "LogOnUI", new KeyValuePair<string, UIType>("UI/Login/LogOnUI", UIType.TYPE_BASE) },
		// 断线（无会话、登录界面不在时，132）与 ConnectError_UI（106）是同一个 OfflineUILogic 界面
		{ "ErrorUI_UI", new KeyValuePair<string, UIType>("UI/ConnectError_UI", UIType.TYPE_POP) },
		// 选角界面是弹出层：进场景时 LoadingWindow 关掉所有弹出界面，它随之关闭
		{ "ChangeJobUI", new KeyValuePair<string, UIType>("UI/ChangeJob/ChangeJobUI", UIType.TYPE_POP) },
		// 四转魂格的提示（329，四转页的魂格）
		{ "HunGeTips", new KeyValuePair<string, UIType>("UI/ChangeJob/HunGeTips", UIType.TYPE_TIP) },
		// 离线卡（331，快捷使用与背包提示的“使用”）在菜单层：背包提示的按钮打开它后关掉提示层（CloseAllTipUI），它留着，背包也留着
		{ "TipGotoOffLineCard", new KeyValuePair<string, UIType>("UI/TipGotoOffLineCard", UIType.TYPE_MENUPOP) },
		{ "SevenStarUILogic", new KeyValuePair<string, UIType>("UI/SevenStar/SevenStarUILogic", UIType.TYPE_POP) },
		{ "HUIJIPANEL", new KeyValuePair<string, UIType>("UI/SevenStar/HuiJiLogic", UIType.TYPE_POP) },
		{ "SelCharCreateSelectRoot", new KeyValuePair<string, UIType>("UI/Login/SelCharCreateSelectRoot", UIType.TYPE_POP) },
		// 横幅提示在提示层：不顶掉开着的弹出界面
		{ "BossShutUILogic", new KeyValuePair<string, UIType>("UI/MainCity/BossShutUILogic", UIType.TYPE_TIP) },
		// 达成成就的通知（183）也在提示层：点它打开的角色界面不把它压进缓存
		{ "AchievementNotify", new KeyValuePair<string, UIType>("UI/AchievementNotify", UIType.TYPE_TIP) },
		{ "CustomLoading", new KeyValuePair<string, UIType>("UI/Loading/CustomLoading", UIType.TYPE_LOADING) },
		{ "LoadingWindow", new KeyValuePair<string, UIType>("UI/Loading/LoadingWindow", UIType.TYPE_LOADING) },
		{ "MessageBox", new KeyValuePair<string, UIType>("UI/MessageBox/MessageBox", UIType.TYPE_MESSAGE) },
		{ "UI_ATR", new KeyValuePair<string, UIType>("UI/Role/AttGroup", UIType.TYPE_POP) },
		{ "UI_MainUI", new KeyValuePair<string, UIType>("UI/MainUIControl/MainUI", UIType.TYPE_BASE) },
		{ "UI_NewSkillModule", new KeyValuePair<string, UIType>("UI/Skill/UI_NewSkillModule", UIType.TYPE_POP) },
		{ "BAG_PANEL", new KeyValuePair<string, UIType>("UI/Bag/BAG_PANEL", UIType.TYPE_POP) },
		{ "PopBatchUsed", new KeyValuePair<string, UIType>("UI/Bag/PopBatchUsed", UIType.TYPE_TIP) },
		{ "WAREHOUSE_ITEMLIST", new KeyValuePair<string, UIType>("UI/Bag/WAREHOUSE_ITEMLIST", UIType.TYPE_POP) },
		{ "RESOLVEITEMPANEL", new KeyValuePair<string, UIType>("UI/Bag/RESOLVEITEMPANEL", UIType.TYPE_POP) },
		{ "CommonItemTipsUI", new KeyValuePair<string, UIType>("UI/Bag/CommonItemTipsUI", UIType.TYPE_TIP) },
		{ "UI_Mail", new KeyValuePair<string, UIType>("UI/Mail/UI_Mail", UIType.TYPE_POP) },
		{ "GuildListPanel", new KeyValuePair<string, UIType>("UI/Guild/GuildListPanel", UIType.TYPE_POP) },
		{ "CreatGuildPanel", new KeyValuePair<string, UIType>("UI/Guild/CreatGuildPanel", UIType.TYPE_POP) },
		// 帮会商店（情报页的“商店”，512）与帮会阵法（情报页的“阵法”，169）
		{ "GuildShopUI", new KeyValuePair<string, UIType>("UI/Guild/GuildShopUI", UIType.TYPE_POP) },
		{ "GuildFormationUpgradeUI", new KeyValuePair<string, UIType>("UI/Guild/GuildFormationUpgradeUI", UIType.TYPE_POP) },
		// 帮会喇叭（情报页的喇叭钮，VIP 4 起，189：GuildHornUI）
		{ "GuildRight", new KeyValuePair<string, UIType>("UI/Guild/GuildHornUI", UIType.TYPE_POP) },
		// 帮会成员的操作小面板（成员页点成员，105）：菜单层，帮会主界面留着
		{ "GuildMemberPop", new KeyValuePair<string, UIType>("UI/Guild/GuildMemberPop", UIType.TYPE_MENUPOP) },
		// 机器人入队（队伍自动匹配要机器人时，310）：提示层，组队界面留着
		{ "OpenAddRobMember", new KeyValuePair<string, UIType>("UI/Team/TeamRobotMemberUI", UIType.TYPE_TIP) },
		// 等级封印的副本进入界面（424，等级封印 UI/LevelSeal 的“前往”打开）
		{ "LevelSealCopySceneEnterPanelLogic", new KeyValuePair<string, UIType>("UI/Realm/LevelSealCopySceneEnterPanelLogic", UIType.TYPE_POP) },
		// 通天塔（右上角菜单，128）与开战倒计时（129）
		{ "TowerPanel", new KeyValuePair<string, UIType>("UI/Tower/TowerPanel", UIType.TYPE_POP) },
		{ "TowerCountDownEnterPanel", new KeyValuePair<string, UIType>("UI/Tower/TowerCountDownEnterPanel", UIType.TYPE_POP) },
		// 通山寺比武（右上角菜单“通山寺”，135）
		{ "PvPContestPanel", new KeyValuePair<string, UIType>("UI/PvP/PvPContestPanel", UIType.TYPE_POP) },
		// 离线竞技（活动大厅的“离线竞技”，845）、其购买次数（847）与结算（848，副本 57 结束时）
		{ "OfflineCompetitionMainUI", new KeyValuePair<string, UIType>("UI/PvP/OfflineCompetitionMainUI", UIType.TYPE_POP) },
		{ "OfflineCompetitionCopySceneEndPanel", new KeyValuePair<string, UIType>("UI/PvP/OfflineCompetitionCopySceneEndPanel", UIType.TYPE_POP) },
		{ "BuyOfflineCompetitionCountUI", new KeyValuePair<string, UIType>("UI/PvP/BuyOfflineCompetitionCountUI", UIType.TYPE_TIP) },
		{ "OfflineCompetitionRecordPanel", new KeyValuePair<string, UIType>("UI/PvP/OfflineCompetitionRecordPanel", UIType.TYPE_TIP) },
		{ "OfflineCompetitionRankRewardShowPanel", new KeyValuePair<string, UIType>("UI/PvP/OfflineCompetitionRankRewardShowPanel", UIType.TYPE_TIP) },
		{ "CommonEquipTipsUI", new KeyValuePair<string, UIType>("UI/Bag/CommonEquipTipsUI", UIType.TYPE_TIP) },
		{ "TattooPanel", new KeyValuePair<string, UIType>("UI/Equip/TattooPanel", UIType.TYPE_POP) },
		{ "LingGangMainPanel", new KeyValuePair<string, UIType>("UI/LingGang/LingGangMainPanel", UIType.TYPE_POP) },
		{ "StrengthenEquipPanel", new KeyValuePair<string, UIType>("UI/Equip/StrengthenEquipPanel", UIType.TYPE_POP) },
		{ "DiamondMainPanel", new KeyValuePair<string, UIType>("UI/Diamond/DiamondMainPanel", UIType.TYPE_POP) },
		{ "DiamondCompoundPanel", new KeyValuePair<string, UIType>("UI/Compound/DiamondCompoundPanel", UIType.TYPE_POP) },
		{ "JieYuanMainUI", new KeyValuePair<string, UIType>("UI/JieYuan/JieYuanMainUI", UIType.TYPE_POP) },
		{ "JieyuanLevelUI", new KeyValuePair<string, UIType>("UI/JieYuan/JieYuanLevelUpUI", UIType.TYPE_POP) },
		{ "JieyuanDecomposeUI", new KeyValuePair<string, UIType>("UI/JieYuan/JieYuanDecomposeUI", UIType.TYPE_POP) },
		{ "JieSoulStoneForm", new KeyValuePair<string, UIType>("UI/JieYuan/JieSoulStoneForm", UIType.TYPE_POP) },
		{ "JieYuanSuitUI", new KeyValuePair<string, UIType>("UI/JieYuan/JieYuanSuitUI", UIType.TYPE_POP) },
		{ "JieyuanAttrInfoUI", new KeyValuePair<string, UIType>("UI/JieYuan/JieYuanAttrSource", UIType.TYPE_POP) },
		{ "JieyuanLevelUpInfoUI", new KeyValuePair<string, UIType>("UI/JieYuan/JieYuanLevelUpSource", UIType.TYPE_POP) },
		// 器灵总览（装备界面器灵页的“总览”，210）
		{ "TipStoneEffect", new KeyValuePair<string, UIType>("UI/Equip/TipStoneEffect", UIType.TYPE_TIP) },
		// 护灵（366，装备窗口铸灵页的护灵按钮）
		{ "TipHuLing", new KeyValuePair<string, UIType>("UI/Equip/TipHuLing", UIType.TYPE_TIP) },
		{ "InlayPanel", new KeyValuePair<string, UIType>("UI/Diamond/InlayPanel", UIType.TYPE_POP) },
		// 宝石共振页的“属性”按钮打开的共振总加成（626）
		{ "DiaGongZhenAttr", new KeyValuePair<string, UIType>("UI/Diamond/DiaGongZhenAttr", UIType.TYPE_POP) },
		{ "TattooInlayPanel", new KeyValuePair<string, UIType>("UI/Diamond/InlayPanel", UIType.TYPE_POP) },
		{ "NpcDialogUI", new KeyValuePair<string, UIType>("UI/Mission/NpcDialogUI", UIType.TYPE_POP) },
		{ "MissionDialogue", new KeyValuePair<string, UIType>("UI/Mission/MissionDialogue", UIType.TYPE_POP) },
		// 任务完成的飘字（71）与章节结束（72）：章节结束时弹出层整个关着（ClosePopUIRoot），它在剧情层，关闭时再打开弹出层
		{ "MissionCompletePanel", new KeyValuePair<string, UIType>("UI/Mission/MissionCompletePanel", UIType.TYPE_MESSAGETIP) },
		{ "EndStoryUILogic", new KeyValuePair<string, UIType>("UI/Mission/EndStoryUILogic", UIType.TYPE_STORY) },
		{ "JuBaoPenUI", new KeyValuePair<string, UIType>("UI/JuBao/JuBaoPenUI", UIType.TYPE_POP) },
		// 活动寻宝（525，活动菜单 1500 与寻宝道具的“使用”）与它的宝藏预览（526，提示层）
		// 开服活动未开启页签的奖励提示（420，OpenKaiFuActivityTip）在提示层，开服活动留着
		{ "TipMessageBox", new KeyValuePair<string, UIType>("UI/TipMessageBox", UIType.TYPE_TIP) },
		// 挖宝活动（3205，活动菜单的全民挖宝）
		{ "TreasureActivity", new KeyValuePair<string, UIType>("UI/TreasureActivity/TreasureActivity", UIType.TYPE_POP) },
		// 万古奇宝（590，活动菜单的 ServerCfg.AcWGQiBaoBaseId 行）
		{ "AcWGQiBaoMainPanel", new KeyValuePair<string, UIType>("UI/WanGuQiBao/AcWGQiBaoMainPanel", UIType.TYPE_POP) },
		{ "AcTreasureHuntMainPanel", new KeyValuePair<string, UIType>("UI/AcTreasHunt/AcTreasureHuntMainPanel", UIType.TYPE_POP) },
		{ "TipAcTreasPreview", new KeyValuePair<string, UIType>("UI/AcTreasHunt/TipAcTreasPreview", UIType.TYPE_TIP) },
		{ "YuanShenMainUI", new KeyValuePair<string, UIType>("UI/YuanShen/YuanShenMainUI", UIType.TYPE_POP) },
		// 拍照模式在主界面层（它打开时 ShowNoLimitUI(false) 藏起不受层限制的界面）
		{ "FreeViewCameraPanel", new KeyValuePair<string, UIType>("UI/FreeViewCameraPanel", UIType.TYPE_BASE) },
		{ "VIPMainPanel", new KeyValuePair<string, UIType>("UI/Vip/VIPMainPanel", UIType.TYPE_POP) },
		// 首充（右上角菜单“首充”、免费首领页的“首充”，319）
		{ "FirstRechargePanel", new KeyValuePair<string, UIType>("UI/Vip/FirstRechargePanel", UIType.TYPE_POP) },
		// VIP 体验（背包里 VIP 体验卡的“使用”，460）与 VIP 续费（VIP 到期的提示，355）
		{ "VipProbationUI", new KeyValuePair<string, UIType>("UI/Vip/VipProbationUI", UIType.TYPE_POP) },
		{ "VipRenew", new KeyValuePair<string, UIType>("UI/Vip/VipRenew", UIType.TYPE_POP) },
		// SVIP 礼包（右上角菜单 56，EUIID.UI_SpVIP）
		{ "UI_SpVIP", new KeyValuePair<string, UIType>("UI/Vip/UI_SpVIP", UIType.TYPE_POP) },
		// VIP 豪礼（右上角菜单 54，834）
		{ "VIPLuxuryGifts", new KeyValuePair<string, UIType>("UI/Vip/VIPLuxuryGifts", UIType.TYPE_POP) },
		// 元宝不足的提示（3017，VIP 页开通卡时元宝不够）在提示层：VIP 界面留着
		{ "CashTip", new KeyValuePair<string, UIType>("UI/Vip/CashTip", UIType.TYPE_TIP) },
		{ "WingUI", new KeyValuePair<string, UIType>("UI/Wing/WingUI", UIType.TYPE_POP) },
		{ "ShenShouUIRoot", new KeyValuePair<string, UIType>("UI/ShenShou/ShenShouUIRoot", UIType.TYPE_POP) },
		{ "StarSoulSelectPanel", new KeyValuePair<string, UIType>("UI/StarSoul/StarSoulSelectPanel", UIType.TYPE_POP) },
		// 解锁上阵位（858）关闭时不回缓存：它开在提示层，灵谱留着
		{ "StarSoulUnlockPanel", new KeyValuePair<string, UIType>("UI/StarSoul/StarSoulUnlockPanel", UIType.TYPE_TIP) },
		// 星将的羁绊（857，选星将窗口的羁绊按钮）开在提示层，选星将窗口留着
		{ "YokeInfoPanel", new KeyValuePair<string, UIType>("UI/StarSoul/YokeInfoPanel", UIType.TYPE_TIP) },
		// 时光洞府（418，活动大厅的时光洞府）与其全部掉落（419）
		{ "ShengLingCopySceneUILogic", new KeyValuePair<string, UIType>("UI/Pet/ShengLingCopySceneUILogic", UIType.TYPE_POP) },
		{ "TipShengLingDropBox", new KeyValuePair<string, UIType>("UI/Pet/TipShengLingDropBox", UIType.TYPE_TIP) },
		// 圣灵的特殊奖励（416，坐骑界面圣灵页的说明按钮）
		{ "ShengLingItem", new KeyValuePair<string, UIType>("UI/Pet/ShengLingItem", UIType.TYPE_TIP) },
		// 坐骑界面（92）：宿主 PetUILogic，名字是 UIInfo 的 PetTrainUILogic
		{ "PetTrainUILogic", new KeyValuePair<string, UIType>("UI/Pet/PetUI", UIType.TYPE_POP) },
		// 死亡复活界面在死亡层：主界面层关着时它还在
		{ "RelifeUILogic", new KeyValuePair<string, UIType>("UI/Combat/RelifeUILogic", UIType.TYPE_DEATH) },
		// PK 模式选择是主界面上的弹出菜单：不顶掉开着的弹出界面
		{ "PkModeChangeUI", new KeyValuePair<string, UIType>("UI/Combat/PkModeChangeUI", UIType.TYPE_MENUPOP) },
		// 他人信息小面板（目标头像、聊天里的名字打开）：菜单层，不顶掉开着的弹出界面
		{ "PlayerInfoDlog", new KeyValuePair<string, UIType>("UI/Role/PlayerInfoDlog", UIType.TYPE_MENUPOP) },
		// 聊天里成就链接打开的成就分享（3）：菜单层，不顶掉开着的弹出界面
		{ "AchievementShare", new KeyValuePair<string, UIType>("UI/Role/AchievementShare", UIType.TYPE_MENUPOP) },
		// 查看他人信息（68，他人信息小面板的 DetailBtn 打开）
		{ "OtherPlayerPropertyUILogic", new KeyValuePair<string, UIType>("UI/Role/OtherPlayerPropertyUILogic", UIType.TYPE_POP) },
		// 传承（3407，任务追踪的传承按钮打开）
		{ "StockCharacteristics", new KeyValuePair<string, UIType>("UI/TheInherit/TheInheritUI", UIType.TYPE_POP) },
		// 纪灵（菜单"纪灵"，612）与灵树的境界界面（613）
		{ "DestinyUI", new KeyValuePair<string, UIType>("UI/Destiny/DestinyUI", UIType.TYPE_POP) },
		{ "JiLingUILogic", new KeyValuePair<string, UIType>("UI/JiLing/JiLingUILogic", UIType.TYPE_POP) },
		{ "JiLingJingJieUI", new KeyValuePair<string, UIType>("UI/JiLing/JiLingJingJieUI", UIType.TYPE_POP) },
		{ "JiLingQiLingUILogic", new KeyValuePair<string, UIType>("UI/JiLing/JiLingQiLingUILogic", UIType.TYPE_POP) },
		{ "JiLingTianMingUILogic", new KeyValuePair<string, UIType>("UI/JiLing/JiLingTianMingUILogic", UIType.TYPE_POP) },
		{ "JiLingWuHunUILogic", new KeyValuePair<string, UIType>("UI/JiLing/JiLingWuHunUILogic", UIType.TYPE_POP) },
		{ "JLQiLingDecomposeLogic", new KeyValuePair<string, UIType>("UI/JiLing/JLQiLingDecomposeLogic", UIType.TYPE_POP) },
		{ "JLTianMingDecomposeLogic", new KeyValuePair<string, UIType>("UI/JiLing/JLTianMingDecomposeLogic", UIType.TYPE_POP) },
		// 器灵界面 AttrBtn 打开的器灵属性总览（621）在提示层：器灵界面留着
		{ "JiLingAttrUI", new KeyValuePair<string, UIType>("UI/JiLing/JiLingAttrUI", UIType.TYPE_TIP) },
		// 神王战令（右上角菜单，631）
		{ "ShenWangZhanLingLogic", new KeyValuePair<string, UIType>("UI/ShenWang/ShenWangZhanLingLogic", UIType.TYPE_POP) },
		{ "ShenWangDianMainUI", new KeyValuePair<string, UIType>("UI/ShenWang/ShenWangDianMainUI", UIType.TYPE_POP) },
		// 时装界面在主界面层（它的摄影页 FreeViewCameraLogic 打开时 ShowNoLimitUI(false) 藏起不受层限制的界面）
		{ "FittingMainLogic", new KeyValuePair<string, UIType>("UI/Fitting/FittingMainLogic", UIType.TYPE_BASE) },
		// 好友界面（158，技能栏的好友按钮）
		{ "FriendNewUI", new KeyValuePair<string, UIType>("UI/Friend/FriendNewUI", UIType.TYPE_POP) },
		// 膜拜城主（298，膜拜面板的“查看”）与城主弹幕（300，膜拜面板的弹幕按钮；在主界面层，不把 298 顶进缓存）
		{ "KingMoBaiUILogic", new KeyValuePair<string, UIType>("UI/KingMoBai/KingMoBaiUILogic", UIType.TYPE_POP) },
		{ "DanMuUILogic", new KeyValuePair<string, UIType>("UI/KingMoBai/DanMuUILogic", UIType.TYPE_BASE) },
		// 世界首领（活动大厅“世界首领”，231）
		{ "WorldBoss", new KeyValuePair<string, UIType>("UI/WorldBoss/WorldBoss", UIType.TYPE_POP) },
		// 副本进入界面（活动大厅副本的“副本”按钮，314）
		{ "CopySceneEnterControlLogic", new KeyValuePair<string, UIType>("UI/Dungeon/CopySceneEnterControlLogic", UIType.TYPE_POP) },
		// 扫荡确认（副本进入界面的“扫荡”，225）与扫荡结果（GC_MopUpCopyScene_Ret，MopUpUI）
		{ "TipMopUpLogic", new KeyValuePair<string, UIType>("UI/Dungeon/TipMopUpLogic", UIType.TYPE_TIP) },
		{ "MopUpUI", new KeyValuePair<string, UIType>("UI/Dungeon/MopUpUI", UIType.TYPE_POP) },
		// 聚魂副本的扫荡（副本进入界面聚魂页的扫荡，326）
		{ "TipSaoDangByJh", new KeyValuePair<string, UIType>("UI/Dungeon/TipSaoDangByJh", UIType.TYPE_TIP) },
		// 副本次数的购买（次数用完时副本进入界面的扫荡、进入，228；开在它上面）
		{ "TipButCopySceneCountLogic", new KeyValuePair<string, UIType>("UI/Dungeon/TipButCopySceneCountLogic", UIType.TYPE_TIP) },
		// 幻镜试炼的鼓舞、药剂、修魂（副本 702 里主界面副本按钮的 ExpEncourageBtn ...，UIInfo.ExpCSOpUI = ExpCSUI）
		{ "ExpCSOpUI", new KeyValuePair<string, UIType>("UI/Dungeon/ExpCSUI", UIType.TYPE_POP) },
		// 泰古遗宝（右上角活动菜单的 1100，507）
		{ "TaiGuYiBaoUILogic", new KeyValuePair<string, UIType>("UI/TaiGuYiBao/TaiGuYiBaoUILogic", UIType.TYPE_POP) },
		// 势力战地图（帮会战场里小地图的 MapBtn，306）
		{ "ShiLiZhanMapPanel", new KeyValuePair<string, UIType>("UI/GuildBattle/ShiLiZhanMapPanel", UIType.TYPE_POP) },
		// 试炼首领（永恒宝库目标“试炼首领”的前往，248）与其一个副本（252，开在它上面：它的关闭重开试炼首领的滚动）
		{ "BossCopyScene", new KeyValuePair<string, UIType>("UI/Dungeon/BossCopyScene", UIType.TYPE_POP) },
		{ "BossCopySceneInfo", new KeyValuePair<string, UIType>("UI/Dungeon/BossCopySceneInfo", UIType.TYPE_TIP) },
		// 公会首领（帮会情报页的 BossBtn 的回复，3065）
		{ "GuildBossUI", new KeyValuePair<string, UIType>("UI/Guild/GuildBossUI", UIType.TYPE_POP) },
		// 属性不足的提示（神器详情的“前往副本”，249）
		{ "TipEnterCopySceneUILogic", new KeyValuePair<string, UIType>("UI/Artifact/TipEnterCopySceneUILogic", UIType.TYPE_TIP) },
		// 魔夺洞府（限时活动提示 80 的“前往”，301）
		{ "MoDuoDSLogic", new KeyValuePair<string, UIType>("UI/Dungeon/MoDuoDSLogic", UIType.TYPE_POP) },
		// 聚灵塔（限时活动提示的“前往”，367）与其一层的挑战提示（518）
		{ "JuLingCopySceneEnterPanel", new KeyValuePair<string, UIType>("UI/JuLing/JuLingCopySceneEnterPanel", UIType.TYPE_POP) },
		{ "TipJulingEnter", new KeyValuePair<string, UIType>("UI/JuLing/TipJulingEnter", UIType.TYPE_TIP) },
		// 天梯（活动大厅“天梯”，347）
		{ "LadderUIControl", new KeyValuePair<string, UIType>("UI/Ladder/LadderUIControl", UIType.TYPE_POP) },
		// 天梯一局的小结算（GC_Ladder_Round_Result，357）
		{ "LadderSmallResUI", new KeyValuePair<string, UIType>("UI/Ladder/LadderSmallResUI", UIType.TYPE_TIP) },
		// 段位任务（天梯匹配页的 MissionBtn，EUIType.LadderMissionUI 3336：TipLadderMission；开在天梯上面）
		{ "LadderMissionUI", new KeyValuePair<string, UIType>("UI/Ladder/TipLadderMission", UIType.TYPE_TIP) },
		// 跨服（右上角菜单"跨服"，385）
		{ "WorldServerUI", new KeyValuePair<string, UIType>("UI/WorldServer/WorldServerUI", UIType.TYPE_POP) },
		// 神域（右上角菜单"神域"，628）
		{ "ShenYuUILogic", new KeyValuePair<string, UIType>("UI/ShenYu/ShenYuUILogic", UIType.TYPE_POP) },
		// 神域排行（629，神域页的“排行”）
		{ "ShenYuRank", new KeyValuePair<string, UIType>("UI/ShenYu/ShenYuRank", UIType.TYPE_POP) },
		// 境界（主界面菜单"境界"，46）
		{ "RealmRootUI", new KeyValuePair<string, UIType>("UI/Realm/RealmRootUI", UIType.TYPE_POP) },
		// 小鸡快跑（右上角活动菜单，3029）与其每日任务（530）
		{ "ChickenLittleUI", new KeyValuePair<string, UIType>("UI/ChickenLittle/ChickenLittleUI", UIType.TYPE_POP) },
		{ "ChongJiFanliUI", new KeyValuePair<string, UIType>("UI/ChongJi/ChongJiMainPanel", UIType.TYPE_POP) },
		{ "ChickenLittleDailyMission", new KeyValuePair<string, UIType>("UI/ChickenLittle/ChickenLittleDailyMission", UIType.TYPE_POP) },
		// 小鸡快跑的神秘礼包（87，面板关闭时用 ChickenLittleMysteriousGiftPanel，同一个界面）
		{ "ChickenLittleMysteriousGift", new KeyValuePair<string, UIType>("UI/ChickenLittle/ChickenLittleMysteriousGift", UIType.TYPE_POP) },
		// 小鸡快跑的玩法（3026，面板关闭时用 ChickenLittleHowToPlayPanel，同一个界面）
		{ "ChickenLittleHelpTips", new KeyValuePair<string, UIType>("UI/ChickenLittle/ChickenLittleHelpTips", UIType.TYPE_POP) },
		// 小鸡快跑的等待房间：场景 1350 未开局时 Obj_MainPlayer.OnShowMainUI 打开的 EUIID.UI_NpcTalk，开局时关掉
		{ "UI_NpcTalk", new KeyValuePair<string, UIType>("UI/ChickenLittle/ChickenLittleWaitRoom", UIType.TYPE_POP) },
		{ "ChickenLittleEndRankPanel", new KeyValuePair<string, UIType>("UI/ChickenLittle/ChickenLittleEndRankPanel", UIType.TYPE_POP) },
		// 主角每次进场景都打开的空面板（EUIID.UI_ShootManager）在主界面层：不把场景里刚打开的弹出界面（如等待房间）压进缓存
		{ "UI_ShootManager", new KeyValuePair<string, UIType>("UI/UI_ShootManager", UIType.TYPE_BASE) },
		{ "StarSoulMainUI", new KeyValuePair<string, UIType>("UI/StarSoul/StarSoulMainUI", UIType.TYPE_POP) },
		// 特质分解（星魂界面特质页的“分解”，431：TeZhiFenJieUILogic）
		{ "FenJieCompare", new KeyValuePair<string, UIType>("UI/StarSoul/TeZhiFenJieUILogic", UIType.TYPE_POP) },
		// 特质背包（432，关时用 EUIID.UI_XingHunTeZhi）与特质对比提示（437）
		{ "UI_XingHunTeZhi", new KeyValuePair<string, UIType>("UI/StarSoul/TeZhiBagUILogiccs", UIType.TYPE_POP) },
		{ "TipTeZhiEquipCompare", new KeyValuePair<string, UIType>("UI/StarSoul/TipTeZhiEquipCompare", UIType.TYPE_TIP) },
		// 特质提示（3199，特质位或背包里点特质）与特质强化（430，提示的“强化”）
		{ "TipTeZhiItem", new KeyValuePair<string, UIType>("UI/StarSoul/TipTeZhiItem", UIType.TYPE_TIP) },
		{ "TeZhiQiangHuaUI", new KeyValuePair<string, UIType>("UI/StarSoul/TeZhiQiangHuaUI", UIType.TYPE_POP) },
		// 星魂每日占卜（433，培养页的占卜按钮）
		{ "StarSoulRoll", new KeyValuePair<string, UIType>("UI/StarSoul/StarSoulRoll", UIType.TYPE_POP) },
		// 专精物品分解（509，专精页的分解）
		{ "ZhuanJingFenJieBag", new KeyValuePair<string, UIType>("UI/StarSoul/ZhuanJingFenJieBag", UIType.TYPE_POP) },
		// 专精洗点确认（440，专精页的洗点：身上有洗点石时；弹出层：洗点石的“使用”随后关掉提示层）
		{ "TipResetZhuanJing", new KeyValuePair<string, UIType>("UI/StarSoul/TipResetZhuanJing", UIType.TYPE_POP) },
		// 特质技能提示（435，特质页的技能格）
		{ "TipTeZhiSkillItem", new KeyValuePair<string, UIType>("UI/StarSoul/TipTeZhiSkillItem", UIType.TYPE_TIP) },
		// 卡牌排行（右上活动菜单的卡牌排行活动，516：CardRankUI）
		{ "CardRankUI", new KeyValuePair<string, UIType>("UI/Card/CardRankUI", UIType.TYPE_POP) },
		// 卡牌寻宝（右上活动菜单的卡牌寻宝活动，3015：CardTreasureHuntPanel）
		{ "CardTreasureHunt", new KeyValuePair<string, UIType>("UI/Card/CardTreasureHunt", UIType.TYPE_POP) },
		// 灵谱（菜单"灵谱"ShowUI(86)：StarSoulUILogic；UIInfo 以 86 的另一个标题使用者 CardTreasureHuntPanel 命名）
		{ "CardTreasureHuntPanel", new KeyValuePair<string, UIType>("UI/StarSoul/StarSoulUILogic", UIType.TYPE_POP) },
		// 卡牌收集（菜单"卡牌"，45）与卡牌培养（星绘卷里点卡牌，487）
		{ "CardGamePanel", new KeyValuePair<string, UIType>("UI/Card/CardGamePanel", UIType.TYPE_POP) },
		{ "CardTrainPanel", new KeyValuePair<string, UIType>("UI/Card/CardTrainPanel", UIType.TYPE_POP) },
		// 仙玉之弈的分解（617，图鉴页的分解按钮）
		{ "CardExpandDecomposeUI", new KeyValuePair<string, UIType>("UI/Card/CardExpandDecomposeUI", UIType.TYPE_POP) },
		{ "CombatPetUI", new KeyValuePair<string, UIType>("UI/WarPet/CombatPetUI", UIType.TYPE_POP) },
		// 战宠分解（593，战宠窗口升级页的分解按钮）
		{ "WarPetDecomposeUI", new KeyValuePair<string, UIType>("UI/WarPet/WarPetDecomposeUI", UIType.TYPE_POP) },
		{ "CombatPetCopySceneEnter", new KeyValuePair<string, UIType>("UI/WarPet/CombatPetCopySceneEnter", UIType.TYPE_POP) },
		// 战宠装备的强化（602，装备页的强化按钮）与分解（601，装备页的分解按钮）
		{ "CombatPetEquipPanel", new KeyValuePair<string, UIType>("UI/WarPet/CombatPetEquipPanel", UIType.TYPE_POP) },
		{ "CombatPetEquipDecomposeUI", new KeyValuePair<string, UIType>("UI/WarPet/CombatPetEquipDecomposeUI", UIType.TYPE_POP) },
		{ "BloodCultureLogic", new KeyValuePair<string, UIType>("UI/Blood/BloodCultureLogic", UIType.TYPE_POP) },
		// 血脉觉醒的展示（257，主角血脉觉醒时 Obj_MainPlayer.OnBloodAwaken 打开）
		{ "BloodShowUI", new KeyValuePair<string, UIType>("UI/Blood/BloodShowUI", UIType.TYPE_POP) },
		// 血脉指引（BZYTipsUI，服务器的 GC_ShowBloodTips 打开，指向技能栏的血脉按钮）
		{ "BZYTipsUI", new KeyValuePair<string, UIType>("UI/Blood/BZYTipsUI", UIType.TYPE_TIP) },
		{ "LongHunUILogic", new KeyValuePair<string, UIType>("UI/LongHun/LongHunUILogic", UIType.TYPE_POP) },
		{ "GuiZeLingYuUI", new KeyValuePair<string, UIType>("UI/MaiDian/GuiZeLingYuUI", UIType.TYPE_POP) },
		// 魂力（604，菜单 SoulPower）与魂力分解（3380，魂力的分解按钮）
		{ "SoulPowerPanel", new KeyValuePair<string, UIType>("UI/SoulPower/SoulPowerPanel", UIType.TYPE_POP) },
		{ "SoulPowerDecomposeUI", new KeyValuePair<string, UIType>("UI/SoulPower/SoulPowerDecomposeUI", UIType.TYPE_POP) },
		// 埋点星魂（809，菜单 MaiDianStarSoul）与它的栏位解封提示（810）、出战提示（811）
		{ "MaiDianStarSoul", new KeyValuePair<string, UIType>("UI/MaiDian/MaiDianStarSoul", UIType.TYPE_POP) },
		{ "MaiDianStarSoulComponentTip", new KeyValuePair<string, UIType>("UI/MaiDian/MaiDianStarSoulComponentTip", UIType.TYPE_TIP) },
		{ "MaiDianStarSoulChuZhanTip", new KeyValuePair<string, UIType>("UI/MaiDian/MaiDianStarSoulChuZhanTip", UIType.TYPE_TIP) },
		// 组队界面（125：任务栏的队伍页、创建队伍、加入队伍）
		{ "TeamRootUI", new KeyValuePair<string, UIType>("UI/Team/TeamRootUI", UIType.TYPE_POP) },
		// 帮会主界面（100：菜单的帮会项在帮会里时、建帮之后）
		{ "GuildMain", new KeyValuePair<string, UIType>("UI/Guild/GuildMain", UIType.TYPE_POP) },
		// 新手引导在剧情层：盖在弹出界面之上，不顶掉它们
		{ "GuideUI", new KeyValuePair<string, UIType>("UI/GuideUI", UIType.TYPE_STORY) },
		// 新功能开启：CloseAllTipUI(182) 不关它自己，是提示层
		{ "OpenFunctionUILogic", new KeyValuePair<string, UIType>("UI/OpenFunctionUILogic", UIType.TYPE_TIP) },
		// 神器（右下角菜单"神器"，230）
		{ "ArtifactUI", new KeyValuePair<string, UIType>("UI/Artifact/ArtifactUI", UIType.TYPE_POP) },
		// 获得新神器 / 命盘（3057，载入完时打开；关闭时用 FateBreakGetNew，同一个界面）
		{ "GetNewArtifact", new KeyValuePair<string, UIType>("UI/Artifact/GetNewArtifact", UIType.TYPE_POP) },
		// 荣耀觉醒（右下角菜单"荣耀觉醒"，842）
		{ "RongYaoAwakeUILogic", new KeyValuePair<string, UIType>("UI/RongYao/RongYaoAwakeUILogic", UIType.TYPE_POP) },
		// 活跃形象（活动大厅右下"活跃形象"，346）
		{ "ActivityAvatarUI", new KeyValuePair<string, UIType>("UI/Fitting/ActivityAvatarUI", UIType.TYPE_POP) },
		// 获得新形象（335：新星将、新翅膀……）
		{ "GetNewModelUILogic", new KeyValuePair<string, UIType>("UI/Fitting/GetNewModelUILogic", UIType.TYPE_POP) },
		// 兽皇玺技能提示（神兽界面兽皇玺页点技能，624）
		{ "ShouHuangXiSkillTip", new KeyValuePair<string, UIType>("UI/ShenShou/ShouHuangXiSkillTip", UIType.TYPE_TIP) },
		// 答题（服务器的 GC_ShowPuzzleNext 打开）
		{ "PuzzlePanel", new KeyValuePair<string, UIType>("UI/Quiz/PuzzlePanel", UIType.TYPE_POP) },
		// 智力比拼（490，活动大厅限时活动“智力比拼”的 UIID）
		{ "ZhiLiBiPinUILogic", new KeyValuePair<string, UIType>("UI/Quiz/ZhiLiBiPinUILogic", UIType.TYPE_POP) },
		{ "ZhanJiaCSUILogic", new KeyValuePair<string, UIType>("UI/ZhanJia/ZhanJiaCSUILogic", UIType.TYPE_POP) },
		{ "PicturePuzzleUI", new KeyValuePair<string, UIType>("UI/Quiz/PicturePuzzleUI", UIType.TYPE_POP) },
		{ "FlyCutterUI", new KeyValuePair<string, UIType>("UI/Quiz/FlyCutterUI", UIType.TYPE_POP) },
		// 结婚界面（右下角菜单"结婚"，519；逻辑 MarryUIRoot）
		{ "MarryInfoUILogic", new KeyValuePair<string, UIType>("UI/Marry/MarryUIRoot", UIType.TYPE_POP) },
		// 求婚确认（GC_RequestMarry_Ask -> MarryManager.RequestMarryConfirm，276；逻辑 WoMenJieHunBa）
		{ "MarryConfirmPanel", new KeyValuePair<string, UIType>("UI/Marry/MarryConfirmPanel", UIType.TYPE_POP) },
		// 婚礼舞女（GC_CreateMarryWuNv_Ret 成功时打开，486；逻辑 WuNvUI）
		{ "WuNvUI", new KeyValuePair<string, UIType>("UI/Marry/WuNvUI", UIType.TYPE_POP) },
		// 邀请宾客（GC_OpenYaoQingBinKePanel_Ret 打开，394；逻辑 MarryYaoQingPanel）
		{ "MarryYaoQingPanel", new KeyValuePair<string, UIType>("UI/Marry/MarryYaoQingPanel", UIType.TYPE_POP) },
		// 预约婚礼（结婚流程的"预约"打开，392；逻辑 MarryYuYuePanel）与预约成功（GC_OrderWedding_Ret，24；逻辑 YuYueChengGong）
		{ "MarryYuYuePanel", new KeyValuePair<string, UIType>("UI/Marry/MarryYuYuePanel", UIType.TYPE_POP) },
		{ "ActivityYuYueSuccessPanel", new KeyValuePair<string, UIType>("UI/Marry/YuYueChengGong", UIType.TYPE_POP) },
		// 新婚大吉（结婚流程的"婚宴"，396；逻辑 XinHunDaJi）
		{ "XinHunDaJi", new KeyValuePair<string, UIType>("UI/Marry/XinHunDaJi", UIType.TYPE_POP) },
		// 结婚界面信息页的“结婚流程”（405）、“纪念日”（406）与“称号”（520）
		{ "JieHunLiuCheng", new KeyValuePair<string, UIType>("UI/Marry/JieHunLiuCheng", UIType.TYPE_POP) },
		{ "MarryJiNianRi", new KeyValuePair<string, UIType>("UI/Marry/MarryJiNianRi", UIType.TYPE_POP) },
		// 黑卡（右上活动菜单 4100，56）
		{ "BlackCardUI", new KeyValuePair<string, UIType>("UI/BlackCard/BlackCardUI", UIType.TYPE_POP) },
		// 完美情人（右上活动菜单 1400，524）
		{ "MarryLoverActivityPanel", new KeyValuePair<string, UIType>("UI/Marry/MarryLoverActivityPanel", UIType.TYPE_POP) },
		{ "MarryTitlePanel", new KeyValuePair<string, UIType>("UI/Marry/MarryTitlePanel", UIType.TYPE_POP) },
		// 宾客管理（婚礼场景里主界面婚礼面板的“宾客”，404）
		{ "BinKeGuanLi", new KeyValuePair<string, UIType>("UI/Marry/BinKeGuanLi", UIType.TYPE_POP) },
		// 缔结姻缘（GC_MarrySuccess 婚礼开启时，391）、解除关系（红娘的第三个钮，395）、婚礼答题（GC_ChooseListQingYuan，110）
		{ "DiJieYinYuan", new KeyValuePair<string, UIType>("UI/Marry/DiJieYinYuan", UIType.TYPE_POP) },
		{ "JieChuGuanXi", new KeyValuePair<string, UIType>("UI/Marry/JieChuGuanXi", UIType.TYPE_POP) },
		{ "CoupleTestIconPanel", new KeyValuePair<string, UIType>("UI/Marry/CoupleTestIconPanel", UIType.TYPE_POP) },
		// 红娘（397，服务器的 GC_ShowQuestionUI 打开）、其"配对好友"的结婚流程（388）与流程的"提亲"（389）
		{ "HongNiangPanel", new KeyValuePair<string, UIType>("UI/Marry/HongNiangPanel", UIType.TYPE_POP) },
		{ "MarryMainUI", new KeyValuePair<string, UIType>("UI/Marry/MarryMainUI", UIType.TYPE_POP) },
		{ "AskMarryPanel", new KeyValuePair<string, UIType>("UI/Marry/AskMarryPanel", UIType.TYPE_POP) },
		// 赠花（背包里鲜花的物品提示"赠送"、GC_SendFlower_Ret / GC_GetFlower_Ret，399；逻辑 FlowerMainUI）
		{ "FlowerMainUI", new KeyValuePair<string, UIType>("UI/Friend/FlowerMainUI", UIType.TYPE_POP) },
		// 加／删好友的确认（FriendManager.PreAddOrDelFriend，125 级起，96；逻辑 AddOrDelPanelLogic）
		{ "AddOrDelPanelLogic", new KeyValuePair<string, UIType>("UI/Friend/AddOrDelPanel", UIType.TYPE_POP) },
		// 本源（右下角菜单"本源"，370）、本源提示（368）、本源强化（371）
		{ "BenYuanMainUI", new KeyValuePair<string, UIType>("UI/BenYuan/BenYuanMainUI", UIType.TYPE_POP) },
		{ "TipBenYuanEquip", new KeyValuePair<string, UIType>("UI/BenYuan/TipBenYuanEquip", UIType.TYPE_TIP) },
		{ "BenYuanQiangHuaPanel", new KeyValuePair<string, UIType>("UI/BenYuan/BenYuanQiangHuaPanel", UIType.TYPE_POP) },
		{ "BenYuanStepUpUI", new KeyValuePair<string, UIType>("UI/BenYuan/BenYuanStepUpUI", UIType.TYPE_POP) },
		{ "BenYuanSellUI", new KeyValuePair<string, UIType>("UI/BenYuan/BenYuanSellUI", UIType.TYPE_POP) },
		{ "ShenZhuangEquipDecomposeLogic", new KeyValuePair<string, UIType>("UI/Equip/ShenZhuangEquipDecomposeLogic", UIType.TYPE_POP) },
		// 古神（右下角菜单"古神"，654）
		{ "GuShenUI", new KeyValuePair<string, UIType>("UI/GuShen/GuShenUI", UIType.TYPE_POP) },
		{ "GuShenLevelUpTip", new KeyValuePair<string, UIType>("UI/GuShen/GuShenLevelUpTip", UIType.TYPE_POP) },
		{ "GuShenDecomposeTip", new KeyValuePair<string, UIType>("UI/GuShen/GuShenDecomposeTip", UIType.TYPE_POP) },
		{ "GuShenZhuZhanTip", new KeyValuePair<string, UIType>("UI/GuShen/GuShenZhuZhanTip", UIType.TYPE_POP) },
		{ "GuShenDiamondBagPanel", new KeyValuePair<string, UIType>("UI/GuShen/GuShenDiamondBagTip", UIType.TYPE_POP) },
		{ "GuShenSuitInfoPanel", new KeyValuePair<string, UIType>("UI/GuShen/GuShenDiamondSuitTip", UIType.TYPE_POP) },
		{ "TipGuShenDiamondEquip", new KeyValuePair<string, UIType>("UI/GuShen/TipGuShenDiamondEquip", UIType.TYPE_TIP) },
		{ "TipGuShenEquip", new KeyValuePair<string, UIType>("UI/GuShen/TipGuShenEquip", UIType.TYPE_TIP) },
		{ "GuShenTipsCompare", new KeyValuePair<string, UIType>("UI/GuShen/TipGuShenEquipCompare", UIType.TYPE_TIP) },
		// 宝箱 / VIP 每日礼包所得（背包满时服务器打开，265）
		{ "baoxiang", new KeyValuePair<string, UIType>("UI/Bag/baoxiang", UIType.TYPE_POP) },
		// 神王战甲（自动装备提示的"查看"，586）
		{ "ShenWangZhanJiaUILogic", new KeyValuePair<string, UIType>("UI/ZhanJia/ShenWangZhanJiaUILogic", UIType.TYPE_POP) },
		// 战甲画卷的购买等级（画卷页的"购买等级"，600，在战甲试炼之上）
		{ "BuyPaintLevelPanel", new KeyValuePair<string, UIType>("UI/ZhanJia/BuyPaintLevelPanel", UIType.TYPE_TIP) },
		// 战甲画卷的解锁（画卷页的"解锁"/"购买"，597，在战甲试炼之上）
		{ "BuyPaintPanel", new KeyValuePair<string, UIType>("UI/ZhanJia/BuyPaintPanel", UIType.TYPE_TIP) },
		// 画卷奖励的展示（画卷页领奖的回复，599）
		{ "PaintShowPanel", new KeyValuePair<string, UIType>("UI/ZhanJia/PaintShowPanel", UIType.TYPE_TIP) },
		// 战甲试炼副本里的惊喜商店（594，ChooseYiBaoUI）与下一关提示（596，TaozhuangReplacingUI）
		{ "ZhanJiaCSShop", new KeyValuePair<string, UIType>("UI/ZhanJia/ZhanJiaCSShop", UIType.TYPE_TIP) },
		{ "ZhanJiaCSNextTip", new KeyValuePair<string, UIType>("UI/ZhanJia/ZhanJiaCSNextTip", UIType.TYPE_TIP) },
		// 流光商店（战甲试炼页的 LSShopBtn，595；开在试炼上面）
		{ "ZhanJiaItemShop", new KeyValuePair<string, UIType>("UI/ZhanJia/ZhanJiaItemShop", UIType.TYPE_TIP) },
		// 战甲画卷的奖励预览（画卷页的"预览"，在战甲试炼之上）
		{ "ZhanJiaPaintingRewardPreview", new KeyValuePair<string, UIType>("UI/ZhanJia/PaintRewardPreview", UIType.TYPE_TIP) },
		// 星域（右上角菜单"星域"，863）与星的信息（633）
		{ "MoYuUILogic", new KeyValuePair<string, UIType>("UI/XingYu/MoYuUILogic", UIType.TYPE_POP) },
		{ "XingYuTuStarInfoPanel", new KeyValuePair<string, UIType>("UI/XingYu/XingYuTuStarInfoPanel", UIType.TYPE_POP) },
		// 星域任务（竞速页的"任务"，634）
		{ "RacingTaskLogic", new KeyValuePair<string, UIType>("UI/XingYu/RacingTaskLogic", UIType.TYPE_POP) },
		{ "RacingRankLogic", new KeyValuePair<string, UIType>("UI/XingYu/RacingRankLogic", UIType.TYPE_POP) },
		// 星域积分奖励（竞速页的"积分奖励"，636）
		{ "RacingPointAwardLogic", new KeyValuePair<string, UIType>("UI/XingYu/RacingPointAwardLogic", UIType.TYPE_POP) },
		// 星域扫荡后的翻牌（星的信息"扫荡"的回包 GC_XingYuReward_Ret RewardType 4，3343）：提示层，翻完后收起所有提示
		{ "UI_XingYu_CopySceneFanPai", new KeyValuePair<string, UIType>("UI/XingYu/XingYuMopUpUILogic", UIType.TYPE_TIP) },
		// 灵罡分解（定力页的分解按钮，498）
		{ "LingGangFenJieUI", new KeyValuePair<string, UIType>("UI/LingGang/LingGangFenJieUI", UIType.TYPE_TIP) },
		// 拍卖行（107：物品提示的“拍卖”）与其上架提示（260）、购买提示（33）
		{ "AuctionUI", new KeyValuePair<string, UIType>("UI/Auction/AuctionUI", UIType.TYPE_POP) },
		{ "NewAuctionItemTip", new KeyValuePair<string, UIType>("UI/Auction/NewAuctionItemTip", UIType.TYPE_TIP) },
		{ "AuctionBuyTip", new KeyValuePair<string, UIType>("UI/Auction/AuctionBuyTip", UIType.TYPE_TIP) },
		// 成交记录（124：出售页的"成交记录"，回包 GC_AuctionDealRecord_Ret 打开）
		{ "RealRecordPanelLogic", new KeyValuePair<string, UIType>("UI/Auction/RealRecordPanelLogic", UIType.TYPE_POP) },
		// 上架的二级密码（383：上架提示的"设置密码"）
		{ "TipAuctionPassword", new KeyValuePair<string, UIType>("UI/Auction/TipAuctionPassword", UIType.TYPE_TIP) },
		// 节日活动（活动菜单“节日商店”、粽子的“使用”，340）
		{ "XianYuMainPanel", new KeyValuePair<string, UIType>("UI/Festival/XianYuMainPanel", UIType.TYPE_POP) },
		// 烟花等运营活动（NewXianYuMainPanel，495）与烟花的购买（342）
		{ "XYMainPanel", new KeyValuePair<string, UIType>("UI/Festival/XYMainPanel", UIType.TYPE_POP) },
		{ "BuyFireWorksTips", new KeyValuePair<string, UIType>("UI/Festival/BuyFireWorksTips", UIType.TYPE_TIP) },
		// 天赐洪福红包：活动菜单打开的活动界面（6），聊天框红包按钮打开的红包（3192，TipAcRedBag）
		{ "AcRedBagPanel", new KeyValuePair<string, UIType>("UI/AcRedBag/AcRedBagPanel", UIType.TYPE_POP) },
		{ "SMDTianCiHongFuPanel", new KeyValuePair<string, UIType>("UI/AcRedBag/TipAcRedBag", UIType.TYPE_TIP) },
		// 天道圣源（本源界面的"获取"，374）
		{ "TianDaoShengYuanPanel", new KeyValuePair<string, UIType>("UI/TianDao/TianDaoShengYuanPanel", UIType.TYPE_POP) },
		{ "TianDaoShengYuanRank", new KeyValuePair<string, UIType>("UI/TianDao/TianDaoShengYuanRank", UIType.TYPE_POP) },
		// 赤绝峡谷（限时活动提示的"前往"，439）
		{ "ChiJiMainUI", new KeyValuePair<string, UIType>("UI/ChiJi/ChiJiMainUI", UIType.TYPE_POP) },
		// 赤绝峡谷的结算（442，场内界面 KuaFuChiJiMainUI 打开）
		{ "ChiJiEndUI", new KeyValuePair<string, UIType>("UI/ChiJi/ChiJiEndUI", UIType.TYPE_POP) },
		// 赤绝峡谷的场内排行（450，场内界面 KuaFuChiJiMainUI 的排名按钮打开）
		{ "ChiJiRankUI", new KeyValuePair<string, UIType>("UI/ChiJi/ChiJiRankUI", UIType.TYPE_POP) },
		// 神纹（右下角菜单"神纹"，256）
		{ "RuneControlUILogic", new KeyValuePair<string, UIType>("UI/Rune/RuneControlUILogic", UIType.TYPE_POP) },
		// 守护续费（258）：物品提示的"续费"先打开它再关掉所有弹出界面，它在菜单弹出层
		{ "ShouHuRenew", new KeyValuePair<string, UIType>("UI/ShouHu/ShouHuRenew", UIType.TYPE_MENUPOP) },
		// 神王装备的操作提示（装备页的解锁栏位，639）
		{ "ShenWangEquipOptTips", new KeyValuePair<string, UIType>("UI/ShenWang/ShenWangEquipOptTips", UIType.TYPE_TIP) },
		// 神王殿总览的“加成”（630）在提示层：神王殿留着
		{ "ShenWangDianAttrSource", new KeyValuePair<string, UIType>("UI/ShenWang/ShenWangDianAttrSource", UIType.TYPE_TIP) },
	};

	// 子面板编号 -> (名字, 路径)：PopUIControl 按 SubPanelBaseId + 页签号加载的页签与界面编号各是一套
	// （技能界面 SkillTabCtrlLogic 的页签 300 + n 与 MoDuoDSLogic 的界面 301 ……），LoadUISubPanel 先查这里
	static readonly Dictionary<int, KeyValuePair<string, string>> s_SubPanels = new Dictionary<int, KeyValuePair<string, string>>
	{
		{ 301, new KeyValuePair<string, string>("AutoSkillPanel", "UI/Skill/AutoSkillPanel") },
		// the common item cells CommonItemManager.Init loads as items 478 (Square_Big) and 479 (Square_Small)
		{ 478, new KeyValuePair<string, string>("SquareItemBig", "SquareItemBig") },
		{ 479, new KeyValuePair<string, string>("SquareItemSmall", "SquareItemSmall") },
		// 神王殿总览与详情的战力数字（对象池里没有 Combat 时加载子面板 614；界面 614 是纪灵的器灵窗口）
		{ 614, new KeyValuePair<string, string>("Combat", "UI/Role/Combat") },
		// 天命界面的命盘页签（1000 + 1）
		{ 1001, new KeyValuePair<string, string>("DestinyUI_NatalChart", "UI/Destiny/DestinyUI_NatalChart") },
		// 天命界面的血脉页签（1000 + 2）
		{ 1002, new KeyValuePair<string, string>("DestinyUI_Blood", "UI/Destiny/DestinyUI_Blood") },
		// 天命界面的星辰命盘、元神页签（1000 + 3、4）
		{ 1003, new KeyValuePair<string, string>("DestinyUI_Galaxy", "UI/Destiny/DestinyUI_Galaxy") },
		{ 1004, new KeyValuePair<string, string>("DestinyUI_Spirit", "UI/Destiny/DestinyUI_Spirit") },
		// 技能界面的神通页签（300 + 2）
		{ 302, new KeyValuePair<string, string>("ShenTongUI", "UI/Skill/ShenTongUI") },
		// 技能界面的神通方案页签（300 + 3）
		{ 303, new KeyValuePair<string, string>("ShenTongPlanUI", "UI/Skill/ShenTongPlanUI") },
		// 技能界面的被动技能页签（300 + 4）
		{ 304, new KeyValuePair<string, string>("PassiveSkillUI", "UI/Skill/PassiveSkillUI") },
		// 技能界面的天赋页签（300 + 6）
		{ 306, new KeyValuePair<string, string>("TianFuUI", "UI/Skill/TianFuUI") },
		// 技能界面的星空页签（300 + 5）
		{ 305, new KeyValuePair<string, string>("StarSkyUILogic", "UI/Skill/StarSkyUILogic") },
		{ 2601, new KeyValuePair<string, string>("ActivityUILogic", "UI/Activity/ActivityUILogic") },
		// 活动大厅的奇遇储宝页签（2600 + 2）
		{ 2602, new KeyValuePair<string, string>("FindRewardPanel", "UI/Activity/FindRewardPanel") },
		// 活动大厅的永恒宝库页签（2600 + 3）
		{ 2603, new KeyValuePair<string, string>("EternalTreasureUILogic", "UI/Activity/EternalTreasureUILogic") },
		{ 701, new KeyValuePair<string, string>("MenPiaoCompoundPanel", "UI/Compound/MenPiaoCompoundPanel") },
		// 合成界面（211）的页签 700 + TabType：9 神装合成、11 佩饰合成
		{ 702, new KeyValuePair<string, string>("NormalCompoundPanel", "UI/Compound/NormalCompoundPanel") },
		// 装备合成页（703）与神装合成页同形（m_lstGameObj 同下标），共用其预制体
		{ 703, new KeyValuePair<string, string>("EquipCompoundPanel", "UI/Compound/RoleShenZhuangHeChengPanel") },
		{ 704, new KeyValuePair<string, string>("JuHunComposeUILogic", "UI/Compound/JuHunComposeUILogic") },
		{ 705, new KeyValuePair<string, string>("PetEquipCompoundPanel", "UI/Compound/PetEquipCompoundPanel") },
		{ 706, new KeyValuePair<string, string>("JieYuanCompoundPanel", "UI/Compound/JieYuanCompoundPanel") },
		{ 707, new KeyValuePair<string, string>("WarPetEquipCompoundPanel", "UI/Compound/WarPetEquipCompoundPanel") },
		{ 708, new KeyValuePair<string, string>("SoulPowerCompoundPanel", "UI/Compound/SoulPowerCompoundPanel") },
		{ 709, new KeyValuePair<string, string>("RoleShenZhuangHeChengPanel", "UI/Compound/RoleShenZhuangHeChengPanel") },
		{ 710, new KeyValuePair<string, string>("GuShenEquipCompoundPanel", "UI/Compound/GuShenEquipCompoundPanel") },
		{ 711, new KeyValuePair<string, string>("PeiShiCompoundPanel", "UI/Compound/PeiShiCompoundPanel") },
		{ 11000, new KeyValuePair<string, string>("YuanShenLevel", "UI/YuanShen/YuanShenLevel") },
		// 元神界面的神之境页签（11000 + 1）
		{ 11001, new KeyValuePair<string, string>("ShenZhiJingPanel", "UI/YuanShen/ShenZhiJingPanel") },
		// 元神界面的首领页签（11000 + 2）
		{ 11002, new KeyValuePair<string, string>("YuanShenBoss", "UI/YuanShen/YuanShenBoss") },
		// 元神界面的神识页签（11000 + 3）
		{ 11003, new KeyValuePair<string, string>("ShenShiPanel", "UI/YuanShen/ShenShiPanel") },
		{ 1701, new KeyValuePair<string, string>("StrengthenEquipPanel", "UI/Equip/StrengthenEquipPanel") },
		{ 1702, new KeyValuePair<string, string>("InlayPanel", "UI/Diamond/InlayPanel") },
		{ 1703, new KeyValuePair<string, string>("EquipFusionUILogic", "UI/Equip/EquipFusionUILogic") },
		{ 1704, new KeyValuePair<string, string>("EquipSetStoneUILogic", "UI/Equip/EquipSetStoneUILogic") },
		{ 1705, new KeyValuePair<string, string>("EquipXiLianPanel", "UI/Equip/EquipXiLianPanel") },
		{ 1706, new KeyValuePair<string, string>("EquipGhostUILogic", "UI/Equip/EquipGhostUILogic") },
		// 背包的装备分解框（UIInfo.EQUIPDECOMPOSEPANEL）
		{ 3040, new KeyValuePair<string, string>("EquipDecomposePanel", "UI/Bag/EquipDecomposePanel") },
		{ 1707, new KeyValuePair<string, string>("EquipZhuHunUILogic", "UI/Equip/EquipZhuHunUILogic") },
		{ 1708, new KeyValuePair<string, string>("EquipShenZhuangStrengthenPanel", "UI/Equip/EquipShenZhuangStrengthenPanel") },
		{ 1801, new KeyValuePair<string, string>("LingGangTrainPanel", "UI/LingGang/LingGangTrainPanel") },
		{ 1802, new KeyValuePair<string, string>("LingGangStepUpUI", "UI/LingGang/LingGangStepUpUI") },
		{ 1803, new KeyValuePair<string, string>("LingGangSkillUI", "UI/LingGang/LingGangSkillUI") },
		{ 1804, new KeyValuePair<string, string>("LingGangAccumlatePanel", "UI/LingGang/LingGangAccumlatePanel") },
		// 古神界面（654）的页签 4001 + n：0 古神主战，1 灵晶镶嵌
		{ 4001, new KeyValuePair<string, string>("GuShenMainPanel", "UI/GuShen/GuShenMainPanel") },
		{ 4002, new KeyValuePair<string, string>("GuShenInlayPanel", "UI/GuShen/GuShenInlayPanel") },
		// 神纹界面（256）的页签 2800 + n：1 神纹设置与分解，2 神纹合成
		{ 2801, new KeyValuePair<string, string>("RuneSetAndDecomposePanel", "UI/Rune/RuneSetAndDecomposePanel") },
		{ 2802, new KeyValuePair<string, string>("RuneComposePanel", "UI/Rune/RuneComposePanel") },
		{ 10001, new KeyValuePair<string, string>("InlayPanel", "UI/Diamond/InlayPanel") },
		// 宝石界面（625）的页签 10001 + n：1 淬炼、2 拆解、3 共振
		{ 10002, new KeyValuePair<string, string>("DiamondCuiLianLogic", "UI/Diamond/DiamondCuiLianLogic") },
		{ 10003, new KeyValuePair<string, string>("DiaChaiJie", "UI/Diamond/DiaChaiJie") },
		{ 10004, new KeyValuePair<string, string>("DiaGongZhen", "UI/Diamond/DiaGongZhen") },
		// VIP 窗口（309）的页签 200 + n：1 充值
		{ 201, new KeyValuePair<string, string>("RechargePanel", "UI/Vip/RechargePanel") },
		// VIP 窗口（309）的页签 200 + 2：礼包
		{ 202, new KeyValuePair<string, string>("RMBGiftPanel", "UI/Vip/RMBGiftPanel") },
		// VIP 窗口（309）的页签 200 + 3：充值礼包
		{ 203, new KeyValuePair<string, string>("RechargeGiftPanel", "UI/Vip/RechargeGiftPanel") },
		// VIP 窗口（309）的页签 200 + 4：元宝投资
		{ 204, new KeyValuePair<string, string>("YuanBaoInvestLogic", "UI/Vip/YuanBaoInvestLogic") },
		// VIP 窗口（309）的页签 200 + 5：月卡
		{ 205, new KeyValuePair<string, string>("YueKaPanel", "UI/Vip/YueKaPanel") },
		// VIP 窗口（309）的页签 200 + 6：BOSS 投资
		{ 206, new KeyValuePair<string, string>("BOSSInvestPanel", "UI/Vip/BOSSInvestPanel") },
		// VIP 窗口（309）的页签 200 + 7：VIP 特权
		{ 207, new KeyValuePair<string, string>("VipUILogic", "UI/Vip/VipUILogic") },
		// VIP 窗口（309）的页签 200 + 8：VIP 投资
		{ 208, new KeyValuePair<string, string>("VIPInvestUILogic", "UI/Vip/VIPInvestUILogic") },
		// VIP 窗口（309）的页签 200 + 9：元宝投资+
		{ 209, new KeyValuePair<string, string>("YuanBaoInvestPlusLogic", "UI/Vip/YuanBaoInvestPlusLogic") },
		// VIP 窗口（309）的页签 200 + 10：特权卡
		{ 210, new KeyValuePair<string, string>("GiftPrivilegePanel", "UI/Vip/GiftPrivilegePanel") },
		{ 101, new KeyValuePair<string, string>("DailySignPanel", "UI/FuLi/DailySignPanel") },
		{ 102, new KeyValuePair<string, string>("LevelGiftPanel", "UI/FuLi/LevelGiftPanel") },
		// 福利大厅的神器认主页（100 + 3，FuLiPanel.TabType.ShenQiRenZhu）
		{ 103, new KeyValuePair<string, string>("ShenQiRenZhuPanel", "UI/FuLi/ShenQiRenZhuPanel") },
		{ 104, new KeyValuePair<string, string>("OnLineGiftPanel", "UI/FuLi/OnLineGiftPanel") },
		// 福利大厅（286）的问卷页（100 + 9）
		{ 109, new KeyValuePair<string, string>("SurveyPanel", "UI/FuLi/SurveyPanel") },
		{ 105, new KeyValuePair<string, string>("CollectLogic", "UI/FuLi/CollectLogic") },
		// 福利大厅（286）的定时宝箱（100 + 7）、成长礼包（100 + 8）与兑换码（100 + 10）
		{ 107, new KeyValuePair<string, string>("DingShiBaoXiangPanel", "UI/FuLi/DingShiBaoXiangPanel") },
		{ 108, new KeyValuePair<string, string>("GrowGiftPanel", "UI/FuLi/GrowGiftPanel") },
		{ 110, new KeyValuePair<string, string>("DuiHuanLogic", "UI/FuLi/DuiHuanLogic") },
		{ 2901, new KeyValuePair<string, string>("ShenShouUnitUILogic", "UI/ShenShou/ShenShouUnitUILogic") },
		{ 2902, new KeyValuePair<string, string>("ShenShouEquipUILogic", "UI/ShenShou/ShenShouEquipUILogic") },
		{ 2903, new KeyValuePair<string, string>("ShenShouHuangXiLogic", "UI/ShenShou/ShenShouHuangXiLogic") },
		// 好友界面（158）的页签 900 + n：1 好友、2 邮件
		{ 901, new KeyValuePair<string, string>("FriendPage", "UI/Friend/FriendPage") },
		// 天梯（347）的页签 6201 + n：0 匹配
		// 世界首领（231）的页签 800 + n：1 世界首领
		{ 801, new KeyValuePair<string, string>("WorldBossPanelUILogic", "UI/WorldBoss/WorldBossPanelUILogic") },
		// 2 家园首领（与世界首领页同形）
		{ 802, new KeyValuePair<string, string>("HomeBossPanelUILogic", "UI/WorldBoss/WorldBossPanelUILogic") },
		// 3 免费首领
		{ 803, new KeyValuePair<string, string>("FreeBossPanelUILogic", "UI/WorldBoss/FreeBossPanelUILogic") },
		// 4 个人首领
		{ 804, new KeyValuePair<string, string>("PersonBossPanelUILogic", "UI/WorldBoss/PersonBossPanelUILogic") },
		// 5 魔羞原、6 冰山魔域、7 飘渺圣殿、8 魂首领（与世界首领页同形）
		{ 805, new KeyValuePair<string, string>("MoXiangYaPanelUILogic", "UI/WorldBoss/WorldBossPanelUILogic") },
		{ 806, new KeyValuePair<string, string>("BingShanMoYuPanelUILogic", "UI/WorldBoss/WorldBossPanelUILogic") },
		{ 807, new KeyValuePair<string, string>("PiaoMiaoShengDianPanelUILogic", "UI/WorldBoss/WorldBossPanelUILogic") },
		{ 808, new KeyValuePair<string, string>("SoulBossPanelUILogic", "UI/WorldBoss/WorldBossPanelUILogic") },
		// 9 掉落广播
		{ 809, new KeyValuePair<string, string>("NoticeUILogic", "UI/WorldBoss/NoticeUILogic") },
		{ 6201, new KeyValuePair<string, string>("LadderMatchUILogic", "UI/Ladder/LadderMatchUILogic") },
		// 天梯的 1 荣誉
		{ 6202, new KeyValuePair<string, string>("HonorGiftUILogic", "UI/Ladder/HonorGiftUILogic") },
		// 战甲试炼（592）的页签 8000 + 页签号：1 试炼
		{ 8001, new KeyValuePair<string, string>("ZhanJiaCSMain", "UI/ZhanJia/ZhanJiaCSMain") },
		// 2 画卷（第二赛季起）
		{ 8002, new KeyValuePair<string, string>("ZhanJiaCSPaint", "UI/ZhanJia/ZhanJiaCSPaint") },
		// 战甲试炼的 3 排行
		{ 8003, new KeyValuePair<string, string>("ZhanJiaCSRank", "UI/ZhanJia/ZhanJiaCSRank") },
		// 天梯的 2 赛季目标
		{ 6203, new KeyValuePair<string, string>("SeasonTargetUILogic", "UI/Ladder/SeasonTargetUILogic") },
		// 天梯的 3 世界排行
		{ 6204, new KeyValuePair<string, string>("WorldRankUILogic", "UI/Ladder/WorldRankUILogic") },
		// 云购窗口（321）的页签 5100 + 页签号：1 下期展示、2 上期揭晓、3 我的彩蛋
		{ 5101, new KeyValuePair<string, string>("RewardShowUILogic", "UI/YunGou/RewardShowUILogic") },
		{ 5102, new KeyValuePair<string, string>("LastYunGouGiftUILogic", "UI/YunGou/LastYunGouGiftUILogic") },
		{ 5103, new KeyValuePair<string, string>("MyEasterEggUILogic", "UI/YunGou/MyEasterEggUILogic") },
		// 跨服窗口（385）的页签 5000 + 页签号 + 1：1 仙域（各服排行）
		{ 5001, new KeyValuePair<string, string>("WorldServerUILogic", "UI/WorldServer/WorldServerUILogic") },
		// 2 万魔岛（ManMoDaoUILogic 只显示、隐藏本页）、3 异落战境（FB_WorldBoss 的异落首领）
		{ 5002, new KeyValuePair<string, string>("ManMoDaoUILogic", "UI/WorldServer/ManMoDaoUILogic") },
		{ 5003, new KeyValuePair<string, string>("YiLuoZhanJingUILogic", "UI/WorldServer/YiLuoZhanJingUILogic") },
		// 跨服窗口的青玄页（页签 3：5000 + 3 + 1）
		{ 5004, new KeyValuePair<string, string>("QingXuanBattleUILogic", "UI/WorldServer/QingXuanBattleUILogic") },
		// 4 太初古矿（FB_WorldBoss 的太初古矿首领）、5 公告（只显示、隐藏本页）、6 伐魔窟（Boss 攻城）
		{ 5005, new KeyValuePair<string, string>("TaiChuGuKuang", "UI/WorldServer/TaiChuGuKuang") },
		{ 5006, new KeyValuePair<string, string>("WorldNoticeUILogic", "UI/WorldServer/WorldNoticeUILogic") },
		{ 5007, new KeyValuePair<string, string>("DorveraFaMoKu", "UI/WorldServer/DorveraFaMoKu") },
		// 神域窗口（628）的页签 12001 + 页签号：0 神域（阵营排行、今日战功、进入）
		{ 12001, new KeyValuePair<string, string>("ShenYuMainPanel", "UI/ShenYu/ShenYuMainPanel") },
		// 1 首领（ShenYuBoss 没有成员）、2 战功奖励（FB_ShenYuFengHaoBase 的封号）、3 神魔疆域（SMMY 首领）、4 公告（跨服掉落广播）
		{ 12002, new KeyValuePair<string, string>("ShenYuBoss", "UI/ShenYu/ShenYuBoss") },
		{ 12003, new KeyValuePair<string, string>("ZhanGongReward", "UI/ShenYu/ZhanGongReward") },
		{ 12004, new KeyValuePair<string, string>("ShenMoJiangYuLogic", "UI/ShenYu/ShenMoJiangYuLogic") },
		{ 12005, new KeyValuePair<string, string>("ShenYuNotice", "UI/ShenYu/ShenYuNotice") },
		// 境界窗口（46）的页签 1101 + 页签号：0 境界（突破）
		{ 1101, new KeyValuePair<string, string>("RealmPanel", "UI/Realm/RealmPanel") },
		// 1 章节（CombatUpAnalyzeLogic）、2 修炼（RealmXiuLianPanel）
		{ 1102, new KeyValuePair<string, string>("ChapterPanel", "UI/Realm/ChapterPanel") },
		{ 1103, new KeyValuePair<string, string>("RealmXiuLianPanel", "UI/Realm/RealmXiuLianPanel") },
		// 纪灵界面（612）的页签 6120 + n：0 探索、1 灵树
		{ 6120, new KeyValuePair<string, string>("JiLingExploreMapUILogic", "UI/JiLing/JiLingExploreMapUILogic") },
		{ 6121, new KeyValuePair<string, string>("JiLingTreeUILogic", "UI/JiLing/JiLingTreeUILogic") },
		{ 7001, new KeyValuePair<string, string>("CombatPetLevelUpLogic", "UI/WarPet/CombatPetLevelUpLogic") },
		{ 7002, new KeyValuePair<string, string>("CombatPetEquipLogic", "UI/WarPet/CombatPetEquipLogic") },
		{ 7003, new KeyValuePair<string, string>("CombatPetSkillLogic", "UI/WarPet/CombatPetSkillLogic") },
		{ 7006, new KeyValuePair<string, string>("CombatPetTacticalLogic", "UI/WarPet/CombatPetTacticalLogic") },
		{ 7008, new KeyValuePair<string, string>("CombatPetCompoundLogic", "UI/WarPet/CombatPetCompoundLogic") },
		{ 7007, new KeyValuePair<string, string>("CombatPetHeadBookLogic", "UI/WarPet/CombatPetHeadBookLogic") },
		{ 7004, new KeyValuePair<string, string>("CombatPetEvolveLogic", "UI/WarPet/CombatPetEvolveLogic") },
		{ 7005, new KeyValuePair<string, string>("CombatPetSwallowLogic", "UI/WarPet/CombatPetSwallowLogic") },
		{ 2701, new KeyValuePair<string, string>("BloodLevelUpPanel", "UI/Blood/BloodLevelUpPanel") },
		{ 2702, new KeyValuePair<string, string>("BloodMixPanel", "UI/Blood/BloodMixPanel") },
		// 灵谱（86）的页签 2200 + 页签号 + 1：2 升级、4 羁绊、6 融炼
		{ 2201, new KeyValuePair<string, string>("StarSoulAttrUILogic", "UI/StarSoul/StarSoulAttrUILogic") },
		{ 2202, new KeyValuePair<string, string>("StarSoulLevelUpLogic", "UI/StarSoul/StarSoulLevelUpLogic") },
		{ 2203, new KeyValuePair<string, string>("StarSoulNewBattlePanel", "UI/StarSoul/StarSoulNewBattlePanel") },
		{ 2204, new KeyValuePair<string, string>("StarSoulJiBanPanel", "UI/StarSoul/StarSoulJiBanPanel") },
		{ 2205, new KeyValuePair<string, string>("StarSoulJvHunPanel", "UI/StarSoul/StarSoulJvHunPanel") },
		{ 2206, new KeyValuePair<string, string>("StarSoulRongLianPanel", "UI/StarSoul/StarSoulRongLianPanel") },
		// 卡牌收集（45）的页签 2001 + 页签号：0 星绘卷
		{ 2001, new KeyValuePair<string, string>("ChapterPanel", "UI/Card/ChapterPanel") },
		// 1 羁绊
		{ 2002, new KeyValuePair<string, string>("JiBanPanel", "UI/Card/JiBanPanel") },
		// 2 图鉴（仙玉之弈的书册）
		{ 2003, new KeyValuePair<string, string>("CardsExpandPanel", "UI/Card/CardsExpandPanel") },
		// 3 积分商店（卡牌商店 ShopId 5）
		{ 2004, new KeyValuePair<string, string>("JiFenShopPanel", "UI/Card/JiFenShopPanel") },
		{ 902, new KeyValuePair<string, string>("FriendMailPage", "UI/Friend/FriendMailPage") },
		// 帮会主界面（100）的页签 1500 + n：1 情报（窗口打开时的首页）
		{ 1501, new KeyValuePair<string, string>("GuildInfoPanel", "UI/Guild/GuildInfoPanel") },
		// 帮会主界面（100）的页签 1500 + n：2 成员
		{ 1502, new KeyValuePair<string, string>("GuildMemberPanel", "UI/Guild/GuildMemberPanel") },
		// 帮会主界面（100）的页签 1500 + n：3 帮战
		{ 1503, new KeyValuePair<string, string>("GuildBattlePanel", "UI/Guild/GuildBattlePanel") },
		// 帮会主界面（100）的页签 1500 + n：4 经营（帮会活动）
		{ 1504, new KeyValuePair<string, string>("GuildActivityPanel", "UI/Guild/GuildActivityPanel") },
		// 5 庇荫（上届帮战冠军的礼包）
		{ 1505, new KeyValuePair<string, string>("GuildBlessPanel", "UI/Guild/GuildBlessPanel") },
		// 角色界面（77）的页签 42 + n：3 成就
		{ 45, new KeyValuePair<string, string>("AchievementPanel", "UI/Role/AchievementPanel") },
		// 角色界面（77）的页签 42 + n：4 称号
		{ 46, new KeyValuePair<string, string>("TitlePanel", "UI/Role/TitlePanel") },
		// 称号页的"更换称号"按钮加载子面板 613（界面 613 是纪灵的境界窗口）：称号佩戴面板
		{ 613, new KeyValuePair<string, string>("TitleWarePanel", "UI/Role/TitleWarePanel") },
		// 角色界面（77）的页签 42 + n：5 聚魂
		{ 47, new KeyValuePair<string, string>("JuHunUILogic", "UI/Role/JuHunUILogic") },
		// 角色界面（77）的页签 42 + n：6 灵宝
		{ 48, new KeyValuePair<string, string>("LingBaoPanel", "UI/Role/LingBaoPanel") },
		// 神王殿（627）的总览、细节面板
		{ 13001, new KeyValuePair<string, string>("ShenWangOverviewLogic", "UI/ShenWang/ShenWangOverviewLogic") },
		{ 13002, new KeyValuePair<string, string>("ShenWangDetailLogic", "UI/ShenWang/ShenWangDetailLogic") },
		// 神王殿细节的页签 13003 + n：0 属性
		{ 13003, new KeyValuePair<string, string>("ShenWangAttrLogic", "UI/ShenWang/ShenWangAttrLogic") },
		// 神王殿细节的页签 13003 + n：1 传奇
		{ 13004, new KeyValuePair<string, string>("ShenWangLegendLogic", "UI/ShenWang/ShenWangLegendLogic") },
		// 神王殿细节的页签 13003 + 2：装备
		{ 13005, new KeyValuePair<string, string>("ShenWangEquipLogic", "UI/ShenWang/ShenWangEquipLogic") },
		// 3：羁绊
		{ 13006, new KeyValuePair<string, string>("ShenWangFetterLogic", "UI/ShenWang/ShenWangFetterLogic") },
		// 黑卡（56）的页签 14000 + n：1 实体黑卡、2 抽奖券任务、3 七日黑卡
		{ 14001, new KeyValuePair<string, string>("EntityBlackCardPanel", "UI/BlackCard/EntityBlackCardPanel") },
		{ 14002, new KeyValuePair<string, string>("TicketTaskPanel", "UI/BlackCard/TicketTaskPanel") },
		{ 14003, new KeyValuePair<string, string>("SevenDayBlackCardPanel", "UI/BlackCard/SevenDayBlackCardPanel") },
		// 完美情人（524）的页签 2400 + 页签号：1 魅力榜、2 浪漫任务、4 情人礼物
		{ 2401, new KeyValuePair<string, string>("MarryCharmRank", "UI/Marry/MarryCharmRank") },
		{ 2402, new KeyValuePair<string, string>("MarryMission", "UI/Marry/MarryMission") },
		{ 2404, new KeyValuePair<string, string>("MarryLoveGift", "UI/Marry/MarryLoveGift") },
		// 结婚界面（519）的页签 EUIBaseID.UI_MarryUI 0 + n：1 信息、2 信物
		{ 1, new KeyValuePair<string, string>("MarryInfoPanel", "UI/Marry/MarryInfoPanel") },
		{ 2, new KeyValuePair<string, string>("MarryXinWuPanel", "UI/Marry/MarryXinWuPanel") },
		// 3 情缘副本
		{ 3, new KeyValuePair<string, string>("MarryCopyScenePanel", "UI/Marry/MarryCopyScenePanel") },
		// 4 礼盒
		{ 4, new KeyValuePair<string, string>("MarryGiftBoxPanel", "UI/Marry/MarryGiftBoxPanel") },
		// 寻宝（TreasureUI）的道具寻宝页（1901 + TreasureUIEnum.ItemTreasure）
		{ 1904, new KeyValuePair<string, string>("ItemTreasurePanel", "UI/Treasure/ItemTreasurePanel") },
		// 星域（863）的页签 20001 + n：0 竞速（星图）、1 公告（星的占领）
		{ 20001, new KeyValuePair<string, string>("RacingMainUILogic", "UI/XingYu/RacingMainUILogic") },
		// 拍卖行（107）的页签 500 + n：1 购买、2 出售
		{ 501, new KeyValuePair<string, string>("NewWantBuyLogic", "UI/Auction/NewWantBuyLogic") },
		{ 502, new KeyValuePair<string, string>("NewWantSaleLogic", "UI/Auction/NewWantSaleLogic") },
		// 寻宝的仓库页（1901 + TreasureUIEnum.Warehouse）
		{ 1909, new KeyValuePair<string, string>("ItemTreasureWarehousePanel", "UI/Treasure/ItemTreasureWarehousePanel") },
		// 节日活动（340）的页签 1600 + GameDefine_Globe.EXianYuPanelTag：8 节日商店
		// 1 狂欢嘉年华
		{ 1601, new KeyValuePair<string, string>("Fescarnical", "UI/Festival/Fescarnical") },
		// 2 经验加成
		{ 1602, new KeyValuePair<string, string>("ExpAddAct", "UI/Festival/ExpAddAct") },
		// 4 节日掉落
		{ 1604, new KeyValuePair<string, string>("FestivalDrop", "UI/Festival/FestivalDrop") },
		// 7 节日怪物
		{ 1607, new KeyValuePair<string, string>("FestivalMonster", "UI/Festival/FestivalMonster") },
		{ 1608, new KeyValuePair<string, string>("FestivalShopLogic", "UI/Festival/FestivalShopLogic") },
		// 9、10 节日商店二、三：同一商店页
		{ 1609, new KeyValuePair<string, string>("FestivalShop2", "UI/Festival/FestivalShopLogic") },
		{ 1610, new KeyValuePair<string, string>("FestivalShop3", "UI/Festival/FestivalShopLogic") },
		{ 1611, new KeyValuePair<string, string>("FestivalSignInLogic", "UI/Festival/FestivalSignInLogic") },
		// 12 节日签到二：同一签到页
		{ 1612, new KeyValuePair<string, string>("FestivalSignIn2", "UI/Festival/FestivalSignInLogic") },
		// 14 单笔消费（累计充值的同一页）
		{ 1614, new KeyValuePair<string, string>("OneConsume", "UI/Festival/RechargeAndConsume") },
		// 16 九星神抽（随机商店）
		{ 1616, new KeyValuePair<string, string>("RandomShopLogic", "UI/Festival/RandomShopLogic") },
		// 17 神奖即领
		{ 1617, new KeyValuePair<string, string>("ReChargeActLogic", "UI/Festival/ReChargeActLogic") },
		// 20 天行宝阁
		{ 1620, new KeyValuePair<string, string>("TianXingBaoGePanel", "UI/Festival/TianXingBaoGe") },
		// 21 累计消费、22 累计充值（单笔/累计充值、消费的同一页）
		{ 1621, new KeyValuePair<string, string>("TotalConsume", "UI/Festival/RechargeAndConsume") },
		{ 1622, new KeyValuePair<string, string>("TotalRecharge", "UI/Festival/RechargeAndConsume") },
		// 23 秘宝
		{ 1623, new KeyValuePair<string, string>("TreasurePlaceLogic", "UI/Festival/TreasurePlaceLogic") },
		// 24 限时抢购
		{ 1624, new KeyValuePair<string, string>("XianShiQiangGouPanel", "UI/Festival/XianShiQiangGouPanel") },
		// 烟花等运营活动（495）的页签 15000 + ENewXianYuPanelTag：2 烟花
		{ 15002, new KeyValuePair<string, string>("FireWorksLogic", "UI/Festival/FireWorksLogic") },
		// 合服活动（280）的页签 3100 + GameDefine_Globe.EMergePanelTag：2 签到
		{ 3102, new KeyValuePair<string, string>("MergeSignIn", "UI/Merge/MergeSignIn") },
		// 贺卡（582）的页签 3000 + n：1 写贺卡
		{ 3001, new KeyValuePair<string, string>("GreetingCardPanel", "UI/GreetingCard/GreetingCardPanel") },
		// 2 查看贺卡、3 兑奖处
		{ 3002, new KeyValuePair<string, string>("CheckCardsPanel", "UI/GreetingCard/CheckCardsPanel") },
		{ 3003, new KeyValuePair<string, string>("GreetingGiftPanel", "UI/GreetingCard/GreetingGiftPanel") },
		// 聚宝界面（3309）的页签 17001 + n：0 聚宝盆、1 福袋、2 仓库
		{ 17001, new KeyValuePair<string, string>("JuBaoPenLogic", "UI/JuBao/JuBaoPenLogic") },
		{ 17002, new KeyValuePair<string, string>("JuBaoFuDaiLogic", "UI/JuBao/JuBaoFuDaiLogic") },
		{ 17003, new KeyValuePair<string, string>("JuBaoWarehouseLogic", "UI/JuBao/JuBaoWarehouseLogic") },
		// 冲级返利（3030）的页签 19001 + n：四档礼包同形
		{ 19001, new KeyValuePair<string, string>("ChongJiGiftPanel1", "UI/ChongJi/ChongJiGiftPanel") },
		{ 19002, new KeyValuePair<string, string>("ChongJiGiftPanel2", "UI/ChongJi/ChongJiGiftPanel") },
		{ 19003, new KeyValuePair<string, string>("ChongJiGiftPanel3", "UI/ChongJi/ChongJiGiftPanel") },
		{ 19004, new KeyValuePair<string, string>("ChongJiGiftPanel4", "UI/ChongJi/ChongJiGiftPanel") },
		{ 20002, new KeyValuePair<string, string>("MoYuNoticePanel", "UI/XingYu/MoYuNoticePanel") },
		// 挖宝活动（3205）的页签 14100 + ETreasureActivityTabType：1 全民挖宝、2 限时挖宝、3 寻宝达人
		{ 14101, new KeyValuePair<string, string>("AllPeopleTreasurePanel", "UI/TreasureActivity/AllPeopleTreasurePanel") },
		{ 14102, new KeyValuePair<string, string>("TimeLimitedTreasurePanel", "UI/TreasureActivity/TimeLimitedTreasurePanel") },
		{ 14103, new KeyValuePair<string, string>("TreasureHunterPanel", "UI/TreasureActivity/TreasureHunterPanel") },
		// 万古奇宝（590）的页签 7100 + n：1 长阶任务、2 奇宝等级奖励
		{ 7101, new KeyValuePair<string, string>("AcQBStepMissionUI", "UI/WanGuQiBao/AcQBStepMissionUI") },
		{ 7102, new KeyValuePair<string, string>("AcQBLevelAwUI", "UI/WanGuQiBao/AcQBLevelAwUI") },
		// 活动寻宝（525）的页签 6100 + EAcTreasureHuntType：1 开始寻宝、2 钻石折扣
		{ 6101, new KeyValuePair<string, string>("AcTreasureHuntUI", "UI/AcTreasHunt/AcTreasureHuntUI") },
		{ 6102, new KeyValuePair<string, string>("AcDisShopUI", "UI/AcTreasHunt/AcDisShopUI") },
		// 坐骑界面（92）的页签 9200 + n：1 培养、2 幻化、3 圣灵
		{ 9201, new KeyValuePair<string, string>("PetTrainUILogic", "UI/Pet/PetTrainUILogic") },
		{ 9202, new KeyValuePair<string, string>("PetIllusionUILogic", "UI/Pet/PetIllusionUILogic") },
		{ 9203, new KeyValuePair<string, string>("PetShengLingUILogic", "UI/Pet/PetShengLingUILogic") },
	};

	/// <summary>
	/// Both tables stay null until the first GetUIPathData call of either form runs Build, which
	/// fills them together.
	/// </summary>
	static Dictionary<int, UIPathData> s_ById;
	/// <summary>
	/// Keyed by field name, compared case-sensitively.
	/// </summary>
	static Dictionary<string, UIPathData> s_ByName;

	static void Build()
	{
		// Fresh tables every run.
		s_ById = new Dictionary<int, UIPathData>();
		s_ByName = new Dictionary<string, UIPathData>();
		// EUIID's ids that UIInfo doesn't have (the main HUD, UI_MainUI) come after UIInfo's
		foreach (Type t in new[] { typeof(UIInfo), typeof(global::UIType), typeof(Shark.EUIID) })
		{
			// Only public static fields are read. global::UIType means the top-level type, which
			// the nested UIPathData.UIType enum would otherwise hide.
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				// Const int fields pass; static readonly fields are not literal, and enum members
				// have the enum as their field type, so both are skipped.
				if (!f.IsLiteral || f.FieldType != typeof(int))
				{
					continue;
				}
				// A const int field's raw constant value is its int.
				int id = (int)f.GetRawConstantValue();
				// The first holder of an id wins, in the order UIInfo, UIType, EUIID. If EUIID
				// repeats a UIInfo value, the UIInfo name and path stay, and the EUIID name is not
				// registered, so GetUIPathData(string) returns null for it.
				if (s_ById.ContainsKey(id))
				{
					continue;
				}
				UIPathData data;
				KeyValuePair<string, UIType> special;
				// s_Special is keyed by the exact field name and sets both path and layer; e.g.
				// BAG becomes "UI/Role/BAG" on TYPE_POP. An entry whose name no scanned constant
				// has is never read.
				if (s_Special.TryGetValue(f.Name, out special))
				{
					data = new UIPathData(id, f.Name, special.Key, special.Value);
				}
				else
				{
					// Default record: a constant named X with no s_Special entry loads from "UI/X"
					// on the layer TypeByName picks.
					data = new UIPathData(id, f.Name, "UI/" + f.Name, TypeByName(f.Name));
				}
				s_ById[id] = data;
				// Written only for new ids; if two types hold the same name with different ids,
				// both ids stay in s_ById and the later one takes the name.
				s_ByName[data.name] = data;
			}
		}
	}

	// 名字里带 MainUI / MainPanel 的是主界面层，Tip 为提示层，MessageBox 为消息层，Loading 为加载层，其余为弹出层
	static UIType TypeByName(string name)
	{
		// Rules run in a fixed order and the first match wins, so a name containing both
		// "MessageBox" and "Tip" becomes TYPE_MESSAGE.
		if (name.IndexOf("MessageBox", StringComparison.OrdinalIgnoreCase) >= 0)
		{
			return UIType.TYPE_MESSAGE;
		}
		// Case-insensitive substring test; any name holding "loading" becomes TYPE_LOADING unless
		// "MessageBox" matched first.
		if (name.IndexOf("Loading", StringComparison.OrdinalIgnoreCase) >= 0)
		{
			return UIType.TYPE_LOADING;
		}
		// A plain substring test, so the letters may sit inside a longer word: a name containing
		// "Multiple" also matches "tip" and lands on TYPE_TIP.
		if (name.IndexOf("Tip", StringComparison.OrdinalIgnoreCase) >= 0)
		{
			return UIType.TYPE_TIP;
		}
		// Case-sensitive prefix test. "UI_MainUI" or "WorldCupMainUI" do not start with "MainUI"
		// and would fall to TYPE_POP, so the main HUD's TYPE_BASE comes from s_Special.
		if (name.StartsWith("MainUI", StringComparison.Ordinal) || name == "MainUI")
		{
			return UIType.TYPE_BASE;
		}
		// Every other name is a pop window, taking part in the one-visible rule and cache stack.
		return UIType.TYPE_POP;
	}

	public static UIPathData GetUIPathData(int id)
	{
		// The first lookup of either form builds both tables.
		if (s_ById == null)
		{
			Build();
		}
		UIPathData data;
		// Null for an unknown id; DoShowUI then logs an error and reports false.
		return s_ById.TryGetValue(id, out data) ? data : null;
	}

	/// <summary>子面板表里有这个编号</summary>
	public static bool IsListedSubPanel(int id)
	{
		// LoadUISubPanel uses this to name a listed instance after its table name and any other
		// instance after its prefab.
		return s_SubPanels.ContainsKey(id);
	}

	/// <summary>子面板的登记信息：子面板表里有的按它，否则同界面编号</summary>
	public static UIPathData GetSubPanelPathData(int id)
	{
		KeyValuePair<string, string> sub;
		if (s_SubPanels.TryGetValue(id, out sub))
		{
			// A new record on every call, always TYPE_POP with depth base 100. Names let shared
			// prefabs differ: 802 loads the WorldBossPanelUILogic prefab, yet its instance is
			// named HomeBossPanelUILogic. A listed id shadows a window with the same number only
			// here: GetUIPathData(301) still returns the window, while this returns
			// AutoSkillPanel.
			return new UIPathData(id, sub.Key, sub.Value, UIType.TYPE_POP);
		}
		// Unlisted ids use the window record, whose layer may differ from TYPE_POP; LoadUISubPanel
		// reads only its path and name.
		return GetUIPathData(id);
	}

	public static UIPathData GetUIPathData(string name)
	{
		// Same lazy build as the id lookup.
		if (s_ByName == null)
		{
			Build();
		}
		UIPathData data;
		// A null name returns null before the dictionary is touched, since a null key would make
		// TryGetValue throw; e.g. "UI_MainUI" gives path "UI/MainUIControl/MainUI" on TYPE_BASE
		// with depth base 0.
		return name != null && s_ByName.TryGetValue(name, out data) ? data : null;
	}
}
