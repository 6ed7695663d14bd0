/*
 * Caches one player's JiLing state on the client and decides whether UI actions are affordable or
 * a red point should show. InitJiLing fills the cache from a server message. Most checks build a
 * config row id from the current level plus one, look it up in a provider table, and compare that
 * row's cost against the backpack, a money type, or BagList as counted by GetCountInFenShenBag.
 * When the next row is missing, the level counts as maxed and those checks return false. The
 * destiny decompose checks read the shared GameManager destiny data instead of these fields, and
 * TianMingDecom ORs five of them together. Until InitJiLing runs, the constructor's -1 sentinels
 * make the level lookups use id 0.
 */
using Games.Item;
using Shark;
using System.Collections.Generic;
using System.Text;
using Games.LogicObj;
using Games.Map;

public class JiLingData
{
    /// <summary>
    /// Attribute percent level, used directly as the row id in the FB_JiLingAttrPercentLevelUp
    /// table; the constructor sets it to -1 until InitJiLing runs.
    /// </summary>
    public int Attrper;
    public int CurTreasureSceneId;
    public int NextTreasureSceneId;
    /// <summary>
    /// Pending treasure rewards. CheckBoxRedPoint shows a red point whenever this list is
    /// non-empty.
    /// </summary>
    public List<int> TreasureRewardList;
    public long LastRewardTime;
    public long GetRewardTime;
    public int JingJieLevel;
    public int DestinyLevel;
    public SMDWuHunJiLingData WuHunData;
    public List<SMDQiLingLevelData> QiLingDataList;
    /// <summary>
    /// The JiLing bag. GetCountInFenShenBag reads it, so the JingJie and resonance checks count
    /// items here rather than in the main backpack.
    /// </summary>
    public List<SMDJiLingBagUnit> BagList;
    public List<int> PlayList;
    public int WuHunLevel;
    /// <summary>
    /// Own copy of the WuHun attribute rates. Its Count selects the NingHun config row.
    /// </summary>
    public List<int> WuHunAttrList;
    public int tmpLevel;
    public int qlTypeIndex;

    // 设置精界的等级
    public void SetJingJieLevel(int nLevel)
    {
        JingJieLevel = nLevel;
    }

    // 设置天命的等级
    public void SetDestinyLevel(int nLevel)
    {
        DestinyLevel = nLevel;
    }

    /// <summary>
    /// The constructor leaves JingJieLevel at 0 and WuHunData at null; the other levels and ids
    /// start at -1.
    /// </summary>
    public JiLingData()
    {
        Attrper = -1;
        CurTreasureSceneId = -1;
        NextTreasureSceneId = -1;
        TreasureRewardList = new List<int>();
        LastRewardTime = -1;
        GetRewardTime = -1;
        DestinyLevel = -1;
        WuHunLevel = -1;
        tmpLevel = -1;
        qlTypeIndex = -1;
        QiLingDataList = new List<SMDQiLingLevelData>();
        BagList = new List<SMDJiLingBagUnit>();
        WuHunAttrList = new List<int>();
        PlayList = new List<int>();
    }

    /// <summary>
    /// The list fields take the message's list references, so later changes through either object
    /// show in both. WuHunAttrList is cleared and refilled instead, so it keeps its own list
    /// instance. WuHunData must be non-null, because WuHunLevel and the attribute list are read
    /// from it.
    /// </summary>
    public void InitJiLing(SMDJiLingData m_Data)
    {
        Attrper = m_Data.JiLingAttrPercent;
        CurTreasureSceneId = m_Data.CcurTreasureSceneId;
        NextTreasureSceneId = m_Data.NextTreasureSceneId;
        TreasureRewardList = m_Data.TreasureRewardList;
        LastRewardTime = m_Data.LastRewTime;
        GetRewardTime = m_Data.GetRewardTime;
        WuHunData = m_Data.WuHunJiLingData;
        QiLingDataList = m_Data.QiLingDataList;
        JingJieLevel = m_Data.JingJieLevel;
        DestinyLevel = m_Data.DestinyLevel;
        BagList = m_Data.JiLingBagList;
        PlayList = m_Data.PlayList;
        WuHunLevel = WuHunData.WuHunLevel;
        WuHunAttrList.Clear();
        WuHunAttrList.AddRange(WuHunData.AttrRateList);
    }

