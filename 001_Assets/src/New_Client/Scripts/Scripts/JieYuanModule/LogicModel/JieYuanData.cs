/*
 * Keeps the client-side copy of a player's JieYuan equipment: the bag list, the equipped list,
 * per-slot strengthen level and exp, and an index of equipped units grouped by suit id.
 * FillJieYuanData loads a full server snapshot, and the Refresh*, Add* and Delete* methods patch
 * that state after single server replies. Any change to the equipped list must be followed by
 * UpdateJieYuanSuitDict, because the suit counts and suit combat power are read from that index
 * and not from the list. Most queries resolve a unit's slot, quality, suit and unlock data by
 * looking up its Id in FB_JieYuanBaseProvider. Red-point checks, sorting comparers and combat
 * power sums are built on top of those lookups.
 */
using System;
using System.Collections.Generic;
using Shark;

public class JieYuanData
{
    public int CurrentItemId
    {
        get
        {
            return m_CurrentItemId;
        }

        set
        {
            m_CurrentItemId = value;
        }
    }

    public Dictionary<int, List<SMDJieYuanItemUnit>> JieYuanSuitDict
    {
        get
        {
            return m_JieYuanSuitDict;
        }
    }
    public List<SMDJieYuanItemUnit> BagList
    {
        get { return m_BagList; }
    }
    public List<SMDJieYuanItemUnit> EquipList
    {
        get { return m_EquipList; }
    }
    public List<int> StrengthenLevel
    {
        get { return m_StrengthenLevel; }
    }
    public List<int> StrengthenExp
    {
        get { return m_StrengthenExp; }
    }

    /// <summary>
    /// Defaults to -1 until a caller sets CurrentItemId.
    /// </summary>
    private int m_CurrentItemId = -1;
    public int LevelUpSelectComponent = -1;
    /// <summary>
    /// Level gates indexed by component minus EJieYuanComponent_MASK and compared against the
    /// player level in CanEquip and FindItemByComponetInBag; it holds ten entries, one per slot.
    /// </summary>
    public List<int> m_UnLockLevel = new List<int> { 470, 450, 448, 446, 444, 442, 440, 440, 440, 440 };
    /// <summary>
    /// 解环内容 每类装备有一个，有10件装备 
    /// </summary>
    private Dictionary<int, List<SMDJieYuanItemUnit>> m_JieYuanSuitDict;
    private SMDJieYuanData m_Data;
    /// <summary>
    /// 背包里的解环装备 可以装备上去（或者卖出去）
    /// </summary>
    private List<SMDJieYuanItemUnit> m_BagList;
    /// <summary>
    /// 已装备的解环装备 最多10个
    /// </summary>
    private List<SMDJieYuanItemUnit> m_EquipList;
    /// <summary>
    /// 10个装备的强化等级
    /// </summary>
    private List<int> m_StrengthenLevel;
    /// <summary>
    /// 10个装备的强化经验值，当前等级增加的经验值数量
    /// </summary>
    private List<int> m_StrengthenExp;
    /// <summary>
    /// All lists and the dictionary are created once here and never replaced, so the property
    /// getters always hand out the same instances.
    /// </summary>
    public JieYuanData()
    {
        m_Data = new SMDJieYuanData();
        m_BagList = new List<SMDJieYuanItemUnit>();
        m_EquipList = new List<SMDJieYuanItemUnit>();
        m_StrengthenLevel = new List<int>();
        m_StrengthenExp = new List<int>();
        m_JieYuanSuitDict = new Dictionary<int, List<SMDJieYuanItemUnit>>();
    }
    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="nData"></param>
    public void FillJieYuanData(SMDJieYuanData nData)
    {
        // The lists are cleared and refilled rather than reassigned, so any caller still holding
        // BagList or EquipList sees the new contents. The suit index is rebuilt last because it is
        // derived from the freshly copied equip list.
        m_Data = nData;
        m_BagList.Clear();
        m_BagList.AddRange(nData.BagList);
        m_EquipList.Clear();
        m_EquipList.AddRange(nData.EquipList);
        m_StrengthenLevel.Clear();
        m_StrengthenLevel.AddRange(nData.JieYuanStrengthenLevel);
        m_StrengthenExp.Clear();
        m_StrengthenExp.AddRange(nData.JieYuanStrengthenExp);
        UpdateJieYuanSuitDict();

    }

    /// <summary>
    /// Clears the IsNew flag on every non-null unit in both the bag and the equipped list.
    /// </summary>
    public void RefreshNewState()
    {
        for (int i = 0; i < BagList.Count; i++)
        {
            SMDJieYuanItemUnit unit = BagList[i];
            if(null != unit)
            {
                unit.IsNew = false;
            }
        }
        for (int i = 0; i < EquipList.Count; i++)
        {
            SMDJieYuanItemUnit unit = EquipList[i];
            if (null != unit)
            {
                unit.IsNew = false;
            }
        }
    }

