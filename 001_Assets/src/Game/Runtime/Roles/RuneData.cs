/*
 * Keeps the client's view of a player's runes, namely the equip slots, two special slots and a
 * bag, and answers which moves and upgrades are possible. Init or CleanUp resets the state. The
 * equip and demount methods then move rune units between the bag and the slots. The Can methods
 * read the FB_ config tables and the player's rune-exp money to drive the upgrade checks and the
 * red-dot hint. Slots are addressed as 0 to 7 in EquipedRuneList, with 8 and 9 standing for
 * SpecialRune1 and SpecialRune2, and an empty equip slot is kept as a placeholder unit with a
 * negative Guid rather than a null entry.
 */
using System;
using System.Collections.Generic;
using Shark;

// 符印数据
public class RuneData
{
    // 武魂符印的类型（FB_RuneAttr.RuneType）
    public const ERuneType RUNE_TYPE_WuHun = ERuneType.WuHun;
    // 装备的符印
    public List<SMDRuneDataUnit> EquipedRuneList = new List<SMDRuneDataUnit>();
    // 符印背包的符印
    public List<SMDRuneDataUnit> RuneDataBag = new List<SMDRuneDataUnit>();
    // 特殊符印1
    public SMDRuneDataUnit SpecialRune1 = new SMDRuneDataUnit();
    // 特殊符印2
    public SMDRuneDataUnit SpecialRune2 = new SMDRuneDataUnit();
    // 排序
    public bool m_bSort = false;

    /// <summary>
    /// Buffer reused by GetAllEquipRune; each call clears and refills this same list instance.
    /// </summary>
    List<SMDRuneDataUnit> nAllEquipedRune = new List<SMDRuneDataUnit>();

    /// <summary>
    /// Runs CleanUp, so both special slots are null after construction even though their field
    /// initializers create units.
    /// </summary>
    public RuneData()
    {
        CleanUp();
    }

    /// <summary>
    /// Collects every non-null slot entry, including empty placeholders with Guid -1, then
    /// whichever special runes are set, in that order. The returned list is the shared buffer, so a
    /// later call overwrites what an earlier caller holds; copy it if it must survive.
    /// </summary>
    public List<SMDRuneDataUnit> GetAllEquipRune()
    {
        nAllEquipedRune.Clear();

        for (int i = 0; i < EquipedRuneList.Count; ++i)
        {
            if (EquipedRuneList[i] != null)
            {
                nAllEquipedRune.Add(EquipedRuneList[i]);
            }
        }
        if(SpecialRune1 != null)
        {
            nAllEquipedRune.Add(SpecialRune1);
        }
        if(SpecialRune2 != null)
        {
            nAllEquipedRune.Add(SpecialRune2);
        }

        return nAllEquipedRune;
    }

    /// <summary>
    /// Leaves EquipedRuneList with no slots at all and both special slots unequipped.
    /// </summary>
    public void CleanUp()
    {
        EquipedRuneList.Clear();
        RuneDataBag.Clear();
        SpecialRune1 = null;
        SpecialRune2 = null;
    }

    public void Init(SMDRuneData vData)
    {
        // CleanUp runs first so a repeated Init replaces the state instead of appending
        // duplicates.
        CleanUp();
        EquipedRuneList.AddRange(vData.EquipedRuneList);
        RuneDataBag.AddRange(vData.RuneBagList);
        SpecialRune1 = vData.SpecialRune1;
        SpecialRune2 = vData.SpecialRune2;
    }

    /// <summary>
    /// 在符印袋中查找符印单元
    /// </summary>
    /// <param name="lGuid"></param>
    /// <returns></returns>
    public SMDRuneDataUnit GetRuneUnitInBagByGuid(long lGuid)
    {
        // Linear search that returns the first bag unit with this Guid, or null.
        for (int i = 0; i < RuneDataBag.Count; ++i)
        {
            SMDRuneDataUnit vUnit = RuneDataBag[i];
            if (vUnit.Guid == lGuid)
            {
                return vUnit;
            }
        }

        return null;
    }

