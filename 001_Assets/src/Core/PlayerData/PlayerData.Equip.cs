/*
 * Stores the main player's equipment growth data as lists indexed by equipment part, along with
 * the selections and prompt flags passed between equipment screens. Wash data is one flat list
 * interleaved by part with a stride of XiLianEquipPartCount, and GetXiLianAttr pulls one part's
 * column out of it. Set-stone data is read through a lookup that tolerates nulls. The god-equip
 * strengthen list is filled with one entry per part up front, so it can be indexed by part before
 * any update arrives.
 */
using System.Collections.Generic;
using Shark;
using Games.Item;

/// <summary>
/// 装备养成：强化、宝石、铸魂、洗练、套装石、融合、神兵，以及装备界面之间传递的选中和提示标记。
/// </summary>
public partial class PlayerData
{
	// 洗练数据按部位交错存放：第 i 条属于部位 i % XiLianEquipPartCount（见 XiLianEquipTag）
	private const int XiLianEquipPartCount = 11;

	// 各部位的强化等级与经验（GC_UserBaseData、GCStrengthenEquipQH）
	public List<int> EquipStrengthenLvl = new List<int>();
	public List<int> EquipStrengthenExp = new List<int>();
	// 各部位的宝石、神兵（铸魂）等级（GC_UserBaseData、GC_EquipPartZhuHun_Ret）
	public List<int> EquipBaoShiLevel = new List<int>();
	public List<int> EquipShenBingLevel = new List<int>();

	// 洗练的属性与数值（属性 id 与数值编在一起，-1 表示该条未洗出）
	public List<long> EquipXiLianAttrAndValue = new List<long>();
	// 从物品提示跳到洗练/强化界面时要选中的部位，-1 表示不指定
	public int CurXiLianStrengthenEquip = -1;

	// 一个部位的洗练数据
	public List<long> GetXiLianAttr(int nEquipPart)
	{
		List<long> result = new List<long>();
		// A negative part yields an empty list instead of starting the loop at a negative index.
		if (nEquipPart < 0)
		{
			return result;
		}
		// Steps by the stride. For part 2 and a list of 33 entries, this reads indices 2, 13 and
		// 24 and returns three values.
		for (int i = nEquipPart; i < EquipXiLianAttrAndValue.Count; i += XiLianEquipPartCount)
		{
			result.Add(EquipXiLianAttrAndValue[i]);
		}
		return result;
	}

	// 各部位镶嵌的套装石：部位 -> 各孔的石头
	public Dictionary<int, List<EquipSetStone>> EquipSuitStoneData
	{
		get { return m_EquipSuitStoneData; }
	}

	// 一个部位镶嵌的套装石，没有时是空表
	public List<EquipSetStone> GetEquipSuitStone(int nEquipPart)
	{
		List<EquipSetStone> stones;
		if (m_EquipSuitStoneData != null && m_EquipSuitStoneData.TryGetValue(nEquipPart, out stones) && stones != null)
		{
			return stones;
		}
		// A missing key, a null list or a null dictionary all return a new empty list. Callers can
		// iterate it, but anything they add to it is not stored.
		return new List<EquipSetStone>();
	}

	// 装备融合
	public List<SMDEquipFusionData> EquipFusionData = new List<SMDEquipFusionData>();

	// 神装强化：每个部位一条（GC_GodEquipStrengthen_Ret 按部位改写）
	public List<SMDGodEquipStr> GodEquipStrengthenList = CreateGodEquipStrengthenList();

	private static List<SMDGodEquipStr> CreateGodEquipStrengthenList()
	{
		List<SMDGodEquipStr> list = new List<SMDGodEquipStr>();
		for (int i = 0; i < XiLianEquipPartCount; i++)
		{
			list.Add(new SMDGodEquipStr());
		}
		return list;
	}

	// 神器（主神）各件的等级与经验，按神器的 Order 取
	public List<int> GodEngineryLvl
	{
		get { return m_GodEngineryLvl; }
	}
	public List<int> GodEngineryExp
	{
		get { return m_GodEngineryExp; }
	}
	// 使用神器道具时要跳到的神器与道具品质，-1 表示不指定
	public int CurGodEngineryId = -1;
	public int CurGodEngineryItemQuality = -1;
	// 使用灵罡道具时要选的品质，-1 表示不指定
	public int CurLingGangItemQuality = -1;

	// 合成时是否已经提示过“材料是绑定装备”
	public bool IsAreadyShowedBindMessageOnEquipCompound = false;
	// 强化界面的部位标签是否已播过音效
	public bool IsPlayStrengthenEquipTagSound = false;
	// 装备对比提示：与自己身上的比较
	public bool IsComareSelf = false;
	// 装备来自帮会仓库（提示里改为“取出”）
	public bool IsGetEquipByGuildWarehouse = false;
	// 装备寻宝的红点
	public bool IsEquipTreasurePoint = false;

	// 当前选中的物品格子：提示界面从这里取选中的物品
	public CombatPetItemCtrl CombatPetEquipItemCtrl = null;
	public GuShenItemCtrl GuShenItemCtrl = null;
	public GuShenDiamondItemCtrl GuShenDiamondItemCtrl = null;
	public BenYuanItemCtrl BenYuanItemCtrl = null;

	// 背包设置：自动绑定的物品 id
	public List<int> BagSetUpData = new List<int>();
}
