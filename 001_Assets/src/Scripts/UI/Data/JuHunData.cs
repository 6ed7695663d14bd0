/*
 * Tracks the player's JuHun units on the client in three containers: equip slots, one optional
 * core slot, and a bag list mirrored by a Guid dictionary. Init, grant, equip, unequip, removal,
 * compose and level-up events change these containers in place, and most of them then re-sort the
 * bag so that equippable units come first. A slot is emptied by resetting it to Guid -1, Id 0,
 * Level 0, not by removing it. Table values for each config _Id are cached once and read by both
 * the sort and CanEquipJuHunData, and those two in turn drive the equip and red-point checks.
 */
using System;
using Shark;
using System.Collections.Generic;

public class JuHunData
{
    /// <summary>
    /// A compound row counts as a JuHun recipe only when its Type divided by 100 equals this value,
    /// e.g. Type 412 gives 4.
    /// </summary>
    private const int JuHunCompoundSubType = 4;

    /// <summary>
    /// Equip slots; a slot with Guid -1 (Id 0, Level 0) is empty, and UnlockJuHunHole appends a new
    /// empty one.
    /// </summary>
    public List<SMDJuHunDataUnit> EquipedJuHunList = new List<SMDJuHunDataUnit>();
    /// <summary>
    /// Null until UnLockCoreHole or InitJuHunData supplies it; after that it counts as occupied
    /// only while Guid &gt; 0.
    /// </summary>
    public SMDJuHunDataUnit JuHunCoreUnit = null;
    public List<SMDJuHunDataUnit> JuHunBagList = new List<SMDJuHunDataUnit>();
    /// <summary>
    /// Mirrors JuHunBagList keyed by Guid for constant-time lookups; every add to or remove from
    /// the bag list must update both.
    /// </summary>
    public Dictionary<long, SMDJuHunDataUnit> mJunHunBagGuidDict = new Dictionary<long, SMDJuHunDataUnit>();

    /// <summary>
    /// Cache per config _Id of [attr Type, LevelupType, item Quality]; entries are added once and
    /// never cleared, and -1/-2 mark a missing attr row while -1 marks a missing item row.
    /// </summary>
    private Dictionary<int, List<int>> m_JuHunBagListValues = new Dictionary<int, List<int>>();

    private void AddToDict(List<SMDJuHunDataUnit> lst)
    {
        foreach (SMDJuHunDataUnit p in lst)
        {
            AddToDict(p);
        }
    }
    private void AddToDict(SMDJuHunDataUnit d)
    {
        // A second unit with the same Guid overwrites the first rather than throwing.
        this.mJunHunBagGuidDict[d.Guid] = d;
    }

    private void RemoveDict(long lguid)
    {
        this.mJunHunBagGuidDict.Remove(lguid);
    }

    private void RemoveDict(SMDJuHunDataUnit d)
    {
        this.mJunHunBagGuidDict.Remove(d.Guid);
    }

    private void ClearDict()
    {
        this.mJunHunBagGuidDict.Clear();
    }

    /// <summary>
    /// Replaces the whole state. The Guid dictionary is rebuilt, but the value cache is only
    /// extended because its entries depend on config data alone. The cache must be filled before
    /// SortBagList, because sorting reads it.
    /// </summary>
    public void InitJuHunData(List<SMDJuHunDataUnit> equip, SMDJuHunDataUnit core, List<SMDJuHunDataUnit> baglist)
    {
        this.EquipedJuHunList.Clear();
        this.EquipedJuHunList.AddRange(equip);
        this.JuHunCoreUnit = core;
        this.JuHunBagList.Clear();
        this.JuHunBagList.AddRange(baglist);
        this.ClearDict();
        this.AddToDict(baglist);
        for (int i = 0; i < baglist.Count; ++i)
        {
            this.JuHunBagListValuesAdd(baglist[i]);
        }
        this.SortBagList(this.JuHunBagList);
    }

    /// <summary>
    /// Scratch buffers shared by SortBagList, CampareTo and CanEquipJuHunData; each user clears and
    /// refills them before reading, so nothing carries over between calls.
    /// </summary>
    private List<SMDJuHunDataUnit> EquipJuHunBagList = new List<SMDJuHunDataUnit>();
    private List<SMDJuHunDataUnit> UnEquipJuHunBagList = new List<SMDJuHunDataUnit>();
    private List<int> value1 = new List<int>();
    private List<int> value2 = new List<int>();
    private void SortBagList(List<SMDJuHunDataUnit> baglist)
    {
        if (baglist == null && baglist.Count < 2)
        {
            return;
        }

        // Partitioning first makes every equippable unit precede every other unit; CampareTo then
        // only orders within each group.
        EquipJuHunBagList.Clear();
        UnEquipJuHunBagList.Clear();
        for (int i = 0; i < baglist.Count; ++i)
        {
            if (CanEquipJuHunData(baglist[i]))
            {
                EquipJuHunBagList.Add(baglist[i]);
            }
            else
            {
                UnEquipJuHunBagList.Add(baglist[i]);
            }
        }

        EquipJuHunBagList.Sort(CampareTo);
        UnEquipJuHunBagList.Sort(CampareTo);

        // The list is rebuilt in place, so any reference to JuHunBagList held elsewhere sees the
        // new order.
        baglist.Clear();
        baglist.AddRange(EquipJuHunBagList);
        baglist.AddRange(UnEquipJuHunBagList);
    }