    /// <summary>
    /// 是否未解锁
    /// </summary>
    /// <param name="nIndex"></param>
    /// <returns></returns>
    public bool IsEquipedRuneLock(int nIndex)
    {
        // A slot counts as unlocked only if it exists in EquipedRuneList: with five slots, indexes
        // 0 to 4 are open while 5 or -1 report locked.
        if (nIndex < 0 || nIndex >= EquipedRuneList.Count)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 通过index获取 装备的符印 单元
    /// </summary>
    /// <param name="nIndex"></param>
    /// <returns></returns>
    public SMDRuneDataUnit GetEquipedRuneUnitByIndex(int nIndex)
    {
        // Returns null in three cases: an index outside the slot list, a null entry, or an empty
        // placeholder with a negative _Guid. Callers treat null as "nothing equipped here".
        if (nIndex < 0 || nIndex >= EquipedRuneList.Count)
        {
            return null;
        }

        SMDRuneDataUnit vUnit = EquipedRuneList[nIndex];
        if (vUnit == null)
        {
            return null;
        }
        else if (vUnit._Guid < 0)
        {
            return null;
        }

        return vUnit;
    }

    /// <summary>
    /// 根据GUID装备符印
    /// </summary>
    /// <param name="lGuid">装备在符印袋中的GUID</param>
    /// <param name="nIndex">符印穴的index</param>
    public void EquipRuneUnit(long lGuid, int nIndex)
    {
        // The bag rune must exist and the slot must exist and be non-null, otherwise nothing
        // changes.
        SMDRuneDataUnit vUnitInBag = GetRuneUnitInBagByGuid(lGuid);
        if (vUnitInBag == null)
        {
            return;
        }

        if (nIndex < 0 || nIndex >= EquipedRuneList.Count)
        {
            return;
        }

        // 被替换下来的符印
        SMDRuneDataUnit vUnitInEquiped = EquipedRuneList[nIndex];
        if (vUnitInEquiped == null)
        {
            return;
        }

        // Snapshot the slot's old values before they are overwritten below, so they can be handed
        // back to the bag unit.
        int nId = vUnitInEquiped.Id;
        int nLel = vUnitInEquiped.Level;
        long lUnitGuid = vUnitInEquiped.Guid;
        int nJie = vUnitInEquiped.Jie;

        // The slot object keeps its identity and takes the bag rune's values.
        vUnitInEquiped.Guid = vUnitInBag.Guid;
        vUnitInEquiped.Id = vUnitInBag.Id;
        vUnitInEquiped.Level = vUnitInBag.Level;
        vUnitInEquiped.Jie = vUnitInBag.Jie;

        // Only a positive old Guid counts as a real rune, and the bag unit then takes that rune's
        // values in place, which is a swap that keeps its position in the bag. For an empty slot
        // (Guid -1, or 0) the bag entry is removed instead. Example: a slot with Guid -1 and a bag
        // rune with Guid 42 leave the slot holding 42 and the bag one entry shorter.
        if (lUnitGuid > 0)
        {
            vUnitInBag.Id = nId;
            vUnitInBag.Level = nLel;
            vUnitInBag.Guid = lUnitGuid;
            vUnitInBag.Jie = nJie;
        }
        else
        {
            RuneDataBag.Remove(vUnitInBag);
        }
    }

    /// <summary>
    /// 穿戴特殊符印
    /// </summary>
    /// <param name="lGuid"></param>
    /// <param name="nType">1为神、2为魔</param>
    public void EquipSpecialRune(long lGuid, int nType)
    {
        // Unlike EquipRuneUnit, the bag object itself becomes the special rune, and an occupied
        // special slot blocks the call instead of swapping.
        SMDRuneDataUnit vUnitInBag = GetRuneUnitInBagByGuid(lGuid);
        if (vUnitInBag == null)
        {
            return;
        }

        // 神
        if (nType == 1)
        {
            // A filled special slot is left untouched; DemountSpecial has to run first.
            if (SpecialRune1 != null)
            {
                return;
            }
            SpecialRune1 = vUnitInBag;
        }
        // 魔
        else if (nType == 2)
        {
            if (SpecialRune2 != null)
            {
                return;
            }

            SpecialRune2 = vUnitInBag;
        }
        else
        {
            // Any type other than 1 or 2 returns before the bag is touched.
            return;
        }

        // Removes the now-equipped object from the bag by reference, not by Guid.
        for (int i=0; i<RuneDataBag.Count; ++i)
        {
            if(RuneDataBag[i] == vUnitInBag)
            {
                RuneDataBag.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// 卸下特殊符印
    /// </summary>
    /// <param name="nType">1为神、2为魔</param>
    public void DemountSpecial(int nType)
    {
        SMDRuneDataUnit vUnit = null;

        // Moves the special rune object back to the end of the bag and clears the slot; an empty
        // slot or an unknown type does nothing.
        if (nType == 1)
        {
            if (SpecialRune1 == null)
            {
                return;
            }
            vUnit = SpecialRune1;
            SpecialRune1 = null;
        }
        else if (nType == 2)
        {
            if (SpecialRune2 == null)
            {
                return;
            }
            vUnit = SpecialRune2;
            SpecialRune2 = null;
        }
        else
        {
            return;
        }

        RuneDataBag.Add(vUnit);
    }

    /// <summary>
    /// 拆卸符印穴上的符印
    /// </summary>
    /// <param name="nIndex"></param>
    public void DemountRune(int nIndex)
    {
        if (nIndex < 0 || nIndex >= EquipedRuneList.Count)
        {
            return;
        }

        SMDRuneDataUnit vUnit = EquipedRuneList[ nIndex ];
        if (vUnit == null)
        {
            return;
        }

        // A new unit is built for the bag because the slot object stays in EquipedRuneList and is
        // reset in place below.
        SMDRuneDataUnit vAddUnit = new SMDRuneDataUnit();
        vAddUnit.Guid = vUnit.Guid;
        vAddUnit.Id = vUnit.Id;
        vAddUnit.Level = vUnit.Level;
        vAddUnit.Jie = vUnit.Jie;

        RuneDataBag.Add( vAddUnit );

        // Turns the slot back into an empty placeholder; GetEquipedRuneUnitByIndex then returns
        // null for it because the Guid is negative.
        EquipedRuneList[ nIndex ].Guid = -1;
        EquipedRuneList[ nIndex ].Id = -1;
        EquipedRuneList[ nIndex ].Level = 1;
        EquipedRuneList[ nIndex ].Jie = 0;

        // Listeners receive the index of the slot that was emptied.
        CEventManager.Instance.FireEvent(EEventType.Event_RuneDemountRet, nIndex);
    }

    /// <summary>
    /// 是否全部解锁
    /// </summary>
    /// <returns></returns>
    public bool IsAllUnLock()
    {
        // Eight is the slot cap that AddRuneHole enforces.
        return EquipedRuneList.Count >= 8;
    }

    /// <summary>
    /// 添加一个符印穴
    /// </summary>
    public void AddRuneHole()
    {
        // No slot is added once eight exist.
        if (EquipedRuneList.Count >= 8)
        {
            return;
        }

        // New slots are empty placeholders with negative Guid, Id and Level; Jie keeps the unit's
        // default.
        SMDRuneDataUnit vUnit = new SMDRuneDataUnit();
        vUnit.Guid = -1;
        vUnit.Id = -1;
        vUnit.Level = -1;

        EquipedRuneList.Add( vUnit );
    }

    /// <summary>
    /// 移除一组符印, 通过GUID查找
    /// </summary>
    /// <param name="list"></param>
    public void RemoveRuneUnit(List<long> list)
    {
        // Each Guid removes at most one bag entry, and Guids not in the bag are ignored.
        for (int i = 0; i < list.Count; ++i)
        {
            RemoveRuneUnitInBagByGuid(list[i]);
        }
    }

    /// <summary>
    /// 移除一个符印
    /// </summary>
    /// <param name="lGuid"></param>
    public void RemoveRuneUnitInBagByGuid(long lGuid)
    {
        // Stops after the first match, so only one unit goes even if Guids repeat.
        for (int i = 0; i < RuneDataBag.Count; ++i)
        {
            if (RuneDataBag[i].Guid == lGuid)
            {
                RuneDataBag.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// Index 0 to 7 selects an equip slot through GetEquipedRuneUnitByIndex, 8 selects SpecialRune1
    /// and 9 selects SpecialRune2. Any other index, an empty slot or an unset special rune changes
    /// nothing.
    /// </summary>
    public void SetRuneUnitLevel(int nIndex, int nLevel)
    {
        SMDRuneDataUnit vUnit = null;

        if (nIndex > 7)
        {
            if (nIndex == 8)
            {
                vUnit = SpecialRune1;
            }
            else if (nIndex == 9)
            {
                vUnit = SpecialRune2;
            }
        }
        else
        {
            vUnit = GetEquipedRuneUnitByIndex(nIndex);
        }

        if (vUnit != null)
        {
            vUnit.Level = nLevel;
        }
    }

    /// <summary>
    /// Uses the same 0 to 9 index mapping as SetRuneUnitLevel but sets Jie instead of Level.
    /// </summary>
    public void SetRuneUnitJie(int nIndex, int nJie)
    {
        SMDRuneDataUnit vUnit = null;

        if (nIndex > 7)
        {
            if (nIndex == 8)
            {
                vUnit = SpecialRune1;
            }
            else if (nIndex == 9)
            {
                vUnit = SpecialRune2;
            }
        }
        else
        {
            vUnit = GetEquipedRuneUnitByIndex(nIndex);
        }

        if (vUnit != null)
        {
            vUnit.Jie = nJie;
        }
    }

    /// <summary>
    /// 符印穴上是否有属性相同的符印
    /// </summary>
    /// <param name="nId"></param>
    /// <param name="nExcept"></param>
    /// <returns></returns>
    public bool EquipedRuneContainAttr(int nId, int nExcept)
    {
        // Without a config row for the candidate rune there is nothing to compare, so no clash is
        // reported.
        FB_RuneAttr vRuneAttr1 = FB_RuneAttrProvider.Instance.GetDataById(nId);
        if (vRuneAttr1 == null)
        {
            return false;
        }

        // nExcept skips one slot index, and -1 checks every slot.
        for (int i = 0; i < EquipedRuneList.Count; ++i)
        {
            if (i != nExcept)
            {
                SMDRuneDataUnit vUnit = GetEquipedRuneUnitByIndex(i);
                if (vUnit != null)
                {
                    FB_RuneAttr vRuneAttr2 = FB_RuneAttrProvider.Instance.GetDataById(vUnit.Id);
                    if (vRuneAttr2 != null)
                    {
                        // Negative attribute ids are unused entries and never match.
                        for (int k = 0; k < vRuneAttr2.AttrIDListLength; ++k)
                        {
                            if (vRuneAttr2.GetAttrIDList(k) >= 0)
                            {
                                for (int l = 0; l < vRuneAttr1.AttrIDListLength; ++l)
                                {
                                    // Example: a candidate with attributes [3, -1] clashes with a
                                    // slot rune listing [5, 3] because both hold 3.
                                    if (vRuneAttr1.GetAttrIDList(l) >= 0 && 
                                        vRuneAttr1.GetAttrIDList(l) == vRuneAttr2.GetAttrIDList(k))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 符印是否可以升级
    /// </summary>
    /// <param name="nIndex"></param>
    /// <returns></returns>
    public bool CanLevelUp(int nIndex)
    {
        // Same 0 to 9 index mapping as SetRuneUnitLevel.
        SMDRuneDataUnit vUnit = null;
        if (nIndex > 7)
        {
            if (nIndex == 8)
            {
                vUnit = SpecialRune1;
            }
            else if (nIndex == 9)
            {
                vUnit = SpecialRune2;
            }
        }
        else
        {
            vUnit = GetEquipedRuneUnitByIndex(nIndex);
        }
        if (vUnit == null)
        {
            return false;
        }

        FB_RuneAttr vRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(vUnit.Id);
        if (vRuneAttr == null)
        {
            return false;
        }

        // The row of the level table is picked by the rune's current level.
        FB_RuneLevelExp vRuneLevelExp = FB_RuneLevelExpProvider.Instance.GetDataById(vUnit.Level);
        if (vRuneLevelExp == null)
        {
            return false;
        }

        // LevelupType is a one-based column in that row. Example: LevelupType 2 at Level 4 reads
        // QualityList[1] from row 4, and the player's rune-exp money must be at least that cost. A
        // LevelupType of 0 or less, or one beyond the row, means no upgrade.
        int nIndexExp = vRuneAttr.LevelupType - 1;
        if (nIndexExp < 0 || nIndexExp >= vRuneLevelExp.QualityListLength)
        {
            return false;
        }

        return GameManager.gameManager.PlayerDataPool.Money.GetMoney_RuneExp() >= vRuneLevelExp.GetQualityList(nIndexExp);
    }

    /// <summary>
    /// 符印是否可以升阶
    /// </summary>
    /// <param name="nIndex"></param>
    /// <returns></returns>
    public bool CanJieUp(int nIndex)
    {
        SMDRuneDataUnit vUnit = null;
        if (nIndex > 7)
        {
            if (nIndex == 8)
            {
                vUnit = SpecialRune1;
            }
            else if (nIndex == 9)
            {
                vUnit = SpecialRune2;
            }
        }
        else
        {
            vUnit = GetEquipedRuneUnitByIndex(nIndex);
        }

        if (vUnit == null)
        {
            return false;
        }

        // Only items of Quality 4 or above can rise in Jie.
        FB_CommonItem vItem = FB_CommonItemProvider.Instance.GetDataById(vUnit.Id);
        if (vItem == null)
        {
            return false;
        }
        if(vItem.Quality < 4)
        {
            return false;
        }

        FB_RuneAttr vAttr = FB_RuneAttrProvider.Instance.GetDataById(vUnit.Id);
        if(vAttr == null)
        {
            return false;
        }

        // The Jie table row for the current Jie gives ItemNum, the number of same-Id runes with
        // Jie 0 that the bag must hold as material.
        FB_RuneJieExp vExp = FB_RuneJieExpProvider.Instance.GetDataById(vUnit.Jie);
        if(vExp == null)
        {
            return false;
        }
        if(GetJieUpRuneListByBag(vUnit.Id) < vExp.ItemNum)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 获取符印袋中符印的最高等级单元
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public SMDRuneDataUnit GetHighestLevelRuneUnit(int nId)
    {
        // Among bag runes with this Id, the strict comparison keeps the first one found at the
        // highest Level; returns null if none match.
        SMDRuneDataUnit vUnit1 = null;

        for (int i = 0; i < RuneDataBag.Count; ++i)
        {
            SMDRuneDataUnit vUnit2 = RuneDataBag[i];
            if (vUnit2.Id == nId)
            {
                if (vUnit1 == null || vUnit1.Level < vUnit2.Level)
                {
                    vUnit1 = vUnit2;
                }
            }
        }

        return vUnit1;
    }

    /// <summary>
    /// 获取符印数量
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public int GetRuneCountById(int nId)
    {
        // Counts bag runes only; equipped and special runes are not included.
        int nRet = 0;
        for (int i = 0; i < RuneDataBag.Count; ++i)
        {
            if (RuneDataBag[i].Id == nId)
            {
                ++nRet;
            }
        }

        return nRet;
    }

    /// <summary>
    /// 获取符印的的分解灵力
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public int GetRuneDecomposeSpar(int nId)
    {
        int nRet = 0;

        // The rune row and the item row must both exist, or the value is 0.
        FB_RuneAttr vRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(nId);
        if (vRuneAttr == null)
        {
            return 0;
        }

        FB_CommonItem vItem = FB_CommonItemProvider.Instance.GetDataById(nId);
        if (vItem == null)
        {
            return 0;
        }

        // A compound-base row, when present, decides the value alone through its CostValue.
        FB_ItemCompoundBase vBase = FB_ItemCompoundBaseProvider.Instance.GetDataById(nId);
        if (vBase != null)
        {
            nRet += vBase.CostValue;
        }
        else
        {
            // Otherwise any negative attribute id makes the rune worth 0, and the value comes from
            // a client config entry chosen by quality; qualities other than green, blue and purple
            // add nothing.
            for (int i = 0; i < vRuneAttr.AttrIDListLength; ++i)
            {
                if (vRuneAttr.GetAttrIDList(i) < 0)
                {
                    return 0;
                }
            }

            if (vItem.Quality == (int)ItemQuality.Green)
            {
                nRet += FB_ClientConfigProvider.Instance.GetDataById((int)ClientConfigValueID.ConfigValueId_414).Param;
            }
            else if (vItem.Quality == (int)ItemQuality.Blue)
            {
                nRet += FB_ClientConfigProvider.Instance.GetDataById((int)ClientConfigValueID.ConfigValueId_415).Param;
            }
            else if (vItem.Quality == (int)ItemQuality.Purple)
            {
                nRet += FB_ClientConfigProvider.Instance.
                    GetDataById((int)ClientConfigValueID.ConfigValueId_416).Param;
            }
        }

        return nRet;
    }

    /// <summary>
    /// 获取符印的根据GUID获取经验
    /// </summary>
    /// <param name="lGuid"></param>
    public int GetRuneExp(long lGuid)
    {
        // Looks only in the bag, so an equipped rune's Guid gives 0.
        SMDRuneDataUnit vUnit = GetRuneUnitInBagByGuid(lGuid);
        if (vUnit == null)
        {
            return 0;
        }

        return GetRuneExp(vUnit);
    }

    /// <summary>
    /// 根据符印单元获取符印经验
    /// </summary>
    /// <param name="vUnit"></param>
    /// <returns></returns>
    public int GetRuneExp(SMDRuneDataUnit vUnit)
    {
        FB_RuneAttr vRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(vUnit.Id);
        if (vRuneAttr == null)
        {
            return 0;
        }

        // Total exp is the exp already spent on levels plus the base Exp from the rune's config
        // row.
        return GetRuneComposeExp(vUnit) + vRuneAttr.Exp;
    }

    /// <summary>
    /// 根据符印单元获取符印祭炼经验加总
    /// </summary>
    /// <param name="vUnit"></param>
    /// <returns></returns>
    public int GetRuneComposeExp(SMDRuneDataUnit vUnit)
    {
        if (vUnit == null)
        {
            return 0;
        }

        FB_RuneAttr vRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(vUnit.Id);
        if (vRuneAttr == null)
        {
            return 0;
        }

        // Sums the cost of every level below the current one, with LevelupType choosing the
        // column. Example: Level 3 adds rows 1 and 2, and Level 1 or lower adds nothing. Missing
        // rows are skipped, and an out-of-range column stops the sum early.
        int nRet = 0;
        for (int i = 1; i < vUnit.Level; ++i)
        {
            FB_RuneLevelExp vExp = FB_RuneLevelExpProvider.Instance.GetDataById(i);
            if (vExp != null)
            {
                int nIndex = vRuneAttr.LevelupType - 1;
                if (nIndex < 0 || nIndex >= vExp.QualityListLength)
                {
                    break;
                }

                nRet += vExp.GetQualityList(nIndex);
            }
        }

        return nRet;
    }

    /// <summary>
    /// 是否显示符印小红点
    /// </summary>
    /// <returns></returns>
    public bool CanShowRedPoint()
    {
        // An empty slot lights the dot when some bag rune can go there; a filled slot lights it
        // when its rune can level up or rise in Jie.
        for (int i = 0; i < EquipedRuneList.Count; ++i)
        {
            if (EquipedRuneList[i].Guid < 0)
            {
                if (CanEquip(i))
                {
                    return true;
                }
            }
            else
            {
                if (CanLevelUp(i))
                {
                    return true;
                }

                if (CanJieUp(i))
                {
                    return true;
                }
            }
        }

        // A filled special slot checks upgrades through index 8 or 9. An empty one lights the dot
        // when the bag holds any rune whose RuneType matches the slot: 1 for SpecialRune1 and 2
        // for SpecialRune2.
        if (SpecialRune1 != null)
        {
            if (CanJieUp(8))
            {
                return true;
            }

            if (CanLevelUp(8))
            {
                return true;
            }
        }
        else
        {
            FB_RuneAttr vRuneAttr = null;
            for (int i = 0; i < RuneDataBag.Count; ++i)
            {
                vRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(RuneDataBag[i].Id);
                if (vRuneAttr != null)
                {
                    if (vRuneAttr.RuneType == 1)
                    {
                        return true;
                    }
                }
            }
        }

        if (SpecialRune2 != null)
        {
            if (CanJieUp(9))
            {
                return true;
            }

            if (CanLevelUp(9))
            {
                return true;
            }
        }
        else
        {
            FB_RuneAttr vRuneAttr = null;
            for (int i = 0; i < RuneDataBag.Count; ++i)
            {
                vRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(RuneDataBag[i].Id);
                if (vRuneAttr != null)
                {
                    if (vRuneAttr.RuneType == 2)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 符印是否可以装备
    /// </summary>
    /// <param name="nPos"></param>
    /// <returns></returns>
    public bool CanEquip(int nPos)
    {        
        // Only an empty slot qualifies. It passes if any bag rune passes the three-argument check
        // with nExceptId -1, so every equipped slot is searched for a shared attribute.
        if(GetEquipedRuneUnitByIndex(nPos) != null)
        {
            return false;
        }
        for(int i = 0; i < RuneDataBag.Count; ++i)
        {
            if(CanEquip(RuneDataBag[i], nPos, -1))
            {
                return true;
            }
        }

        return false;
    }

    public bool CanEquip(long lGuid, int nPos)
    {
        // Unlike the overload below, the target slot itself is left out of the attribute check
        // because its rune would be replaced, and RuneType is not tested.
        if (nPos < 0 || nPos >= EquipedRuneList.Count)
        {
            return false;
        }

        SMDRuneDataUnit vUnit = GetRuneUnitInBagByGuid(lGuid);
        if (vUnit == null)
        {
            return false;
        }

        FB_RuneAttr vRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(vUnit.Id);
        if(vRuneAttr.LevelupType < 0 )
        {
            return false;
        }

        // 符印穴上是否已装备属性相同的符印
        if (EquipedRuneContainAttr(vUnit.Id, nPos))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Accepts only runes with RuneType 0 and a non-negative LevelupType that share no attribute
    /// with equipped runes outside slot nExceptId.
    /// </summary>
    public bool CanEquip(SMDRuneDataUnit vUnit, int nPos, int nExceptId)
    {
        if (nPos < 0 || nPos >= EquipedRuneList.Count)
        {
            return false;
        }

        if (vUnit == null)
        {
            return false;
        }

        FB_RuneAttr vRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(vUnit.Id);
        if(vRuneAttr == null)
        {
            return false;
        }
        if(vRuneAttr.RuneType != 0)
        {
            return false;
        }
        if (vRuneAttr.LevelupType < 0)
        {
            return false;
        }
        // 符印穴上是否已装备属性相同的符印
        if (EquipedRuneContainAttr(vUnit.Id, nExceptId))
        {
            return false;
        }

        return true;
    }
    
    /// <summary>
    /// Works as the inverse of GetRuneComposeExp: starting at level 1, it spends each level's cost
    /// while the exp covers it. Example: with costs 10 and 20 for levels 1 and 2, an exp of 35 goes
    /// to 25 and then to 5, giving level 3 unless row 3 costs 5 or less. A missing row or a bad
    /// column ends the climb, and an unknown rune stays at level 1.
    /// </summary>
    public int GetRuneLevelByExp(int nId, int nExp)
    {
        int nRet = 1;

        FB_RuneAttr vRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(nId);
        if(vRuneAttr == null)
        {
            return nRet;
        }

        int nIndex = vRuneAttr.LevelupType - 1;
        int i = nRet;
        while(true)
        {
            FB_RuneLevelExp vExp = FB_RuneLevelExpProvider.Instance.GetDataById(i);
            if(vExp == null)
            {
                break;
            }

            if (nIndex < 0 || nIndex >= vExp.QualityListLength)
            {
                break;
            }

            if(nExp < vExp.GetQualityList(nIndex))
            {
                break;
            }

            nExp -= vExp.GetQualityList(nIndex);
            ++nRet;
            ++i;
        }

        return nRet;
    }

    /// <summary>
    /// 排序规则, 返回-1则前者靠前
    /// </summary>
    /// <returns></returns>
    public int CampareRune(SMDRuneDataUnit vInsert, SMDRuneDataUnit vUnit)
    {
        // Returns -1 when vInsert sorts first and 1 otherwise, and never returns 0. Any missing
        // config row sorts vInsert last.
        FB_CommonItem vUnitItem = FB_CommonItemProvider.Instance.GetDataById(vInsert.Id);
        if (vUnitItem == null)
        {
            return 1;
        }

        FB_RuneAttr vUnitRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(vInsert.Id);
        if (vUnitRuneAttr == null)
        {
            return 1;
        }

        FB_CommonItem vItem = FB_CommonItemProvider.Instance.GetDataById(vUnit.Id);
        if (vItem == null)
        {
            return 1;
        }

        FB_RuneAttr vRuneAttr = FB_RuneAttrProvider.Instance.GetDataById(vUnit.Id);
        if (vRuneAttr == null)
        {
            return 1;
        }

        // Keys in order: runes with a non-negative LevelupType come before the rest, then higher
        // Quality, then higher item Id, then higher Jie, then higher Level.
        if (vUnitRuneAttr.LevelupType >= 0 && vRuneAttr.LevelupType < 0)
        {
            return -1; 
        }

        if (vUnitRuneAttr.LevelupType < 0 && vRuneAttr.LevelupType >= 0)
        {
            return 1;
        }

        if (vUnitItem.Quality > vItem.Quality)
        {
            return -1;
        }
        else if (vUnitItem.Quality < vItem.Quality)
        {
            return 1;
        }

        if (vUnitItem.Id > vItem.Id)
        {
            return -1;
        }
        else if (vUnitItem.Id < vItem.Id)
        {
            return 1;
        }

        if (vInsert.Jie > vUnit.Jie)
        {
            return -1;
        }
        else if (vInsert.Jie < vUnit.Jie)
        {
            return 1;
        }

        if (vInsert.Level > vUnit.Level)
        {
            return -1;
        }

        // An equal Level also gives 1, so of two identical runes vUnit sorts first.
        return 1;
    }

    /// <summary>
    /// 通过GUID获取index
    /// </summary>
    /// <param name="lGuid"></param>
    /// <returns></returns>
    public int GetIndexBylGuid(long lGuid)
    {
        // Special runes are checked first and map to 8 and 9, matching the index scheme of
        // SetRuneUnitLevel; -1 means the Guid is not equipped.
        if (SpecialRune1 != null)
        {
            if (lGuid == SpecialRune1.Guid)
            {
                return 8;
            }
        }

        if (SpecialRune2 != null)
        {
            if (lGuid == SpecialRune2.Guid)
            {
                return 9;
            }
        }

        for (int i = 0; i < EquipedRuneList.Count; ++i)
        {
            if (EquipedRuneList[i].Guid == lGuid)
            {
                return i;
            }
        }

        return -1;
    }
    
    /// <summary>
    /// 通过GUID在装备列表中获取装备
    /// </summary>
    /// <param name="lGuid"></param>
    /// <returns></returns>
    public SMDRuneDataUnit GetRuneUnitInEquipedRuneList(long lGuid)
    {
        // Negative Guids are rejected up front because empty slots carry Guid -1 and would
        // otherwise match.
        if(lGuid < 0)
        {
            return null;
        }
        if (SpecialRune1 != null)
        {
            if (lGuid == SpecialRune1.Guid)
            {
                return SpecialRune1;
            }
        }

        if (SpecialRune2 != null)
        {
            if (lGuid == SpecialRune2.Guid)
            {
                return SpecialRune2;
            }
        }

        for (int i = 0; i < EquipedRuneList.Count; ++i)
        {
            if (EquipedRuneList[i].Guid == lGuid)
            {
                return EquipedRuneList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 获取符印袋中可用于升阶的符印数量
    /// </summary>
    /// <returns></returns>
    public int GetJieUpRuneListByBag(int nId)
    {
        int nNum = 0;

        for (int i = 0; i < RuneDataBag.Count; ++i)
        {
            SMDRuneDataUnit vUnit = RuneDataBag[i];
            // Only Jie 0 runes count as material, which is what CanJieUp compares with ItemNum.
            if (vUnit.Id == nId && vUnit.Jie == 0)
            {
                ++nNum;
            }
        }

        return nNum;
    }
}
