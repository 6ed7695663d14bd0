/*
 * Gathers the per-system data objects of the player. Each is created together with the PlayerData,
 * so none starts null except JuBaoPenData and AreaCodeList-style values that stay null until set.
 * The m_-named properties return the same object as the matching field, so a write through either
 * name reaches one instance. HonorData and LifeSkillData go through static helpers that call
 * CleanUp before first use. Warehouse size is the fixed default plus the unlocked count, and
 * UpdateEquipSuitData pads each part's stone list so any hole index can be written.
 */
using Games.Pet;
using System.Collections.Generic;
using Shark;
using Games.Item;

/// <summary>
/// 各玩法系统的数据：登录后服务器下发、各系统的消息处理器填写，界面读取；回登录时随 PlayerData 一起换新。
/// 有的系统数据还有旧名字（m_XxxData 与 XxxData 是同一份）。
/// </summary>
public partial class PlayerData
{
	// 捏脸
	public KneadFaceData KneadFaceData = new KneadFaceData();
	public ZhanJiaData ZhanJiaData = new ZhanJiaData();
	public XingHunData XingHunData = new XingHunData();
	public WorldBossData WorldBossData = new WorldBossData();
	public AcWGQiBaoDataList AcWGQiBaoDataList = new AcWGQiBaoDataList();
	public WarPetData WarPetData = new WarPetData();
	public YuanShenData YuanShenData = new YuanShenData();
	// 成就与称号：表和队列在 CleanUp 里建好
	public HonorData HonorData = NewHonorData();
	public CardGameData CardGameData = new CardGameData();
	public InlayData InlayData = new InlayData();
	public JiLingData JiLingData = new JiLingData();
	public MiniMapData MiniMapData = new MiniMapData();
	public JieYuanData JieYuanData = new JieYuanData();
	public QQGameData QQGameData = new QQGameData();
	public AcTreasureHuntDataList AcTreasureHuntDataList = new AcTreasureHuntDataList();
	public ShenShouData ShenShouData = new ShenShouData();
	public ArtifactData ArtifactData = new ArtifactData();
	public WingData WingData = new WingData();
	public RealmData RealmData = new RealmData();
	public RuneData RuneData = new RuneData();
	public LingGangData LingGangData = new LingGangData();
	public EquipGhostData EquipGhostData = new EquipGhostData();
	public DorveraFaMoKuData DorveraFaMoKuData = new DorveraFaMoKuData();
	public ShenYuData ShenYuData = new ShenYuData();
	public LingBaoData LingBaoData = new LingBaoData();
	public ExpCSData ExpCSData = new ExpCSData();
	public BenYuanData BenYuanData = new BenYuanData();
	public SuitEquipData SuitEquipData = new SuitEquipData();
	public MarryBaseData MarryBaseData = new MarryBaseData();
	public ActivityAvatarData ActivityAvatarData = new ActivityAvatarData();
	public JuHunData JuHunData = new JuHunData();
	public CSQingXuanData CSQingXuanData = new CSQingXuanData();
	public ShenWangDianData ShenWangDianData = new ShenWangDianData();
	public PvPContestData PvPContestData = new PvPContestData();
	public MissionSectionData MissionSectionData = new MissionSectionData();
	public SoulPowerData SoulPowerData = new SoulPowerData();
	public JieSoulStoneData JieSoulStoneData = new JieSoulStoneData();
	public AcRedBagData AcRedBagData = new AcRedBagData();
	public CopySceneEndData CopySceneEndData = new CopySceneEndData();
	public PetSoulStoneData PetSoulStoneData = new PetSoulStoneData();
	public TianFuData TianFuData = new TianFuData();
	public ShenWangZhanLingData ShenWangZhanLingData = new ShenWangZhanLingData();
	public ActivityZaDanData ActivityZaDanData = new ActivityZaDanData();
	public VIPInvestData VIPInvestData = new VIPInvestData();
	public CardExpandData CardExpandData = new CardExpandData();
	public ActivityTimeManager ActivityTimeManager = new ActivityTimeManager();
	public TreasureActivityData TreasureActivityData = new TreasureActivityData();
	public TeamShipData TeamShipData = new TeamShipData();
	public ShenShiData ShenShiData = new ShenShiData();
	public MergeConsumeRankData MergeConsumeRankData = new MergeConsumeRankData();
	public FindExpBallData FindExpBallData = new FindExpBallData();
	public ShenZhuangData ShenZhuangData = new ShenZhuangData();
	public CombatUpData CombatUpData = new CombatUpData();
	public ActivityPrayData ActivityPrayData = new ActivityPrayData();
	public XianShiMiaoShaData XianShiMiaoShaData = new XianShiMiaoShaData();
	public LongHunData LongHunData = new LongHunData();
	public JuHunCSData JuHunCSData = new JuHunCSData();
	public GuiZeLingYuData GuiZeLingYuData = new GuiZeLingYuData();
	public ActivityDaZhiGouData ActivityDaZhiGouData = new ActivityDaZhiGouData();
	public ZhenFaData ZhenFaData = new ZhenFaData();
	public LuckyRollNewData LuckyRollNewData = new LuckyRollNewData();
	public KaiFuActivityData KaiFuActivityData = new KaiFuActivityData();
	public ChangeJobData ChangeJobData = new ChangeJobData();
	public ChiJiData ChiJiData = new ChiJiData();
	public ZhongShenDianData ZhongShenDianData = new ZhongShenDianData();
	public SealCSData SealCSData = new SealCSData();
	/// <summary>
	/// The field name ends in Data but its type is MaiDianStarSoul; the object of type
	/// MaiDianStarSoulData is MaiDianStarSoulPanelData further down.
	/// </summary>
	public MaiDianStarSoul MaiDianStarSoulData = new MaiDianStarSoul();
	public KuaFuActivityData KuaFuActivityData = new KuaFuActivityData();
	public BrawlCSData BrawlCSData = new BrawlCSData();

