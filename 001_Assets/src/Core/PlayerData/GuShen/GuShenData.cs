/*
 * Keeps the main player's gu shen state on the client: a table of unlocked gods, diamond slot
 * arrays per god and component, the item and diamond bags, and the ids the panels hand each other.
 * FillGuShenData rebuilds the god table, slots and bags from a full snapshot. The incremental
 * handlers then move items and diamonds between the bags and a god's equip list or slots. Read
 * methods join this state with the FB_OldGod* config tables and rank items by AttrPower, and the
 * red point checks build up from slot to component to god to tab.
 */
using System.Collections.Generic;
using Shark;

/// <summary>
/// The ancient gods (gu shen / old god) of the main player: the gods unlocked (SMDOldGodUnit: equipment, strengthen
/// levels and exp per component, inlaid diamonds), the god in battle (zhu zhan), the god items and diamonds in the
/// god bag, and the choices the panels hand each other (selected god, component, slot).
/// Filled by the GC_*OldGod* handlers, read by the gu shen panels, tips and red points.
/// Components are 1..ComponentCount; each component has DiamondSlotCount slots, slot i taking diamonds of type i / 3 + 1.
/// </summary>
public class GuShenData
{
	public const int ComponentCount = 6;
	public const int DiamondSlotCount = 6;
	/// <summary>
	/// SlotType divides a slot index by this value, so slots 0-2 take type 1 diamonds and slots 3-5
	/// take type 2.
	/// </summary>
	public const int DiamondSlotsPerType = 3;
	/// <summary>The client dictionary holds the component (part) names from this id on: id + component.</summary>
	public const int PartNameDictionaryBase = 26620;

	/// <summary>
	/// Being a key here is what every unlock check in this class tests.
	/// </summary>
	private readonly Dictionary<int, SMDOldGodUnit> m_GodDict = new Dictionary<int, SMDOldGodUnit>();
	/// <summary>
	/// Keyed by InlayKey(god, component). Each value is an array of DiamondSlotCount entries, where
	/// null means an empty slot.
	/// </summary>
	private readonly Dictionary<long, SMDOldGodDiamondUnit[]> m_InlayDict = new Dictionary<long, SMDOldGodDiamondUnit[]>();
	/// <summary>
	/// Gods whose battle red point was dismissed through SetZhuZhanRedPointById. Nothing in this
	/// class removes entries.
	/// </summary>
	private readonly HashSet<int> m_ZhuZhanSeen = new HashSet<int>();

	public List<SMDOldGodItemUnit> BagItemList { get; } = new List<SMDOldGodItemUnit>();
	public List<SMDOldGodDiamondUnit> DiamondBagList { get; } = new List<SMDOldGodDiamondUnit>();
	/// <summary>Guids of items got since the bag was last looked at.</summary>
	public List<long> NewItemList { get; } = new List<long>();
	/// <summary>Items got that are better than what their god wears: the auto-equip window offers them one by one.</summary>
	public Queue<long> AutoEquipList { get; } = new Queue<long>();

	/// <summary>
	/// -1 means no god is in battle. Only SetZhuZhanGuShenId changes it; FillGuShenData leaves it
	/// as it is.
	/// </summary>
	public int ZhuZhanGuShenId { get; private set; } = -1;
	/// <summary>The god unlocked last, which the main panel opens on (then sets back to -1).</summary>
	public int CurGuShenUnLockId { get; set; } = -1;
	/// <summary>
	/// These selections use -1 for none and are written by the panels, not by the message handlers.
	/// </summary>
	public int LevelUpSelectGuShenId { get; set; } = -1;
	public int LevelUpSelectComponent { get; set; } = -1;
	public int InlayGuShenId { get; set; } = -1;
	public int InlayComponent { get; set; } = -1;
	public int InlayDiamondIndex { get; set; } = -1;
	/// <summary>The last item equipped and the last slot inlaid, for the panels' effects.</summary>
	public int LastEquipGodId { get; private set; } = -1;
	public long LastEquipGuid { get; private set; } = -1;
	public int LastInlayGodId { get; private set; } = -1;
	public int LastInlayComponent { get; private set; } = -1;
	public int LastInlayIndex { get; private set; } = -1;