    /// <summary>
    /// 刷新装备装备后的显示
    /// </summary>
    /// <param name="vGuid"></param>
    public void RefreshEquip(long vGuid)
    {
        // Moves the unit with this guid from the bag into the equipped list. If another unit
        // already sits in the same component slot, it is swapped back into the bag, so each slot
        // keeps at most one equipped unit.
        for (int i = 0; i < BagList.Count; i++)
        {
            SMDJieYuanItemUnit unit = BagList[i];
            if (unit.Guid == vGuid)
            {
                // Removing inside the loop is fine here because the outer loop breaks right after
                // handling the match.
                BagList.RemoveAt(i);
                FB_JieYuanBase fb = FB_JieYuanBaseProvider.Instance.GetDataById(unit.Id);
                if (fb == null)
                {
                    return;
                }
                for (int j = 0; j < EquipList.Count; j++)
                {
                    SMDJieYuanItemUnit equipUnit = EquipList[j];
                    FB_JieYuanBase equipFb = FB_JieYuanBaseProvider.Instance.GetDataById(equipUnit.Id);
                    if (equipFb == null)
                    {
                        return;
                    }
                    // Only the first equipped unit with a matching component is swapped out; the
                    // inner break stops further checks.
                    if (equipFb.Component == fb.Component)
                    {
                        EquipList.RemoveAt(j);
                        BagList.Add(equipUnit);
                        break;
                    }
                }
                EquipList.Add(unit);
                // The equipped list changed, so the suit grouping must be recomputed before suit
                // counts are read again.
                UpdateJieYuanSuitDict();
                break;
            }
        }
    }

    /// <summary>
    /// Moves the equipped unit with this guid back into the bag and rebuilds the suit index.
    /// Nothing happens if no equipped unit has that guid.
    /// </summary>
    public void RefreshUnEquip(long vGuid)
    {
        for (int i = 0; i < EquipList.Count; i++)
        {
            SMDJieYuanItemUnit unit = EquipList[i];
            if (unit != null)
            {
                if (unit.Guid == vGuid)
                {
                    EquipList.RemoveAt(i);
                    BagList.Add(unit);
                    UpdateJieYuanSuitDict();
                    break;
                }
            }
        }
    }

    public void RefreshLevelUp(GC_JieYuanLevelUp_Ret vMsg)
    {
        // Components are 1-based while the strengthen lists are 0-based; for example Component 4
        // writes slot 3. An out-of-range component is ignored.
        int index = vMsg.Component - 1;
        if (index < 0 || index >= StrengthenLevel.Count)
        {
            return;
        }
        StrengthenLevel[index] = vMsg.EquipLevel;
        StrengthenExp[index] = vMsg.EquipExp;
    }

    /// <summary>
    /// Returns the first bag unit whose Guid matches, or null when none does.
    /// </summary>
    public SMDJieYuanItemUnit GetJieYuanItemInBagByGuid(long lGuid)
    {
        for (int i = 0; i < m_BagList.Count; i++)
        {
            if (m_BagList[i].Guid == lGuid)
            {
                return m_BagList[i];
            }
        }
        return null;
    }