    /// <summary>
    /// Max means no config row exists for Attrper + 1. For example, Attrper 9 is max when row 10 is
    /// absent.
    /// </summary>
    public bool IsMax()
    {
        FB_JiLingAttrPercentLevelUp vCfg1 = FB_JiLingAttrPercentLevelUpProvider.Instance.GetDataById(Attrper + 1);
        if (vCfg1 != null)
            return false;
        return true;
    }

    /// <summary>
    /// Returns the next row's AddAttrPercent. At max it falls back to the current row's value, so
    /// the UI keeps a number to show.
    /// </summary>
    public int NextLevelAttrPercent()
    {
        FB_JiLingAttrPercentLevelUp vCfgNext = FB_JiLingAttrPercentLevelUpProvider.Instance.GetDataById(Attrper + 1);
        FB_JiLingAttrPercentLevelUp vCfgCur = FB_JiLingAttrPercentLevelUpProvider.Instance.GetDataById(Attrper);
        if (vCfgNext != null)
            return vCfgNext.AddAttrPercent;
        return vCfgCur.AddAttrPercent;
    }

    /// <summary>
    /// Returns false at max because no next row exists. Otherwise it compares the backpack count of
    /// the next row's CostItemId against CostItemNum.
    /// </summary>
    public bool HasEnoughAddAttrItem()
    {
        FB_JiLingAttrPercentLevelUp vCfg = FB_JiLingAttrPercentLevelUpProvider.Instance.GetDataById(Attrper + 1);
        if (vCfg != null)
        {
            long nNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vCfg.CostItemId);
            if (nNum >= vCfg.CostItemNum)
                return true;
        }
        return false;
    }


    /// <summary>
    /// Keeps at most one entry per TabId. The old entry is removed and the new one is appended, so
    /// a replaced tab moves to the end of the list.
    /// </summary>
    public void SetQiLiList(SMDQiLingLevelData vData)
    {
        if (QiLingDataList != null)
        {
            QiLingDataList.RemoveAll(d => d.TabId == vData.TabId);
            QiLingDataList.Add(vData);
        }
    }

    /// <summary>
    /// An unknown BtnId counts as closed; otherwise the config row's IsOpen flag decides.
    /// </summary>
    public bool TreeFuncOpen(int BtnId)
    {
        FB_JiLingTreeBase vCfg = FB_JiLingTreeBaseProvider.Instance.GetDataById(BtnId);
        if (vCfg == null)
            return false;

        return vCfg.IsOpen;
    }

    //获取气理的等级
    public int GetQLLevelUpLevel(int id)
    {
        // Returns 0 when no entry matches; if several match, the last one wins. SetQiLiList keeps
        // the TabIds unique.
        int level = 0;
        for (int i = 0; i < QiLingDataList.Count; i++)
        {
            if (QiLingDataList[i].TabId == id)
                level = QiLingDataList[i].StrengthenLevel;
        }
        return level;
    }

    public int GetQLGongMingLevel(int id)
    {
        // Same lookup as GetQLLevelUpLevel, but reads ResonanceLevel.
        int level = 0;
        for (int i = 0; i < QiLingDataList.Count; i++)
        {
            if (QiLingDataList[i].TabId == id)
                level = QiLingDataList[i].ResonanceLevel;
        }
        return level;
    }

    /// <summary>
    /// Used as the Sort comparison in GetQLDecomposeItemList. It returns -1 only when unit1 has the
    /// higher quality, so higher-quality items come first.
    /// </summary>
    public int CompareTo(CItem unit1, CItem unit2)
    {
        if (unit1.GetQuality() <= unit2.GetQuality())
            return 1;

        return -1;
    }
    /// <summary>
    /// Filters the whole backpack to items that have a JiLingDecompose row with the requested
    /// DecomposeType. It returns an empty list when the backpack list is null.
    /// </summary>
    public List<CItem> GetQLDecomposeItemList(int decType)
    {
        List<CItem> vList = new List<CItem>();
        List<CItem> vAllList = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        if (vAllList != null)
        {
            for (int i = 0; i < vAllList.Count; ++i)
            {
                FB_JiLingDecompose cfg = FB_JiLingDecomposeProvider.Instance.GetDataById(vAllList[i].ItemId);
                if (cfg != null && cfg.DecomposeType == decType)
                    vList.Add(vAllList[i]);
            }
        }
        vList.Sort(CompareTo);
        return vList;
    }

    //气理是否足够升级
    public bool QLisEnough(int TabId)
    {
        // The row id packs the tab and the next level. For example, tab 2 at level 5 looks up 2 *
        // 10000 + 5 + 1 = 20006.
        FB_JiLingQiLingLevelUp cfg = FB_JiLingQiLingLevelUpProvider.Instance.GetDataById(TabId * 10000 + GetQLLevelUpLevel(TabId) + 1);
        if (cfg != null)
        {
            int costType = -1;
            // Each of tabs 1 to 3 pays with its own hard-coded money type. Any other tab leaves
            // costType at -1.
            switch (TabId)
            {
                case 1:
                    costType = 58;
                    break;
                case 2:
                    costType = 59;
                    break;
                case 3:
                    costType = 60;
                    break;
                default:
                    break;
            }
           
            long curCount = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(costType);
            return curCount >= cfg.CostValue;
        }
        return false;
    }
    //够唤灵的公鸣石头碎片是否足够升级
    public bool QLGongMingisEnough(int TabId)
    {
        // Uses the next resonance level in the same tab * 10000 + level + 1 scheme, and counts
        // ItemID in the JiLing bag rather than the backpack.
        FB_JiLingQiLingGongMing cfg = FB_JiLingQiLingGongMingProvider.Instance.GetDataById(TabId * 10000 + GetQLGongMingLevel(TabId) + 1);
        if (cfg != null)
        {
            int count = this.GetCountInFenShenBag(cfg.ItemID);
            if (count >= cfg.ItemCount)
                return true;
        }
        return false;
    }
    /// <summary>
    /// Same config row as QLGongMingisEnough, but counts RealityItemID in the main backpack against
    /// the same ItemCount.
    /// </summary>
    public bool QLBenTiGongMingisEnough(int TabId)
    {
        FB_JiLingQiLingGongMing cfg = FB_JiLingQiLingGongMingProvider.Instance.GetDataById(TabId * 10000 + GetQLGongMingLevel(TabId) + 1);
        if (cfg != null)
        {
            int count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(cfg.RealityItemID);
            if (count >= cfg.ItemCount)
                return true;
        }
        return false;
    }
    public int GetExtractBaseData()
    {
        // Walks the table in dictionary order and stops at the first row whose UnlockingLevel
        // exceeds DestinyLevel. If none does, cfg is left at the last row visited.
        Dictionary<int, FB_JiLingDestinyAddAttr>.Enumerator enumerator = FB_JiLingDestinyAddAttrProvider.Instance.GetData().GetEnumerator();
        FB_JiLingDestinyAddAttr cfg = null;
        while (enumerator.MoveNext())
        {
            cfg = enumerator.Current.Value;
            if (cfg.UnlockingLevel > DestinyLevel)
            {
                break;
            }
        }
        enumerator.Dispose();
        return cfg.Id;
    }
    public float GetLastFillAmount()
    {
        // GetExtractBaseData is called twice to get the next unlock row and the row before it.
        FB_JiLingDestinyAddAttr cfgCurrent = FB_JiLingDestinyAddAttrProvider.Instance.GetDataById(GetExtractBaseData());
        FB_JiLingDestinyAddAttr cfgPre = FB_JiLingDestinyAddAttrProvider.Instance.GetDataById(GetExtractBaseData()-1);
        if (cfgCurrent != null && cfgPre != null)
        {
            // Progress between the two unlock levels. For example, DestinyLevel 15 with the
            // previous unlock at 10 and the next at 20 gives (15 - 10) / (20 - 10) = 0.5. It
            // returns -1 when either row is missing, which includes the case where the current
            // row's id minus one has no row.
            float lastFillAmout = (DestinyLevel - cfgPre.UnlockingLevel) / (float)(cfgCurrent.UnlockingLevel - cfgPre.UnlockingLevel);
            return lastFillAmout;
        }
        return -1;
    }
    /// <summary>
    /// 设置label拥有的数量和需要的数量的不同颜色
    /// </summary>
    public void SetNeedCountColor(UILabel m_Label, long num, int needCount)
    {
        // Builds NGUI color markup. When short, 3 of 5 becomes "[FF5D6B]3[-]/[DCE3EC]5"; otherwise
        // both numbers share the second color. The pooled builder is recycled only after ToString
        // has copied its contents out.
        StringBuilder vStr = MyStrBuilder.Get();
        if (num < needCount)
        {
            vStr.Append("[FF5D6B]");
            vStr.Append(num.ToString());
            vStr.Append("[-]");
            vStr.Append("/");
            vStr.Append("[DCE3EC]");
            vStr.Append(needCount.ToString());
        }
        else
        {
            vStr.Append("[DCE3EC]");
            vStr.Append(num.ToString());
            vStr.Append("/");
            vStr.Append(needCount.ToString());
        }
        string str = vStr.ToString();
        MyStrBuilder.Recycle(vStr);
        UIManager.SetLabel(m_Label, str);
    }
    //检查天命灵石
    public bool BTianMingEnough()
    {
        // Compares the next destiny level's CostValue against money type 61. It returns false when
        // no next row exists.
        FB_JiLingDestinyLevelUp cfg = FB_JiLingDestinyLevelUpProvider.Instance.GetDataById(DestinyLevel + 1);
        if (cfg != null)
        {
            long count = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(61);
            if (count >= cfg.CostValue)
                return true;
        }
        return false;
    }
    /// <summary>
    /// 天命分解（选配的分解，天命其他的存在分解）
    /// </summary>
    public bool TianMingDecom()
    {
        // True if any one of the five decompose conditions holds. The OR stops at the first
        // condition that passes.
        if (TianMingSelectOther() || IsHaveOtherHunDunXuanJin() || IsHaveOteherTianYu1() || IsHaveOteherTianYu2() || IsHaveOteherTianYu3())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 天命 存在其他 没有被装配上的天命命盘等级 分解
    /// </summary>
    public bool TianMingSelectOther()
    {
        // Every destiny decompose check first needs the TianMingDecompose bit in FunctionOpen and
        // non-null server destiny data.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFuncType.TianMingDecompose))
        {
            return false;
        }
        if (GameManager.gameManager.TheDestinyManager.destinyServerData == null)
        {
            return false;
        }
        List<SMDDestinyLevelUpData> destinyLevelUpData = GameManager.gameManager.TheDestinyManager.destinyServerData.DestinyLevelUpData;
        for (int i = 0; i < destinyLevelUpData.Count; i++)
        {
            // Destiny row ids are Id * 1000 + level. For example, Id 3 at level 7 has its next row
            // at 3008; when that row is absent, the entry is at max.
            FB_DestinyBaseLevelUp cfgNext = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(destinyLevelUpData[i].Id * 1000 + destinyLevelUpData[i].Level + 1);
            FB_DestinyBaseLevelUp cfgCur = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(destinyLevelUpData[i].Id * 1000 + destinyLevelUpData[i].Level - 1);
            if (cfgNext == null)
            {
                bool isEquip = true;
                // isEquip stays true only if every cost item id other than -1 has at least one
                // copy in the backpack. The method returns true on the first maxed entry that
                // passes.
                for (int j = 0; j < cfgCur.CostItemIdListLength; j++)
                {
                    if (cfgCur.GetCostItemIdList(j) != -1)
                    {
                        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(cfgCur.GetCostItemIdList(j)) <= 0)
                        {
                            isEquip = false;
                        }
                    }
                }
                if (isEquip == true)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Returns null, not an empty list, when the function is closed or the server data is missing.
    /// Otherwise it returns the current row Id (Id * 1000 + Level) of each destiny entry at max
    /// level.
    /// </summary>
    public List<int> GetTianMingMaxId()
    {
        List<int> selectNum = new List<int>();
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFuncType.TianMingDecompose))
        {
            return null;
        }
        if (GameManager.gameManager.TheDestinyManager.destinyServerData == null)
        {
            return null;
        }
        List<SMDDestinyLevelUpData> destinyLevelUpData = GameManager.gameManager.TheDestinyManager.destinyServerData.DestinyLevelUpData;
        for (int i = 0; i < destinyLevelUpData.Count; i++)
        {
            FB_DestinyBaseLevelUp cfgNext = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(destinyLevelUpData[i].Id * 1000 + destinyLevelUpData[i].Level + 1);
            FB_DestinyBaseLevelUp cfgCur = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(destinyLevelUpData[i].Id * 1000 + destinyLevelUpData[i].Level);
            if (cfgNext == null)
            {
                selectNum.Add(cfgCur.Id);               
            }
        }
        return selectNum;
    }

    /// <summary>
    /// 天命 存在其他 没有被装配上的天命 混沌玄晶
    /// </summary>
    public bool IsHaveOtherHunDunXuanJin()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFuncType.TianMingDecompose))
        {
            return false;
        }
        if (GameManager.gameManager.TheDestinyManager.destinyServerData == null)
        {
            return false;
        }
        List<SMDDestinyLevelUpData> destinyLevelUpData = GameManager.gameManager.TheDestinyManager.destinyServerData.DestinyLevelUpData;
        // Pooled list: the finally block returns it to MyListPool even if a lookup throws.
        List<bool> levelIsMax = MyListPool<bool>.Get();
        int selectNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102600012);
        bool levelSelect = false;
        try
        {
            for (int i = 0; i < destinyLevelUpData.Count; i++)
            {
                FB_DestinyBaseLevelUp cfgNext = FB_DestinyBaseLevelUpProvider.Instance.GetDataById(destinyLevelUpData[i].Id * 1000 + destinyLevelUpData[i].Level + 1);
                if (cfgNext == null)
                {
                    levelIsMax.Add(true);
                }
                else
                {
                    levelIsMax.Add(false);
                }
            }
            // levelSelect is true when at least one entry can still level up.
            levelSelect = levelIsMax.Contains(false);
        }
        finally
        {
            MyListPool<bool>.Recycle(levelIsMax);
        }
        // True only when every destiny entry is at max level and the backpack holds at least one
        // item 102600012. An empty destiny list skips the level condition, so the item count alone
        // decides.
        if (levelSelect == true || selectNum <= (0))
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    //天命 天玉选择条件1
    public bool IsHaveOteherTianYu1()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFuncType.TianMingDecompose))
        {
            return false;
        }
        if (GameManager.gameManager.TheDestinyManager.destinyServerData == null)
        {
            return false;
        }
        List<int> selectNum = MyListPool<int>.Get();
        List<bool> tempIdIsMax = MyListPool<bool>.Get();
        List<FB_DestinyTemperBase> destinyTemperBaseList = FB_DestinyTemperBaseProvider.Instance.ListData;
        List<SMDDestinyLevelUpData> destinyLevel = GameManager.gameManager.TheDestinyManager.destinyServerData.DestinyLevelUpData;
        // Collects temper ids whose cost item is 102600020 and whose matching destiny entry has a
        // TotalCount above 0.
        for (int i = 0; i < destinyTemperBaseList.Count; i++)
        {
            if (destinyTemperBaseList[i].CostItemId == 102600020)
            {
                for(int j = 0; j < destinyLevel.Count; j++)
                {
                    if(destinyLevel[j].Id == destinyTemperBaseList[i].Id)
                    {
                        if (destinyLevel[j].TotalCount > 0)
                        {
                            selectNum.Add(destinyTemperBaseList[i].Id);
                        }
                    }
                }               
            }
        }
        // Asks TheDestinyManager whether each collected temper id is already maxed.
        for (int i = 0; i < selectNum.Count; i++)
        {
            tempIdIsMax.Add(GameManager.gameManager.TheDestinyManager.GetTemperIsMax(selectNum[i]));
        }
        int tempCostNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102600020);
        bool tempCostIsSelect = false;
        // True only when at least one matching id exists, none of them is maxed, and the backpack
        // holds the cost item.
        if (tempIdIsMax.Contains(true) || tempIdIsMax.Count == 0 || tempCostNum <= 0)
        {
            tempCostIsSelect = false;
        }
        else
        {
            tempCostIsSelect = true;
        }
        // Both pooled lists go back to MyListPool before returning.
        MyListPool<int>.Recycle(selectNum);
        MyListPool<bool>.Recycle(tempIdIsMax);
        return tempCostIsSelect;
    }
    //天命 天玉选择条件2
    public bool IsHaveOteherTianYu2()
    {
        // Same steps as IsHaveOteherTianYu1, but with cost item 102600021.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFuncType.TianMingDecompose))
        {
            return false;
        }
        if (GameManager.gameManager.TheDestinyManager.destinyServerData == null)
        {
            return false;
        }
        List<int> selectNum = MyListPool<int>.Get();
        List<bool> tempIdIsMax = MyListPool<bool>.Get();
        List<FB_DestinyTemperBase> destinyTemperBaseList = FB_DestinyTemperBaseProvider.Instance.ListData;
        List<SMDDestinyLevelUpData> destinyLevel = GameManager.gameManager.TheDestinyManager.destinyServerData.DestinyLevelUpData;
        for (int i = 0; i < destinyTemperBaseList.Count; i++)
        {
            if (destinyTemperBaseList[i].CostItemId == 102600021)
            {
                for (int j = 0; j < destinyLevel.Count; j++)
                {
                    if (destinyLevel[j].Id == destinyTemperBaseList[i].Id)
                    {
                        if (destinyLevel[j].TotalCount > 0)
                        {
                            selectNum.Add(destinyTemperBaseList[i].Id);
                        }
                    }
                }
            }
        }
        for (int i = 0; i < selectNum.Count; i++)
        {
            tempIdIsMax.Add(GameManager.gameManager.TheDestinyManager.GetTemperIsMax(selectNum[i]));
        }
        bool tempCostIsSelect = false;
        int tempCostNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102600021);
        if (tempIdIsMax.Contains(true) || tempIdIsMax.Count == 0 || tempCostNum <= 0)
        {
            tempCostIsSelect = false;
        }
        else
        {
            tempCostIsSelect = true;
        }
        MyListPool<int>.Recycle(selectNum);
        MyListPool<bool>.Recycle(tempIdIsMax);
        return tempCostIsSelect;
    }
    //天命 天玉选择条件3
    public bool IsHaveOteherTianYu3()
    {
        // Same steps as IsHaveOteherTianYu1, but with cost item 102600022.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EOpenFuncType.TianMingDecompose))
        {
            return false;
        }
        if (GameManager.gameManager.TheDestinyManager.destinyServerData == null)
        {
            return false;
        }
        List<int> selectNum = MyListPool<int>.Get();
        List<bool> tempIdIsMax = MyListPool<bool>.Get();
        List<FB_DestinyTemperBase> destinyTemperBaseList = FB_DestinyTemperBaseProvider.Instance.ListData;
        List<SMDDestinyLevelUpData> destinyLevel = GameManager.gameManager.TheDestinyManager.destinyServerData.DestinyLevelUpData;
        for (int i = 0; i < destinyTemperBaseList.Count; i++)
        {
            if (destinyTemperBaseList[i].CostItemId == 102600022)
            {
                for (int j = 0; j < destinyLevel.Count; j++)
                {
                    if (destinyLevel[j].Id == destinyTemperBaseList[i].Id)
                    {
                        if (destinyLevel[j].TotalCount > 0)
                        {
                            selectNum.Add(destinyTemperBaseList[i].Id);
                        }
                    }
                }
            }
        }
        for (int i = 0; i < selectNum.Count; i++)
        {
            tempIdIsMax.Add(GameManager.gameManager.TheDestinyManager.GetTemperIsMax(selectNum[i]));
        }
        bool tempCostIsSelect = false;
        int tempCostNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102600022);
        if (tempIdIsMax.Contains(true) || tempIdIsMax.Count == 0 || tempCostNum <= 0)
        {
            tempCostIsSelect = false;
        }
        else
        {
            tempCostIsSelect = true;
        }
        MyListPool<int>.Recycle(selectNum);
        MyListPool<bool>.Recycle(tempIdIsMax);
        return tempCostIsSelect;
    }
    //检查气灵红点
    public bool QiLiCanGongMing()
    {
        // Checks tabs 1 to 3 for resonance, using the JiLing bag count.
        return QlGongMingLeftRedPoint(1) || QlGongMingLeftRedPoint(2) || QlGongMingLeftRedPoint(3);
    }
    public bool QiLiCanLevelUp() 
    {
        // Checks tabs 1 to 3 for level-up, using the same per-tab money types as QLisEnough.
        return QlLeftRedPoint(1) || QlLeftRedPoint(2) || QlLeftRedPoint(3);
    }

    /// <summary>
    /// Gives the same result as QLisEnough for the same id.
    /// </summary>
    public bool QlLeftRedPoint(int id)
    {
        FB_JiLingQiLingLevelUp cfg = FB_JiLingQiLingLevelUpProvider.Instance.GetDataById(id * 10000 + GetQLLevelUpLevel(id) + 1);
        if (cfg != null)
        {
            int costType = -1;
            switch (id)
            {
                case 1:
                    costType = 58;
                    break;
                case 2:
                    costType = 59;
                    break;
                case 3:
                    costType = 60;
                    break;
                default:
                    break;
            }

            long curCount = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(costType);
            return curCount >= cfg.CostValue;
        }
        return false;
    }
    /// <summary>
    /// Gives the same result as QLGongMingisEnough for the same id.
    /// </summary>
    public bool QlGongMingLeftRedPoint(int id)
    {
        FB_JiLingQiLingGongMing cfg = FB_JiLingQiLingGongMingProvider.Instance.GetDataById(id * 10000 + GetQLGongMingLevel(id) + 1);
        if (cfg != null)
        {
            int count = GetCountInFenShenBag(cfg.ItemID);
            if (count >= cfg.ItemCount)
                return true;
        }
        return false;
    }

    //气灵分解条件
    public bool QiLingDec()
    {
        // Needs the QiLingDecompose function flag and an equip cached in EquipSetStoneManager;
        // either one missing gives false.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)(EOpenFuncType.QiLingDecompose)))
        {
            return false;
        }
        if (GameManager.gameManager.EquipSetStoneManager.CacheSelectEquip == null)
        {
            return false;
        }
        // Maps the cached equip's guid to a component index, which then selects the suit stones to
        // inspect.
        int equipIsActive = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(GameManager.gameManager.EquipSetStoneManager.CacheSelectEquip.ItemGuid);
        bool itemIsSelect = false;
        List<FB_JiLingDecompose> destinyHunDunXuanJin = FB_JiLingDecomposeProvider.Instance.ListData;
        // itemIsSelect becomes true if any decompose-type-1 item has a backpack count above 1.
        for (int i = 0; i < destinyHunDunXuanJin.Count; i++)
        {
            if (destinyHunDunXuanJin[i].DecomposeType == 1)
            {
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(destinyHunDunXuanJin[i].Id) > 1)
                {
                    itemIsSelect = true;
                }
            }
        }
        List<EquipSetStone> qlInBody = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(equipIsActive);
        // Any suit stone on that equip below level 15 makes the result false, whatever the item
        // counts are.
        for (int q = 0; q < qlInBody.Count; q++)
        {
            if (qlInBody[q].Level < 15)
            {
                return false;
            }
        }

        return itemIsSelect;
    }

    //通过id查询物品的数量
    public int GetCountInFenShenBag(int nItemID)
    {
        int nCount = 0;
        // Sums Num over every matching unit, so split stacks of the same Id add up. Null units are
        // skipped, and an empty bag gives 0.
        for (int i = 0; i < BagList.Count; i++)
        {
            SMDJiLingBagUnit BagUnit = BagList[i];
            if (BagUnit != null && nItemID == BagUnit.Id)
            {
                nCount += BagUnit.Num;
            }
        }
        return nCount;
    }
    public bool CheckBoxRedPoint()
    {
        return TreasureRewardList.Count > 0;
    }
    public bool CheckJingJieRedPoint()
    {
        // Level 0 is mapped to row 1, so a fresh JingJie still passes this existence check. A
        // missing row for the mapped level gives false.
        FB_JiLingJingJie CrrCFG = FB_JiLingJingJieProvider.Instance.GetDataById(JingJieLevel == 0 ? 1 : JingJieLevel);

        if (CrrCFG == null)
            return false;

        FB_JiLingJingJie NextCFG = FB_JiLingJingJieProvider.Instance.GetDataById(JingJieLevel + 1);

        if (NextCFG != null)
        {
            int ItemID = NextCFG.ItemID;
            int UseNum = NextCFG.ItemCount;

            // Counts the next level's ItemID in the JiLing bag. For example, holding 4 against a
            // need of 4 is enough.
            int ItemCount = GetCountInFenShenBag(ItemID);

            if (ItemCount - UseNum >= 0)
                return true;
        }
        return false;
    }
    public bool CheckWuHunRedPoint()
    {
        return CheckWuHunLvUpRedPoint() || CheckWuHunNingHunRedPoint();
    }
    public bool CheckWuHunLvUpRedPoint()
    {
        // At max level no next row exists, so there is no red point. The cost type and value both
        // come from the next row.
        FB_JiLingWuHunLevelUp NextCFG = FB_JiLingWuHunLevelUpProvider.Instance.GetDataById(WuHunLevel + 1);

        if (NextCFG == null)
            return false;

        // As with JingJie, level 0 maps to row 1 for the existence check.
        FB_JiLingWuHunLevelUp CrrCFG = FB_JiLingWuHunLevelUpProvider.Instance.GetDataById(WuHunLevel == 0 ? 1 : WuHunLevel);

        if (CrrCFG == null)
            return false;


        if (NextCFG.CostValue <= GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(NextCFG.CostType))
            return true;

        return false;
    }
    public bool CheckWuHunNingHunRedPoint()
    {
        // The NingHun row is chosen by how many attribute entries exist; an empty list uses row 1.
        // For example, three entries look up row 3.
        int JinDu = WuHunAttrList.Count == 0 ? 1 : WuHunAttrList.Count;
        FB_JiLingWuHunNingHun CrrCFG = FB_JiLingWuHunNingHunProvider.Instance.GetDataById(JinDu);

        if (CrrCFG == null)
            return false;

        // Five entries with the fifth rate at 10000 give false before any cost is checked.
        if (WuHunAttrList.Count == 5 && WuHunAttrList[4] == 10000)
            return false;

        if (CrrCFG.CostValue <= GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(CrrCFG.CostType))
            return true;

        return false;
    }
}