	#region filling
	/// <summary>
	/// Clears the god table, slots and bags before reading, so a null snapshot leaves them empty.
	/// NewItemList, AutoEquipList, the seen set and the ids the panels hold are kept.
	/// </summary>
	public void FillGuShenData(SMDOldGodData data)
	{
		BagItemList.Clear();
		DiamondBagList.Clear();
		m_GodDict.Clear();
		m_InlayDict.Clear();
		if (data == null)
		{
			return;
		}
		// AddRange stores the snapshot's own unit objects, so the bags share those objects with
		// the message.
		BagItemList.AddRange(data.BagList);
		DiamondBagList.AddRange(data.DiamondList);
		for (int i = 0; i < data.GodList.Count; i++)
		{
			SetGodUnit(data.GodList[i]);
		}
	}

	/// <summary>A god was unlocked.</summary>
	public void AddSMDGuShenUnit(SMDOldGodUnit unit)
	{
		if (unit == null)
		{
			return;
		}
		SetGodUnit(unit);
		CurGuShenUnLockId = unit.Id;
	}

	/// <summary>
	/// Replaces any earlier unit for this id, then rebuilds slots from each inlay's DiamondLevel. A
	/// positive value becomes a new diamond whose Id is that value and which has no Guid set. Slots
	/// whose value is zero or less keep what they held, so they are empty only after a
	/// FillGuShenData clear or for a slot array just created.
	/// </summary>
	private void SetGodUnit(SMDOldGodUnit unit)
	{
		m_GodDict[unit.Id] = unit;
		for (int i = 0; i < unit.InlayList.Count; i++)
		{
			SMDOldGodInlayUnit inlay = unit.InlayList[i];
			SMDOldGodDiamondUnit[] slots = GetSlots(unit.Id, inlay.Component);
			// Only the first DiamondSlotCount values are read. For example, levels [0, 5, 0, 7, 0,
			// 0, 9] fill slots 1 and 3 and ignore the seventh value.
			for (int j = 0; j < inlay.DiamondLevel.Count && j < DiamondSlotCount; j++)
			{
				if (inlay.DiamondLevel[j] > 0)
				{
					SMDOldGodDiamondUnit diamond = new SMDOldGodDiamondUnit();
					diamond.Id = inlay.DiamondLevel[j];
					slots[j] = diamond;
				}
			}
		}
	}

	public void SetZhuZhanGuShenId(int godId)
	{
		ZhuZhanGuShenId = godId;
	}

	/// <summary>
	/// Dedupes by guid in both lists. A guid already in the bag is not added twice, but it is still
	/// marked as new if it was not marked before.
	/// </summary>
	public void AddGuShenItem(GC_AddOldGodItem msg)
	{
		if (msg == null)
		{
			return;
		}
		for (int i = 0; i < msg.ItemList.Count; i++)
		{
			SMDOldGodItemUnit unit = msg.ItemList[i];
			if (GetItemUnitInBagByGuid(unit.Guid) == null)
			{
				BagItemList.Add(unit);
			}
			if (!NewItemList.Contains(unit.Guid))
			{
				NewItemList.Add(unit.Guid);
			}
		}
	}

	/// <summary>
	/// Only the bag and the new-item marks are touched. An item with the same guid in a god's equip
	/// list stays there.
	/// </summary>
	public void DeleteGuShenItem(List<long> guids)
	{
		if (guids == null)
		{
			return;
		}
		BagItemList.RemoveAll(u => guids.Contains(u.Guid));
		NewItemList.RemoveAll(g => guids.Contains(g));
	}

	public void ClearNewItemList()
	{
		NewItemList.Clear();
	}

	public void AddDiamondItem(GC_AddOldGodDiamond msg)
	{
		if (msg == null)
		{
			return;
		}
		for (int i = 0; i < msg.ItemList.Count; i++)
		{
			AddDiamondToBag(msg.ItemList[i]);
		}
	}

	/// <summary>
	/// Rejects a duplicate only when the guid is positive. Diamonds whose guid is 0 or less, such
	/// as those built by SetGodUnit, are always appended.
	/// </summary>
	private void AddDiamondToBag(SMDOldGodDiamondUnit diamond)
	{
		if (diamond == null)
		{
			return;
		}
		for (int i = 0; i < DiamondBagList.Count; i++)
		{
			if (DiamondBagList[i].Guid == diamond.Guid && diamond.Guid > 0)
			{
				return;
			}
		}
		DiamondBagList.Add(diamond);
	}

	public void DeleteDiamondItem(List<long> guids)
	{
		if (guids == null)
		{
			return;
		}
		DiamondBagList.RemoveAll(d => guids.Contains(d.Guid));
	}
	#endregion

