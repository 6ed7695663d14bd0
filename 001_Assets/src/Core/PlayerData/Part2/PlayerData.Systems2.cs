using Games.Pet;
using System.Collections.Generic;
using Games.Item;
using Shark;

/// <summary>
/// 各玩法系统的数据（续）：本文件的系统数据，以及别的文件里已有的系统数据的旧名字（m_XxxData 与 XxxData 是同一份）。
/// </summary>
public partial class PlayerData
{
	// 仓库开始就有的格子数（仓库界面一开始显示的格子数），其余的格子要解锁
	public const int WarehouseSizeDefault = 35;

	public StarSoulData m_StarSoulData = new StarSoulData();
	public StarSoulData StarSoulData
	{
		get { return m_StarSoulData; }
	}

	public PetData m_PetData = new PetData();
	public PetData PetData
	{
		get { return m_PetData; }
	}

	public CombatPetData m_combatPetData = new CombatPetData();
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

	private static LifeSkillData NewLifeSkillData()
	{
		LifeSkillData data = new LifeSkillData();
		data.CleanUp();
		return data;
	}

	// 荣耀觉醒：各套装的觉醒进度，随收集套装数据（CollectSuitData）一起下发
	public List<SMDWuShuangSuit> RongYaoAwakeData
	{
		get { return CollectSuitData.RongYaoSuits; }
	}

	// 仓库与寻宝仓库
	public WarehouseData WarehouseData = new WarehouseData();
	public TreasureWarehouseData TreasureWarehouseData = new TreasureWarehouseData();
	public int WarehouseSizeUnLocked = 0;
	public int TotalWarehouseSize
	{
		get { return WarehouseSizeDefault + WarehouseSizeUnLocked; }
	}

	// 神器（神兵）各阶的等级和经验，按神器表的 Order 排
	public List<int> m_GodEngineryLvl = new List<int>();
	public List<int> m_GodEngineryExp = new List<int>();

	// 装备套装石：部位 -> 各孔的套装石（每个部位两个孔，EquipAndHoleIndex = 部位 * 2 + 孔）
	public Dictionary<int, List<EquipSetStone>> m_EquipSuitStoneData = new Dictionary<int, List<EquipSetStone>>();

	// 与其它文件里的系统数据是同一份
	// 麦点星魂面板的数据（激活的与各套装）；主角身上显示的麦点星魂在 MaiDianStarSoulData
	public MaiDianStarSoulData MaiDianStarSoulPanelData = new MaiDianStarSoulData();
	public InlayData m_inlayData
	{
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
	public EnterSceneCache m_EnterSceneCache
	{
		get { return EnterSceneCache; }
	}

	// 记下某个部位某个孔的套装石（镶嵌、升级成功后）
	public void UpdateEquipSuitData(int nComponent, int nIndex, SMDSuitStone vStone)
	{
		if (nIndex < 0)
		{
			return;
		}
		List<EquipSetStone> stones;
		if (!m_EquipSuitStoneData.TryGetValue(nComponent, out stones))
		{
			stones = new List<EquipSetStone>();
			m_EquipSuitStoneData[nComponent] = stones;
		}
		// 还没镶过的孔：空石头，0 级
		while (stones.Count <= nIndex)
		{
			stones.Add(new EquipSetStone(-1, 0, nComponent * 2 + stones.Count));
		}
		if (vStone == null)
		{
			stones[nIndex] = new EquipSetStone(-1, 0, nComponent * 2 + nIndex);
		}
		else
		{
			stones[nIndex] = new EquipSetStone(vStone.ItemId, vStone.Level, nComponent * 2 + nIndex);
		}
	}
}
