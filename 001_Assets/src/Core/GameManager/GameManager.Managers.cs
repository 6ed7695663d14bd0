/*
 * Owns the per-system managers that GameManager exposes: CreateManagers builds them together, and
 * ResetManagers clears part of them when the game returns to login. MissionManager serves as the
 * created flag. CreateManagers returns early once it exists, and ResetManagers does nothing before
 * it does. UpdateManagers runs the red-point check on the UI tick, and UpdateObjManagers runs the
 * objects and then auto-search on the scene tick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// GameManager 持有的各系统管理器：表格读完后（InitManagerScript）各创建一次，回登录时清掉角色相关的缓存。
/// </summary>
public partial class GameManager
{
	// 服务器下发的活动配置
	private ServerConfig m_ServerCfg = new ServerConfig();
	public ServerConfig ServerCfg
	{
		get { return m_ServerCfg; }
	}

	public MissionManager MissionManager { get; private set; }
	/// <summary>
	/// Several managers also sit in public fields, and the matching read-only properties read those
	/// fields.
	/// </summary>
	public TeamManager m_TeamManager;
	public TeamManager TeamManager { get { return m_TeamManager; } }
	public ChatManager ChatManager { get; private set; }
	public GuildManager GuildManager { get; private set; }
	public FriendManager FriendManager { get; private set; }
	public GuideManager GuideManager { get; private set; }
	public UpAndRedPointManager m_UpAndRedPointManager;
	public UpAndRedPointManager UpAndRedPointManager { get { return m_UpAndRedPointManager; } }
	public GameSettingManager GameSettingManager { get; private set; }
	public AutoSearch AutoSearch { get; private set; }
	public EquipSetStoneManager m_EquioSetStoneManger;
	public EquipSetStoneManager EquipSetStoneManager { get { return m_EquioSetStoneManger; } }
	public FuncEventManager FuncEventManager { get; private set; }
	public XingYuRacingManager XingYuRacingManager { get; private set; }
	public EquipFusionManager EquipFusionManager { get; private set; }
	public SevenStarData SevenStarData { get; private set; }
	public MarryManager MarryManager { get; private set; }
	public MessageTipManager MessagtTipManager { get; private set; }
	public ZhanJiaManager ZhanJiaManager { get; private set; }
	public ColorManager ColorManager { get; private set; }
	public AreaItemManager AreaItemManager { get; private set; }
	public ShenWangDianManager ShenWangDianManager { get; private set; }
	public FuncPerManager FuncPerManager { get; private set; }
	public AnalyzeManager AnalyzeManager { get; private set; }
	public QuestionManager QuestionManagers { get; private set; }
	public GroupPointManager GroupPointsManager { get; private set; }
	public NewSkillSceneManager NewSkillManager { get; private set; }
	public DestinyManager TheDestinyManager { get; private set; }
	public AuctionManager AuctionManager { get; private set; }
	public RankManager RankManager { get; private set; }

	partial void CreateManagers()
	{
		// A second call, for example after a return to login, keeps the existing managers and
		// their state.
		if (MissionManager != null)
		{
			return;
		}
		MissionManager = new MissionManager();
		m_TeamManager = new TeamManager();
		ChatManager = new ChatManager();
		GuildManager = new GuildManager();
		FriendManager = new FriendManager();
		GuideManager = new GuideManager();
		m_UpAndRedPointManager = new UpAndRedPointManager();
		GameSettingManager = new GameSettingManager();
		// Settings are loaded right after construction, before AutoSearch and the rest are built.
		GameSettingManager.Init();
		AutoSearch = new AutoSearch();
		m_EquioSetStoneManger = new EquipSetStoneManager();
		FuncEventManager = new FuncEventManager();
		XingYuRacingManager = new XingYuRacingManager();
		EquipFusionManager = new EquipFusionManager();
		SevenStarData = new SevenStarData();
		MarryManager = new MarryManager();
		MessagtTipManager = new MessageTipManager();
		ZhanJiaManager = new ZhanJiaManager();
		ColorManager = new ColorManager();
		AreaItemManager = new AreaItemManager();
		ShenWangDianManager = new ShenWangDianManager();
		FuncPerManager = new FuncPerManager();
		AnalyzeManager = new AnalyzeManager();
		// AnalyzeManager's logics are set up at creation, not on first use.
		AnalyzeManager.InitLogics();
		QuestionManagers = new QuestionManager();
		GroupPointsManager = new GroupPointManager();
		NewSkillManager = new NewSkillSceneManager();
		TheDestinyManager = new DestinyManager();
		AuctionManager = new AuctionManager();
		RankManager = new RankManager();
	}

	// 回登录：清掉上一个角色留下的队伍、聊天、提示、寻路和区域缓存
	partial void ResetManagers()
	{
		// Before CreateManagers has run there is nothing to clear, so the call is a no-op.
		if (MissionManager == null)
		{
			return;
		}
		// Managers not named below, MissionManager and GuildManager among them, are not touched
		// here.
		m_TeamManager.CleanUp();
		ChatManager.CleanUp();
		MessagtTipManager.CleanUp();
		AutoSearch.ClearData();
		m_EquioSetStoneManger.ClearData();
		AreaItemManager.ClearAreaItem();
		// Setting -1 drops the rank base id cached for the previous role.
		RankManager.CacheRankeBaseId = -1;
	}

	// 界面帧：红点检查
	partial void UpdateManagers()
	{
		if (m_UpAndRedPointManager != null)
		{
			m_UpAndRedPointManager.Update();
		}
	}

	// 场景帧：自动寻路
	partial void UpdateObjManagers()
	{
		// ObjManager updates on every scene tick, even before the managers exist; AutoSearch
		// follows it once it has been created.
		ObjManager.Instance.Update();
		if (AutoSearch != null)
		{
			AutoSearch.Update();
		}
	}
}
