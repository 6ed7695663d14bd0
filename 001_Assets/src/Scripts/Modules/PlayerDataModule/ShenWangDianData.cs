/*
 * Caches the HuanJing config tables grouped by type, by hero and by hero slots, stores the
 * server's dreamland state per hero and per fetter group, and derives levels, combat power and
 * red-point hints from both. UpdateData must run before the lookups: it builds each config cache
 * only while that cache is empty, then sorts and stores each hero record and maps each fetter to
 * its config row by group. Combat power merges attribute values from a hero's level row and its
 * equip star rows into parallel id and value lists before converting them. The hint methods return
 * 0 to show a red point and other codes to say why not, and CheckShenWangDianHint walks every
 * type, its fetter and its heroes.
 */
#region Using

using System.Collections.Generic;
using hotfix.FB;
using Shark;
using UnityEngine;

#endregion


public class ShenWangDianData
{
    /// <summary>
    /// Heroes grouped by FB_HuanJingBase.Type, in table order.
    /// </summary>
    private Dictionary<int, List< FB_HuanJingBase >> m_ShenWangDianHerosDic;//key为type
    /// <summary>
    /// Keyed by hero Id. Holds the equips named in that hero's HuanJingEquip text, sorted with
    /// ShenWangEquipListSortFunc.
    /// </summary>
    private Dictionary<int, List<FB_HuanJingEquip>> m_ShenWangDianHeroEquipsDic;
    /// <summary>
    /// Keyed by HuanJingBaseId, with each list sorted by ascending Slot.
    /// </summary>
    private Dictionary<int, List<FB_HuanJingEquipSlot>> m_ShenWangHeroEquipSlotDic;
    private SMDDreamland m_DreamlandData;
    /// <summary>
    /// The server record of each hero, keyed by TabId. Entries are replaced but never removed, so a
    /// hero missing from a later sync keeps its old record.
    /// </summary>
    private Dictionary<int, SMDDreamlandBase> m_DreamlandBaseDic;
    /// <summary>
    /// Keyed by the config's Group, and holds the config row of the fetter's TabId. Fetter levels
    /// are therefore read from the config's HuanJingJiBanLv.
    /// </summary>
    private Dictionary<int, FB_HuanJingJiBan> m_DreamlandFetterDic;

    private Games.Item.CItemContainer MyBag
    {
        get { return GameManager.gameManager.PlayerDataPool.BackPack; }
    }

    public ShenWangDianData()
    {
        m_DreamlandBaseDic= new Dictionary<int, SMDDreamlandBase>();
        m_DreamlandFetterDic = new Dictionary<int, FB_HuanJingJiBan>();
        m_ShenWangDianHerosDic = new Dictionary<int, List<FB_HuanJingBase>> ();
        m_ShenWangDianHeroEquipsDic = new Dictionary<int, List<FB_HuanJingEquip>>();
        m_ShenWangHeroEquipSlotDic = new Dictionary<int, List<FB_HuanJingEquipSlot>>();
    }

    /// <summary>
    /// Appends to existing lists instead of replacing them, which is why UpdateData calls it only
    /// while the cache is empty.
    /// </summary>
    private void SetShenWangDianHerosTableData()
    {
        List<FB_HuanJingBase> heroBaseList = FB_HuanJingBaseProvider.Instance.ListData;
        for(int i=0; i< heroBaseList.Count; i++)
        {
            if (m_ShenWangDianHerosDic.ContainsKey(heroBaseList[i].Type))
            {
                m_ShenWangDianHerosDic[heroBaseList[i].Type].Add(heroBaseList[i]);
            }
            else
            {
                List<FB_HuanJingBase> effectsList = new List<FB_HuanJingBase>();
                effectsList.Add(heroBaseList[i]);
                m_ShenWangDianHerosDic.Add(heroBaseList[i].Type, effectsList);
            }
        }
    }

    public List<FB_HuanJingBase> GetHerosByType(int type)
    {
        if (m_ShenWangDianHerosDic.ContainsKey(type))
        {
            return m_ShenWangDianHerosDic[type];
        }
        // Returns null rather than an empty list for an unknown type, and callers check for null.
        return null;
    }

