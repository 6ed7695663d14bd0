using System.Collections.Generic;
using Shark;

/// <summary>
/// The star souls (hun jiang) of the main player: each unlocked unit with its level, the battle slots (shang zhen),
/// the yokes (ji ban), the soul gathering (ju hun) counts and items, the melting (rong lian) results and the star sky skills.
/// Filled by the GC_StarSoul* / GC_HunJiang* handlers, read by the star soul panels and the red points.
/// </summary>
public class StarSoulData
{
	private readonly Dictionary<int, SMDStarSoulDataUnit> m_HunJiangDict = new Dictionary<int, SMDStarSoulDataUnit>();
	private readonly Dictionary<int, SMDHunJiangJiBanUnit> m_YokeDict = new Dictionary<int, SMDHunJiangJiBanUnit>();
	private readonly Dictionary<int, SMDHunJiangShangZhenUnit> m_ShangZhenDict = new Dictionary<int, SMDHunJiangShangZhenUnit>();
	private readonly Dictionary<int, int> m_SoulItemCount = new Dictionary<int, int>();

	/// <summary>The unlocked star soul units.</summary>
	public List<SMDStarSoulDataUnit> StarSoulList { get; } = new List<SMDStarSoulDataUnit>();
	/// <summary>The battle slots, by index.</summary>
	public List<SMDHunJiangShangZhenUnit> lstShangZhenUnitData { get; } = new List<SMDHunJiangShangZhenUnit>();
	/// <summary>The item ids that the last melting gave.</summary>
	public List<int> RongLianItemID { get; } = new List<int>();
	/// <summary>Set when a melting result came in and the level-up panel has not shown it yet.</summary>
	public bool UpdateRongLianData { get; set; }

	public int Level { get; private set; }
	public long Exp { get; private set; }
	/// <summary>The unit shown as the player's star soul.</summary>
	public int SelectId { get; set; } = -1;
	public int FreeCount { get; set; }
	public long LastFreeTime { get; set; }
	public int XunBaoValue { get; set; }
	public int SoulFreeCount { get; private set; }
	public int SoulLeftCount { get; private set; }

	public void SetLevelAnExp(int level, long exp)
	{
		Level = level;
		Exp = exp;
	}

	/// <summary>A unit reached a level (level 1: it was unlocked).</summary>
	public void SetStarSoulLevel(int id, int level)
	{
		SMDStarSoulDataUnit unit;
		if (!m_HunJiangDict.TryGetValue(id, out unit))
		{
			unit = new SMDStarSoulDataUnit();
			unit.Id = id;
			m_HunJiangDict[id] = unit;
			StarSoulList.Add(unit);
		}
		unit.Level = level;
		if (SelectId < 0)
		{
			SelectId = id;
		}
	}

	/// <summary>The level of a unit, -1 while it is locked.</summary>
	public int GetStarSoulLevel(int id)
	{
		SMDStarSoulDataUnit unit;
		return m_HunJiangDict.TryGetValue(id, out unit) ? unit.Level : -1;
	}

	public SMDStarSoulDataUnit GetHunJiangUnit(int id)
	{
		SMDStarSoulDataUnit unit;
		return m_HunJiangDict.TryGetValue(id, out unit) ? unit : null;
	}

	public bool IsHunJiangUnLock(int id)
	{
		return GetStarSoulLevel(id) >= 0;
	}

	public bool CanStarSoulUnLock(int id)
	{
		if (IsHunJiangUnLock(id))
		{
			return false;
		}
		FB_StarSoulUnitBase tab = FB_StarSoulUnitBaseProvider.Instance.GetDataById(id);
		if (tab == null)
		{
			return false;
		}
		return GetSoulItemCount(tab.JuHunItemId) >= tab.JuHunItemCount && tab.JuHunItemCount > 0;
	}

