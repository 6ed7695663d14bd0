/*
 * Holds the guild state the client keeps for the main player: alerts, contribution, red packets,
 * warehouse flags, guild boss, the dinner quiz, hide-and-seek and formation levels. Every member
 * is a public field with a starting value, read and written directly with no checks. Until the
 * first update, readers see defaults such as -1 for no guild scene.
 */
using System.Collections.Generic;
using Shark;

/// <summary>
/// 帮会：基础数据的提醒、红包、仓库、帮会 BOSS、晚宴答题、躲猫猫、阵法（GC_Sync_GuildBaseData 等帮会消息填写）。
/// </summary>
public partial class PlayerData
{
	// 帮会的各类提醒（成员申请、群组、福利）与总提醒
	public SMDGuildAlert GuildAlert = new SMDGuildAlert();
	public bool GuildAlertType = false;
	// 有提醒的群组
	public List<int> GuildGroupRedPoint = new List<int>();

	public int GuildLevel = 0;
	// 帮会场景的实例 id，-1 表示没有
	public int GuildSceneInstId = -1;
	// 当前贡献与冻结的贡献
	public int CurrentGuildContribute = 0;
	public int FrozenContribute = 0;
	// 采集活动的结束时间
	public long CollectActivityEnd = 0;
	// 帮会选择界面停在祝福页
	public bool bIsGuildBlessTab = false;

	// 帮会红包与全服红包；红包界面是否由全服红包打开
	public List<SMDGuildLuckyPacket> GuildLuckyPacketList = new List<SMDGuildLuckyPacket>();
	public List<SMDGuildLuckyPacket> GlobalLuckyPacketList = new List<SMDGuildLuckyPacket>();
	public bool IsFromGlobalLuckPacket = false;

	// 帮会仓库：物品提示来自仓库；仓库只显示我可穿戴的
	public bool IsGuildWarehouse = false;
	public bool GuildWarehouseIsShowMyEquip = false;

	// 帮会 BOSS：挑战次数、BOSS、状态（2 挑战中，3 超时）、等级、喂养道具数量
	public int GuildBossCount = 0;
	public int GuildBossId = 0;
	public int GuildBossState = 0;
	/// <summary>
	/// Starts at 1, unlike the other boss counters, which start at 0.
	/// </summary>
	public int GuildBossLevel = 1;
	public int GuildBossItemCount = 0;

	// 帮会晚宴答题：题目、结束时间、出题人与答对人数、是否在答题时间内
	public int GuildDinnerQuestionId = 0;
	public long GuildDinnerQuestionTime = 0;
	/// <summary>
	/// Starts as an empty string rather than null, so it can be shown or compared without a null
	/// check.
	/// </summary>
	public string GuildDinnerAnswerPlayerName = string.Empty;
	public int GuildDinnerAnswerPlayerNum = 0;
	public bool GuildDinnerQuestionState = false;

	// 帮会躲猫猫：两个场景的人数、开始时间和帮会积分
	public int DuoMaoMaoSceneLowNum = 0;
	public int DuoMaoMaoSceneHighNum = 0;
	public long GuildDuoMaoMaoLowTime = 0;
	public long GuildDuoMaoMaoHighTime = 0;
	public int GuildDuoMaoMaoPoint = 0;

	// 个人阵法各阵的等级
	public List<int> GuildFormationList = new List<int>();
}