    private void SetShenWangDianHeroEquipTableData()
    {
        List<FB_HuanJingBase> heroBaseList = FB_HuanJingBaseProvider.Instance.ListData;
        for(int i=0; i< heroBaseList.Count; i++)
        {
            var heroId = heroBaseList[i].Id;
            // HuanJingEquip is a '|'-separated list of equip ids. Each piece must parse as an int,
            // or int.Parse throws a FormatException.
            string[] strs = heroBaseList[i].HuanJingEquip.Split('|');
            foreach (var idText in strs)
            {
                int id = int.Parse(idText);
                FB_HuanJingEquip fb = FB_HuanJingEquipProvider.Instance.GetDataById(id);
                // Ids with no config row are skipped. A hero left with no equips gets no entry, so
                // GetEquipDataList returns null for it.
                if (fb != null)
                {
                    if (m_ShenWangDianHeroEquipsDic.ContainsKey(heroId))
                    {
                        m_ShenWangDianHeroEquipsDic[heroId].Add(fb);

                    }
                    else
                    {
                        List<FB_HuanJingEquip> effectsList = new List<FB_HuanJingEquip>();
                        effectsList.Add(fb);
                        m_ShenWangDianHeroEquipsDic.Add(heroId, effectsList);
                    }
                }
            }

            // The sort runs once, after all of the hero's equips have been added.
            if (m_ShenWangDianHeroEquipsDic.ContainsKey(heroId))
                m_ShenWangDianHeroEquipsDic[heroId].Sort(ShenWangEquipListSortFunc);
        }
    }

    public List<FB_HuanJingEquip> GetEquipDataList(int heroId)
    {
        if (m_ShenWangDianHeroEquipsDic.ContainsKey(heroId))
        {
            return m_ShenWangDianHeroEquipsDic[heroId];
        }
        return null;
    }

    private void SetEquipSlotTableData()
    {
        var slotDataList = FB_HuanJingEquipSlotProvider.Instance.ListData;
        for (int i=0; i<slotDataList.Count; ++i)
        {
            var data = slotDataList[i];
            if (m_ShenWangHeroEquipSlotDic.ContainsKey(data.HuanJingBaseId))
            {
                m_ShenWangHeroEquipSlotDic[data.HuanJingBaseId].Add(data);
            }
            else
            {
                List<FB_HuanJingEquipSlot> effectsList = new List<FB_HuanJingEquipSlot>();
                effectsList.Add(data);
                m_ShenWangHeroEquipSlotDic.Add(data.HuanJingBaseId, effectsList);
            }
        }

        foreach (var kv in m_ShenWangHeroEquipSlotDic)
        {
            kv.Value.Sort((cfga, cfgb) =>
            {
                return cfga.Slot.CompareTo(cfgb.Slot);
            });
        }
    }

    public int GetHeroEquipSlotTotalCount(int heroId)
    {
        if (m_ShenWangHeroEquipSlotDic.ContainsKey(heroId))
        {
            return m_ShenWangHeroEquipSlotDic[heroId].Count;
        }
        // An unknown hero reports 1 slot, not 0.
        return 1;
    }

    public FB_HuanJingEquipSlot GetHeroEquipSlotCfg(int heroId, int curCount)
    {
        if (m_ShenWangHeroEquipSlotDic.ContainsKey(heroId))
        {
            // curCount is a zero-based index into the slot-sorted list, and an index past the end
            // throws ArgumentOutOfRangeException.
            return m_ShenWangHeroEquipSlotDic[heroId][curCount];
        }
        return null;
    }