	public bool CanStarSoulUnitLevelUp(int id)
	{
		int level = GetStarSoulLevel(id);
		if (level < 0)
		{
			return false;
		}
		FB_StarSoulUnitBase tab = FB_StarSoulUnitBaseProvider.Instance.GetDataById(id);
		if (tab == null || level >= tab.MaxLevel)
		{
			return false;
		}
		FB_StarSoulUnitLevel cost = FB_StarSoulUnitLevelProvider.Instance.GetDataById(id * 100 + level);
		return cost != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(cost.CostItemId) >= cost.CostItemCount;
	}

	/// <summary>The shown model can change to a unit that is unlocked and not already shown.</summary>
	public bool CanChangeModel(int id)
	{
		return IsHunJiangUnLock(id) && SelectId != id;
	}

	/// <summary>An item that the star soul melting takes: one of a unit's soul items.</summary>
	public bool CanItemDecomposeByStarSoul(int itemId)
	{
		foreach (FB_StarSoulUnitBase tab in FB_StarSoulUnitBaseProvider.Instance.ListData)
		{
			if (tab.JuHunItemId == itemId || tab.ItemIdList.Contains(itemId))
			{
				return true;
			}
		}
		return false;
	}

	public int GetStarSoulIdBySkillId(int skillId)
	{
		foreach (FB_StarSoulUnitBase tab in FB_StarSoulUnitBaseProvider.Instance.ListData)
		{
			if (tab.SkillList.Contains(skillId) || tab.ExtSkillList.Contains(skillId))
			{
				return tab.ID;
			}
		}
		return -1;
	}

	#region battle slots
	public SMDHunJiangShangZhenUnit GetShangZhenUnit(int index)
	{
		SMDHunJiangShangZhenUnit unit;
		return m_ShangZhenDict.TryGetValue(index, out unit) ? unit : null;
	}

	/// <summary>A unit goes into a slot (the slot is made if it is new).</summary>
	public void AddShangZhenUnitData(int index, int hunJiangId)
	{
		SMDHunJiangShangZhenUnit unit = GetOrAddShangZhenUnit(index);
		unit.HunJiangId = hunJiangId;
	}

	/// <summary>A slot is unlocked (or locked again).</summary>
	public void AddShangZhenUnitData(int index, bool isActive)
	{
		SMDHunJiangShangZhenUnit unit = GetOrAddShangZhenUnit(index);
		unit.IsActive = isActive;
	}

	private SMDHunJiangShangZhenUnit GetOrAddShangZhenUnit(int index)
	{
		SMDHunJiangShangZhenUnit unit = GetShangZhenUnit(index);
		if (unit == null)
		{
			unit = new SMDHunJiangShangZhenUnit();
			unit.Index = index;
			unit.HunJiangId = -1;
			m_ShangZhenDict[index] = unit;
			lstShangZhenUnitData.Add(unit);
		}
		return unit;
	}

	/// <summary>The slot index that holds the unit, -1 when it is not in battle.</summary>
	public int IsHunJiangOnBattle(int hunJiangId)
	{
		foreach (KeyValuePair<int, SMDHunJiangShangZhenUnit> pair in m_ShangZhenDict)
		{
			if (hunJiangId > 0 && pair.Value.HunJiangId == hunJiangId)
			{
				return pair.Key;
			}
		}
		return -1;
	}

	/// <summary>No unit is in any slot.</summary>
	public bool IsHunJiangNotBattle()
	{
		return CountBattleUnits() == 0;
	}

	/// <summary>A slot that is not unlocked yet while the player has a unit to put in it.</summary>
	public bool CanShowBattleCanUnLockRedPoint(int index)
	{
		SMDHunJiangShangZhenUnit unit = GetShangZhenUnit(index);
		return (unit == null || !unit.IsActive) && StarSoulList.Count > CountBattleUnits();
	}

	private int CountBattleUnits()
	{
		int count = 0;
		for (int i = 0; i < lstShangZhenUnitData.Count; i++)
		{
			if (lstShangZhenUnitData[i].HunJiangId > 0)
			{
				count++;
			}
		}
		return count;
	}
	#endregion

