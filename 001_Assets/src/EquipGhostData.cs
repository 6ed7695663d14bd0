/*
 * Tracks, for each equipment component, a level held in a list that server data fills, plus two
 * separate levels. Static checks combine that list with a level-up config table keyed by
 * component*10000+level, the equipped-item pack, currency balances and two mission-data levels.
 * From these they decide whether a component can be opened or levelled up. IsGongEquip and
 * IsYuEquip sort components by the currency type of their current row, and the _Gong and _Yu scans
 * pass the matching components to CheckFuLingLevelUp. The last three statics turn a tier number
 * into a colour or a level total.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Debug = UnityEngine.Debug;
using common.tools;

public class EquipGhostData
{
    /// <summary>
    /// UpdetEquipGhost keeps one entry per Component, and lookups stop at the first matching entry.
    /// </summary>
    private List<SMDEquipFuLingUnit> m_EquipGhostList;
    public List<SMDEquipFuLingUnit> EquipGhostList
    {
        get { return m_EquipGhostList; }
    }
    public int HuLingGongLevel
	{
		get;
		set;
	}

    public int HuLingYuLevel
	{
		get;
		set;
	}

    public EquipGhostData()
    {
        m_EquipGhostList = new List<SMDEquipFuLingUnit>();
    }

    /// <summary>
    /// A null or empty GhostList leaves the current entries in place rather than clearing them.
    /// Each level is overwritten only when its Specified flag is set.
    /// </summary>
    public void FillEquipGhostData(GC_EquipGhost_Ret vMsg)
    {
        if (vMsg.GhostList != null && vMsg.GhostList.Count > 0)
        {
            m_EquipGhostList.Clear();
            m_EquipGhostList.AddRange(vMsg.GhostList);
        }

        if (vMsg.HuLingGongLevelSpecified)
        {
            HuLingGongLevel = vMsg.HuLingGongLevel;
        }

        if (vMsg.HuLingYuLevelSpecified)
        {
            HuLingYuLevel = vMsg.HuLingYuLevel;
        }
    }

    /// <summary>
    /// Unlike the message overload, this always replaces the list and both levels, even when
    /// UnitList is empty.
    /// </summary>
    public void FillEquipGhostData(SMDEquipFuLingData vData)
    {
        m_EquipGhostList.Clear();
        m_EquipGhostList.AddRange(vData.UnitList);
        HuLingGongLevel = vData.HuLingGongLevel;
        HuLingYuLevel = vData.HuLingYuLevel;
    }

    /// <summary>
    /// 根据装备部件ID获取铸灵等级
    /// </summary>
    /// <param name="nComponent"></param>
    /// <returns>装备部件ID  -1表示未铸灵</returns>
    public int GetGhostLevelByComponent(int nComponent)
    {
        // Stays -1 when the list is empty or no entry has this component.
        int nLevel = -1;

        if (m_EquipGhostList != null && m_EquipGhostList.Count > 0)
        {
            for (int i = 0; i < m_EquipGhostList.Count; i++)
            {
                if (m_EquipGhostList[i].Component == nComponent)
                {
                    nLevel = m_EquipGhostList[i].Level;
                    break;
                }
            }
        }

        return nLevel;
    }

    /// <summary>
    /// Updates the existing entry's Level in place, or appends vUnit itself when the component is
    /// new, so the list only ever grows here.
    /// </summary>
    public void UpdetEquipGhost(SMDEquipFuLingUnit vUnit)
    {
        if (m_EquipGhostList != null)
        {
            bool bIsHave = false;
            for (int i = 0; i < m_EquipGhostList.Count; i++)
            {
                if (m_EquipGhostList[i].Component == vUnit.Component)
                {
                    m_EquipGhostList[i].Level = vUnit.Level;
                    bIsHave = true;
                    break;
                }
            }

            if (!bIsHave)
            {
                m_EquipGhostList.Add(vUnit);
            }
        }
    }

    /// <summary>
    /// 判断装备铸灵是否已解锁
    /// </summary>
    /// <param name="nComponent"></param>
    /// <returns></returns>
    public static bool CheckEquipGhostCanOpen(int nComponent)
    {
        //是否已经解锁铸灵
        bool bIsFuLing = GameManager.gameManager.PlayerDataPool.EquipGhostData.IsHaveGhost(nComponent);
        // A component that already has an entry cannot be opened again.
        if (bIsFuLing)
        {
            return false;
        }

        //解锁条件是否已满足
        int nId = nComponent * 10000 + 1;
        // Reads the level-1 row of this component; for example, component 3 gives id 30001.
        FB_EquipFuLingLevelUp vDataLevelUp = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(nId);
        if (vDataLevelUp == null)
        {
            return false;
        }

        // Same rule as IsUnLockFuLingLevel(FB_EquipFuLingLevelUp): an UnLockType other than 1 or 2
        // leaves -1 and fails, and otherwise the mission level must reach UnlockId.
        int nCheckLevel = -1;
        if (vDataLevelUp.UnLockType == 1)
        {
            //判断铸灵功等级
            nCheckLevel = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_EquipGhostGongLevel);
        }
        else if (vDataLevelUp.UnLockType == 2)
        {
            //判断铸灵玉等级
            nCheckLevel = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_EquipGhostYuLevel);
        }

        if (nCheckLevel < 0)
        {
            return false;
        }

        if (nCheckLevel < vDataLevelUp.UnlockId)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// 判断是否有装备的铸灵功能可升级（不需要判断是否解锁了铸灵功能，铸灵功能解锁后是自动升级成1级的）
    /// </summary>
    /// <param name="nComponent"></param>
    /// <returns></returns>
    public static bool CheckFuLingLevelUp(int nComponent)
    {
        //装备是否槽上装备
        if (GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(nComponent) == null)
        {
            return false;
        }

        int nLevel = GameManager.gameManager.PlayerDataPool.EquipGhostData.GetGhostLevelByComponent(nComponent);

        // With no entry the level is -1, so component 3 looks up id 29999. A missing row ends the
        // check with false.
        int nId = nComponent * 10000 + nLevel;
        FB_EquipFuLingLevelUp vData = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(nId);
        if (vData == null)
        {
            return false;
        }
        // The next row holds the unlock condition and the current row holds the cost, so both rows
        // must exist.
        FB_EquipFuLingLevelUp vNextData = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(nId + 1);
        if (vNextData == null)
        {
            return false;
        }

        if (IsUnLockFuLingLevel(vNextData))
        {
            // The balance is compared against the current level's MoneyType and MoneyNum.
            long nHaveMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(vData.MoneyType);

            if (nHaveMoney >= vData.MoneyNum)
            {
                return true;
            }

            return false;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 判断是否有护灵功能可升级（不需要判断是否解锁了护灵功能，护灵功能解锁后是自动升级成1级的）
    /// </summary>
    /// <returns></returns>
    public static bool CheckHuLingLevelUp()
    {

        return false;
    }
    /// <summary>
    /// 检测装备的铸灵功能是否可以升级
    /// </summary>
    /// <returns></returns>
    public static bool CheckFuLingLevelUp_Gong()
    {
        bool bIslevelup = false;
        // The list comes from a pool and is recycled before the method returns, so it must not be
        // kept afterwards.
        List<int> componentlist = MyListPool<int>.Get();
        // Walks every integer from the WEAPON value to the SHOES value, inclusive.
        for (int i = (int)EquipPosition.EQUIP_POSITION_WEAPON; i <= (int)EquipPosition.EQUIP_POSITION_SHOES; i++)
        {
            if (EquipGhostData.IsGongEquip(i))
            {
                componentlist.Add(i);
            }
        }

        for (int i = 0; i < componentlist.Count; i++)
        {
            bool blevelup = EquipGhostData.CheckFuLingLevelUp(componentlist[i]);
            // Using |= evaluates every component instead of stopping at the first true result.
            bIslevelup |= blevelup;
        }
        
        MyListPool<int>.Recycle(componentlist);
        return bIslevelup;
    }
    /// <summary>
    /// 检测装备的铸灵艺功能是否可以升级
    /// </summary>
    /// <returns></returns>
    public static bool CheckFuLingLevelUp_Yu()
    {
        // Same scan as CheckFuLingLevelUp_Gong, but filtered by IsYuEquip.
        List<int> componentlist = MyListPool<int>.Get();
        for (int i = (int)EquipPosition.EQUIP_POSITION_WEAPON; i <= (int)EquipPosition.EQUIP_POSITION_SHOES; i++)
        {
            if (EquipGhostData.IsYuEquip(i))
            {
                componentlist.Add(i);
            }
        }
        bool bIslevelup = false;
        for (int i = 0; i < componentlist.Count; i++)
        {
            bool blevelup = EquipGhostData.CheckFuLingLevelUp(componentlist[i]);
            bIslevelup |= blevelup;
        }

        MyListPool<int>.Recycle(componentlist);
        return bIslevelup;
    }
    /// <summary>
    /// 对应装备的铸灵功能是否已解锁开启
    /// </summary>
    public static bool IsGongEquip(int nComponent)
    {
        if (GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(nComponent) == null)
        {
            return false;
        }

        int nLevel = GameManager.gameManager.PlayerDataPool.EquipGhostData.GetGhostLevelByComponent(nComponent);

        int nId = nComponent * 10000 + nLevel;
        FB_EquipFuLingLevelUp vData = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(nId);
        if (vData == null)
        {
            return false;
        }
        // The current row's currency decides the track: only MoneyType_XiuWei rows count here, and
        // the next row must already be unlocked. Whether the player can afford it is left to
        // CheckFuLingLevelUp.
        if (vData.MoneyType == (int)MoneyType.MoneyType_XiuWei)
        {
            FB_EquipFuLingLevelUp vNextData = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(nId + 1);
            if (vNextData == null)
            {
                return false;
            }

            if (IsUnLockFuLingLevel(vNextData))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }
    /// <summary>
    /// 对应装备的铸灵艺功能是否已解锁开启
    /// </summary>
    public static bool IsYuEquip(int nComponent)
    {
        if (GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(nComponent) == null)
        {
            return false;
        }

        int nLevel = GameManager.gameManager.PlayerDataPool.EquipGhostData.GetGhostLevelByComponent(nComponent);

        int nId = nComponent * 10000 + nLevel;
        FB_EquipFuLingLevelUp vData = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(nId);
        if (vData == null)
        {
            return false;
        }
        // Mirror of IsGongEquip, keyed on MoneyType_ZaoHua.
        if (vData.MoneyType == (int)MoneyType.MoneyType_ZaoHua)
        {
            FB_EquipFuLingLevelUp vNextData = FB_EquipFuLingLevelUpProvider.Instance.GetDataById(nId + 1);
            if (vNextData == null)
            {
                return false;
            }

            if (IsUnLockFuLingLevel(vNextData))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// 查找装备是否已铸灵
    /// </summary>
    /// <param name="nComponent"></param>
    /// <returns></returns>
    public bool IsHaveGhost(int nComponent)
    {
        // Returns true at the first entry for the component, whatever its level.
        if (m_EquipGhostList != null)
        {
            for (int i = 0; i < m_EquipGhostList.Count; i++)
            {
                if (m_EquipGhostList[i].Component == nComponent)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Raw-value form of the unlock rule. Type 1 reads the mission level for
    /// EMDI_EquipGhostGongLevel, type 2 reads it for EMDI_EquipGhostYuLevel, and any other type
    /// fails. The level read must be at least nUnLockId.
    /// </summary>
    public static bool IsUnLockFuLingLevel(int nUnLockType, int nUnLockId)
    {
        int nCheckLevel = -1;
        if (nUnLockType == 1)
        {
            //判断铸灵功等级
            nCheckLevel = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_EquipGhostGongLevel);
        }
        else if (nUnLockType == 2)
        {
            //判断铸灵玉等级
            nCheckLevel = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_EquipGhostYuLevel);
        }

        if (nCheckLevel < 0)
        {
            return false;
        }

        if (nCheckLevel < nUnLockId)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same rule, but the two levels come from vItem's LingGongCSId and LingYuCSId instead of
    /// mission data.
    /// </summary>
    public static bool IsUnLockFuLingLevel_Other(int nUnLockType, int nUnLockId, ShowItem vItem)
    {
        int nCheckLevel = -1;
        if (nUnLockType == 1)
        {
            nCheckLevel = vItem.LingGongCSId;
        }
        else if (nUnLockType == 2)
        {
            nCheckLevel = vItem.LingYuCSId;
        }
        if (nCheckLevel < 0)
        {
            return false;
        }

        if (nCheckLevel < nUnLockId)
        {
            return false;
        }

        return true;
    }

    public static bool IsUnLockFuLingLevel(FB_EquipFuLingLevelUp vData)
    {
        // A null row counts as locked, so callers can pass a table lookup result straight in.
        if (vData == null)
        {
            return false;
        }

        int nCheckLevel = -1;
        if (vData.UnLockType == 1)
        {
            //判断铸灵功等级
            nCheckLevel = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_EquipGhostGongLevel);
        }
        else if (vData.UnLockType == 2)
        {
            //判断铸灵玉等级
            nCheckLevel = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_EquipGhostYuLevel);
        }

        if (nCheckLevel < 0)
        {
            return false;
        }

        if (nCheckLevel < vData.UnlockId)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Tiers 1-3, 4-6 and 7-9 map to colour indices 2, 3 and 4; any other value, including 0 and
    /// 10, uses index 0.
    /// </summary>
    public static string GetAttrColor(int nJie)
    {
        switch (nJie)
        {
            case 1:
            case 2:
            case 3:
                return ColorManager.EquipSetStoneColor[2];
               
            case 4:
            case 5:
            case 6:
                return ColorManager.EquipSetStoneColor[3];
                
            case 7:
            case 8:
            case 9:
                return ColorManager.EquipSetStoneColor[4];

            default:
                return ColorManager.EquipSetStoneColor[0];
        }
    }

    /// <summary>
    /// Gives 20 per tier below 6 and a flat 100 from tier 6 up; for example, tier 3 gives 60 and
    /// tier 8 gives 100.
    /// </summary>
    public static int GetLayerLvl(int nJie)
    {
        if (nJie < 6)
        {
            return nJie * 20;
        }
        else
        {
            return 100;
        }
    }

    /// <summary>
    /// Sums GetLayerLvl over tiers 1 to nJie. Tier 3 gives 20+40+60 = 120, tier 5 gives 300, and
    /// tier 7 gives 300+100+100 = 500; zero or a negative tier gives 0.
    /// </summary>
    public static int GetRealLevel(int nJie)
    {
        int nLevel = 0;
        if (nJie < 6)
        {
            for (int i = nJie; i >= 1; i--)
            {
                nLevel += i * 20;
            }
        }
        else
        {
            for (int i = 5; i >= 1; i--)
            {
                nLevel += i * 20;
            }

            for (int i = nJie; i >= 6; i--)
            {
                nLevel += 100;
            }
        }

        return nLevel;
    }
}