    public void UpdateData(SMDDreamland datas)
    {
        // Each config cache is filled on the first call that finds it empty, so the config tables
        // are grouped only once.
        if(m_ShenWangDianHerosDic.Count == 0)
        {
            SetShenWangDianHerosTableData();
        }
          
        if (m_ShenWangDianHeroEquipsDic.Count == 0)
        {
            SetShenWangDianHeroEquipTableData();
        }
         
        if (m_ShenWangHeroEquipSlotDic.Count == 0)
        {
            SetEquipSlotTableData();
        }

        // The reference is stored even when it is null. The per-hero and fetter dictionaries are
        // updated, not cleared.
        m_DreamlandData = datas;
        if (m_DreamlandData != null)
        {
            if (m_DreamlandData.Base != null)
            {
                for (int i=0;i< m_DreamlandData.Base.Count; i++)
                {
                    UpdateDreamlandBaseData(m_DreamlandData.Base[i]);
                }
            }
            else
            {
                LogModule.ErrorLog("m_DreamlandData.Base Is Null.");
            }
            if (m_DreamlandData.Fetter != null)
            {
                for (int i = 0; i < m_DreamlandData.Fetter.Count; i++)
                {
                    UpdateDreamlandFetterData(m_DreamlandData.Fetter[i]);
                }
            }
            else
            {
                LogModule.ErrorLog("m_DreamlandData.Fetter Is Null.");
            }
        }
        else
        {
            LogModule.ErrorLog("m_DreamlandData Is Null.");
        }
    }

    public void UpdateDreamlandBaseData(SMDDreamlandBase baseData)
    {
        // Sorts the server's LockEquip list in place. Higher levels come first, so levels 3 and 5
        // end up as 5 then 3, and ties fall back to the equip sort value in ascending order.
        baseData.LockEquip.Sort((a, b) => 
        {
            if (a.Level != b.Level)
            {
                return -a.Level.CompareTo(b.Level);//比较的结果等级越大则放在越前面
            }
            else
            {
                var aTab = FB_HuanJingEquipProvider.Instance.GetDataById(a.TabId);
                var bTab = FB_HuanJingEquipProvider.Instance.GetDataById(b.TabId);
                return ShenWangEquipListSortFunc(aTab, bTab);
            }
        });
        if (m_DreamlandBaseDic.ContainsKey(baseData.TabId))
        {
            m_DreamlandBaseDic[baseData.TabId] = baseData;
        }
        else
        {
            m_DreamlandBaseDic.Add(baseData.TabId, baseData);
        }
    }

    public void UpdateDreamlandFetterData(SMDDreamlandFetter fetterData)
    {
        var cfg = FB_HuanJingJiBanProvider.Instance.GetDataById(fetterData.TabId);
        // A fetter whose TabId has no config row is dropped.
        if (cfg == null) return;

        // Keyed by Group, so a later fetter in the same group overwrites an earlier one.
        if (m_DreamlandFetterDic.ContainsKey(cfg.Group))
        {
            m_DreamlandFetterDic[cfg.Group] = cfg;
        }
        else
        {
            m_DreamlandFetterDic.Add(cfg.Group, cfg);
        }
    }

    public int GetGroupHeroBaseLevel(int heroId)
    {
        if (!m_DreamlandBaseDic.ContainsKey(heroId))
        {
            return 0;
        }
        return m_DreamlandBaseDic[heroId].Level;
    }

    public int GetGroupHeroBaseSkillLevel(int heroId)
    {
        if (!m_DreamlandBaseDic.ContainsKey(heroId))
        {
            return 0;
        }
        return m_DreamlandBaseDic[heroId].SkillLevel;
    }

    public int GetGroupHeroBaseSlotCount(int heroId)
    {
        if (!m_DreamlandBaseDic.ContainsKey(heroId))
        {
            return 0;
        }
        return m_DreamlandBaseDic[heroId].UnLockCount;
    }

    public bool CheckShenWangHeroIsActive(int heroId)
    {
        // A hero is active only above level 0, and an unknown hero counts as level 0.
        return GetGroupHeroBaseLevel(heroId) > 0;
    }

    public int GetGroupFetterLevel(int vGroupId)
    {
        if (m_DreamlandFetterDic.ContainsKey(vGroupId))
        {
            return m_DreamlandFetterDic[vGroupId].HuanJingJiBanLv;
        }
        return 0;
    }

    public FB_HuanJingJiBan GetGroupFetterLevelCfg(int id)
    {
        // Scales the id up to the group key, so id 2 looks up 2000.
        int groupId = id * 1000;
        if (m_DreamlandFetterDic.ContainsKey(groupId))
        {
            return m_DreamlandFetterDic[groupId];
        }
        return null;
    }