    /// <summary>
    /// Only the first unit of a given _Id triggers table lookups. For a missing attr row it stores
    /// -1 and -2, which lets CanEquipJuHunData tell "no row" (-2) apart from a negative LevelupType
    /// in the table.
    /// </summary>
    private void JuHunBagListValuesAdd(SMDJuHunDataUnit unit)
    {
        if(!m_JuHunBagListValues.ContainsKey(unit._Id))
        {
            List<int> list = new List<int>();
            FB_JuHunAttr juHunAttrData = FB_JuHunAttrProvider.Instance.GetDataById(unit._Id);
            if (juHunAttrData == null)
            {
                list.Add(-1);
                list.Add(-2);
            }
            else
            {
                list.Add(juHunAttrData.Type);
                list.Add(juHunAttrData.LevelupType);
            }

            FB_CommonItem quailityData = FB_CommonItemProvider.Instance.GetDataById(unit._Id);
            if (quailityData == null)
            {
                list.Add(-1);
            }
            else
            {
                list.Add(quailityData.Quality);
            }

            m_JuHunBagListValues.Add(unit._Id, list);
        }
    }
    /// <summary>
    /// Appends server-granted units, registers them in the dictionary and value cache, then
    /// re-sorts the bag.
    /// </summary>
    public void AddNewJuHun(List<SMDJuHunDataUnit> list)
    {
        this.JuHunBagList.AddRange(list);
        this.AddToDict(list);
        for (int i = 0; i < list.Count; ++i)
        {
            this.JuHunBagListValuesAdd(list[i]);
        }
        this.SortBagList(this.JuHunBagList);
    }

    /// <summary>
    /// The appended slot has Guid -1, which GetCanEquipJuHunUnit and CanEquipJuHunData treat as
    /// free.
    /// </summary>
    public void UnlockJuHunHole()
    {
        SMDJuHunDataUnit juhunSlotUinit = new SMDJuHunDataUnit();
        juhunSlotUinit.Guid = -1;
        juhunSlotUinit.Id = 0;
        juhunSlotUinit.Level = 0;
        this.EquipedJuHunList.Add(juhunSlotUinit);
    }

    /// <summary>
    /// Creates the empty core slot only once; later calls keep the existing core whether it is
    /// occupied or not.
    /// </summary>
    public void UnLockCoreHole()
    {
        if (this.JuHunCoreUnit == null)
        {
            this.JuHunCoreUnit = new SMDJuHunDataUnit();
            this.JuHunCoreUnit.Guid = -1;
            this.JuHunCoreUnit.Id = 0;
            this.JuHunCoreUnit.Level = 0;
        }
    }

    /// <summary>
    /// Only equipped units (core or slot) are updated; a Guid that is in the bag or unknown is
    /// ignored.
    /// </summary>
    public void OnJuHunUnitLevelUp(SMDJuHunDataUnit vUnit)
    {
        SMDJuHunDataUnit juhunUnit = GetEquipedJuHunByGuid(vUnit.Guid);
        if (juhunUnit == null)
        {
            return;
        }
        juhunUnit.Level = vUnit.Level;
    }

    /// <summary>
    /// The unit's fields are copied into a new bag object, and the slot object is reset to the
    /// empty marker in place, so the slot stays in EquipedJuHunList or remains the core.
    /// </summary>
    public void UnEquipJuHun(long lGuid)
    {
        SMDJuHunDataUnit equipUnit = GetEquipedJuHunByGuid(lGuid);
        if (equipUnit == null)
        {
            return;
        }

        SMDJuHunDataUnit bagUnit = new SMDJuHunDataUnit();
        bagUnit.Guid = equipUnit.Guid;
        bagUnit.Id = equipUnit.Id;
        bagUnit.Level = equipUnit.Level;

        equipUnit.Guid = -1;
        equipUnit.Id = 0;
        equipUnit.Level = 0;

        this.JuHunBagList.Add(bagUnit);
        this.AddToDict(bagUnit);
        this.JuHunBagListValuesAdd(bagUnit);
        this.SortBagList(this.JuHunBagList);
    }