	#region equipment
	/// <summary>An item of the bag was put on: it takes its component's place, what was there goes back to the bag.</summary>
	public void OnEquipRefresh(long guid)
	{
		// The item must be in the bag, its config must exist, and its god must be unlocked. If any
		// of these fails, nothing changes.
		SMDOldGodItemUnit unit = GetItemUnitInBagByGuid(guid);
		if (unit == null)
		{
			return;
		}
		FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(unit.Id);
		SMDOldGodUnit god = config == null ? null : GetOldGodUnitById(config.GodId);
		if (god == null)
		{
			return;
		}
		BagItemList.Remove(unit);
		// Looks up the god's current equip list, where only the previous item of that component
		// can be, so removing the new item from the bag first does not affect this lookup.
		SMDOldGodItemUnit old = GetEquipUnitByComponent(config.GodId, config.Component);
		if (old != null)
		{
			god.EquipList.Remove(old);
			// The displaced item goes to the end of the bag. It keeps its guid, so it is not added
			// to NewItemList.
			BagItemList.Add(old);
		}
		god.EquipList.Add(unit);
		NewItemList.Remove(guid);
	}

	public void OnUnEquipRefresh(long guid)
	{
		// Stops at the first god that wears the guid. The item goes back to the bag unless a unit
		// with that guid is already there.
		foreach (KeyValuePair<int, SMDOldGodUnit> pair in m_GodDict)
		{
			for (int i = 0; i < pair.Value.EquipList.Count; i++)
			{
				if (pair.Value.EquipList[i].Guid == guid)
				{
					SMDOldGodItemUnit unit = pair.Value.EquipList[i];
					pair.Value.EquipList.RemoveAt(i);
					if (GetItemUnitInBagByGuid(guid) == null)
					{
						BagItemList.Add(unit);
					}
					return;
				}
			}
		}
	}

	/// <summary>
	/// Only records which item was equipped last, for the panels' effects. The bag and equip lists
	/// are moved by OnEquipRefresh.
	/// </summary>
	public void OnEquipEffect(int godId, long guid)
	{
		LastEquipGodId = godId;
		LastEquipGuid = guid;
	}

	public void OnGuShenItemLevelUp(GC_OldGodItemLevelUp_Ret msg)
	{
		SMDOldGodUnit god = msg == null ? null : GetOldGodUnitById(msg.GodId);
		// Components are 1-based while the lists are 0-based, so component 1 is stored at index 0.
		if (god == null || !IsEGuShenComponent(msg.Component))
		{
			return;
		}
		SetListValue(god.StrengthenLevel, msg.Component - 1, msg.Level);
		SetListValue(god.StrengthenExp, msg.Component - 1, msg.Exp);
	}

	/// <summary>
	/// Pads the list with zeros up to the index first. For example, a list [4, 2] set at index 4 to
	/// 9 becomes [4, 2, 0, 0, 9].
	/// </summary>
	private static void SetListValue(List<int> values, int index, int value)
	{
		while (values.Count <= index)
		{
			values.Add(0);
		}
		values[index] = value;
	}

	public SMDOldGodUnit GetOldGodUnitById(int godId)
	{
		SMDOldGodUnit god;
		return m_GodDict.TryGetValue(godId, out god) ? god : null;
	}

	public bool IsUnLockGuShenById(int godId)
	{
		return m_GodDict.ContainsKey(godId);
	}

	public bool IsEGuShenComponent(int component)
	{
		return component >= 1 && component <= ComponentCount;
	}

	public List<SMDOldGodItemUnit> GetEquipListById(int godId)
	{
		SMDOldGodUnit god = GetOldGodUnitById(godId);
		// A locked god gets a fresh empty list each call, so adding to the result changes nothing
		// stored.
		return god != null ? god.EquipList : new List<SMDOldGodItemUnit>();
	}

	/// <summary>
	/// Returns the first worn item whose config has that component. Items whose config is missing
	/// are skipped.
	/// </summary>
	public SMDOldGodItemUnit GetEquipUnitByComponent(int godId, int component)
	{
		List<SMDOldGodItemUnit> equips = GetEquipListById(godId);
		for (int i = 0; i < equips.Count; i++)
		{
			FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(equips[i].Id);
			if (config != null && config.Component == component)
			{
				return equips[i];
			}
		}
		return null;
	}

	public bool IsEquiped(long guid)
	{
		foreach (KeyValuePair<int, SMDOldGodUnit> pair in m_GodDict)
		{
			for (int i = 0; i < pair.Value.EquipList.Count; i++)
			{
				if (pair.Value.EquipList[i].Guid == guid)
				{
					return true;
				}
			}
		}
		return false;
	}

