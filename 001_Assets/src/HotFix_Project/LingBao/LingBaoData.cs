/*
 * Holds the client copy of the player's LingBao units and answers questions about them: lookups by
 * id, whether one can be unlocked, combat power, and whether red points should show. Its only
 * state is one SMDLingBaoData object. FillLingBaoData swaps in server data, and UnLockLingBaoUnit
 * and UpdateLingBaoUnit then edit its unit list. Combat power and the red-point checks combine a
 * unit's level and rolled attributes with rows from the LingBaoBase, LingBaoLevelUp, LingBaoQiLing
 * and LingBaoType tables, plus backpack and money counts. The per-unit checks feed the aggregate
 * CanLevelUp, CanQiLing and CanShowLingBaoTabRedPoint, which scan the owned units.
 */
using Games.GlobeDefine;
using Games.TreasureChong;
using Shark;
using SummonerMobileClient.GamePlayer.Data;
using System.Collections.Generic;
using UnityEngine;
using Games.Item;

public class LingBaoData
{
    /// <summary>
    /// Starts as a new SMDLingBaoData from the constructor and is replaced wholesale by
    /// FillLingBaoData.
    /// </summary>
    private SMDLingBaoData m_LingBaoData;
    /// <summary>
    /// Returns null only after FillLingBaoData was given null; the methods in this class check for
    /// that before touching the list.
    /// </summary>
    public List<SMDLingBaoUnit> LingBaoList
    {
        get
        {
            if (m_LingBaoData != null)
            {
                return m_LingBaoData.LingBaoList;
            }

            return null;
        }
    }
    /// <summary>
    /// These four read straight through m_LingBaoData with no null check, so unlike LingBaoList
    /// they throw if FillLingBaoData was passed null.
    /// </summary>
    public int LingBaoPointPurple => m_LingBaoData.LingBaoPointPurple;
    public int LingBaoPointOragne => m_LingBaoData.LingBaoPointOrange;
    public int LingBaoPointRed => m_LingBaoData.LingBaoPointRed;
    public int LingBaoPointGold => m_LingBaoData.LingBaoPointGold;
    public int ItemSelectId = -1;
    public bool AutoSelectLevelUp;
    public bool AutoSelectQiLing;

    public LingBaoData()
    {
        m_LingBaoData = new SMDLingBaoData();
    }

    public void FillLingBaoData(SMDLingBaoData data)
    {
        // Stores the given object as is; passing null makes LingBaoList return null and the point
        // properties throw.
        m_LingBaoData = data;
    }