    public long GetGroupCombatValue(int groupId)
    {
        List<FB_HuanJingBase> heroList = GetHerosByType(groupId);
        // Pooled lists are used here and returned to the pool after GetCombat, so they must not be
        // kept. Values for the same attribute id are summed across all heroes of the type before
        // conversion.
        var attrIdList = MyListPool<int>.Get();
        var attrValueList = MyListPool<int>.Get();
        if (heroList != null)
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                int heroId = heroList[i].Id;
                 GetOneHeroUpAttrList(heroId, ref attrIdList, ref attrValueList);
                 GetOneHeroEquipAttrList(heroId, ref attrIdList, ref attrValueList);
            }
        }

        long combat = GetCombat(attrIdList, attrValueList);
        MyListPool<int>.Recycle(attrIdList);
        MyListPool<int>.Recycle(attrValueList);
        return combat;
    }

    public long GetShenWangHeroCombatValue(int heroId)
    {
        // Uses fresh lists rather than pooled ones, so nothing has to be recycled.
        List<int> attrIdList = new List<int>();
        List<int> attrValueList = new List<int>();
        GetOneHeroUpAttrList(heroId, ref attrIdList, ref attrValueList);
        GetOneHeroEquipAttrList(heroId, ref attrIdList, ref attrValueList);
        
        return GetCombat(attrIdList, attrValueList);
    }

    private long GetCombat(List<int> vAttrIdList, List<int> vAttrValueList)
    {
        float power = 0f;
        for (int i = 0; i < vAttrIdList.Count; i++)
        {
            // Converts each attribute through UIManager.GetNewAttrPower, sums the results as a
            // float and truncates the total to long on return.
            power += UIManager.GetNewAttrPower(vAttrValueList[i], vAttrIdList[i]);
        }

        return (long)power;
    }

    public List<SMDDreamlandLockEquip> GetShenWangHeroActiveEquipList(int heroId)
    {
        if (!m_DreamlandBaseDic.ContainsKey(heroId))
        {
            return null;
        }
        return m_DreamlandBaseDic[heroId].LockEquip;
    }

    public int GetShenWangHeroEquipedEquipCount(int heroId)
    {
        if (!m_DreamlandBaseDic.ContainsKey(heroId))
        {
            return 0;
        }

        int equipedCount = 0;
        // Counts only the LockEquip entries whose IsEquip is set.
        for (int i = 0; i < m_DreamlandBaseDic[heroId].LockEquip.Count; i++)
        {
            if (m_DreamlandBaseDic[heroId].LockEquip[i].IsEquip)
            {
                equipedCount++;
            }
        }
        return equipedCount;
    }

    public SMDDreamlandLockEquip GetShenWangEquipData(int heroId, int id)
    {
        if (!m_DreamlandBaseDic.ContainsKey(heroId))
        {
            return null;
        }
        List<SMDDreamlandLockEquip> lockEquipList = m_DreamlandBaseDic[heroId].LockEquip;

        for (int i = 0; i < lockEquipList.Count; i++)
        {
            if (lockEquipList[i].TabId == id)
            {
                return lockEquipList[i];
            }
        }
        return null;
    }

    public bool CheckShenWangEquipIsActive(int heroId, int id)
    {
        if (!m_DreamlandBaseDic.ContainsKey(heroId))
        {
            return false;
        }
        List<SMDDreamlandLockEquip> lockEquipList = m_DreamlandBaseDic[heroId].LockEquip;

        // An equip counts as active as soon as its TabId is present, whatever its level.
        for (int i = 0; i < lockEquipList.Count; i++)
        {
            if (lockEquipList[i].TabId == id)
            {
                return true;
            }
        }
        return false;
    }

    public int GetGroupHeroEquipAllStarCount(int heroId)
    {
        int starCount = 0;
        List<SMDDreamlandLockEquip> equipList = GetShenWangHeroActiveEquipList(heroId);
        if (equipList != null)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                // The star row key is equipId*100 + level: equip 123 at level 4 reads row 12304,
                // and its HuanJingEquipStar is added to the count.
                if (equipList[i].Level != 0)//过滤掉非激活的装备
                {
                    int id = equipList[i].TabId;
                    var cfg = FB_HuanJingEquipStarProvider.Instance.GetDataById(id * 100 + equipList[i].Level);
                    if (cfg != null)
                    {
                        starCount += cfg.HuanJingEquipStar;
                    }
                }
            }
        }

        return starCount;
    }

    public int ShenWangEquipListSortFunc(FB_HuanJingEquip vTabA, FB_HuanJingEquip vTabB)
    {
        int numA = 0;
        int numB = 0;
        if (vTabA != null)
        {
            numA = GetShenWangEquipSortIndexValue(vTabA);
        }
        if (vTabB != null)
        {
            numB = GetShenWangEquipSortIndexValue(vTabB);
        }
        // Orders equips by ascending sort value, and a null row counts as 0.
        return numA.CompareTo(numB);
    }

    public int GetShenWangEquipSortIndexValue(FB_HuanJingEquip vTab)
    {
        int sortValue = 0;
        for (int i = 0; i < vTab.HuanJingBaseIdListLength; i++)
        {
            int id = vTab.GetHuanJingBaseIdList(i);
            FB_HuanJingBase tab = FB_HuanJingBaseProvider.Instance.GetDataById(id);
            if (tab != null)
            {
                // The sort value is the sum of Modle over every referenced hero that has a config
                // row.
                sortValue += tab.Modle;
            }
        }

        return sortValue;
    }

    public void GetOneHeroUpAttrList(int heroId, ref List<int> vAttrIdList, ref List<int> vAttrValueList)
    {
        int baseLv = GetGroupHeroBaseLevel(heroId);
        // A hero that is not active (level 0) adds no attributes.
        if (baseLv <= 0)
        {
            return;
        }
        // The key is heroId*1000 + level, so hero 12 at level 3 reads row 12003.
        var cfg = FB_HuanJingLevelProvider.Instance.GetDataById(heroId * 1000 + baseLv);
        if(cfg == null)
        {
            return;
        }

        CheckAttrList(FBTools.GetListInt(cfg.GetAttrIdList, cfg.AttrIdListLength), FBTools.GetListInt(cfg.GetAttrValueList, cfg.AttrValueListLength), ref vAttrIdList, ref vAttrValueList);

    }

    public void GetOneHeroEquipAttrList( int heroId, ref List<int> vAttrIdList, ref List<int> vAttrValueList)
    {
        List<SMDDreamlandLockEquip> equipList = GetShenWangHeroActiveEquipList(heroId);
        if (equipList != null)
        {
            for (int k = 0; k < equipList.Count; k++)
            {
                int id = equipList[k].TabId;
                // Unlike the star count, level 0 equips are not filtered out here. Their level 0
                // row is used if it exists.
                var cfg = FB_HuanJingEquipStarProvider.Instance.GetDataById(id * 100 + equipList[k].Level);
                if (cfg == null)
                    continue;
                
                 CheckAttrList(FBTools.GetListInt(cfg.GetAttrIdList, cfg.AttrIdListLength), FBTools.GetListInt(cfg.GetAttrValueList, cfg.AttrValueListLength), ref vAttrIdList, ref vAttrValueList);
            }
        }
    }

    private void CheckAttrList(List<int> ids, List<int> values, ref List<int> vAttrIdList, ref List<int> vAttrValueList)
    {
        for (int i=0; i<ids.Count; i++)
        {
            // Negative ids are skipped. Repeated ids merge into one entry: ids [1,1] with values
            // [10,5] become id 1 with value 15. Both lists share indices.
            if(ids[i] < 0) continue;

            if (vAttrIdList.Contains(ids[i]))
            {
                int index = vAttrIdList.IndexOf(ids[i]);
                vAttrValueList[index] += values[i];
            }
            else
            {
                vAttrIdList.Add(ids[i]);
                vAttrValueList.Add(values[i]);
            }
        }
    }

    public bool CheckShenWangDianHint()
    {
        List<FB_HuanJingType> typeList = FB_HuanJingTypeProvider.Instance.ListData;
        for (int i = 0; i < typeList.Count; i++)
        {
            if (CheckGroupHeroHint(typeList[i].Id))
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckGroupHeroHint(int groupId)
    {
        // Scales the group id by 1000, the same scaling GetGroupFetterLevelCfg uses.
        if (CheckGroupFetterHint(groupId*1000) == 0)
        {
            return true;
        }
        List<FB_HuanJingBase> heroList = GetHerosByType(groupId);
        if (heroList != null)
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                int heroId = heroList[i].Id;
                if (CheckOneHeroRedPoint(heroId))
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool CheckOneHeroRedPoint(int heroId)
    {
        // The checks run in order (level, then legend skill, then equips), and the first that
        // finds a hint returns true.
        if (CheckShenWangHeroUpHint(heroId) == 0) return true;

        if (CheckShenWangHeroLegendSkillHint(heroId) == 0) return true;

        if (CheckShenWangHeroEquipHint(heroId)) return true;

        return false;
    }

    //返回值为0表示提示
    //返回值为-1表示数据错误
    //返回值为1表示达到最大等级
    //返回值为2表示突破丹不足
    //返回值不为0的时候，均不显示红点
    public int CheckShenWangHeroUpHint(int heroId)
    {
        int curLevel = GetGroupHeroBaseLevel(heroId);
        // The key is heroId*1000 + curLevel, so a hero that is not active uses its level 0 row.
        var curHeroLevel = FB_HuanJingLevelProvider.Instance.GetDataById(heroId * 1000 + curLevel);
        if(curHeroLevel == null)
        {
            return -1;
        }
        // A BreakThrough of -1 or below marks the max level.
        if (curHeroLevel.BreakThrough <= -1)
        {
            return 1;
        }

        for (int i = 0; i< curHeroLevel.CostItemIdListLength; i++)
        {
            int recipeId = curHeroLevel.GetCostItemIdList(i);
            // Negative item ids are skipped, and any single item that is short returns 2.
            if (recipeId >= 0 && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(recipeId) < curHeroLevel.GetCostItemCountList(i))
            {
                return 2;
            }
        }

        return 0;
    }

    //返回值不为0的时候，均不显示红点
    //返回值为0表示提示
    //返回值为1表示达到最大等级
    //返回值为2表示查找数据错误
    //返回值为3表示突破丹不足
    //返回值为4表示未激活
    public int CheckShenWangHeroLegendSkillHint(int heroId)
    {
        if (!CheckShenWangHeroIsActive(heroId))
        {
            return 4;
        }

        int curLevel = GetGroupHeroBaseSkillLevel(heroId);
        // The existence of the next row decides the max level. For hero 5 at skill level 2, row
        // 503 is checked here and row 502 below.
        var cfg = FB_HuanJingSkillProvider.Instance.GetDataById(heroId * 100 + curLevel + 1);
        if (cfg == null)
        {
            return 1;
        }
        // The cost comes from the current level's row, not the next one.
        cfg = FB_HuanJingSkillProvider.Instance.GetDataById(heroId * 100 + curLevel);
        if (cfg == null)
        {
            return 2;
        }

        for (int i = 0; i < cfg.CostItemIdListLength; i++)
        {
            int recipeId = cfg.GetCostItemIdList(i); 
            if (recipeId >= 0 && MyBag.GetItemCountByDataId(recipeId) < cfg.GetCostItemCountList(i))
            {
                return 3;
            }
        }

        return 0;
    }

    public bool CheckShenWangHeroEquipHint(int heroId)
    {
        List<FB_HuanJingEquip> equipList = GetEquipDataList(heroId);
        if (equipList != null)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                if (CheckOneEquipHint(equipList[i]) == 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    // CheckOneEquipHint 的返回值
    public enum EquipHintType
    {
        Hint_CanUp = 0,         //材料足够，可以升星
        Hint_NoEnoughItem = 2,  //材料不足
        Hint_Unactive = 3,      //所需神王未激活
        Hint_MaxEquipLevel = 4, //已满级
    }

    //返回值为0表示提示
    //返回值为2表示星银不足
    //返回值为3表示未集齐英雄
    //返回值为4表示配方错误
    //返回值不为0的时候，均不显示红点
    public int CheckOneEquipHint(FB_HuanJingEquip vTab)
    {
        // The hero id is the equip ID divided by 10 (integer division), so equip 123 belongs to
        // hero 12.
        int heroId = vTab.ID / 10;
        var lockEquip = GetShenWangEquipData(heroId, vTab.ID);
        // For an equip not yet unlocked, every referenced hero with a non-negative id must be
        // active, and then the level 0 star row's cost is checked.
        if (lockEquip == null)
        {
            for(int i=0; i<vTab.HuanJingBaseIdListLength; i++)
            {
                if(vTab.GetHuanJingBaseIdList(i) >= 0 && !CheckShenWangHeroIsActive(vTab.GetHuanJingBaseIdList(i)))
                {
                    return 3;
                }
            }
            if (CheckOneEquipCanUpStar(vTab.ID, 0))
            {
                return 0;
            }
        }
        else
        {
            // For an unlocked equip, the current level's star row is read, and a negative first
            // cost id returns 4.
            var cfg = FB_HuanJingEquipStarProvider.Instance.GetDataById(vTab.ID * 100 + lockEquip.Level);
            if (cfg.GetCostItemIdList(0) < 0)
            {
                return 4;
            }
            //星银足够可以升级
            if (CheckOneEquipCanUpStar(vTab.ID, lockEquip.Level))
            {
                return 0;
            }
        }

        // A shortfall in cost returns 2 in both branches.
        return 2;
    }

    public bool CheckOneEquipCanUpStar(int equipId, int currentLevel)
    {
        // A missing row returns false, so a level with no config row never shows a hint.
        var cfg = FB_HuanJingEquipStarProvider.Instance.GetDataById(equipId * 100 + currentLevel);
        if (cfg == null)
        {
            return false;
        }
        for (int i = 0; i < cfg.CostItemIdListLength; i++)
        {
            int recipeId = cfg.GetCostItemIdList(i);
            if (recipeId >= 0 && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(recipeId) < cfg.GetCostItemCountList(i))
            {
                return false;
            }
        }
        return true;
    }

    //返回值为0表示提示
    //返回值为1表示hero
    //返回值为2表示hero技能
    //返回值为3表示hero装备星级
    //返回值为4表示消耗配方错误
    //返回值不为0的时候，均不显示红点
    //返回值为5表示消耗不足
    public int CheckGroupFetterHint(int groupId)
    {
        int curLevel = GetGroupFetterLevel(groupId);
        // The key is groupId*100 + curLevel. When called from CheckGroupHeroHint, type 2 arrives
        // as 2000, the level is read from group 2000, and the row is 200000 + level.
        var cfg = FB_HuanJingJiBanProvider.Instance.GetDataById(groupId * 100 + curLevel);
        if(cfg == null)
        {
            // -1 is not in the list above. Being nonzero, it shows no hint.
            return -1;
        }

        for (int i=0; i<cfg.HuanJingBaseIdListLength; i++)
        {
            int heroId = cfg.GetHuanJingBaseIdList(i);
            // Only positive hero ids are checked. Each hero's level, skill level and equip star
            // total are compared with the requirement at the same index, and the first shortfall
            // returns its code.
            if(heroId > 0)
            {
                if (GetGroupHeroBaseLevel(heroId) < cfg.GetHuanJingLevelList(i))
                {
                    return 1;
                }
                if (GetGroupHeroBaseSkillLevel(heroId) < cfg.GetHuanJingSkillLevelList(i))
                {
                    return 2;
                }
                if (GetGroupHeroEquipAllStarCount(heroId) < cfg.GetHuanJingEquipStarList(i))
                {
                    return 3;
                }
            }
        }
        // A negative first cost id returns 4 before any item counts are read.
        if(cfg.GetCostItemIdList(0) < 0)
        {
            return 4;
        }
        int recipeId;
        for (int i = 0; i < cfg.CostItemIdListLength; i++)
        {
            recipeId = cfg.GetCostItemIdList(i);
            if (recipeId >= 0 && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(recipeId) < cfg.GetCostItemCountList(i))
            {
                return 5;
            }
        }
        return 0;

    }

    public static void SendMsg(DreamLandOpt vType, int vTableId, int vTableId2 = -1)
    {
        CG_Dreamland_Ask cG_Dreamland_Ask = new CG_Dreamland_Ask();
        // The DreamLandOpt value is sent as an int, and TableId2 is -1 when the caller does not
        // pass it.
        cG_Dreamland_Ask.Type = (int)vType;
        cG_Dreamland_Ask.TableId = vTableId;
        cG_Dreamland_Ask.TableId2 = vTableId2;
        NetworkSystem.Instance.SendMessage(cG_Dreamland_Ask);
    }
}