	public SMDOldGodItemUnit GetItemUnitInBagByGuid(long guid)
	{
		for (int i = 0; i < BagItemList.Count; i++)
		{
			if (BagItemList[i].Guid == guid)
			{
				return BagItemList[i];
			}
		}
		return null;
	}

	/// <summary>How many items of the god lie in the bag.</summary>
	public int GetItemCountByGuShenId(int godId)
	{
		int count = 0;
		for (int i = 0; i < BagItemList.Count; i++)
		{
			FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(BagItemList[i].Id);
			if (config != null && config.GodId == godId)
			{
				count++;
			}
		}
		return count;
	}

	public int GetEquipStarCountById(int godId)
	{
		int count = 0;
		List<SMDOldGodItemUnit> equips = GetEquipListById(godId);
		for (int i = 0; i < equips.Count; i++)
		{
			count += equips[i].StarCount;
		}
		return count;
	}

	public bool IsSameComponentById(int itemId1, int itemId2)
	{
		FB_OldGodItemBase a = FB_OldGodItemBaseProvider.Instance.GetDataById(itemId1);
		FB_OldGodItemBase b = FB_OldGodItemBaseProvider.Instance.GetDataById(itemId2);
		return a != null && b != null && a.GodId == b.GodId && a.Component == b.Component;
	}

	public string GetPartNameByComponent(int component)
	{
		// Component 3, for example, reads dictionary entry PartNameDictionaryBase + 3 = 26623.
		return StrDictionary.GetClientDictionaryString(PartNameDictionaryBase + component);
	}
	#endregion

	#region strengthen
	public int GetStrengthenLevelByComponent(int godId, int component)
	{
		SMDOldGodUnit god = GetOldGodUnitById(godId);
		if (god == null || !IsEGuShenComponent(component) || component - 1 >= god.StrengthenLevel.Count)
		{
			return 0;
		}
		return god.StrengthenLevel[component - 1];
	}

	public int GetStrengthenExpByComponent(int godId, int component)
	{
		SMDOldGodUnit god = GetOldGodUnitById(godId);
		if (god == null || !IsEGuShenComponent(component) || component - 1 >= god.StrengthenExp.Count)
		{
			return 0;
		}
		return god.StrengthenExp[component - 1];
	}

	public List<int> GetStrengthenLevelListById(int godId)
	{
		List<int> levelList = new List<int>();
		for (int equipSlot = 1; equipSlot <= ComponentCount; equipSlot++)
		{
			levelList.Add(GetStrengthenLevelByComponent(godId, equipSlot));
		}
		return levelList;
	}

	/// <summary>The FB_OldGodItemLevelUp row of the item's component at its current strengthen level: (god * 100 + component) * 1000 + level.</summary>
	public int GetLevelUpIdByBaseConfig(FB_OldGodItemBase config)
	{
		if (config == null)
		{
			return -1;
		}
		return (config.GodId * 100 + config.Component) * 1000 + GetStrengthenLevelByComponent(config.GodId, config.Component);
	}