    /// <summary>
    /// Used as a sort comparison it puts higher quality first. It returns -1 only when unit1's
    /// quality is strictly greater and 1 otherwise, ties included. Example: qualities 5 and 3 give
    /// -1, so the 5 sorts ahead.
    /// </summary>
    public int CompareTo(CItem unit1, CItem unit2)
    {
        if (unit1.GetQuality() <= unit2.GetQuality())
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Appends a newly unlocked unit unless List.Contains already finds it under the type's
    /// equality; before data is loaded nothing happens.
    /// </summary>
    public void UnLockLingBaoUnit(SMDLingBaoUnit nUnit)
    {
        if (LingBaoList == null)
        {
            return;
        }

        if (LingBaoList.Contains(nUnit))
        {
            return;
        }

        LingBaoList.Add(nUnit);
    }

    /// <summary>
    /// Replaces every entry whose Id matches with nUnit, so duplicates are all replaced. The scan
    /// stops at the first null entry, and entries after it are left untouched.
    /// </summary>
    public void UpdateLingBaoUnit(SMDLingBaoUnit nUnit)
    {
        if (LingBaoList == null || LingBaoList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < LingBaoList.Count; i++)
        {
            SMDLingBaoUnit tmp = LingBaoList[i];
            if (tmp == null)
            {
                return;
            }

            if (tmp.Id == nUnit.Id)
            {
                LingBaoList[i] = nUnit;
            }
        }
    }

    /// <summary>
    /// Linear search by Id. It returns null when the list is missing or empty, when no Id matches,
    /// or when a null entry comes before the match.
    /// </summary>
    public SMDLingBaoUnit GetLingBaoUnitById(int nId)
    {
        if (LingBaoList == null || LingBaoList.Count == 0)
        {
            return null;
        }

        for (int i = 0; i < LingBaoList.Count; i++)
        {
            SMDLingBaoUnit tmp = LingBaoList[i];

            if (tmp == null)
            {
                return null;
            }

            if (tmp.Id == nId)
            {
                return tmp;
            }
        }

        return null;
    }

    /// <summary>
    /// Decides from the LingBaoBase row whether nId can be unlocked now. UnlockType 0 never
    /// unlocks. Type 1 needs unit UnlockParam owned at level UnlockParamSec or higher. Type 2 needs
    /// at least UnlockParamSec of item UnlockParam in the backpack. Any other type passes. Tips
    /// appear only for the level and item shortfalls, and only when bIsShowTip is set.
    /// </summary>
    public bool CanUnLockLingBao(int nId, bool bIsShowTip)
    {
        if (nId < 0)
        {
            return false;
        }
        FB_LingBaoBase nDataBase = FB_LingBaoBaseProvider.Instance.GetDataById(nId);
        if (nDataBase == null)
        {
            return false;
        }

        int ntype = nDataBase.UnlockType;
        if (ntype == 0)
        {
            return false;
        }
        else if (ntype == 1)
        {
            int srcId = nDataBase.UnlockParam;
            int srcLv = nDataBase.UnlockParamSec;
            SMDLingBaoUnit junit = GetLingBaoUnitById(srcId);
            // An unowned prerequisite fails without a tip, unlike a prerequisite whose level is
            // too low.
            if (junit == null)
            {
                return false;
            }

            if (junit.Level < srcLv)
            {
                if (bIsShowTip)
                {
                    MessageTipManager.ShowTips(MessageTipManager.EMessageTipId.ELingBao_UnLock_Tip_3);
                }
                return false;
            }
        }
        else if (ntype == 2)
        {
            int srcItemId = nDataBase.UnlockParam;
            int srcItemCount = nDataBase.UnlockParamSec;
            // Negative item id or count from the table fails outright.
            if (srcItemId < 0 || srcItemCount < 0)
            {
                return false;
            }

            int currCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(srcItemId);
            if (currCount < srcItemCount)
            {
                if (bIsShowTip)
                {
                    MessageTipManager.ShowTips(MessageTipManager.EMessageTipId.ELingBao_UnLock_Tip_4);
                }
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Base power plus rolled-attribute power. Passing true means an owned unit with no rolls adds
    /// 0 rather than its preview value.
    /// </summary>
    public long GetLingBaoCombatPower(int nId)
    {
        return GetBaseCombatPower(nId) + GetQiLingCombatPower(nId, true);
    }

    /// <summary>
    /// Sums, over the attributes of the LingBaoLevelUp row keyed id*1000+level, the attribute value
    /// times (1 + bonus/10000) times that attribute's power ratio. An unowned id uses the level-1
    /// row and gets no bonus. Example: id 12 at level 3 reads row 12003, and unowned id 12 reads
    /// row 12001.
    /// </summary>
    public long GetBaseCombatPower(int nId)
    {
        SMDLingBaoUnit nUnit = GetLingBaoUnitById(nId);
        FB_LingBaoLevelUp nLevelUp;
        int wingAttrv = 0;
        long baseCombat = 0;
        if (nUnit == null)
        {
            nLevelUp = FB_LingBaoLevelUpProvider.Instance.GetDataById((nId * 1000 + 1));
            if (nLevelUp == null)
            {
                return 0;
            }
        }
        else
        {
            FB_LingBaoBase nDataBase = FB_LingBaoBaseProvider.Instance.GetDataById(nUnit.Id);
            if (nDataBase == null)
            {
                return 0;
            }
            nLevelUp = FB_LingBaoLevelUpProvider.Instance.GetDataById((nUnit.Id * 1000 + nUnit.Level));
            if (nLevelUp == null)
            {
                return 0;
            }
            // The bonus comes only from a rolled attribute whose AttrId is 3 and that also appears
            // in the base row. It equals the roll's Rate, in ten-thousandths, times that base
            // value. Example: Rate 15000 on base value 2000 gives 3000, scaling every level stat
            // by 1.3. If several entries match, the last one wins.
            if (nUnit.AttrList.Count > 0)
            {
                for (int i = 0; i < nUnit.AttrList.Count; i++)
                {
                    int attrId = nUnit.AttrList[i].AttrId;
                    if (attrId >= 0)
                    {
                        for (int j = 0; j < nDataBase.AttrIdListLength; j++)
                        {
                            if (attrId == nDataBase.GetAttrIdList(j) && attrId == 3)
                            {
                                wingAttrv = (int)(((float)nUnit.AttrList[i].Rate / 10000f) * nDataBase.GetAttrValueList(j));
                            }
                        }
                    }
                }
            }
        }
        baseCombat = 0;
        for (int i = 0; i < nLevelUp.AttrIdListLength; i++)
        {
            // Each term is truncated to long on its own before summing. An FB_AttrPowerBase row
            // must exist for every attribute id, since its Ratio is read with no null check.
            float value = nLevelUp.GetAttrValueList(i) * (1 + (float)wingAttrv / 10000f) * FB_AttrPowerBaseProvider.Instance.GetDataById(nLevelUp.GetAttrIdList(i)).Ratio;
            baseCombat += (long)value;
        }
        return baseCombat;
    }

    /// <summary>
    /// Rolled-attribute power for an owned unit. When the unit has rolls, each roll whose AttrId
    /// matches a base-row attribute adds CalcCombatPowerByAdd of base value times Rate/10000. With
    /// no rolls, bActualCombat returns 0. Otherwise a preview returns the smallest power that any
    /// base attribute would give at the QiLing row's DefaultAttrValue rate.
    /// </summary>
    public long GetQiLingCombatPower(int nId, bool bActualCombat = false)
    {
        SMDLingBaoUnit nUnit = GetLingBaoUnitById(nId);
        if (nUnit == null)
        {
            return 0;
        }

        FB_LingBaoBase nDataBase = FB_LingBaoBaseProvider.Instance.GetDataById(nUnit.Id);
        if (nDataBase == null)
        {
            return 0;
        }

        // The QiLing row is keyed by the base row's Type, not by the unit id.
        FB_LingBaoQiLing nDataQiLing = FB_LingBaoQiLingProvider.Instance.GetDataById(nDataBase.Type);
        if (nDataQiLing == null)
        {
            return 0;
        }

        float minCombatPowerValue = 0;
        if (nUnit.AttrList.Count == 0)
        {
            if (bActualCombat)
            {
                return 0;
            }
            for (int i = 0; i < nDataBase.AttrIdListLength; i++)
            {
                int id = nDataBase.GetAttrIdList(i);
                if (id >= 0)
                {
                    int maxValue = nDataQiLing.DefaultAttrValue;
                    if (maxValue >= 0)
                    {
                        // Example: base value 500 at DefaultAttrValue 8000 gives 400 before
                        // conversion to combat power.
                        float value = nDataBase.GetAttrValueList(i) * (float)maxValue / 10000f;
                        value = MyUtility.CalcCombatPowerByAdd((int)value, id);
                        if (i == 0)
                        {
                            minCombatPowerValue = value;
                        }
                        else if (i > 0)
                        {
                            minCombatPowerValue = Mathf.Min(minCombatPowerValue, value);
                        }
                    }
                }
            }
            return (long)minCombatPowerValue;
        }

        long qilingCombatPower = 0;

        for (int i = 0; i < nUnit.AttrList.Count; i++)
        {
            int attrId = nUnit.AttrList[i].AttrId;
            if (attrId >= 0)
            {
                for (int j = 0; j < nDataBase.AttrIdListLength; j++)
                {
                    if (attrId == nDataBase.GetAttrIdList(j) )
                    {
                        // Example: base 500 with Rate 12000 gives 600, which is truncated to int
                        // before conversion.
                        minCombatPowerValue = MyUtility.CalcCombatPowerByAdd((int)(nDataBase.GetAttrValueList(j) * nUnit.AttrList[i].Rate / 10000f), attrId);
                        qilingCombatPower += (long)minCombatPowerValue;
                    }
                }
            }
        }

        return qilingCombatPower;
    }



    /// <summary>
    /// Unlock red point for an id that is not owned yet. It is stricter than CanUnLockLingBao: the
    /// LingBaoType row for nId/10 must exist, type 1 also needs the prerequisite's base row, and
    /// any UnlockType other than 1 or 2 shows nothing. No tips are shown.
    /// </summary>
    public bool CheckUnLockRedPoint(int nId)
    {
        SMDLingBaoUnit nUnit = GetLingBaoUnitById(nId);
        if (nUnit != null)
        {
            return false;
        }

        FB_LingBaoBase nDataBase = FB_LingBaoBaseProvider.Instance.GetDataById(nId);
        if (nDataBase == null)
        {
            return false;
        }

        // Integer division: id 123 belongs to type row 12.
        if (FB_LingBaoTypeProvider.Instance.GetDataById((int)(nId / 10)) == null)
        {
            return false;
        }

        int nType = nDataBase.UnlockType;
        if (nType == 1)
        {
            if (FB_LingBaoBaseProvider.Instance.GetDataById(nDataBase.UnlockParam) == null)
            {
                return false;
            }

            SMDLingBaoUnit currUnit = GetLingBaoUnitById(nDataBase.UnlockParam);
            if (currUnit == null)
            {
                return false;
            }
            if (currUnit.Level < nDataBase.UnlockParamSec)
            {
                return false;
            }
            return true;
        }
        else if (nType == 2)
        {
            int currItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nDataBase.UnlockParam);
            if (currItemCount < nDataBase.UnlockParamSec)
            { 
                return false;
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// QiLing red point. The unit must be owned, its base, type and QiLing rows must exist, it must
    /// not be fully rolled at high rates, and the backpack must hold at least ItemCount of the
    /// QiLing row's ItemId.
    /// </summary>
    public bool CheckQiLingRedPoint(int nId)
    {
        SMDLingBaoUnit nUnit = GetLingBaoUnitById(nId);
        if (nUnit == null)
        {
            return false;
        }

        FB_LingBaoBase nDataBase = FB_LingBaoBaseProvider.Instance.GetDataById(nUnit.Id);
        if (nDataBase == null)
        {
            return false;
        }

        if (FB_LingBaoTypeProvider.Instance.GetDataById(nUnit.Id / 10) == null)
        {
            return false;
        }

        FB_LingBaoQiLing nQiLing = FB_LingBaoQiLingProvider.Instance.GetDataById(nDataBase.Type);
        if (nQiLing == null)
        {
            return false;
        }

        // Suppressed only when every base attribute has a roll and each roll's Rate is 20000 or
        // more. A partly rolled unit always gets past this step.
        if (nDataBase.AttrIdListLength == nUnit.AttrList.Count)
        {
            int currCount = 0;
            for (int i = 0; i < nUnit.AttrList.Count; i++)
            {
                if (nUnit.AttrList[i].Rate >= 20000)
                {
                    currCount++;
                }
            }

            if (currCount == nUnit.AttrList.Count)
            {
                return false;
            }
        }

        int currcount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nQiLing.ItemId);
        if (currcount < nQiLing.ItemCount)
        { 
            return false;
        }

        return true;
    }

    /// <summary>
    /// Level-up red point. It needs rows for the current level and for level+1, so the top level
    /// never shows it, and at least MoneyCost of the current row's currency.
    /// </summary>
    public bool CheckLevelUpRedPoint(int nId)
    {
        SMDLingBaoUnit nUnit = GetLingBaoUnitById(nId);
        if (nUnit == null)
        {
            return false;
        }

        FB_LingBaoBase nDataBase = FB_LingBaoBaseProvider.Instance.GetDataById(nUnit.Id);
        if (nDataBase == null)
        {
            return false;
        }

        if (FB_LingBaoTypeProvider.Instance.GetDataById(nUnit.Id / 10) == null)
        {
            return false;
        }

        FB_LingBaoLevelUp nLvUp = FB_LingBaoLevelUpProvider.Instance.GetDataById(nUnit.Id * 1000 + nUnit.Level);
        if (nLvUp == null)
        {
            return false;
        }

        if (FB_LingBaoLevelUpProvider.Instance.GetDataById(nUnit.Id * 1000 + nUnit.Level + 1) == null)
        {
            return false;
        }

        int currMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(nLvUp.MoneyType);
        if (currMoney < nLvUp.MoneyCost)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Decompose red point. The feature bit must be set; after that it returns true as soon as any
    /// backpack item's table id is one of four fixed ids. Items with no table row are logged and
    /// skipped.
    /// </summary>
    public bool CheckDecomposeRedPoint()
    {
        if (!CheckFunctionOpen())
        {
            return false;
        }

        List<CItem> itemDatas = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        if (itemDatas == null)
        {
            return false;
        }

        for (int i = 0; i < itemDatas.Count; i++)
        {
            FB_CommonItem item = null;
            if (itemDatas[i] != null && itemDatas[i].GetCommonItemTab != null)
            {
                item = itemDatas[i].GetCommonItemTab;
            }
            
            if (item == null)
            {
                if (itemDatas[i] != null)
                {
                    LogModule.WarningLog("LingBaoData CheckDecomposeRedPoint ItemID no found in tab,id is   " + itemDatas[i].ItemId);
                }
                continue;
            }

            if (item.Id == 103000410 || item.Id == 103000411 || item.Id == 103000412 || item.Id == 103000413)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True if any owned unit passes CheckLevelUpRedPoint; null entries are skipped.
    /// </summary>
    public bool CanLevelUp()
    {
        bool bCan=false;
        if (LingBaoList == null)
            return false;
        for (int i=0;i< LingBaoList.Count;i++)
        {
            SMDLingBaoUnit nUnit = LingBaoList[i];
            if (nUnit != null && CheckLevelUpRedPoint(nUnit.Id))
            {
                bCan = true;
                break;
            }
        }
        return bCan;
    }

    /// <summary>
    /// True if any owned unit passes CheckQiLingRedPoint; null entries are skipped.
    /// </summary>
    public bool CanQiLing()
    {
        bool bCan = false;
        if (LingBaoList == null)
            return false;
        for (int i = 0; i < LingBaoList.Count; i++)
        {
            SMDLingBaoUnit nUnit = LingBaoList[i];
            if (nUnit != null && CheckQiLingRedPoint(nUnit.Id))
            {
                bCan = true;
                break;
            }
        }
        return bCan;
    }

    /// <summary>
    /// Combines four checks: QiLing and level-up over owned units, unlock over every LingBaoBase
    /// row, and decompose. All four run even when an earlier one is already true.
    /// </summary>
    public bool CanShowLingBaoTabRedPoint()
    {
        bool isCanLevelUp = false;
        bool isCanQiLing = false;
        bool isCanUnLock = false;
        bool bCanDe=false;
        //器灵
        if (LingBaoList == null)
            return false;
        for (int i = 0; i < LingBaoList.Count; i++)
        {
            SMDLingBaoUnit nUnit = LingBaoList[i];
            if (nUnit != null && CheckQiLingRedPoint(nUnit.Id))
            {
                isCanQiLing = true;
                break;
            }
        }
        //升级
        for (int i = 0; i < LingBaoList.Count; i++)
        {
            SMDLingBaoUnit nUnit = LingBaoList[i];
            if (nUnit != null && CheckLevelUpRedPoint(nUnit.Id))
            {
                isCanLevelUp = true;
                break;
            }
        }
        //解锁
        List<FB_LingBaoBase> nListBase = FB_LingBaoBaseProvider.Instance.ListData;
        // CheckUnLockRedPoint returns false at once for owned ids, so this loop can only succeed
        // on ids that are still locked.
        for (int i = 0; i < nListBase.Count; i++)
        {
            if (CheckUnLockRedPoint(nListBase[i].Id))
            {
                isCanUnLock = true;
                break;
            }
        }
        //分解
        bCanDe = CheckDecomposeRedPoint();


        return isCanLevelUp || isCanUnLock || isCanQiLing || bCanDe;
    }

    /// <summary>
    /// True only when nId has a type-2 unlock whose required item is nItemId.
    /// </summary>
    public bool CheckUnLockItem(int nId, int nItemId)
    {
        FB_LingBaoBase nDataBase = FB_LingBaoBaseProvider.Instance.GetDataById(nId);
        if (nDataBase == null)
        {
            return false;
        }

        if (nDataBase.UnlockType != 2)
        {
            return false;
        }

        if (nDataBase.UnlockParam != nItemId)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reads the LingBao decompose bit from the player's FunctionOpen mask.
    /// </summary>
    private bool CheckFunctionOpen()
    {
        return BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpenType.EFOT_369灵宝分解);
    }
}