	// 时装：已获得的时装与新获得提示（数据在 m_AvatarData）
	public AvatarData AvatarData
	{
		// Read-only, but m_AvatarData below is public, so assigning that field changes what this
		// property returns.
		get { return m_AvatarData; }
	}
	// 古神装备、宝石
	public GuShenData GuShenData = new GuShenData();
	// 血脉
	public BloodData BloodData = new BloodData();
	// 表情
	public EmotionData EmotionData = new EmotionData();
	// 传承（章节、领奖列表、动画状态）
	public SMDInheritData InheritData = new SMDInheritData();
	// 物品与技能的冷却
	public CCoolDownData CoolDownData = new CCoolDownData();
	// 福利大厅
	public FuLiDaTingData FuLiDaTing = new FuLiDaTingData();
	// 乾坤夺宝（GC_DorveraKunDuoBao 整条消息）
	public GC_DorveraKunDuoBao DorveraKunDuoBaoData = new GC_DorveraKunDuoBao();
	// 黑卡
	public SMDBlackCardData BlackCardData = new SMDBlackCardData();
	// 八转：任务与领悟
	public SMDChangeJobEightUserData ChangeJobEightUserData = new SMDChangeJobEightUserData();
	// 无双套装收集
	public SMDFanLiFuData CollectSuitData = new SMDFanLiFuData();
	// 自动穿戴/使用物品的提示队列
	public AutoEquipItem AutoEquip = new AutoEquipItem();
	// 飞行
	public FlyData FlyData = new FlyData();
	// 拍卖行
	public AuctionData AuctionData = new AuctionData();

	/// <summary>
	/// Static because a field initializer can't call instance methods; CleanUp runs once, before
	/// the object is stored in HonorData.
	/// </summary>
	private static HonorData NewHonorData()
	{
		HonorData data = new HonorData();
		data.CleanUp();
		return data;
	}

	// 仓库开始就有的格子数（仓库界面一开始显示的格子数），其余的格子要解锁
	public const int WarehouseSizeDefault = 35;

	/// <summary>
	/// Public and writable; StarSoulData below only reads it, so both names give the same object.
	/// </summary>
	public StarSoulData m_StarSoulData = new StarSoulData();
	public StarSoulData StarSoulData
	{
		get { return m_StarSoulData; }
	}

	/// <summary>
	/// Same pattern: PetData returns this field.
	/// </summary>
	public PetData m_PetData = new PetData();
	public PetData PetData
	{
		get { return m_PetData; }
	}

	public CombatPetData m_combatPetData = new CombatPetData();
	/// <summary>
	/// Backing field of the AvatarData property above.
	/// </summary>
	public AvatarData m_AvatarData = new AvatarData();
	public XingYunData XingyunData = new XingYunData();
	public PeiShiData PeiShiData = new PeiShiData();
	public OtherWorldData OtherWorldData = new OtherWorldData();
	public JuBaoData JubaoData = new JuBaoData();
	// 聚宝盆：服务器下发前为 null
	public SMDJuBaoPenData JuBaoPenData = null;
	// 聚宝盆：抽奖得的元宝，界面刷新时飘一次字，飘过清零
	public long JuBaoPenShowMoneyCount = 0;

	// 生活技能：学会的技能与当前选中的一个
	public LifeSkillData LifeSkillData = NewLifeSkillData();

	/// <summary>
	/// Built the same way as NewHonorData, with CleanUp run before the instance is stored.
	/// </summary>
	private static LifeSkillData NewLifeSkillData()
	{
		LifeSkillData data = new LifeSkillData();
		data.CleanUp();
		return data;
	}