	#region yokes
	public SMDHunJiangJiBanUnit GetYokeUnit(int id)
	{
		SMDHunJiangJiBanUnit unit;
		return m_YokeDict.TryGetValue(id, out unit) ? unit : null;
	}

	public void AddYokeData(List<SMDHunJiangJiBanUnit> list)
	{
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			m_YokeDict[list[i].Id] = list[i];
		}
	}

	/// <summary>A yoke reached a level.</summary>
	public void AddYokeData(int id, int level)
	{
		GetOrAddYoke(id).Level = level;
	}

	/// <summary>Whether all the units of a yoke are in battle.</summary>
	public void AddYokeData(int id, bool isAllIn)
	{
		GetOrAddYoke(id).IsAllIn = isAllIn;
	}

	private SMDHunJiangJiBanUnit GetOrAddYoke(int id)
	{
		SMDHunJiangJiBanUnit unit;
		if (!m_YokeDict.TryGetValue(id, out unit))
		{
			unit = new SMDHunJiangJiBanUnit();
			unit.Id = id;
			m_YokeDict[id] = unit;
		}
		return unit;
	}

	public bool IsYokeAllBattle(int id)
	{
		SMDHunJiangJiBanUnit unit = GetYokeUnit(id);
		return unit != null && unit.IsAllIn;
	}

	/// <summary>How many units of the yoke are unlocked, out of how many.</summary>
	public void CountYokeUnlockHunJiangUnit(FB_HunJiangJiBanBase yoke, ref int current, ref int sum)
	{
		current = 0;
		sum = 0;
		if (yoke == null)
		{
			return;
		}
		for (int i = 0; i < yoke.HunJiangIDList.Count; i++)
		{
			if (yoke.HunJiangIDList[i] <= 0)
			{
				continue;
			}
			sum++;
			if (IsHunJiangUnLock(yoke.HunJiangIDList[i]))
			{
				current++;
			}
		}
	}

	public void CountUnlockYokeUnit(ref int current)
	{
		current = m_YokeDict.Count;
	}

	/// <summary>The stars of a yoke: the levels of its units added up.</summary>
	public int CountYokeStarNum(FB_HunJiangJiBanBase yoke)
	{
		int count = 0;
		if (yoke == null)
		{
			return count;
		}
		for (int i = 0; i < yoke.HunJiangIDList.Count; i++)
		{
			int level = GetStarSoulLevel(yoke.HunJiangIDList[i]);
			if (level > 0)
			{
				count += level;
			}
		}
		return count;
	}

	/// <summary>A yoke not active yet whose units are all unlocked.</summary>
	public bool CanShowYokeUnitUnlockRedPoint(int id)
	{
		if (GetYokeUnit(id) != null)
		{
			return false;
		}
		int current = 0;
		int sum = 0;
		CountYokeUnlockHunJiangUnit(FB_HunJiangJiBanBaseProvider.Instance.GetDataById(id), ref current, ref sum);
		return sum > 0 && current >= sum;
	}

	/// <summary>An active yoke whose next level's stars and item are there.</summary>
	public bool CanShowYokeUnitUpRedPoint(int id)
	{
		SMDHunJiangJiBanUnit unit = GetYokeUnit(id);
		if (unit == null)
		{
			return false;
		}
		FB_HunJiangJiBanLevelUp next = FB_HunJiangJiBanLevelUpProvider.Instance.GetDataById(id * 100 + unit.Level + 1);
		if (next == null)
		{
			return false;
		}
		return CountYokeStarNum(FB_HunJiangJiBanBaseProvider.Instance.GetDataById(id)) >= next.StarCount
			&& GetSoulItemCount(next.ItemId) >= next.ItemCount;
	}

	/// <summary>Active yokes first, then by quality, then by id.</summary>
	public int CompareYokeUnit(FB_HunJiangJiBanBase x, FB_HunJiangJiBanBase y)
	{
		bool xActive = GetYokeUnit(x.ID) != null;
		bool yActive = GetYokeUnit(y.ID) != null;
		if (xActive != yActive)
		{
			return xActive ? -1 : 1;
		}
		if (x.Quality != y.Quality)
		{
			return y.Quality.CompareTo(x.Quality);
		}
		return x.ID.CompareTo(y.ID);
	}

	/// <summary>Among active yokes: the one that can level up first, then by level, then by id.</summary>
	public int CompareYokeUnlockUnit(FB_HunJiangJiBanBase x, FB_HunJiangJiBanBase y)
	{
		bool xUp = CanShowYokeUnitUpRedPoint(x.ID);
		bool yUp = CanShowYokeUnitUpRedPoint(y.ID);
		if (xUp != yUp)
		{
			return xUp ? -1 : 1;
		}
		int xLevel = GetYokeUnit(x.ID) != null ? GetYokeUnit(x.ID).Level : 0;
		int yLevel = GetYokeUnit(y.ID) != null ? GetYokeUnit(y.ID).Level : 0;
		if (xLevel != yLevel)
		{
			return yLevel.CompareTo(xLevel);
		}
		return x.ID.CompareTo(y.ID);
	}

	/// <summary>Among yokes not active: the one that can be activated first, then the most complete one.</summary>
	public int CompareYokeLockUnit(FB_HunJiangJiBanBase x, FB_HunJiangJiBanBase y)
	{
		bool xUnlock = CanShowYokeUnitUnlockRedPoint(x.ID);
		bool yUnlock = CanShowYokeUnitUnlockRedPoint(y.ID);
		if (xUnlock != yUnlock)
		{
			return xUnlock ? -1 : 1;
		}
		int xCur = 0, xSum = 0, yCur = 0, ySum = 0;
		CountYokeUnlockHunJiangUnit(x, ref xCur, ref xSum);
		CountYokeUnlockHunJiangUnit(y, ref yCur, ref ySum);
		if (xCur != yCur)
		{
			return yCur.CompareTo(xCur);
		}
		return x.ID.CompareTo(y.ID);
	}
	#endregion

	#region unit lists
	/// <summary>Unlocked units first (higher level first), then by quality, then by id.</summary>
	public int CompareUnlockUnit(FB_StarSoulUnitBase x, FB_StarSoulUnitBase y)
	{
		int xLevel = GetStarSoulLevel(x.ID);
		int yLevel = GetStarSoulLevel(y.ID);
		bool xUnlock = xLevel >= 0;
		bool yUnlock = yLevel >= 0;
		if (xUnlock != yUnlock)
		{
			return xUnlock ? -1 : 1;
		}
		if (xLevel != yLevel)
		{
			return yLevel.CompareTo(xLevel);
		}
		if (x.Quality != y.Quality)
		{
			return y.Quality.CompareTo(x.Quality);
		}
		return x.ID.CompareTo(y.ID);
	}

	/// <summary>For the battle slots: units not in battle first, then as CompareUnlockUnit.</summary>
	public int CompareUnlockUnit2(FB_StarSoulUnitBase x, FB_StarSoulUnitBase y)
	{
		bool xBattle = IsHunJiangOnBattle(x.ID) != -1;
		bool yBattle = IsHunJiangOnBattle(y.ID) != -1;
		if (xBattle != yBattle)
		{
			return xBattle ? 1 : -1;
		}
		return CompareUnlockUnit(x, y);
	}

	/// <summary>Soul gathering entries of unlocked units: the ones still needed first.</summary>
	public int CompareSoulUnlockUnit(FB_HunJiangJuHun x, FB_HunJiangJuHun y)
	{
		bool xNeed = IsShowSoulUnitNeed(x.UnitId);
		bool yNeed = IsShowSoulUnitNeed(y.UnitId);
		if (xNeed != yNeed)
		{
			return xNeed ? -1 : 1;
		}
		return x.ID.CompareTo(y.ID);
	}

	/// <summary>Soul gathering entries of locked units: the ones nearest to unlocking first.</summary>
	public int CompareSoulLockUnit(FB_HunJiangJuHun x, FB_HunJiangJuHun y)
	{
		int xCount = GetSoulItemCount(x.ItemId);
		int yCount = GetSoulItemCount(y.ItemId);
		if (xCount != yCount)
		{
			return yCount.CompareTo(xCount);
		}
		return x.ID.CompareTo(y.ID);
	}

	/// <summary>A unit that is unlocked and can still level up needs soul items.</summary>
	public bool IsShowSoulUnitNeed(int unitId)
	{
		int level = GetStarSoulLevel(unitId);
		if (level < 0)
		{
			return true;
		}
		FB_StarSoulUnitBase tab = FB_StarSoulUnitBaseProvider.Instance.GetDataById(unitId);
		return tab != null && level < tab.MaxLevel;
	}
	#endregion

	#region soul gathering and melting
	public void AddSoulCount(int count, bool isFree)
	{
		if (isFree)
		{
			SoulFreeCount = count;
		}
		else
		{
			SoulLeftCount = count;
		}
	}

	public void AddSoulItem(int itemId, int count)
	{
		int old;
		m_SoulItemCount.TryGetValue(itemId, out old);
		m_SoulItemCount[itemId] = old + count;
	}

	// GC_HunJiangJuHun_Ret: item ids and counts side by side
	public void AddSoulItem(List<int> itemIds, List<int> counts)
	{
		if (itemIds == null || counts == null)
		{
			return;
		}
		for (int i = 0; i < itemIds.Count && i < counts.Count; i++)
		{
			AddSoulItem(itemIds[i], counts[i]);
		}
	}

	public int GetSoulItemCount(int itemId)
	{
		int count;
		return m_SoulItemCount.TryGetValue(itemId, out count) ? count : 0;
	}

	public void AddHunJiangRongLianData(List<int> itemIdList)
	{
		RongLianItemID.Clear();
		if (itemIdList != null)
		{
			RongLianItemID.AddRange(itemIdList);
		}
		UpdateRongLianData = true;
	}

	public void ClearRongLianData()
	{
		RongLianItemID.Clear();
		UpdateRongLianData = false;
	}
	#endregion

	#region star sky skills
	/// <summary>The main player's learnt skill whose SkillEx row belongs to the star sky skill (its BaseId), or null.</summary>
	private Games.SkillModle.OwnSkillData GetOwnStarSkySkill(int skillId)
	{
		Games.SkillModle.OwnSkillData[] ownSkills = GameManager.gameManager.PlayerDataPool.OwnSkillInfo;
		if (ownSkills == null)
		{
			return null;
		}
		for (int i = 0; i < ownSkills.Length; i++)
		{
			if (ownSkills[i] == null || ownSkills[i].SkillId <= 0)
			{
				continue;
			}
			FB_SkillEx skillEx = FB_SkillExProvider.Instance.GetDataById(ownSkills[i].SkillId);
			if (skillEx != null && skillEx.BaseId == skillId)
			{
				return ownSkills[i];
			}
		}
		return null;
	}

	/// <summary>The level of a star sky skill, 0 while it is not learnt.</summary>
	public int GetSkillLevel(int skillId, int menPai)
	{
		Games.SkillModle.OwnSkillData own = GetOwnStarSkySkill(skillId);
		return own != null ? own.SkillLevel : 0;
	}

	/// <summary>The level of the learnt skill that a SkillEx row (or a base skill id) belongs to.</summary>
	public int GetSkillLevel(int skillExId)
	{
		FB_SkillEx skillEx = FB_SkillExProvider.Instance.GetDataById(skillExId);
		return GetSkillLevel(skillEx != null ? skillEx.BaseId : skillExId, -1);
	}

	/// <summary>The SkillEx row of the skill: the learnt one, else the first row of that skill.</summary>
	public int GetSkillExId(int skillId, int menPai)
	{
		Games.SkillModle.OwnSkillData own = GetOwnStarSkySkill(skillId);
		if (own != null)
		{
			return own.SkillId;
		}
		int firstId = -1;
		foreach (FB_SkillEx skillEx in FB_SkillExProvider.Instance.ListData)
		{
			if (skillEx.BaseId == skillId && (firstId < 0 || skillEx.SkillExID < firstId))
			{
				firstId = skillEx.SkillExID;
			}
		}
		return firstId;
	}

	/// <summary>The highest level the skill has: the level it is at plus the SkillEx rows that follow.</summary>
	public int GetStarSkySkillMaxLevel(int skillId, int level, int menPai)
	{
		int maxLevel = level > 0 ? level : 1;
		FB_SkillEx skillEx = FB_SkillExProvider.Instance.GetDataById(GetSkillExId(skillId, menPai));
		int guard = 0;
		while (skillEx != null && skillEx.NextSkillExId > 0 && guard++ < 1000)
		{
			skillEx = FB_SkillExProvider.Instance.GetDataById(skillEx.NextSkillExId);
			if (skillEx != null)
			{
				maxLevel++;
			}
		}
		return maxLevel;
	}

	public bool IsSkillMaxLevel(int skillId, int menPai, int level)
	{
		return level >= GetStarSkySkillMaxLevel(skillId, level, menPai);
	}

	/// <summary>A learnt star sky skill below its highest level, while the star soul level is above the skill level.</summary>
	public bool CanShowButtonStarSkyRedPoint(int skillId, int menPai)
	{
		int level = GetSkillLevel(skillId, menPai);
		return level > 0 && !IsSkillMaxLevel(skillId, menPai, level) && Level > level;
	}

	public bool CanShowStarSkyRedPoint()
	{
		Games.SkillModle.OwnSkillData[] ownSkills = GameManager.gameManager.PlayerDataPool.OwnSkillInfo;
		if (ownSkills == null)
		{
			return false;
		}
		for (int i = 0; i < ownSkills.Length; i++)
		{
			if (ownSkills[i] == null || ownSkills[i].SkillId <= 0)
			{
				continue;
			}
			FB_SkillEx skillEx = FB_SkillExProvider.Instance.GetDataById(ownSkills[i].SkillId);
			if (skillEx != null && skillEx.IsXingHunSkill && CanShowButtonStarSkyRedPoint(skillEx.BaseId, 0))
			{
				return true;
			}
		}
		return false;
	}
	#endregion

	#region red points
	/// <summary>The god spectrum can evolve (shen pu jin hua): a unit can be unlocked or levelled up.</summary>
	public bool CanLevelUp()
	{
		return CanShowLevelRedPoint();
	}

	public bool CanShowLevelRedPoint()
	{
		foreach (FB_StarSoulUnitBase tab in FB_StarSoulUnitBaseProvider.Instance.ListData)
		{
			if (CanStarSoulUnitLevelUp(tab.ID) || CanStarSoulUnLock(tab.ID))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>An unlocked slot is empty while an unlocked unit is out of battle.</summary>
	public bool CanShowShangZhenRedPoint()
	{
		bool emptySlot = false;
		for (int i = 0; i < lstShangZhenUnitData.Count; i++)
		{
			if (lstShangZhenUnitData[i].IsActive && lstShangZhenUnitData[i].HunJiangId <= 0)
			{
				emptySlot = true;
				break;
			}
		}
		return emptySlot && StarSoulList.Count > CountBattleUnits();
	}

	public bool CanShowYokeRedPoint()
	{
		foreach (FB_HunJiangJiBanBase tab in FB_HunJiangJiBanBaseProvider.Instance.ListData)
		{
			if (CanShowYokeUnitUnlockRedPoint(tab.ID) || CanShowYokeUnitUpRedPoint(tab.ID))
			{
				return true;
			}
		}
		return false;
	}

	public bool CanShowSoulRedPoint()
	{
		return SoulFreeCount > 0 && StarSoulList.Count > 0;
	}

	public bool CanShowStarSoulRedPonit()
	{
		return CanShowLevelRedPoint() || CanShowShangZhenRedPoint() || CanShowYokeRedPoint() || CanShowSoulRedPoint();
	}
	#endregion
}