	/// <summary>A component of the god wears an item whose next strengthen level exists and can be paid.</summary>
	public bool CheckLevelUpRedPoint(int godId)
	{
		List<SMDOldGodItemUnit> equips = GetEquipListById(godId);
		for (int i = 0; i < equips.Count; i++)
		{
			FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(equips[i].Id);
			if (config == null || !IsEGuShenComponent(config.Component))
			{
				continue;
			}
			int levelUpId = GetLevelUpIdByBaseConfig(config);
			FB_OldGodItemLevelUp cur = FB_OldGodItemLevelUpProvider.Instance.GetDataById(levelUpId);
			// A missing next row (levelUpId + 1) is read as the maximum level, which shows no red
			// point. Otherwise the money held is compared with the current row's per-time cost.
			if (cur == null || FB_OldGodItemLevelUpProvider.Instance.GetDataById(levelUpId + 1) == null)
			{
				continue;
			}
			if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(cur.MoneyType) >= cur.PerTimeMoneyCost)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>The attribute name without the colon and value pattern the dictionary string carries.</summary>
	public string FormatStringAttrName(string attrName)
	{
		if (string.IsNullOrEmpty(attrName))
		{
			return string.Empty;
		}
		string name = attrName;
		int brace = name.IndexOf('{');
		if (brace >= 0)
		{
			name = name.Substring(0, brace);
		}
		return name.Trim().TrimEnd(':', '：', '+').Trim();
	}
	#endregion

	#region combat power and comparison
	private static int AttrPower(List<int> attrIds, List<int> attrValues)
	{
		long power = 0;
		for (int i = 0; i < attrIds.Count && i < attrValues.Count; i++)
		{
			if (attrIds[i] < 0 || attrValues[i] <= 0)
			{
				continue;
			}
			FB_AttrPowerBase attr = FB_AttrPowerBaseProvider.Instance.GetDataById(attrIds[i]);
			if (attr != null)
			{
				power += (long)attr.Ratio * attrValues[i];
			}
		}
		return (int)(power / 100);
	}

	public int GetGuShenAttack(SMDOldGodItemUnit unit)
	{
		if (unit == null)
		{
			return 0;
		}
		FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(unit.Id);
		return config == null ? 0 : AttrPower(config.BaseAttrIdList, config.BaseAttrValueList);
	}

	public int GetCombatPower(SMDOldGodItemUnit unit)
	{
		return GetGuShenAttack(unit);
	}

	public int GetDiamondItemAttack(int diamondId)
	{
		FB_OldGodDiamondBase config = FB_OldGodDiamondBaseProvider.Instance.GetDataById(diamondId);
		return config == null ? 0 : AttrPower(config.BaseAttrIdList, config.BaseAttrValueList);
	}

	/// <summary>The bag item beats what its god wears on that component (or the component is empty).</summary>
	public bool CanShowCombatArrow(SMDOldGodItemUnit unit)
	{
		FB_OldGodItemBase config = unit == null ? null : FB_OldGodItemBaseProvider.Instance.GetDataById(unit.Id);
		if (config == null || !IsUnLockGuShenById(config.GodId))
		{
			return false;
		}
		SMDOldGodItemUnit equiped = GetEquipUnitByComponent(config.GodId, config.Component);
		return equiped == null || GetGuShenAttack(unit) > GetGuShenAttack(equiped);
	}

	public bool CanShowAutoCombatArrow(int lastEquipItemId, int itemId)
	{
		FB_OldGodItemBase last = FB_OldGodItemBaseProvider.Instance.GetDataById(lastEquipItemId);
		FB_OldGodItemBase cur = FB_OldGodItemBaseProvider.Instance.GetDataById(itemId);
		if (cur == null)
		{
			return false;
		}
		if (last == null)
		{
			return true;
		}
		return AttrPower(cur.BaseAttrIdList, cur.BaseAttrValueList) > AttrPower(last.BaseAttrIdList, last.BaseAttrValueList);
	}

	/// <summary>The best item of the bag for its god and component.</summary>
	public bool CanShowBetterItemInBag(SMDOldGodItemUnit unit)
	{
		if (!CanShowCombatArrow(unit))
		{
			return false;
		}
		FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(unit.Id);
		int attack = GetGuShenAttack(unit);
		for (int i = 0; i < BagItemList.Count; i++)
		{
			SMDOldGodItemUnit other = BagItemList[i];
			// Compares by reference, so another unit of the same item id still counts as a rival.
			if (other == unit)
			{
				continue;
			}
			FB_OldGodItemBase otherConfig = FB_OldGodItemBaseProvider.Instance.GetDataById(other.Id);
			if (otherConfig != null && otherConfig.GodId == config.GodId && otherConfig.Component == config.Component
				&& GetGuShenAttack(other) > attack)
			{
				return false;
			}
		}
		return true;
	}

	public bool CanShowOpenAutoEquipUI(SMDOldGodItemUnit unit)
	{
		return CanShowBetterItemInBag(unit);
	}

	/// <summary>Decompose points of an item (FB_OldGodItemBase.Decompose, as diamonds have theirs).</summary>
	public int GetItemDecomposeCount(SMDOldGodItemUnit unit)
	{
		FB_OldGodItemBase config = unit == null ? null : FB_OldGodItemBaseProvider.Instance.GetDataById(unit.Id);
		return config == null ? 0 : config.Decompose;
	}

	/// <summary>The bag items that can be decomposed: the ones not better than what their god wears.</summary>
	public List<SMDOldGodItemUnit> GetDecomposeItemList()
	{
		List<SMDOldGodItemUnit> decomposeList = new List<SMDOldGodItemUnit>();
		for (int i = 0; i < BagItemList.Count; i++)
		{
			if (!CanShowCombatArrow(BagItemList[i]))
			{
				decomposeList.Add(BagItemList[i]);
			}
		}
		return decomposeList;
	}

	private static int Quality(SMDOldGodItemUnit unit)
	{
		FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(unit.Id);
		return config == null ? 0 : config.Quality;
	}

	/// <summary>Worst first: lower quality, fewer stars, then by id.</summary>
	public int CompareToDecompose(SMDOldGodItemUnit x, SMDOldGodItemUnit y)
	{
		int q = Quality(x).CompareTo(Quality(y));
		if (q != 0)
		{
			return q;
		}
		int s = x.StarCount.CompareTo(y.StarCount);
		return s != 0 ? s : x.Id.CompareTo(y.Id);
	}

	/// <summary>Best first: the ones to put on, then higher quality, more stars.</summary>
	public int CompareToBag(SMDOldGodItemUnit x, SMDOldGodItemUnit y)
	{
		bool xBetter = CanShowCombatArrow(x);
		bool yBetter = CanShowCombatArrow(y);
		if (xBetter != yBetter)
		{
			return xBetter ? -1 : 1;
		}
		// The arguments are swapped, which reverses all three keys, so ties end with the higher id
		// first.
		return CompareToDecompose(y, x);
	}

	public int CompareToByComponent(SMDOldGodItemUnit x, SMDOldGodItemUnit y)
	{
		FB_OldGodItemBase a = FB_OldGodItemBaseProvider.Instance.GetDataById(x.Id);
		FB_OldGodItemBase b = FB_OldGodItemBaseProvider.Instance.GetDataById(y.Id);
		int ca = a == null ? int.MaxValue : a.Component;
		int cb = b == null ? int.MaxValue : b.Component;
		return ca.CompareTo(cb);
	}

	/// <summary>Higher step and quality first, then by id.</summary>
	public int CompareToDiamondBag(SMDOldGodDiamondUnit x, SMDOldGodDiamondUnit y)
	{
		FB_OldGodDiamondBase a = FB_OldGodDiamondBaseProvider.Instance.GetDataById(x.Id);
		FB_OldGodDiamondBase b = FB_OldGodDiamondBaseProvider.Instance.GetDataById(y.Id);
		int sa = a == null ? 0 : a.Step * 100 + a.Quality;
		int sb = b == null ? 0 : b.Step * 100 + b.Quality;
		return sa != sb ? sb.CompareTo(sa) : x.Id.CompareTo(y.Id);
	}
	#endregion

	#region diamonds (ling jing) inlay
	private static long InlayKey(int godId, int equipSlot)
	{
		return (long)godId * 100 + equipSlot;
	}

	private SMDOldGodDiamondUnit[] GetSlots(int godId, int equipSlot)
	{
		SMDOldGodDiamondUnit[] slots;
		long key = InlayKey(godId, equipSlot);
		if (!m_InlayDict.TryGetValue(key, out slots))
		{
			slots = new SMDOldGodDiamondUnit[DiamondSlotCount];
			m_InlayDict[key] = slots;
		}
		return slots;
	}

	public SMDOldGodDiamondUnit GetDiamondUnitByIndex(int godId, int component, int index)
	{
		if (index < 0 || index >= DiamondSlotCount)
		{
			return null;
		}
		return GetSlots(godId, component)[index];
	}

	public List<SMDOldGodIndexUnit> GetDiamonIndexListByComponent(int godId, int component)
	{
		List<SMDOldGodIndexUnit> indexList = new List<SMDOldGodIndexUnit>();
		SMDOldGodDiamondUnit[] slots = GetSlots(godId, component);
		for (int i = 0; i < slots.Length; i++)
		{
			if (slots[i] != null)
			{
				SMDOldGodIndexUnit unit = new SMDOldGodIndexUnit();
				unit.Index = i;
				unit.Diamond = slots[i];
				indexList.Add(unit);
			}
		}
		return indexList;
	}

	/// <summary>A diamond of the bag went into a slot.</summary>
	public void OnInlayDiamondRefresh(GC_InlayOldGod_Ret msg)
	{
		// The diamond must still be in the bag. If its guid is not there, the slot is left
		// unchanged.
		if (msg == null || msg.Index < 0 || msg.Index >= DiamondSlotCount)
		{
			return;
		}
		SMDOldGodDiamondUnit diamond = null;
		for (int i = 0; i < DiamondBagList.Count; i++)
		{
			if (DiamondBagList[i].Guid == msg.Guid)
			{
				diamond = DiamondBagList[i];
				DiamondBagList.RemoveAt(i);
				break;
			}
		}
		if (diamond == null)
		{
			return;
		}
		SMDOldGodDiamondUnit[] slots = GetSlots(msg.GodId, msg.Component);
		// A diamond that was already in the slot goes back to the bag only if it has a positive
		// guid. Diamonds built from a snapshot's levels are dropped.
		if (slots[msg.Index] != null && slots[msg.Index].Guid > 0)
		{
			AddDiamondToBag(slots[msg.Index]);
		}
		slots[msg.Index] = diamond;
	}

	public void OnInlayDiamondEffect(GC_InlayOldGod_Ret msg)
	{
		if (msg == null)
		{
			return;
		}
		LastInlayGodId = msg.GodId;
		LastInlayComponent = msg.Component;
		LastInlayIndex = msg.Index;
	}

	/// <summary>A diamond came out of its slot, back to the bag.</summary>
	public void OnUnInlayDiamondRefresh(GC_UnInlayOldGod_Ret msg)
	{
		// The slot is always emptied. Its diamond goes back to the bag only if it has a positive
		// guid.
		if (msg == null || msg.Index < 0 || msg.Index >= DiamondSlotCount)
		{
			return;
		}
		SMDOldGodDiamondUnit[] slots = GetSlots(msg.GodId, msg.Component);
		if (slots[msg.Index] != null && slots[msg.Index].Guid > 0)
		{
			AddDiamondToBag(slots[msg.Index]);
		}
		slots[msg.Index] = null;
	}

	public int GetItemCountByDiamondId(int diamondId)
	{
		int count = 0;
		for (int i = 0; i < DiamondBagList.Count; i++)
		{
			if (DiamondBagList[i].Id == diamondId)
			{
				count++;
			}
		}
		return count;
	}

	public int GetDiamondBindCountById(int diamondId, bool isBind)
	{
		int count = 0;
		for (int i = 0; i < DiamondBagList.Count; i++)
		{
			if (DiamondBagList[i].Id == diamondId && DiamondBagList[i].IsBind == isBind)
			{
				count++;
			}
		}
		return count;
	}

	private static int SlotType(int index)
	{
		return index / DiamondSlotsPerType + 1;
	}

	private static int DiamondRank(int diamondId)
	{
		FB_OldGodDiamondBase config = FB_OldGodDiamondBaseProvider.Instance.GetDataById(diamondId);
		return config == null ? 0 : config.Step * 100 + config.Quality;
	}

	/// <summary>The best diamond of the bag that fits the slot (god and type), or -1.</summary>
	private int BestBagDiamondFor(int godId, int index)
	{
		// Returns a config id, not a guid. Because the comparison is strict, the first diamond of
		// the top rank wins a tie. bestRank starts at -1, so a fitting diamond of rank 0 is still
		// chosen.
		int best = -1;
		int bestRank = -1;
		for (int i = 0; i < DiamondBagList.Count; i++)
		{
			FB_OldGodDiamondBase config = FB_OldGodDiamondBaseProvider.Instance.GetDataById(DiamondBagList[i].Id);
			if (config == null || config.GodId != godId || config.Type != SlotType(index))
			{
				continue;
			}
			int rank = DiamondRank(config.ID);
			if (rank > bestRank)
			{
				bestRank = rank;
				best = config.ID;
			}
		}
		return best;
	}

	/// <summary>The slot is empty, its component wears an item, and the bag has a diamond for it.</summary>
	public bool CheckCanInlayByIndex(int godId, int component, int index)
	{
		// An out-of-range index already reads as an empty slot in GetDiamondUnitByIndex, so the
		// explicit range check is the part that rejects it.
		return IsUnLockGuShenById(godId) && GetEquipUnitByComponent(godId, component) != null
			&& GetDiamondUnitByIndex(godId, component, index) == null && index >= 0 && index < DiamondSlotCount
			&& BestBagDiamondFor(godId, index) >= 0;
	}

	/// <summary>The slot holds a diamond and the bag has a better one for it.</summary>
	public bool CheckChangeInlayByIndex(int godId, int component, int index)
	{
		SMDOldGodDiamondUnit cur = GetDiamondUnitByIndex(godId, component, index);
		if (cur == null)
		{
			return false;
		}
		int best = BestBagDiamondFor(godId, index);
		// Asks for a strictly higher rank, so an equal diamond in the bag shows no change.
		return best >= 0 && DiamondRank(best) > DiamondRank(cur.Id);
	}

	public bool CheckInlayIndexRedPointByIndex(int godId, int component, int index)
	{
		return CheckCanInlayByIndex(godId, component, index) || CheckChangeInlayByIndex(godId, component, index);
	}

	/// <summary>The "+" of an empty slot of a worn component.</summary>
	public bool CheckShowInlayAddByIndex(int godId, int component, int index)
	{
		// Unlike CheckCanInlayByIndex, this does not require the god to be unlocked or a diamond
		// to be in the bag.
		return GetEquipUnitByComponent(godId, component) != null && GetDiamondUnitByIndex(godId, component, index) == null;
	}

	public bool CheckInlayRedPointByComponent(int godId, int component)
	{
		for (int i = 0; i < DiamondSlotCount; i++)
		{
			if (CheckInlayIndexRedPointByIndex(godId, component, i))
			{
				return true;
			}
		}
		return false;
	}

	public bool CheckShowInlayIndexByComponent(int godId, int component)
	{
		return CheckInlayRedPointByComponent(godId, component);
	}

	public bool CheckInlayRedPointById(int godId)
	{
		for (int equipSlot = 1; equipSlot <= ComponentCount; equipSlot++)
		{
			if (CheckInlayRedPointByComponent(godId, equipSlot))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>The slot that the diamond bag chose for the god (-1: none).</summary>
	public int GetShowIndexByDiamondBag(int godId)
	{
		// InlayGuShenId -1 means no god was chosen, so the stored index then applies to any god.
		if (InlayGuShenId != -1 && InlayGuShenId != godId)
		{
			return -1;
		}
		return InlayDiamondIndex;
	}

	/// <summary>The diamond would be an improvement in that slot.</summary>
	public bool CheckShowSelectInfoRedPoint(int godId, int component, int index, int diamondId)
	{
		FB_OldGodDiamondBase config = FB_OldGodDiamondBaseProvider.Instance.GetDataById(diamondId);
		if (config == null || config.GodId != godId || config.Type != SlotType(index))
		{
			return false;
		}
		SMDOldGodDiamondUnit cur = GetDiamondUnitByIndex(godId, component, index);
		return cur == null || DiamondRank(diamondId) > DiamondRank(cur.Id);
	}

	public bool CheckLingJingInalyRedPoint()
	{
		// Goes through unlocked gods only, since m_GodDict holds no locked ones.
		foreach (KeyValuePair<int, SMDOldGodUnit> pair in m_GodDict)
		{
			if (CheckInlayRedPointById(pair.Key))
			{
				return true;
			}
		}
		return false;
	}
	#endregion

	#region red points
	/// <summary>The bag holds an item better than what the god wears on the component.</summary>
	public bool CheckEquipRedPointByComponent(int godId, int component)
	{
		for (int i = 0; i < BagItemList.Count; i++)
		{
			FB_OldGodItemBase config = FB_OldGodItemBaseProvider.Instance.GetDataById(BagItemList[i].Id);
			if (config != null && config.GodId == godId && config.Component == component && CanShowCombatArrow(BagItemList[i]))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>An unlocked god not in battle whose battle window was not looked at yet.</summary>
	public bool CheckZhuZhanRedPointById(int godId)
	{
		// The god already in battle never shows this point. Dismissing a god with
		// SetZhuZhanRedPointById hides it for good.
		return IsUnLockGuShenById(godId) && ZhuZhanGuShenId != godId && !m_ZhuZhanSeen.Contains(godId);
	}

	public void SetZhuZhanRedPointById(int godId)
	{
		m_ZhuZhanSeen.Add(godId);
	}

	/// <summary>A locked god whose unlock items are in the bag, or an unlocked one with something to do.</summary>
	public bool CheckGuShenUnitRedPoint(int godId)
	{
		if (!IsUnLockGuShenById(godId))
		{
			FB_OldGodUnitBase config = FB_OldGodUnitBaseProvider.Instance.GetDataById(godId);
			return config != null && config.UnLockItemCount > 0
				&& GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(config.UnLockItemId) >= config.UnLockItemCount;
		}
		for (int equipSlot = 1; equipSlot <= ComponentCount; equipSlot++)
		{
			if (CheckEquipRedPointByComponent(godId, equipSlot))
			{
				return true;
			}
		}
		return CheckZhuZhanRedPointById(godId) || CheckLevelUpRedPoint(godId);
	}

	public bool CheckGuShenTabPoint()
	{
		// Covers every god in the config table, locked ones included, so unlock points also light
		// the tab.
		foreach (FB_OldGodUnitBase config in FB_OldGodUnitBaseProvider.Instance.ListData)
		{
			if (CheckGuShenUnitRedPoint(config.ID))
			{
				return true;
			}
		}
		return false;
	}

	public bool CheckRedPoint()
	{
		// Either the god tab or any inlay point lights the overall red point.
		return CheckGuShenTabPoint() || CheckLingJingInalyRedPoint();
	}
	#endregion
}