    public SMDJieYuanItemUnit GetJieYuanItemInEquipByGuid(long lGuid)
    {
        for (int i = 0; i < m_EquipList.Count; i++)
        {
            if (m_EquipList[i].Guid == lGuid)
            {
                return m_EquipList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Checks first that the slot is occupied at all, then scans the equipped list again for the
    /// unit whose table Component equals the requested slot. Returns null if the slot is empty or
    /// the unit's table data is missing.
    /// </summary>
    public SMDJieYuanItemUnit GetJieYuanItemInEquipByComponent(EJieYuanComponent nComponent)
    {
        if (CheckEquip(nComponent))
        {
            for (int i = 0; i < EquipList.Count; i++)
            {
                SMDJieYuanItemUnit unit = EquipList[i];
                if (unit != null)
                {
                    FB_JieYuanBase fb_jieyuanBase = FB_JieYuanBaseProvider.Instance.GetDataById(unit.Id);
                    if (fb_jieyuanBase != null)
                    {
                        if (fb_jieyuanBase.Component == (int)nComponent)
                        {
                            return unit;
                        }
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 获取解环装备强化当前等级
    /// </summary>
    /// <param name="nComponent">类型</param>
    /// <returns>强化等级</returns>
    public int GetJieYuanStrengthenLevel(int nComponent)
    {
        // Valid components run from 1 through EJieYuanComponent_ENGINE. Anything outside that
        // range, or an index past the end of the level list, yields 0.
        if (nComponent <= 0 || nComponent > (int)EJieYuanComponent.EJieYuanComponent_ENGINE)
        {
            return 0;
        }
        if (nComponent - 1 < m_StrengthenLevel.Count)
        {
            return m_StrengthenLevel[nComponent - 1];
        }
        return 0;

    }

    /// <summary>
    /// Returns the exp already gained toward the next level for a 1-based component, and 0 for
    /// values outside 1..ENGINE.
    /// </summary>
    public int GetJieYuanStrengthenExp(int nComponent)
    {
        if (nComponent <= 0 || nComponent > (int)EJieYuanComponent.EJieYuanComponent_ENGINE)
        {
            return 0;

        }
        if (nComponent - 1 < m_StrengthenLevel.Count)
        {
            return m_StrengthenExp[nComponent - 1];
        }
        return 0;

    }
    /// <summary>
    /// 激活数量（Count/2）
    /// </summary>
    /// <param name="nSuitId"></param>
    /// <returns></returns>
    public int GetActiveSuitCount(int nSuitId)
    {
        int count = 0;
        if (m_JieYuanSuitDict.ContainsKey(nSuitId))
        {
            count = m_JieYuanSuitDict[nSuitId].Count / 2;
        }
        return count;

    }
    /// <summary>
    /// 获取套装内装备的数目
    /// </summary>
    /// <param name="nSuitId"></param>
    /// <returns></returns>
    public int GetSuitEquipCount(int nSuitId)
    {
        int count = 0;
        if (m_JieYuanSuitDict.ContainsKey(nSuitId))
        {
            count = m_JieYuanSuitDict[nSuitId].Count;
        }
        return count;
    }

    /// <summary>
    /// Returns the table Component of the unit, or -1 if the unit is null or has no table entry.
    /// </summary>
    public int GetJieYuanComponent(SMDJieYuanItemUnit vUnit)
    {
        if (vUnit != null)
        {
            FB_JieYuanBase fb = FB_JieYuanBaseProvider.Instance.GetDataById(vUnit.Id);
            if (fb != null)
            {
                return fb.Component;
            }
        }
        return -1;
    }

    /// <summary>
    /// 获取解环装备部件名称
    /// </summary>
    /// <param name="nComponent">类型</param>
    /// <returns>部件名称</returns>
    public static string GetJieYuanComponentName(EJieYuanComponent nComponent)
    {
        string strResult = string.Empty;
        switch (nComponent)
        {
            case EJieYuanComponent.EJieYuanComponent_MASK:
                strResult = StrDictionary.GetClientDictionaryString(25607);
                break;
            case EJieYuanComponent.EJieYuanComponent_WEAPON:
                strResult = StrDictionary.GetClientDictionaryString(25608);
                break;
            case EJieYuanComponent.EJieYuanComponent_ENERGY:
                strResult = StrDictionary.GetClientDictionaryString(25609);
                break;
            case EJieYuanComponent.EJieYuanComponent_PLOY:
                strResult = StrDictionary.GetClientDictionaryString(25610);
                break;
            case EJieYuanComponent.EJieYuanComponent_DODGE:
                strResult = StrDictionary.GetClientDictionaryString(25611);
                break;
            case EJieYuanComponent.EJieYuanComponent_SPEED:
                strResult = StrDictionary.GetClientDictionaryString(25612);
                break;
            case EJieYuanComponent.EJieYuanComponent_PRECISE:
                strResult = StrDictionary.GetClientDictionaryString(25613);
                break;
            case EJieYuanComponent.EJieYuanComponent_THOUGHT:
                strResult = StrDictionary.GetClientDictionaryString(25614);
                break;
            case EJieYuanComponent.EJieYuanComponent_FORCE:
                strResult = StrDictionary.GetClientDictionaryString(25615);
                break;
            case EJieYuanComponent.EJieYuanComponent_ENGINE:
                strResult = StrDictionary.GetClientDictionaryString(25616);
                break;
        }
        return strResult;
    }

    /// <summary>
    /// 获取解环装备类型
    /// </summary>
    /// <param name="nComponent"></param>
    /// <returns></returns>
    public static string GetJieYuanComponentTypeName(EJieYuanComponent nComponent)
    {
        string strResult = string.Empty;
        switch (nComponent)
        {
            case EJieYuanComponent.EJieYuanComponent_MASK:
                strResult = StrDictionary.GetClientDictionaryString(25555);
                break;
            case EJieYuanComponent.EJieYuanComponent_WEAPON:
            case EJieYuanComponent.EJieYuanComponent_ENERGY:
            case EJieYuanComponent.EJieYuanComponent_PLOY:
                strResult = StrDictionary.GetClientDictionaryString(25554);
                break;
            case EJieYuanComponent.EJieYuanComponent_DODGE:
            case EJieYuanComponent.EJieYuanComponent_SPEED:
            case EJieYuanComponent.EJieYuanComponent_PRECISE:
            case EJieYuanComponent.EJieYuanComponent_THOUGHT:
            case EJieYuanComponent.EJieYuanComponent_FORCE:
            case EJieYuanComponent.EJieYuanComponent_ENGINE:
                strResult = StrDictionary.GetClientDictionaryString(25553);
                break;
        }
        return strResult;
    }
    /// <summary>
    /// 获取背包解环装备指定Id数量
    /// </summary>
    /// <param name="nId">解环装备ID</param>
    /// <returns></returns>
    public int GetJieYuanItemCountById(int nId)
    {
        int nCount = 0;
        for (int i = 0; i < BagList.Count; i++)
        {
            SMDJieYuanItemUnit unit = BagList[i];
            if (unit != null)
            {
                if (unit.Id == nId)
                {
                    nCount++;
                }
            }
        }
        return nCount;
    }
    /// <summary>
    /// Collects bag unit guids with the given table Id, in bag order, until nNeedCount have been
    /// found. If fewer exist, the shorter list is returned; for example, need 3 with 2 in the bag
    /// returns 2 guids.
    /// </summary>
    public List<long> GetJieYuanCompoundMaterialsGuidById(int nId, int nNeedCount)
    {
        List<long> nMaterialsArray = new List<long>();
        for (int i = 0; i < BagList.Count; i++)
        {
            SMDJieYuanItemUnit unit = BagList[i];
            if (unit != null)
            {
                if (nMaterialsArray.Count != nNeedCount)
                {
                    if (unit.Id == nId)
                    {
                        nMaterialsArray.Add(unit.Guid);
                    }
                }
                else
                {
                    break;
                }
            }
        }
        return nMaterialsArray;
    }

    /// <summary>
    /// 判断背包中是否有可以装备的装备
    /// </summary>
    /// <param name="vComponent"></param>
    /// <returns></returns>
    public bool FindItemByComponetInBag(EJieYuanComponent vComponent)
    {
        // Rejects values outside [MASK, End) before the level table is indexed with fb.Component -
        // MASK.
        if ((int)vComponent < (int)EJieYuanComponent.EJieYuanComponent_MASK
                || (int)vComponent >= (int)EJieYuanComponent.EJieYuanComponent_End)
        {
            return false;
        }

        for (int i = 0; i < BagList.Count; i++)
        {
            SMDJieYuanItemUnit unit = BagList[i];
            // Returns false as soon as any bag unit lacks table data, which ends the scan at that
            // point.
            FB_JieYuanBase fb = FB_JieYuanBaseProvider.Instance.GetDataById(unit.Id);
            if (fb == null)
            {
                return false;
            }
            if (fb.Component == (int)vComponent)
            {
                if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= m_UnLockLevel[fb.Component - (int)EJieYuanComponent.EJieYuanComponent_MASK])
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// These additions only touch the bag, so the suit index needs no rebuild. Listeners are told
    /// through Event_UpdateJieYuanBagList.
    /// </summary>
    public void AddJieYuanItem(List<SMDJieYuanItemUnit> itemList)
    {
        m_BagList.AddRange(itemList);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJieYuanBagList);
    }

    public void AddJieYuanItem(SMDJieYuanItemUnit item)
    {
        m_BagList.Add(item);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJieYuanBagList);
    }

    /// <summary>
    /// Removes, for each guid in the list, the first bag unit carrying it. The bag update event
    /// fires once after all removals, even if none of the guids were found.
    /// </summary>
    public void DeleteJieYuanUnit(List<long> list)
    {
        if (null == list || list.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            long guid = list[i];
            for (int j = 0; j < m_BagList.Count; j++)
            {
                SMDJieYuanItemUnit unit = m_BagList[j];
                if(null != unit)
                {
                    if(unit.Guid == guid)
                    {
                        m_BagList.RemoveAt(j);
                        break;
                    }
                }
            }
        }
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateJieYuanBagList);
    }

    /// <summary>
    /// Rebuilds the suit id to equipped-units grouping from scratch. Units without table data are
    /// left out, so they never count toward a suit.
    /// </summary>
    public void UpdateJieYuanSuitDict()
    {
        m_JieYuanSuitDict.Clear();
        for (int i = 0; i < m_EquipList.Count; i++)
        {
            SMDJieYuanItemUnit unit = m_EquipList[i];
            FB_JieYuanBase fb = FB_JieYuanBaseProvider.Instance.GetDataById(unit.Id);
            if (fb != null)
            {
                // The first unit of a suit creates the list; later units of the same suit append
                // to it.
                if (m_JieYuanSuitDict.ContainsKey(fb.SuitId))
                {
                    m_JieYuanSuitDict[fb.SuitId].Add(unit);
                }
                else
                {
                    List<SMDJieYuanItemUnit> suitUnitList = new List<SMDJieYuanItemUnit>();
                    suitUnitList.Add(unit);
                    m_JieYuanSuitDict.Add(fb.SuitId, suitUnitList);
                }
            }
        }
    }

    /// <summary>
    /// 是否可以分解
    /// </summary>
    /// <param name="vUnit"></param>
    /// <returns></returns>
    public bool CanDecomposeUnit(SMDJieYuanItemUnit vUnit)
    {
        FB_JieYuanBase fb = FB_JieYuanBaseProvider.Instance.GetDataById(vUnit.Id);
        if (fb == null)
        {
            return false;
        }
        if (fb.Component == (int)EJieYuanComponent.EJieYuanComponent_Invalid)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 排序
    /// 可装备，已装备，无限制，品质，部件，套装
    /// </summary>
    /// <param name="vUnit1"></param>
    /// <param name="vUnit2"></param>
    /// <returns></returns>
    public int CompareTo(SMDJieYuanItemUnit vUnit1, SMDJieYuanItemUnit vUnit2)
    {
        FB_JieYuanBase nBase1 = FB_JieYuanBaseProvider.Instance.GetDataById(vUnit1.Id);
        if (nBase1 == null)
        {
            return 1;
        }
        FB_JieYuanBase nBase2 = FB_JieYuanBaseProvider.Instance.GetDataById(vUnit2.Id);
        if (nBase2 == null)
        {
            return -1;
        }
        bool nCanEquip1 = CanEquip(vUnit1);
        bool nCanEquip2 = CanEquip(vUnit2);
        if (nCanEquip1 != nCanEquip2)
        {
            if (nCanEquip1 == false)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        // CheckEquip reports whether the unit's slot is occupied, not whether this exact unit is
        // the one equipped.
        bool nEquipped1 = CheckEquip(vUnit1);
        bool nEquipped2 = CheckEquip(vUnit2);
        if (nEquipped1 != nEquipped2)
        {
            if (nEquipped1 == false)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }
        // When both units have a non-zero component, order is higher quality first, then lower
        // component first, then higher suit id first. Units with component 0 come after all
        // others, and among themselves higher quality comes first.
        if (nBase1.Component != 0 && nBase2.Component != 0)
        {
            if (nBase1.Quality != nBase2.Quality)
            {
                if (nBase1.Quality > nBase2.Quality)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            else if (nBase1.Component != nBase2.Component)
            {
                if (nBase1.Component > nBase2.Component)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else if (nBase1.SuitId != nBase2.SuitId)
            {
                if (nBase1.SuitId > nBase2.SuitId)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
            return 0;
        }
        else if (nBase1.Component == 0 && nBase2.Component != 0)
        {
            return 1;
        }
        else if (nBase1.Component != 0 && nBase2.Component == 0)
        {
            return -1;
        }
        else
        {
            if (nBase1.Quality > nBase2.Quality)
            {
                return -1;
            }
            else if (nBase1.Quality < nBase2.Quality)
            {
                return 1;
            }
            return 0;
        }
    }

    /// <summary>
    /// Orders units by ascending table Component only; a unit with no table data goes last, and
    /// equal components compare as 0.
    /// </summary>
    public int CompareByComponent(SMDJieYuanItemUnit vUnit1, SMDJieYuanItemUnit vUnit2)
    {
        FB_JieYuanBase nBase1 = FB_JieYuanBaseProvider.Instance.GetDataById(vUnit1.Id);
        if (nBase1 == null)
        {
            return 1;
        }
        FB_JieYuanBase nBase2 = FB_JieYuanBaseProvider.Instance.GetDataById(vUnit2.Id);
        if (nBase2 == null)
        {
            return -1;
        }
        if (nBase1.Component != nBase2.Component)
        {
            if (nBase1.Component > nBase2.Component)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        return 0;
    }
    /// <summary>
    /// 检查装备是否已装备
    /// </summary>
    /// <param name="vUnit"></param>
    /// <returns></returns>
    public bool CheckEquip(SMDJieYuanItemUnit vUnit)
    {
        if (vUnit == null)
        {
            return false;
        }
        FB_JieYuanBase fb = FB_JieYuanBaseProvider.Instance.GetDataById(vUnit.Id);
        if (fb == null)
        {
            return false;
        }
        if (fb.Component == (int)EJieYuanComponent.EJieYuanComponent_Invalid)
        {
            return true;
        }
        for (int i = 0; i < EquipList.Count; i++)
        {
            SMDJieYuanItemUnit unit2 = EquipList[i];
            if (unit2 == null)
            {
                return false;
            }
            FB_JieYuanBase fb2 = FB_JieYuanBaseProvider.Instance.GetDataById(unit2.Id);
            if (fb2 == null)
            {
                return false;
            }
            if (fb2.Component == fb.Component)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Reports whether any equipped unit occupies this slot. Null entries and units without table
    /// data are skipped instead of ending the scan.
    /// </summary>
    public bool CheckEquip(EJieYuanComponent nComponent)
    {
        for (int i = 0; i < EquipList.Count; i++)
        {
            SMDJieYuanItemUnit unit2 = EquipList[i];
            if (unit2 != null)
            {
                FB_JieYuanBase fb2 = FB_JieYuanBaseProvider.Instance.GetDataById(unit2.Id);
                if (fb2 != null)
                {
                    if (fb2.Component == (int)nComponent)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 检查是否可以装备
    /// </summary>
    /// <param name="vUnit"></param>
    /// <returns></returns>
    private bool CanEquip(SMDJieYuanItemUnit vUnit)
    {
        if (vUnit == null)
        {
            return false;
        }
        FB_JieYuanBase fb = FB_JieYuanBaseProvider.Instance.GetDataById(vUnit.Id);
        if (fb == null)
        {
            return false;
        }
        if (fb.Component == (int)EJieYuanComponent.EJieYuanComponent_Invalid)
        {
            return false;
        }
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= m_UnLockLevel[fb.Component - (int)EJieYuanComponent.EJieYuanComponent_MASK])
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检查是否可以合成
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public bool CanCompoundJieYuan(int nId, bool bShowTips = false)
    {
        FB_ItemCompoundBase fb = FB_ItemCompoundBaseProvider.Instance.GetDataById(nId);
        if (fb == null)
        {
            return false;
        }
        if (fb.Type / 100 != (int)SMDItemType.ItemType_JieYuanMaterial)
        {
            return false;
        }
        // Negative ids for the first two requirements mark the recipe as unusable, so it is
        // rejected before any counting.
        if (fb.GetRequireIDList(0) < 0)
        {
            return false;
        }
        if (fb.GetRequireIDList(1) < 0)
        {
            return false;
        }
        if (GetJieYuanItemCountById(fb.GetRequireIDList(0)) < fb.GetRequireNumList(0))
        {
            // The same tip 25550 is shown for every shortfall, and only when the caller asks for
            // tips.
            if (bShowTips)
            {
                MessageTipManager.ShowTips(25550);//材料不足
            }
            return false;
        }
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(fb.GetRequireIDList(1))
                < fb.GetRequireNumList(1))
        {
            if (bShowTips)
            {
                MessageTipManager.ShowTips(25550);//材料不足
            }
            return false;
        }
        if (fb.GetRequireIDList(2) > 0)
        {
            if (GetJieYuanItemCountById(fb.GetRequireIDList(2)) < fb.GetRequireNumList(2))
            {
                if (bShowTips)
                {
                    MessageTipManager.ShowTips(25550);//材料不足
                }
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Matches by table Id, not Guid, so any equipped copy of that item type returns true.
    /// </summary>
    public bool FindEquipItemById(int nId)
    {
        for (int i = 0; i < EquipList.Count; i++)
        {
            SMDJieYuanItemUnit unit = EquipList[i];
            if (unit != null)
            {
                if (unit.Id == nId)
                {
                    return true;
                }
            }
        }
        return false;
    }

    #region 解环红点

    /// <summary>
    /// Uses short-circuit evaluation, so the equip and decompose checks run only when the
    /// strengthen check is false.
    /// </summary>
    public bool CheckRedPoint()
    {
        return CheckLevelUpBtnRedPoint() || CheckEquipRedPoint()|| CheckDecomposeRedPoint();
    }
    /// <summary>
    /// 查询强化是否需要显示红点
    /// </summary>
    /// <returns></returns>
    public bool CheckLevelUpBtnRedPoint()
    {
        // True if any equipped unit can currently be strengthened; see CheckLevelUpUnitRedPoint.
        for (int i = 0; i < EquipList.Count; i++)
        {
            var unit = EquipList[i];
            if (unit != null && CheckLevelUpUnitRedPoint(unit.Id))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 检查当前的插槽是否可提升强化
    /// </summary>
    /// <param name="baseId"></param>
    /// <returns></returns>
    public bool CheckLevelUpUnitRedPoint(int baseId)
    {
        // The level-up row key is slot * 1000 + current level; for example slot 3 at level 12
        // reads row 3012. A red point is shown only when the player's JieYuan point money covers
        // that row's ExpByTime and CanJieYuanLevelUpNext allows a next level.
        var baseData = FB_JieYuanBaseProvider.Instance.GetDataById(baseId);
        if (baseData == null)
        {
            return false;
        }
        var equipSlot = baseData.Component;
        int strengthenLevelIndex = equipSlot - 1;
        var levelUpData = FB_JieYuanLevelUpProvider.Instance.GetDataById(equipSlot * 1000 + StrengthenLevel[strengthenLevelIndex]);
        if (levelUpData == null)
        {
            return false;
        }

        int playerMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoney_JieYuanPoint();
        var nCost = levelUpData.ExpByTime;
        bool nMoney = playerMoney >= nCost;

        var levelSatisfy = CanJieYuanLevelUpNext(baseId);
        if (nMoney && levelSatisfy)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 查询装备是否需要显示红点
    /// </summary>
    public bool CheckEquipRedPoint()
    {
        // Both lists are borrowed from MyListPool and handed back in the finally block on every
        // path, including the early returns and exceptions.
        List<EJieYuanComponent> listEquip = MyListPool<EJieYuanComponent>.Get();
        List<EJieYuanComponent> listWaitForEquip = MyListPool<EJieYuanComponent>.Get();
        try
        {
            for (int i = 0; i < EquipList.Count; i++)
            {
                SMDJieYuanItemUnit unit = EquipList[i];
                if (unit != null)
                {
                    FB_JieYuanBase fb = FB_JieYuanBaseProvider.Instance.GetDataById(unit.Id);
                    if (fb != null)
                    {
                        listEquip.Add((EJieYuanComponent)fb.Component);
                    }
                }
            }
            // Tries component values 1 to 10, keeping those inside [MASK, End) that no equipped
            // unit occupies; these are the empty slots.
            for (int i = 1; i <= 10; ++i)
            {
                EJieYuanComponent nComponent = (EJieYuanComponent)i;
                if (nComponent >= EJieYuanComponent.EJieYuanComponent_MASK
                       && nComponent < EJieYuanComponent.EJieYuanComponent_End && !listEquip.Contains(nComponent))
                {
                    listWaitForEquip.Add(nComponent);
                }
            }

            // With every slot filled there is nothing to suggest equipping.
            if (listWaitForEquip.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < listWaitForEquip.Count; i++)
            {
                EJieYuanComponent jyEquip = listWaitForEquip[i];
                for (int j = 0; j < BagList.Count; j++)
                {
                    SMDJieYuanItemUnit unit = BagList[j];
                    if (unit != null)
                    {
                        FB_JieYuanBase fb = FB_JieYuanBaseProvider.Instance.GetDataById(unit.Id);
                        // Unlike CanEquip and FindItemByComponetInBag, this gate uses the table's
                        // UnLockLevel rather than m_UnLockLevel.
                        if (fb != null && (EJieYuanComponent)fb.Component == jyEquip && GameManager.gameManager.PlayerDataPool.AttrData.Level >= fb.UnLockLevel)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        catch (Exception e)
        {
            LogModule.ErrorLog(e.ToString());
        }
        finally
        {
            MyListPool<EJieYuanComponent>.Recycle(listEquip);
            MyListPool<EJieYuanComponent>.Recycle(listWaitForEquip);
        }
        

        return false;
    }
    /// <summary>
    /// 查询仓库是否有可分解道具
    /// </summary>
    /// <returns></returns>
    public bool CheckDecomposeRedPoint()
    {
        // True when any bag unit's component equals EJieYuanComponent_Type_Chip.
        for (int i = 0; i < m_BagList.Count; i++)
        {
            int JieYuanComponent = FB_JieYuanBaseProvider.Instance.GetDataById(m_BagList[i].Id).Component;
            if (JieYuanComponent == (int)SMDJieYuanaBaseType.EJieYuanComponent_Type_Chip)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    /// <summary>
    /// 查询当前解环战力
    /// </summary>
    /// <returns></returns>
    public int GetTotalCombatPowerByEquip()
    {
        return GetBasicCombatPowerByAllEquip() + GetSuitCombatPowerByAllEquip();
    }

    /// <summary>
    /// 查询当前解环基础战力
    /// </summary>
    /// <returns></returns>
    int GetBasicCombatPowerByAllEquip()
    {
        int totalCombatPower = 0;
        for (int i = 0; i < m_EquipList.Count; i++)
        {
            var jieYuanUnit = m_EquipList[i];
            if (jieYuanUnit != null)
            {
                totalCombatPower += GetBasicCombatPowerByUnit(jieYuanUnit);
            }
        }
        return totalCombatPower;
    }
    /// <summary>
    /// 查询当前解环套装战力
    /// </summary>
    /// <returns></returns>
    int GetSuitCombatPowerByAllEquip()
    {
        float totalCombatPower = 0f;
        foreach (var eachSuitPair in m_JieYuanSuitDict)
        {
            var suitId = eachSuitPair.Key;
            var suitData = FB_JieYuanSuitInfoProvider.Instance.GetDataById(suitId);
            if (suitData != null)
            {
                // Caps the usable piece count at twice the suit's ActiveCount; a suit whose
                // equipped count is above this cap adds nothing. For example, ActiveCount 3 allows
                // up to 6 pieces, so 5 pieces add tiers 0 and 1.
                var activeSuitCount = suitData.ActiveCount * 2;
                var suitCount = eachSuitPair.Value.Count;
                if (suitCount <= activeSuitCount)
                {
                    if (suitCount >= 2 && suitCount < 4)
                    {
                        var suitId1 = suitData.GetSuitIDList(0);
                        totalCombatPower += GetSuitAttrCombatPower(suitId1);
                    }
                    else if (suitCount >= 4 && suitCount < 6)
                    {
                        var suitId1 = suitData.GetSuitIDList(0);
                        var suitId2 = suitData.GetSuitIDList(1);
                        totalCombatPower += GetSuitAttrCombatPower(suitId1);
                        totalCombatPower += GetSuitAttrCombatPower(suitId2);
                    }
                    else if (suitCount >= 6 && suitCount < 8)
                    {
                        var suitId1 = suitData.GetSuitIDList(0);
                        var suitId2 = suitData.GetSuitIDList(1);
                        var suitId3 = suitData.GetSuitIDList(2);
                        totalCombatPower += GetSuitAttrCombatPower(suitId1);
                        totalCombatPower += GetSuitAttrCombatPower(suitId2);
                        totalCombatPower += GetSuitAttrCombatPower(suitId3);
                    }
                    else if (suitCount >= 8 && suitCount < 10)
                    {
                        var suitId1 = suitData.GetSuitIDList(0);
                        var suitId2 = suitData.GetSuitIDList(1);
                        var suitId3 = suitData.GetSuitIDList(2);
                        var suitId4 = suitData.GetSuitIDList(3);
                        totalCombatPower += GetSuitAttrCombatPower(suitId1);
                        totalCombatPower += GetSuitAttrCombatPower(suitId2);
                        totalCombatPower += GetSuitAttrCombatPower(suitId3);
                        totalCombatPower += GetSuitAttrCombatPower(suitId4);
                    }
                    else if (suitCount == 10)
                    {
                        var suitId1 = suitData.GetSuitIDList(0);
                        var suitId2 = suitData.GetSuitIDList(1);
                        var suitId3 = suitData.GetSuitIDList(2);
                        var suitId4 = suitData.GetSuitIDList(3);
                        var suitId5 = suitData.GetSuitIDList(4);

                        totalCombatPower += GetSuitAttrCombatPower(suitId1);
                        totalCombatPower += GetSuitAttrCombatPower(suitId2);
                        totalCombatPower += GetSuitAttrCombatPower(suitId3);
                        totalCombatPower += GetSuitAttrCombatPower(suitId4);
                        totalCombatPower += GetSuitAttrCombatPower(suitId5);
                    }
                }

            }
        }
        return (int)totalCombatPower;
    }

    #region Func
    /// <summary>
    /// 查询单件装备的基础战力（用于背包信息显示）
    /// </summary>
    /// <param name="vUnit"></param>
    /// <returns></returns>
    public int GetBasicCombatPowerByUnit(SMDJieYuanItemUnit vUnit)
    {
        var jieYuanBase = FB_JieYuanBaseProvider.Instance.GetDataById(vUnit.Id);
        if (jieYuanBase == null)
        {
            return 0;
        }
        int totalCombatPower = 0;
        for (int j = 0; j < jieYuanBase.BaseAttrIdListLength; j++)
        {
            var fixAttrType = jieYuanBase.GetBaseAttrIdList(j);
            //此时只有固定属性（只取一条）仅使用BaseAttrIdList BaseAttrValueList
            if (fixAttrType >= 0)
            {
                var baseValue = jieYuanBase.GetBaseAttrValueList(j);
                if (baseValue >= 0)
                {
                    int combatPower = (int)(baseValue * FB_AttrPowerBaseProvider.Instance.GetDataById(fixAttrType).Ratio);
                    totalCombatPower += combatPower;
                }
            }
        }
        return totalCombatPower;
    }
    /// <summary>
    /// 查询套装属性战力
    /// </summary>
    /// <param name="nSuitAttrId"></param>
    /// <returns></returns>
    int GetSuitAttrCombatPower(int nSuitAttrId)
    {
        float totalCombatPower = 0f;
        var suitAttr = FB_JieYuanSuitProvider.Instance.GetDataById(nSuitAttrId);
        if (suitAttr == null)
        {
            return 0;
        }
        for (var i = 0; i < suitAttr.AttrIdListLength; i++)
        {
            var attrId = suitAttr.GetAttrIdList(i);
            var attrValue = suitAttr.GetAttrValueList(i);
            if (attrId >= 0)
            {
                totalCombatPower += MyUtility.CalcCombatPowerByAdd(attrValue, attrId);
            }
        }
        return (int)totalCombatPower;
    }

    /// <summary>
    /// 查询套装战力
    /// </summary>
    /// <param name="nSuitId"></param>
    /// <returns></returns>
    public int GetCombatPowerBySuit(int nSuitId)
    {
        float totalCombatPower = 0f;
        var suitData = FB_JieYuanSuitInfoProvider.Instance.GetDataById(nSuitId);
        if (suitData == null)
        {
            return 0;
        }
        for (int i = 0; i < suitData.SuitIDListLength; i++)
        {
            var jieYuanSuitAttrId = suitData.GetSuitIDList(i);
            if (jieYuanSuitAttrId >= 0)
            {
                var jieyuanSuitAttrData = FB_JieYuanSuitProvider.Instance.GetDataById(jieYuanSuitAttrId);
                if (jieyuanSuitAttrData != null)
                {
                    for (var j = 0; j < jieyuanSuitAttrData.AttrIdListLength; j++)
                    {
                        var attrId = jieyuanSuitAttrData.GetAttrIdList(j);
                        var attrValue = jieyuanSuitAttrData.GetAttrValueList(j);
                        if (attrId >= 0)
                        {
                            totalCombatPower += MyUtility.CalcCombatPowerByAdd(attrValue, attrId);
                        }
                    }

                }
            }
        }
        return (int)totalCombatPower;
    } 

    /// <summary>
    /// 解环背包是否满了
    /// </summary>
    /// <returns></returns>
    public bool IsBagFull()
    {
        return m_BagList.Count >= 240;
    }
#endregion
    /// <summary>
    /// 转换货币的单位
    /// </summary>
    /// <returns></returns>
    public string SetMoneyCount()
    {
        long money = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MoneyType.MoneyType_JieYuanPoint);
        if (money / 10000000000000000 > 0)
        {
            money = money / 10000000000000000;
            return string.Format(Utils.YiYi, money);
        }
        else if (money / 1000000000000 > 0)
        {
            money = money / 1000000000000;
            return string.Format(Utils.WanYi, money);
        }
        else if (money / 100000000 > 0)
        {
            money = money / 100000000;
            return string.Format(Utils.Yi, money);
        }
        else if (money / 1000000 > 0)
        {
            money = money / 10000;
            return string.Format(Utils.Wan, money);
        }
        else
        {
            return money.ToString();
        }
    }

    /// <summary>
    /// 检查是否可以提升等级(是否有上限)
    /// </summary>
    /// <param name="baseId"></param>
    /// <returns></returns>
    public bool CanJieYuanLevelUpNext(int baseId)
    {
        var baseData = FB_JieYuanBaseProvider.Instance.GetDataById(baseId);
        if (baseData == null)
        {
            return false;
        }
        var equipSlot = baseData.Component;
        int strengthenLevelIndex = equipSlot - 1;
        // The strengthen list is indexed by slot minus 1, matching RefreshLevelUp.
        var currentLevel = StrengthenLevel[strengthenLevelIndex];

        var nextLevelData = FB_JieYuanLevelUpProvider.Instance.GetDataById(equipSlot * 1000 + currentLevel + 1);
        if (nextLevelData == null)
        {
            return false;
        }
        if (baseData.MaxLevelUp > 0 && baseData.MaxLevelUp <= currentLevel)
        {
            return false;
        }
        return true;
    }
}