	// 荣耀觉醒：各套装的觉醒进度，随收集套装数据（CollectSuitData）一起下发
	public List<SMDWuShuangSuit> RongYaoAwakeData
	{
		// Not separate storage: it reads CollectSuitData each time, so replacing CollectSuitData
		// changes what this returns.
		get { return CollectSuitData.RongYaoSuits; }
	}

	// 仓库与寻宝仓库
	public WarehouseData WarehouseData = new WarehouseData();
	public TreasureWarehouseData TreasureWarehouseData = new TreasureWarehouseData();
	/// <summary>
	/// Starts at 0, so TotalWarehouseSize starts at 35.
	/// </summary>
	public int WarehouseSizeUnLocked = 0;
	public int TotalWarehouseSize
	{
		// Computed on every read, e.g. 35 default plus 10 unlocked gives 45 slots; no upper limit
		// is applied here.
		get { return WarehouseSizeDefault + WarehouseSizeUnLocked; }
	}

	// 神器（神兵）各阶的等级和经验，按神器表的 Order 排
	public List<int> m_GodEngineryLvl = new List<int>();
	/// <summary>
	/// Parallel to m_GodEngineryLvl: index i of both lists describes the same tier.
	/// </summary>
	public List<int> m_GodEngineryExp = new List<int>();

	// 装备套装石：部位 -> 各孔的套装石（每个部位两个孔，EquipAndHoleIndex = 部位 * 2 + 孔）
	public Dictionary<int, List<EquipSetStone>> m_EquipSuitStoneData = new Dictionary<int, List<EquipSetStone>>();

	// 麦点星魂面板的数据（激活的与各套装）；主角身上显示的麦点星魂在 MaiDianStarSoulData
	public MaiDianStarSoulData MaiDianStarSoulPanelData = new MaiDianStarSoulData();
	// 系统数据的旧名字（m_XxxData 与 XxxData 是同一份）
	public InlayData m_inlayData
	{
		// Each alias below forwards to the current field on every read, so it also reflects a
		// field that has been replaced.
		get { return InlayData; }
	}
	public ShenShouData m_ShenShouData
	{
		get { return ShenShouData; }
	}
	public ArtifactData m_ArtifactData
	{
		get { return ArtifactData; }
	}
	public CardExpandData m_CardExpandData
	{
		get { return CardExpandData; }
	}
	public JuHunData m_JuHunData
	{
		get { return JuHunData; }
	}
	public LingGangData m_LingGangData
	{
		get { return LingGangData; }
	}
	public PetSoulStoneData m_PetSoulStoneData
	{
		get { return PetSoulStoneData; }
	}
	public ZhanJiaData m_ZhanJiaData
	{
		get { return ZhanJiaData; }
	}
	public WingData m_wingData
	{
		get { return WingData; }
	}
	public RealmData m_realmData
	{
		get { return RealmData; }
	}
	public CardGameData m_cardGameData
	{
		get { return CardGameData; }
	}
	/// <summary>
	/// Forwards to the EnterSceneCache field declared in PlayerData.cs.
	/// </summary>
	public EnterSceneCache m_EnterSceneCache
	{
		get { return EnterSceneCache; }
	}

	// 记下某个部位某个孔的套装石（镶嵌、升级成功后）
	public void UpdateEquipSuitData(int nComponent, int nIndex, SMDSuitStone vStone)
	{
		// A negative hole index is ignored, and no list is created for the part.
		if (nIndex < 0)
		{
			return;
		}
		List<EquipSetStone> stones;
		// The first write for a part creates its list and stores it, so later calls for that part
		// reuse it.
		if (!m_EquipSuitStoneData.TryGetValue(nComponent, out stones))
		{
			stones = new List<EquipSetStone>();
			m_EquipSuitStoneData[nComponent] = stones;
		}
		// 还没镶过的孔：空石头，0 级
		while (stones.Count <= nIndex)
		{
			// Padding entries get item id -1, level 0 and index part*2 plus position. For example,
			// writing hole 1 of part 3 into an empty list first adds entries with index 6 and 7.
			stones.Add(new EquipSetStone(-1, 0, nComponent * 2 + stones.Count));
		}
		// A null stone resets the hole to the empty -1/0 entry instead of removing it, so list
		// positions keep matching hole numbers.
		if (vStone == null)
		{
			stones[nIndex] = new EquipSetStone(-1, 0, nComponent * 2 + nIndex);
		}
		else
		{
			// Builds a new EquipSetStone from ItemId and Level, so the stored entry is not the
			// message object.
			stones[nIndex] = new EquipSetStone(vStone.ItemId, vStone.Level, nComponent * 2 + nIndex);
		}
	}
}