    /// <summary>
    /// Copies the bag unit's fields into the slot chosen by GetCanEquipJuHunUnit, then drops the
    /// bag object from the list and the dictionary. Nothing changes if the Guid is not in the bag
    /// or no matching slot is free.
    /// </summary>
    public void EquipJuHun(long lGuid)
    {
        SMDJuHunDataUnit bagUnit = GetJuHunInBagByGuid(lGuid);
        if (bagUnit == null)
        {
            return;
        }

        SMDJuHunDataUnit equipUnit = GetCanEquipJuHunUnit(bagUnit.Id);
        if (equipUnit == null)
        {
            return;
        }

        equipUnit.Guid = bagUnit.Guid;
        equipUnit.Level = bagUnit.Level;
        equipUnit.Id = bagUnit.Id;

        this.JuHunBagList.Remove(bagUnit);
        this.RemoveDict(bagUnit);
        this.SortBagList(this.JuHunBagList);
    }

    /// <summary>
    /// For each Guid, if it belongs to the core, the core is reset and the bag is not searched.
    /// Otherwise the first equipped slot with that Guid is reset and the first bag entry with it is
    /// removed. The bag is sorted once, after the whole list.
    /// </summary>
    public void RemoveJuHunUnit(List<long> list)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            if (this.JuHunCoreUnit != null && this.JuHunCoreUnit.Guid == list[i])
            {
                this.JuHunCoreUnit.Guid = -1;
                this.JuHunCoreUnit.Id = 0;
                this.JuHunCoreUnit.Level = 0;
                continue;
            }
            else
            {
                for (int j = 0; j < this.EquipedJuHunList.Count; ++j)
                {
                    SMDJuHunDataUnit unit = this.EquipedJuHunList[j];
                    if (unit.Guid == list[i])
                    {
                        unit.Guid = -1;
                        unit.Id = 0;
                        unit.Level = 0;
                        break;
                    }
                }

                for(int j = 0; j < this.JuHunBagList.Count; ++j)
                {
                    if (this.JuHunBagList[j].Guid == list[i])
                    {
                        this.JuHunBagList.RemoveAt(j);
                        RemoveDict(list[i]);
                        break;
                    }
                }
            }
        }
        this.SortBagList(this.JuHunBagList);
    }

    /// <summary>
    /// Consumed Guids in list are removed first, and Guids in equipList are then unequipped by
    /// reset. vUnit is then written into the core or slot that still carries its Guid, or else
    /// added to the bag with an item tip. The slot branch returns without sorting because the bag
    /// has not changed since RemoveJuHunUnit sorted it.
    /// </summary>
    public void OnComposeJuHunUnit(SMDJuHunDataUnit vUnit, List<long> list, List<long> equipList)
    {
        this.RemoveJuHunUnit(list);
        for (int i = 0; i < equipList.Count; ++i)
        {
            // Guid > 0 keeps an empty core (Guid -1) from matching.
            if (this.JuHunCoreUnit != null && this.JuHunCoreUnit.Guid > 0 && this.JuHunCoreUnit.Guid == equipList[i])
            {
                this.JuHunCoreUnit.Guid = -1;
                this.JuHunCoreUnit.Id = 0;
                this.JuHunCoreUnit.Level = 0;
                continue;
            }
            else
            {
                for (int j = 0; j < this.EquipedJuHunList.Count; ++j)
                {
                    SMDJuHunDataUnit unit = this.EquipedJuHunList[j];
                    // Guid >= 0 keeps empty slots from matching.
                    if (unit.Guid >= 0 && equipList[i] == unit.Guid)
                    {
                        unit.Guid = -1;
                        unit.Id = 0;
                        unit.Level = 0;
                        break;
                    }
                }
            }
        }

        if (this.JuHunCoreUnit != null && this.JuHunCoreUnit.Guid == vUnit.Guid)
        {
            this.JuHunCoreUnit.Id = vUnit.Id;
            this.JuHunCoreUnit.Level = vUnit.Level;
        }
        else
        {
            for (int i = 0; i < this.EquipedJuHunList.Count; ++i)
            {
                SMDJuHunDataUnit unit = this.EquipedJuHunList[i];
                if (unit.Guid == vUnit.Guid)
                {
                    unit.Id = vUnit.Id;
                    unit.Guid = vUnit.Guid;
                    unit.Level = vUnit.Level;
                    return;
                }
            }

            this.JuHunBagList.Add(vUnit);
            AddToDict(vUnit);
            this.JuHunBagListValuesAdd(vUnit);
            MessageTipManager.ShowItemTips(vUnit.Id, 1);
            this.SortBagList(this.JuHunBagList);
        }
    }

    /// <summary>
    /// Negative Guids are rejected up front, so empty slots (Guid -1) are never returned; the core
    /// is checked before the slots.
    /// </summary>
    public SMDJuHunDataUnit GetEquipedJuHunByGuid(long lGuid)
    {
        if (lGuid < 0)
        {
            return null;
        }
        SMDJuHunDataUnit unit = null;
        if (this.JuHunCoreUnit != null && this.JuHunCoreUnit.Guid > 0 && this.JuHunCoreUnit.Guid == lGuid)
        {
            unit = this.JuHunCoreUnit;
        }
        if (unit == null)
        {
            for (int i = 0; i < this.EquipedJuHunList.Count; ++i)
            {
                if (this.EquipedJuHunList[i].Guid == lGuid)
                {
                    unit = this.EquipedJuHunList[i];
                    break;
                }
            }
        }
        return unit;
    }

    public SMDJuHunDataUnit GetJuHunInBagByGuid(long lGuid)
    {
        if (lGuid < 0)
        {
            return null;
        }
        SMDJuHunDataUnit res;
        // TryGetValue leaves res null when the Guid is not in the bag.
        this.mJunHunBagGuidDict.TryGetValue(lGuid, out res);
        return res;
    }

    /// <summary>
    /// Core-type rows map to the core slot, and only while it exists and is empty (Guid &lt;= 0).
    /// Any other type maps to the first slot with Guid &lt; 0. The result is null when no such slot
    /// exists or the attr row is missing.
    /// </summary>
    private SMDJuHunDataUnit GetCanEquipJuHunUnit(int nId)
    {
        FB_JuHunAttr data = FB_JuHunAttrProvider.Instance.GetDataById(nId);
        if (data == null)
        {
            return null;
        }

        if (IsCore(data))
        {
            SMDJuHunDataUnit unit = this.JuHunCoreUnit;
            if (unit == null)
            {
                return null;
            }
            if (unit.Guid > 0)
            {
                return null;
            }
            return unit;
        }

        var list = this.EquipedJuHunList;
        for (int i = 0; i < list.Count; ++i)
        {
            var unit = list[i];
            if (unit != null && unit.Guid < 0)
            {
                return unit;
            }
        }

        return null;
    }



    //分解经验=配置经验+强化升级所得的经验总和
    public int GetJuHunDecomposeExp(long lGuid)
    {
        // Only bag units count; a Guid that is equipped or unknown yields 0.
        SMDJuHunDataUnit junHunUnit = GetJuHunInBagByGuid(lGuid);
        if (junHunUnit == null)
        {
            return 0;
        }
        return GetJuHunDecomposeExp(junHunUnit);
    }


    /// <summary>
    /// Search order matters: the core, then the first equipped slot with nId, is returned
    /// regardless of level. Levels are compared only among bag units, and the strict &lt; keeps the
    /// first of equally levelled units.
    /// </summary>
    public SMDJuHunDataUnit GetHighestLevelJuHunUnit(int nId)
    {
        if (nId < 0)
        {
            return null;
        }
        if (JuHunCoreUnit != null && JuHunCoreUnit.Id == nId)
        {
            return JuHunCoreUnit;
        }
        SMDJuHunDataUnit unit;
        for (int i = 0; i < this.EquipedJuHunList.Count; ++i)
        {
            unit = EquipedJuHunList[i];
            if (unit.Id == nId)
            {
                return unit;
            }
        }
        SMDJuHunDataUnit tempUnit = null;
        for(int i = 0; i < this.JuHunBagList.Count; ++i)
        {
			unit = JuHunBagList[i];
            if (unit.Id == nId)
            {
                if(tempUnit == null || tempUnit.Level < unit.Level)
                {
                    tempUnit = unit;
                }
            }
        }
        return tempUnit;
    }

    /// <summary>
    /// Converts accumulated exp into a level by walking level-up rows from id 1. Each row costs the
    /// value in column LevelupType - 1, and the walk continues while enough exp remains. Example:
    /// LevelupType 2, rows costing 100, 200, 400 and nExp 350 give 350 -&gt; 250 (level 2) -&gt; 50
    /// (level 3); 50 &lt; 400, so 3 is returned. A missing row or an out-of-range column stops the
    /// walk, and leftover exp is discarded.
    /// </summary>
    public int GetJuHunLevelByExp(int nId, int nExp)
    {
        int nLevel = 1;
        FB_JuHunAttr juHunAttrData = FB_JuHunAttrProvider.Instance.GetDataById(nId);
        if (juHunAttrData == null)
        {
            return nLevel;
        }
        int nType = juHunAttrData.LevelupType - 1;
        int nJuHunLvId = nLevel;
        while (true)
        {
            FB_JuHunLevelUp levelUp = FB_JuHunLevelUpProvider.Instance.GetDataById(nJuHunLvId);
            if (levelUp == null || nType < 0 || nType >= levelUp.QualityListLength || nExp < levelUp.GetQualityList(nType))
            {
                break;
            }
            nExp -= levelUp.GetQualityList(nType);
            ++nLevel;
            ++nJuHunLvId;
        }
        return nLevel;
    }


    /// <summary>
    /// Decompose exp is the config base Exp plus the level-up costs already paid, as summed by
    /// GetJuHunComposeExp; a missing attr row gives 0.
    /// </summary>
    public int GetJuHunDecomposeExp(int nId,int nLevel)
    {
        FB_JuHunAttr juHunAttrData = FB_JuHunAttrProvider.Instance.GetDataById(nId);
        if (juHunAttrData == null)
        {
            return 0;
        }
        return GetJuHunComposeExp(nId, nLevel) + juHunAttrData.Exp;
    }
    public int GetJuHunDecomposeExp(SMDJuHunDataUnit vUnit)
    {
        FB_JuHunAttr juHunAttrData = FB_JuHunAttrProvider.Instance.GetDataById(vUnit.Id);
        if (juHunAttrData == null)
        {
            return 0;
        }
        return GetJuHunComposeExp(vUnit.Id, vUnit.Level) + juHunAttrData.Exp;
    }
    /// <summary>
    /// Sums the costs of rows 1 to nLevel - 1, i.e. the exp spent going from level 1 to nLevel.
    /// With the figures above, nLevel 3 gives 100 + 200 = 300, and nLevel 1 or less gives 0. A
    /// missing row is skipped, but an out-of-range column ends the sum.
    /// </summary>
    public int GetJuHunComposeExp(int nId,int nLevel)
    {
        FB_JuHunAttr juHunAttrData = FB_JuHunAttrProvider.Instance.GetDataById(nId);
        if (juHunAttrData == null)
        {
            return 0;
        }
        int nExp = 0;
        int nJuHunLvId = 1;
        while (nJuHunLvId < nLevel)
        {
            FB_JuHunLevelUp levelUp = FB_JuHunLevelUpProvider.Instance.GetDataById(nJuHunLvId);
            if (levelUp != null)
            {
				int nType = juHunAttrData.LevelupType - 1;
				if (nType < 0 || nType >= levelUp.QualityListLength)
                {
                    break;
                }
                nExp += levelUp.GetQualityList(nType);
            }
            ++nJuHunLvId;
        }
        return nExp;
    }

    /// <summary>
    /// The Guid is resolved through the bag only, so an equipped unit's Guid always yields false.
    /// </summary>
    public bool CanEquipJuHunData(long lGuid, bool isShowTips = false)
    {
        SMDJuHunDataUnit vUnit = this.GetJuHunInBagByGuid(lGuid);
        return CanEquipJuHunData(vUnit, isShowTips);
    }

    /// <summary>
    /// Precondition: vUnit._Id must already be in m_JuHunBagListValues, which every bag-add path
    /// fills; otherwise the indexer throws KeyNotFoundException. With isShowTips set, a tip is
    /// shown for the first failing reason, except a missing attr row, which fails silently.
    /// </summary>
    public bool CanEquipJuHunData(SMDJuHunDataUnit vUnit, bool isShowTips = false)
    {
        if (vUnit == null)
        {
            return false;
        }

        value1.Clear();
        value1.AddRange(m_JuHunBagListValues[vUnit._Id]);

        if (value1[1] == -2)
        {
            return false;
        }

        if (value1[1] < 0)
        {
            if (isShowTips)
            {
                MessageTipManager.ShowTips(85008);
            }
            return false;
        }

        // Core types need an unlocked, empty core slot (_Guid <= 0). SpecialCore is not in this
        // list, so it takes the normal-slot path.
        if (value1[0] == (int) EJuHunType.EJuHunType_Core || value1[0] == (int) EJuHunType.EJuHunType_CoreRed || value1[0] == (int) EJuHunType.EJuHunType_CoreBlue || value1[0] == (int) EJuHunType.EJuHunType_JiangXingCore || value1[0] == (int) EJuHunType.EJuHunType_TianXingCore || value1[0] == (int) EJuHunType.EJuHunType_DiXingCore)
        {
            if (JuHunCoreUnit == null)
            {
                if (isShowTips)
                {
                    MessageTipManager.ShowTips(85012);
                }

                return false;
            }
            else if (JuHunCoreUnit._Guid > 0)
            {
                if (isShowTips)
                {
                    MessageTipManager.ShowTips(85003);
                }
                return false;
            }
        }
        else
        {
            // A normal unit fails if any equipped slot, empty or not, shares a non-negative
            // attribute id with it. It also needs at least one slot with _Guid < 0; with no slots
            // at all, isAllNull stays true.
            bool isAllNull = true;
            for (int i = 0; i < this.EquipedJuHunList.Count; ++i)
            {
                SMDJuHunDataUnit unit = this.EquipedJuHunList[i];
                if (ContainSameAttr(vUnit._Id, unit._Id))
                {
                    if (isShowTips)
                    {
                        MessageTipManager.ShowTips(85009);
                    }
                    
                    return false;
                }

                if (unit._Guid < 0)
                {
                    isAllNull = false;
                }
            }

            if (isAllNull)
            {
                if (isShowTips)
                {
                    MessageTipManager.ShowTips(85003);
                }

                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// True when the two attr rows share any attribute id &gt;= 0; negative ids are skipped, and a
    /// missing row on either side gives false.
    /// </summary>
    public bool ContainSameAttr(int nId,int nEquipedId)
    {
        FB_JuHunAttr juHunAttrData = FB_JuHunAttrProvider.Instance.GetDataById(nId);
        if (juHunAttrData == null)
        {
            return false;
        }
        FB_JuHunAttr juHunEquippedAttrData = FB_JuHunAttrProvider.Instance.GetDataById(nEquipedId);
        if (juHunEquippedAttrData == null)
        {
            return false;
        }
        for (int i = 0; i < juHunAttrData.AttrIDListLength; ++i)
        {
            if (juHunAttrData.GetAttrIDList(i) < 0)
            {
                continue;
            }
            for (int j = 0; j < juHunEquippedAttrData.AttrIDListLength; ++j)
            {
                if (juHunEquippedAttrData.GetAttrIDList(j) < 0)
                {
                    continue;
                }
                if (juHunAttrData.GetAttrIDList(i) == juHunEquippedAttrData.GetAttrIDList(j))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Negative Guids fail, and so does any Guid once the bag holds 440 or more units. The core's
    /// Guid passes, a Guid already in the bag fails, and any other Guid passes without a check that
    /// it is equipped.
    /// </summary>
    public bool CanUnEquipJuHun(long lGuid)
    {
        if (lGuid < 0)
        {
            return false;
        }
        if (this.JuHunBagList.Count >= 440)
        {
            return false;
        }
        if (JuHunCoreUnit != null && JuHunCoreUnit.Guid == lGuid)
        {
            return true;
        }
        if (this.mJunHunBagGuidDict.ContainsKey(lGuid))
        {
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// Only the Core and SpecialCore types return true.
    /// </summary>
    public bool CanDecomposeJuHun(int nId)
    {
        FB_JuHunAttr juHunAttrData = FB_JuHunAttrProvider.Instance.GetDataById(nId);
        if (juHunAttrData == null)
        {
            return false;
        }
        if (juHunAttrData.Type == (int)EJuHunType.EJuHunType_Core || juHunAttrData.Type == (int)EJuHunType.EJuHunType_SpecialCore)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A bag unit counts as rare when it has LevelupType &gt;= 0, item quality 5 or higher, and no
    /// other bag unit with the same Id. Equipped copies are not counted.
    /// </summary>
    public bool IsRareJuHun(long lGuid)
    {
        SMDJuHunDataUnit bagUnit = GetJuHunInBagByGuid(lGuid);
        if (bagUnit == null)
        {
            return false;
        }
        FB_JuHunAttr juHunAttrData = FB_JuHunAttrProvider.Instance.GetDataById(bagUnit.Id);
        if (juHunAttrData == null)
        {
            return false;
        }
        if (juHunAttrData.LevelupType < 0)
        {
            return false;
        }
        FB_CommonItem juHunCommonData = FB_CommonItemProvider.Instance.GetDataById(bagUnit.Id);
        if (juHunCommonData == null)
        {
            return false;
        }
        if (juHunCommonData.Quality < 5)
        {
            return false;
        }
        bool hasSameType = false;
        for(int i = 0; i < this.JuHunBagList.Count; ++i)
        {
            SMDJuHunDataUnit unit = this.JuHunBagList[i];
            if(unit.Guid != lGuid && unit.Id == bagUnit.Id)
            {
                hasSameType = true;
                break;
            }
        }
        if (hasSameType)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Requires an attr row and a JuHun compound row (Type / 100 == JuHunCompoundSubType), and
    /// excludes the Core and SpecialCore types.
    /// </summary>
    public bool CanSplitJuHun(int nId)
    {
        FB_JuHunAttr juHunAttrData = FB_JuHunAttrProvider.Instance.GetDataById(nId);
        if (juHunAttrData == null)
        {
            return false;
        }
        FB_ItemCompoundBase itemCompound = FB_ItemCompoundBaseProvider.Instance.GetDataById(nId);
        if (itemCompound == null)
        {
            return false;
        }
        if (itemCompound.Type / 100 != JuHunCompoundSubType)
        {
            return false;
        }
        //判断是否是核心
        if(juHunAttrData.Type == (int)EJuHunType.EJuHunType_Core || juHunAttrData.Type == (int)EJuHunType.EJuHunType_SpecialCore)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Checks run in this order: JuHun recipe, player level against LevelVisible, each required
    /// material, then the main currency. The first failure returns false, with a tip when bShowTips
    /// is set, except for the recipe checks.
    /// </summary>
    public bool CanComposeJuHun(int nId, bool bShowTips = false)
    {
        FB_ItemCompoundBase itemCompound = FB_ItemCompoundBaseProvider.Instance.GetDataById(nId);
        if (itemCompound == null)
        {
            return false;
        }
        if (itemCompound.Type / 100 != JuHunCompoundSubType)
        {
            return false;
        }
        BaseAttr baseData = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr;
        if (baseData.Level < itemCompound.LevelVisible)
        {
            if (bShowTips)
            {
                MessageTipManager.ShowTips(85006, new object[] { itemCompound.LevelVisible });
            }
            return false;
        }

        //判断输入材料数量
        for (int i = 0; i < itemCompound.RequireIDListLength; ++i)
        {
            // The WuHun currency is checked only when the loop reaches index 1, so a recipe with
            // fewer than two requirement entries never checks it; a WuHunCostType of -1 skips it.
            if (i == 1 && itemCompound.WuHunCostType != -1)
            {
                if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(itemCompound.WuHunCostType) < itemCompound.WuHunCostValue)
                {
                    if (bShowTips)
                    {
                        MessageTipManager.ShowTips(85011);
                    }
                    return false;
                }
            }

            if (itemCompound.GetRequireIDList(i) < 0)
            {
                continue;
            }
            // GetJuHunCount includes the core and equip slots, so equipped units count toward the
            // material total.
            if (GetJuHunCount(itemCompound.GetRequireIDList(i)) < itemCompound.GetRequireNumList(i))
            {
                if (bShowTips)
                {
                    MessageTipManager.ShowTips(85011);
                }
                return false;
            }
        }

        //判断消耗的货币数量
        
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(itemCompound.CostType) < itemCompound.CostValue)
        {
            if (bShowTips)
            {
                MessageTipManager.ShowTips(85011);
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// Counts units of config nId across the core slot, the equip slots and the bag; a negative id
    /// returns 0.
    /// </summary>
    public int GetJuHunCount(int nId)
    {
        int nCount = 0;
        if (nId < 0)
        {
            return nCount;
        }
        if (JuHunCoreUnit != null && JuHunCoreUnit.Id == nId)
        {
            ++nCount;
        }
        for (int i = 0; i < this.EquipedJuHunList.Count; ++i)
        {
            if (this.EquipedJuHunList[i].Id == nId)
            {
                ++nCount;
            }
        }
        for (int i = 0; i < this.JuHunBagList.Count; ++i)
        {
            if (this.JuHunBagList[i].Id == nId)
            {
                ++nCount;
            }
        }
        return nCount;
    }

    /// <summary>
    /// Only equipped units can level up. The cost of leaving level L is read from level-up row L at
    /// column LevelupType - 1 (the same rows GetJuHunLevelByExp walks). That cost must be
    /// non-negative and no more than the player's JuHun exp currency. Example: Level 2 with
    /// LevelupType 2 reads row 2, column 1.
    /// </summary>
    public bool CanLevelUp(long lGuid)
    {
        if (lGuid < 0)
        {
            return false;
        }
        SMDJuHunDataUnit vUnit = GetEquipedJuHunByGuid(lGuid);
        if (vUnit == null)
        {
            return false;
        }
        FB_JuHunAttr juHunAttrData = FB_JuHunAttrProvider.Instance.GetDataById(vUnit.Id);
        if (juHunAttrData == null)
        {
            return false;
        }
        if (juHunAttrData.LevelupType < 0)
        {
            return false;
        }
        if (vUnit.Level >= juHunAttrData.MaxLevel)
        {
            return false;
        }
        FB_JuHunLevelUp levelUp = FB_JuHunLevelUpProvider.Instance.GetDataById(vUnit.Level);
        if (levelUp == null)
        {
            return false;
        }
        int nType = juHunAttrData.LevelupType - 1;
        if (nType < 0 || nType >= levelUp.QualityListLength)
        {
            return false;
        }
        if (levelUp.GetQualityList(nType) < 0)
        {
            return false;
        }
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_JuHunExp() < levelUp.GetQualityList(nType))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The six core types checked here leave out SpecialCore, which CanDecomposeJuHun and
    /// CanSplitJuHun do treat as core.
    /// </summary>
    public bool IsCore(FB_JuHunAttr data)
    {
        if (data == null)
        {
            return false;
        }

        return data.Type == (int) EJuHunType.EJuHunType_Core
                || data.Type == (int) EJuHunType.EJuHunType_CoreRed
                || data.Type == (int) EJuHunType.EJuHunType_CoreBlue
                || data.Type == (int) EJuHunType.EJuHunType_JiangXingCore
                || data.Type == (int) EJuHunType.EJuHunType_TianXingCore
                || data.Type == (int) EJuHunType.EJuHunType_DiXingCore;
    }

    /// <summary>
    /// Comparison for List.Sort that reads the cached [Type, LevelupType, Quality] values. A unit
    /// whose type or quality is -1 goes after the other unit. Otherwise the order is higher
    /// GetSortId first, then higher LevelupType, higher _Id, then higher _Level. Example: unit1
    /// normal (rank 1) against unit2 Core (rank 2): 1 &lt;= 2 returns 1, so the Core sorts first.
    /// </summary>
    private int CampareTo(SMDJuHunDataUnit unit1, SMDJuHunDataUnit unit2)
    {
        value1.Clear();
        value2.Clear();
        value1.AddRange(m_JuHunBagListValues[unit1._Id]);
        value2.AddRange(m_JuHunBagListValues[unit2._Id]);

        if (value1[0] == -1)
        {
            return 1;
        }

        if (value1[2] == -1)
        {
            return 1;
        }

        if (value2[0] == -1)
        {
            return -1;
        }

        if (value2[2] == -1)
        {
            return -1;
        }

        int nTypeSortId1 = GetSortId(value1[0]);
        int nTypeSortId2 = GetSortId(value2[0]);
        if (nTypeSortId1 != nTypeSortId2)
        {
            if (nTypeSortId1 <= nTypeSortId2)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        else if (value1[1] != value2[1])
        {
            if (value1[1] <= value2[1])
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        else if (unit1._Id != unit2._Id)
        {
            if (unit1._Id <= unit2._Id)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        else if (unit1._Level != unit2._Level)
        {
            if (unit1._Level <= unit2._Level)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        else { return 0; }
    }

    /// <summary>
    /// Rank used by CampareTo, where a higher rank sorts earlier. SpecialCore ranks highest, and
    /// every non-core type shares rank 1.
    /// </summary>
    private int GetSortId(int nType)
    {
        switch (nType)
        {
            case (int)EJuHunType.EJuHunType_SpecialCore:
                {
                    return 8;
                }
            case (int)EJuHunType.EJuHunType_DiXingCore:
                {
                    return 7;
                }
            case (int)EJuHunType.EJuHunType_TianXingCore:
                {
                    return 6;
                }
            case (int)EJuHunType.EJuHunType_JiangXingCore:
                {
                    return 5;
                }
            case (int)EJuHunType.EJuHunType_CoreBlue:
                {
                    return 4;
                }
            case (int)EJuHunType.EJuHunType_CoreRed:
                {
                    return 3;
                }
            case (int)EJuHunType.EJuHunType_Core:
                {
                    return 2;
                }
            default:
                {
                    return 1;
                }
        }
    }

    /// <summary>
    /// Shows a red point when any equip slot or the core can level up, or when any bag unit can be
    /// equipped; empty slots fail CanLevelUp at its Guid &lt; 0 check.
    /// </summary>
    public bool CanShowRedPoint()
    {
        for (int i = 0; i < this.EquipedJuHunList.Count; ++i)
        {
            if (CanLevelUp(this.EquipedJuHunList[i].Guid))
            {
                return true;
            }
        }

        if (this.JuHunCoreUnit != null && CanLevelUp(this.JuHunCoreUnit.Guid))
        {
            return true;
        }

        if (CanEquipJuHunAny())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Uses CanEquipJuHunData without tips, so both the free-slot rule and the attribute-conflict
    /// rule apply.
    /// </summary>
    public bool CanEquipJuHunAny()
    {
        for (int i = 0; i < this.JuHunBagList.Count; ++i)
        {
            if (CanEquipJuHunData(this.JuHunBagList[i].Guid))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Looser than CanEquipJuHunData: any non-core bag unit with LevelupType &gt;= 0 and no
    /// attribute overlap with the equip slots counts, whether or not a slot is free.
    /// </summary>
    public bool CanEquipJuHunNormal()
    {
        for (int i = 0; i < this.JuHunBagList.Count; ++i)
        {
            SMDJuHunDataUnit vUnit = JuHunBagList[i];
            if (vUnit == null)
            {
                continue;
            }

            FB_JuHunAttr juHunAttrData = FB_JuHunAttrProvider.Instance.GetDataById(vUnit.Id);
            if (juHunAttrData == null)
            {
                continue;
            }
            if (juHunAttrData.LevelupType < 0)
            {
                continue;
            }
            if (IsCore(juHunAttrData))
            {
                continue;
            }

            bool isCanEquip = true;
            for (int j = 0; j < this.EquipedJuHunList.Count; ++j)
            {
                SMDJuHunDataUnit unit = this.EquipedJuHunList[j];
                if (ContainSameAttr(vUnit.Id, unit.Id))
                {
                    isCanEquip = false;
                    break;
                }
            }
            if (isCanEquip)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when the bag holds any core-type unit with LevelupType &gt;= 0; the core slot's state
    /// is not checked.
    /// </summary>
    public bool CanEquipJuHunCore()
    {
        for (int i = 0; i < this.JuHunBagList.Count; ++i)
        {
            SMDJuHunDataUnit vUnit = this.JuHunBagList[i];
            if (vUnit == null)
            {
                continue;
            }

            FB_JuHunAttr juHunAttrData = FB_JuHunAttrProvider.Instance.GetDataById(vUnit.Id);
            if (juHunAttrData == null)
            {
                continue;
            }
            if (juHunAttrData.LevelupType < 0)
            {
                continue;
            }
            if (IsCore(juHunAttrData))
            {
                return true;
            }
        }
        return false;
    }
}
