/*
 * Keeps the client-side state of the player's ShenShou beasts: a bag of loose equipment items, a
 * list of units that each carry equipped items, the ids of the units chosen for battle, and the
 * limit on how many can be chosen. It also keeps a separate ShouHuangXi unlock count and level.
 * Init rebuilds the state from a server packet, and the equip and unequip methods move items
 * between the bag and a unit's Equipment list; unequipping also takes the unit out of battle.
 * Experience, level and combat calculations read config rows keyed by Component*1000+Level. The
 * red-point methods combine all of this to tell the UI whether any action is available.
 */
#region

using System;
using System.Collections.Generic;
using Games.Item;
using Shark;

#endregion

/// <summary>
///     守护的数据
/// </summary>
public class ShenShouData
{
    /// <summary>
    ///     神兽上阵数量
    /// </summary>
    private int m_ShenShouSelectCount;

    /// <summary>
    ///     神兽背包
    /// </summary>
    private readonly List<SMDShenShouItem> m_ShenShouBagList = new List<SMDShenShouItem>();

    /// <summary>
    ///     穿戴的神兽列表
    /// </summary>
    private readonly List<SMDShenShouUnit> m_ShenShouEquipList = new List<SMDShenShouUnit>();

    /// <summary>
    ///     神兽选中列表
    /// </summary>
    private readonly List<int> m_ShenShouSelectList = new List<int>();

    /// <summary>
    /// Set only by InitShouHuangXiData and the property setter, and compared with 3 in the
    /// ShouHuangXi red-point checks; CleanUp does not reset it.
    /// </summary>
    private int m_ShouHuangXiUnLockCount;

    /// <summary>
    /// A value above 0 enables the level-up red point, and 0 together with an unlock count of 3
    /// enables CanSureJiHuoRedPoint; CleanUp does not reset it.
    /// </summary>
    private int m_ShouHuangXiLevel;

    /// <summary>
    /// Base for ShouHuangXi config ids: activation rows are Param+unlock count (10001 for count 1),
    /// level rows are 2*Param+level (20004 for level 4). It is also the divisor in
    /// GetRemainderByConfigId and GetTypeByConfigId, so changing it moves every lookup.
    /// </summary>
    public int ShouHuangXiParam = 10000;

    /// <summary>
    /// The lists are already created by their field initializers, so CleanUp here only leaves them
    /// empty and sets the selection limit to 0.
    /// </summary>
    public ShenShouData()
    {
        CleanUp();
    }

    /// <summary>
    /// Returns the live list rather than a copy, so changes made through it change this object's
    /// state directly; the unequip methods add to it this way.
    /// </summary>
    public List<SMDShenShouItem> ShenShouBagList
    {
        get { return m_ShenShouBagList; }
    }

    public List<SMDShenShouUnit> ShenShouEquipList
    {
        get { return m_ShenShouEquipList; }
    }

    public List<int> ShenShouSelectList
    {
        get { return m_ShenShouSelectList; }
    }

    /// <summary>
    /// The most units that may be in battle at once, compared with the selection list's count in
    /// CanShowShenShouUnitRedPoint; SelectShenShou does not check it.
    /// </summary>
    public int ShenShouSelectCount
    {
        get { return m_ShenShouSelectCount; }
        set { m_ShenShouSelectCount = value; }
    }

    public int ShouHuangXiUnLockCount 
    {
        get {return m_ShouHuangXiUnLockCount;}
        set {m_ShouHuangXiUnLockCount = value;}
    }

    public int ShouHuangXiLevel
    { 
        get {return m_ShouHuangXiLevel;}
        set {m_ShouHuangXiLevel = value;}
    }

    /// <summary>
    ///     清理
    /// </summary>
    public void CleanUp()
    {
        // The ShouHuangXi count and level are left alone here; only InitShouHuangXiData sets them.
        m_ShenShouBagList.Clear();
        m_ShenShouEquipList.Clear();
        m_ShenShouSelectList.Clear();
        m_ShenShouSelectCount = 0;
    }

    /// <summary>
    ///     根据指定的Guid查找一个物品
    /// </summary>
    /// <param name="lGuid"></param>
    public SMDShenShouItem GetShenShouItemByGuid(long lGuid)
    {
        // Linear scan returning the first bag item with a matching Guid; items already on a unit
        // are not searched, so an equipped Guid gives null.
        for (int i = 0; i < m_ShenShouBagList.Count; i++)
        {
            if (m_ShenShouBagList[i].Guid == lGuid)
            {
                return m_ShenShouBagList[i];
            }
        }

        return null;
    }

    /// <summary>
    ///     判断物品袋中是否存在某一个物品序列号
    /// </summary>
    /// <param name="lGuid"></param>
    /// <returns></returns>
    public bool IsInBag(long lGuid)
    {
        // Same scan as GetShenShouItemByGuid, but only reports whether a match exists.
        for (int i = 0; i < m_ShenShouBagList.Count; i++)
        {
            if (m_ShenShouBagList[i].Guid == lGuid)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Searches units by unit id, not by item; null means no unit entry has been created for that
    /// id yet.
    /// </summary>
    public SMDShenShouUnit GetShenShouUnitById(int nId)
    {
        for (int i = 0; i < m_ShenShouEquipList.Count; i++)
        {
            if (m_ShenShouEquipList[i].Id == nId)
            {
                return m_ShenShouEquipList[i];
            }
        }

        return null;
    }

    /// <summary>
    ///     根据数据包初始化数据
    /// </summary>
    /// <param name="vData"></param>
    public void Init(SMDShenShouData vData)
    {
        // Clearing first keeps a repeated Init from duplicating entries; the packet's item and
        // unit objects are then added to the lists as they are.
        CleanUp();
        //行囊数据
        m_ShenShouBagList.AddRange(vData.BagList);
        //装配数据
        m_ShenShouEquipList.AddRange(vData.EquipedList);
        m_ShenShouSelectList.AddRange(vData.SelectList);
        // The packet's MaxSelectCount becomes the selection limit that the red-point checks
        // compare against.
        m_ShenShouSelectCount = vData.MaxSelectCount;
    }

    /// <summary>
    ///     添加守护
    /// </summary>
    /// <param name="list"></param>
    public void AddShenShouItem(List<SMDShenShouItem> list)
    {
        // Appends with no Guid duplicate check.
        m_ShenShouBagList.AddRange(list);
    }

    /// <summary>
    /// Returns -1 when the Guid is not in the bag, which includes items that are currently
    /// equipped; otherwise returns the Component of the item's equip row.
    /// </summary>
    public int GetComponentByGuid(long lGuid)
    {
        int componentInt = -1;
        SMDShenShouItem vItem = GetShenShouItemByGuid(lGuid);
        if (vItem != null)
        {
            componentInt = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem.Id).Component;
        }
        return componentInt;
    }
    /// <summary>
    ///     装备守护
    /// </summary>
    /// <param name="lGuid"></param>
    /// <param name="nId"></param>
    public void EquipShenShouItem(long lGuid, int nId)
    {
        // Equipping requires a known unit id, the item in the bag and an equip row for it; any
        // failed check returns before state changes, so no sound is played.
        if (FB_ShenShouBaseProvider.Instance.GetDataById(nId) == null)
        {
            return;
        }
        var vItem = GetShenShouItemByGuid(lGuid);
        if (vItem == null)
        {
            return;
        }
        var vEquipData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem.Id);
        if (vEquipData == null)
        {
            return;
        }
        var vUnit = GetShenShouUnitById(nId);
        // First equip for this unit creates its entry with only the Id set and registers it in the
        // equip list.
        if (vUnit == null)
        {
            //没获得过那个神兽
            vUnit = new SMDShenShouUnit();
            vUnit.Id = nId;
            ShenShouEquipList.Add(vUnit);
        }
        else
        {
            //神兽是获得过的
            //同部位的当前装备
            SMDShenShouItem tempItem = null;
            // Only the first equipped item in the same Component is swapped out, e.g. equipping a
            // Component 3 item sends the unit's current Component 3 item back to the bag.
            for (int i = 0; i < vUnit.Equipment.Count; i++)
            {
                var heroEquipment = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vUnit.Equipment[i].Id);
                if (heroEquipment != null && heroEquipment.Component == vEquipData.Component)
                {
                    tempItem = vUnit.Equipment[i];
                    break;
                }
            }
            if (tempItem != null)
            {
                vUnit.Equipment.Remove(tempItem);
                //放回背包
                m_ShenShouBagList.Add(tempItem);
            }
        }
        // The new item leaves the bag only after any swapped item has been put back, so the bag
        // count stays the same on a swap and drops by one otherwise.
        m_ShenShouBagList.Remove(vItem);
        vUnit.Equipment.Add(vItem);
        GameManager.gameManager.SoundManager.PlaySoundEffect(23020, 1f);
    }

    /// <summary>
    ///     卸下当前装备物品
    /// </summary>
    /// <param name="lGuid"></param>
    /// <param name="nId"></param>
    public void UnEquipShenShouItem(long lGuid, int nId)
    {
        var vUnit = GetShenShouUnitById(nId);
        if (vUnit == null)
        {
            return;
        }

        SMDShenShouItem findItem = null;
        for (int i = 0; i < vUnit.Equipment.Count; i++)
        {
            if (vUnit.Equipment[i].Guid == lGuid)
            {
                findItem = vUnit.Equipment[i];
                //要先卸下
                vUnit.Equipment.RemoveAt(i);
                break;
            }
        }

        // A Guid not on this unit changes nothing, and the unit stays selected.
        if (findItem == null)
        {
            return;
        }

        // After any item leaves a unit, the unit is removed from battle, since CanSelect needs
        // five items.
        ShenShouBagList.Add(findItem);

        //取消出战
        UnSelectShenShou(nId);
    }

    /// <summary>
    ///     快速卸下神兽
    /// </summary>
    /// <param name="nId"></param>
    public void QuickUnEquipShenShouItem(int nId)
    {
        // Moves every item on the unit back to the bag at once; a missing unit or an empty
        // Equipment list returns before the unit is unselected.
        SMDShenShouUnit vUnit = GetShenShouUnitById(nId);
        if (vUnit == null)
        {
            return;
        }
        if (vUnit.Equipment.Count <= 0)
        {
            return;
        }

        // Copying before Clear matters: clearing first would leave nothing to copy into the bag.
        ShenShouBagList.AddRange(vUnit.Equipment);
        vUnit.Equipment.Clear();
        //取消出战
        UnSelectShenShou(nId);
    }

    /// <summary>
    ///     神兽选中出战
    /// </summary>
    /// <param name="nId"></param>
    public void SelectShenShou(int nId)
    {
        // Ignores duplicates; it checks neither CanSelect nor the selection limit.
        if (!m_ShenShouSelectList.Contains(nId))
        {
            m_ShenShouSelectList.Add(nId);
        }
    }

    /// <summary>
    ///     神兽取消出战
    /// </summary>
    /// <param name="nId"></param>
    public void UnSelectShenShou(int nId)
    {
        // Removes the first occurrence, and does nothing if the id is absent.
        m_ShenShouSelectList.Remove(nId);
    }
    /// <summary>
    ///     强化守护/更新守护
    /// </summary>
    /// <param name="vItem"></param>
    /// <param name="list"></param>
    public void StrengthenShenShouItem(SMDShenShouItem vItem, List<long> list)
    {
        //删除干掉的装备
        DeleteShenShouItem(list);
        //神兽身上的装备
        for (int i = 0; i < ShenShouEquipList.Count; i++)
        {
            // After deleting the consumed Guids from the bag, only items on units are searched for
            // vItem's Guid, and the first match gets vItem's Level and Exp copied onto it before
            // returning.
            SMDShenShouUnit vUnit = ShenShouEquipList[i];
            for (int j = 0; j < vUnit.Equipment.Count; j++)
            {
                SMDShenShouItem vEquipItem = vUnit.Equipment[j];
                if (vEquipItem.Guid == vItem.Guid)
                {
                    vEquipItem.Level = vItem.Level;
                    vEquipItem.Exp = vItem.Exp;
                    return;
                }
            }
        }
    }

    /// <summary>
    ///     删除守护
    /// </summary>
    /// <param name="list"></param>
    public void DeleteShenShouItem(List<long> list)
    {
        // For each Guid, the first matching bag item is removed and the inner loop stops, so the
        // index never runs past a removal; Guids not in the bag are ignored.
        for (int i = 0; i < list.Count; i++)
        {
            for (int j = 0; j < m_ShenShouBagList.Count; j++)
            {
                if (m_ShenShouBagList[j].Guid == list[i])
                {
                    m_ShenShouBagList.RemoveAt(j);
                    break;
                }
            }
        }
    }

    /// <summary>
    ///     获取分解获取的经验
    /// </summary>
    /// <returns></returns>
    public int GetDecomposeExp(SMDShenShouItem vItem)
    {
        // Returns 0 when the item has no equip row; otherwise sums the level-up Exp of every level
        // below the current one plus the row's base Exp and the item's own Exp.
        FB_ShenShouEquipBase vData = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem.Id);
        if (vData == null)
        {
            return 0;
        }
        int nExp = 0;
        FB_ShenShouEquipLevelUp vLevelUp = null;
        for (int i = 0; i < vItem.Level; i++)
        {
            // Walks downward from Level-1 to 0; e.g. Component 2 at Level 3 reads rows 2002, 2001
            // and 2000, and any missing row adds nothing.
            vLevelUp = FB_ShenShouEquipLevelUpProvider.Instance.GetDataById(vData.Component * 1000 + vItem.Level - 1 - i);
            if (vLevelUp != null)
            {
                nExp += vLevelUp.Exp;
            }
        }
        return nExp + vData.Exp + vItem.Exp;
    }

    /// <summary>
    ///     获取强化之后的等级
    /// </summary>
    /// <param name="vItem"></param>
    /// <returns></returns>
    public int GetLevelGainExp(SMDShenShouItem vItem, int nExp)
    {
        // Simulates adding nExp without changing the item: at each step it reads the row for the
        // current level, spends that row's Exp and goes up one level. For Component 1, Level 1,
        // Exp 30 and nExp 100, the total is 130; row 1001 with Exp 100 raises it to level 2 with
        // 30 left, and row 1002 with Exp 80 stops it, so the result is 2.
        int nLevel = vItem.Level;
        FB_ShenShouEquipBase vEquip = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem.Id);
        if (vEquip == null)
        {
            return nLevel;
        }
        int totalExp = vItem.Exp + nExp;

        // The loop runs at most 100 times, so the result is never more than Level+100 even if rows
        // continue.
        for (int i = 0; i < 100; i++)
        {
            FB_ShenShouEquipLevelUp vLevelUp = FB_ShenShouEquipLevelUpProvider.Instance.GetDataById(vEquip.Component * 1000 + nLevel);
            if (vLevelUp == null)
            {
                break;
            }
            //品质不同
            if (vLevelUp.Quality > vEquip.Quality)
            {
                break;
            }
            //不够
            if (vLevelUp.Exp > totalExp)
            {
                break;
            }
            //是否有下一级
            if (FB_ShenShouEquipLevelUpProvider.Instance.GetDataById(vEquip.Component * 1000 + nLevel + 1) == null)
            {
                break;
            }
            totalExp -= vLevelUp.Exp;
            nLevel++;
        }
        return nLevel;
    }

    /// <summary>
    ///     获取战斗力
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public long GetCombatValue(int nId)
    {
        // Combat value is the sum of attribute value × Ratio from the power table over the unit's
        // base attributes, each equipped item's base attributes, and the level-up row for that
        // item's current level. Negative attribute ids are skipped.
        FB_ShenShouBase vBase = FB_ShenShouBaseProvider.Instance.GetDataById(nId);
        if (vBase == null)
        {
            return 0;
        }
        double fValue = 0;
        //基础属性
        for (int i = 0; i < vBase.AttrIdListLength; i++)
        {
            int nAttr = vBase.GetAttrIdList(i);
            if (nAttr >= 0)
            {
                fValue += vBase.GetAttrValueList(i) * FB_AttrPowerBaseProvider.Instance.GetDataById(nAttr).Ratio;
            }
        }
        //装备属性
        var vUnit = GetShenShouUnitById(nId);
        if (vUnit == null)
        {
            // With no unit entry, only the base attributes count; Convert.ToInt64 rounds to the
            // nearest whole number, with halves going to even.
            return Convert.ToInt64(fValue);
        }
        for (int i = 0; i < vUnit.Equipment.Count; i++)
        {
            SMDShenShouItem vItem = vUnit.Equipment[i];
            FB_ShenShouEquipBase vEquip = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem.Id);
            if (vEquip != null)
            {
                //基础属性加成
                for (int j = 0; j < vEquip.AttrIdListLength; j++)
                {
                    int nAttr = vEquip.GetAttrIdList(j);
                    if (nAttr >= 0)
                    {
                        fValue += vEquip.GetAttrValueList(j)*FB_AttrPowerBaseProvider.Instance.GetDataById(nAttr).Ratio;
                    }
                }
                //强化属性
                FB_ShenShouEquipLevelUp vLevelUp = FB_ShenShouEquipLevelUpProvider.Instance.GetDataById(vEquip.Component * 1000 + vItem.Level);
                // An item whose level has no row adds only its base attributes.
                if (vLevelUp != null)
                {
                    for (int j = 0; j < vLevelUp.AttrIdListLength; j++)
                    {
                        int nAttr = vLevelUp.GetAttrIdList(j);
                        if (nAttr >= 0)
                        {
                            fValue += vLevelUp.GetAttrValueList(j)*FB_AttrPowerBaseProvider.Instance.GetDataById(nAttr).Ratio;
                        }
                    }
                }
            }
        }
        return Convert.ToInt64(fValue);
    }

    /// <summary>
    ///     指定神兽是否出战
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public bool IsSelect(int nId)
    {
        return m_ShenShouSelectList.Contains(nId);
    }

    /// <summary>
    ///     能否出战
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public bool CanSelect(int nId)
    {
        // A unit can go into battle only when it has at least five items; the selection limit is
        // not checked here.
        var vUnit = GetShenShouUnitById(nId);
        if (vUnit == null)
        {
            return false;
        }
        //穿戴的数量
        if (vUnit.Equipment.Count < 5)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    ///     获取所有装备的属性加成
    /// </summary>
    /// <param name="vUnit"></param>
    /// <param name="nId"></param>
    /// <returns></returns>
    public int GetEquipmentAttr(SMDShenShouUnit vUnit, int nId)
    {
        // Sums the raw values of attribute nId, without Ratio, from each equipped item's base row
        // and current level-up row; a negative nId never passes the test, so the result is then 0.
        if (vUnit == null)
        {
            return 0;
        }
        int nValue = 0;
        for (int i = 0; i < vUnit.Equipment.Count; i++)
        {
            SMDShenShouItem vItem = vUnit.Equipment[i];
            FB_ShenShouEquipBase vEquip = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem.Id);
            if (vEquip != null)
            {
                //基础属性加成
                for (int j = 0; j < vEquip.AttrIdListLength; j++)
                {
                    int nAttr = vEquip.GetAttrIdList(j);
                    if (nAttr >= 0 && nAttr == nId)
                    {
                        nValue += vEquip.GetAttrValueList(j);
                    }
                }
                //强化属性
                FB_ShenShouEquipLevelUp vLevelUp = FB_ShenShouEquipLevelUpProvider.Instance.GetDataById(vEquip.Component * 1000 + vItem.Level);
                if (vLevelUp != null)
                {
                    for (int j = 0; j < vLevelUp.AttrIdListLength; j++)
                    {
                        int nAttr = vLevelUp.GetAttrIdList(j);
                        if (nAttr >= 0 && nAttr == nId)
                        {
                            nValue += vLevelUp.GetAttrValueList(j);
                        }
                    }
                }
            }
        }
        return nValue;
    }

    /// <summary>
    ///     能否要显示红点
    /// </summary>
    /// <returns></returns>
    public bool CanShowRedPoint()
    {
        // Checks run in order and stop at the first true, so the later checks are skipped once an
        // earlier one succeeds.
        if (CanShowShenShouUnitRedPoint())
        {
            return true;
        }
        if (CanShowStrengthenRedPoint())
        {
            return true;
        }
		if (CanShowShouHuangXiRedPoint())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    ///     神兽页面是否显示红点
    /// </summary>
    /// <returns></returns>
    public bool CanShowShenShouUnitRedPoint()
    {
        // Tests every unit id in the base table, not only units the player has, and stops at the
        // first one that needs a red point.
        bool bResult = false;
        var vList = FB_ShenShouBaseProvider.Instance.ListData;
        for (int i = 0; i < vList.Count; i++)
        {
            if (CanShowShenShouUnitRedPoint(vList[i].ID))
            {
                bResult = true;
                break;
            }
        }
        return bResult;
    }


    /// <summary>
    ///     强化页面是否显示红点
    /// </summary>
    /// <returns></returns>
    public bool CanShowStrengthenRedPoint()
    {
        // Total experience from bag materials; with none, no item can show a strengthen dot, so
        // the scan is skipped.
        var nAllExp = GetAllItemDecomposeExp();
        if (nAllExp <= 0)
        {
            return false;
        }
        for (int i = 0; i < m_ShenShouEquipList.Count; i++)
        {
            SMDShenShouUnit vUnit = m_ShenShouEquipList[i];
            // Only units currently selected for battle have their items checked.
            if (m_ShenShouSelectList.Contains(vUnit.Id))
            {
                for (int j = 0; j < vUnit.Equipment.Count; j++)
                {
                    SMDShenShouItem vItem = vUnit.Equipment[j];
                    if (CanShowStrengthenRedPoint(vItem, nAllExp))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    ///     能否显示强化页面的单个红点
    /// </summary>
    /// <param name="vItem"></param>
    /// <param name="nExp"></param>
    /// <returns></returns>
    public bool CanShowStrengthenRedPoint(SMDShenShouItem vItem, int nExp)
    {
        if (nExp <= 0)
        {
            return false;
        }
        if (vItem == null)
        {
            return false;
        }
        //能强化
        if (!CanStrengthenItem(vItem))
        {
            return false;
        }

        FB_ShenShouEquipBase vEquip = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem.Id);
        if (vEquip == null)
        {
            return false;
        }

        // Compares against the row for the item's current level; e.g. item Exp 40 plus bag
        // experience 70 is 110, which reaches a row Exp of 100 and gives true.
        FB_ShenShouEquipLevelUp vLevelUp = FB_ShenShouEquipLevelUpProvider.Instance.GetDataById(vEquip.Component * 1000 + vItem.Level);
        if (vLevelUp == null)
        {
            return false;
        }
        if (vItem.Exp + nExp >= vLevelUp.Exp)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    ///     获取所有背包物品中分解获取的经验
    /// </summary>
    /// <returns></returns>
    public int GetAllItemDecomposeExp()
    {
        // Counts only bag items with a negative Component, the group that CanStrengthenItem
        // refuses to strengthen, so these act as material rather than gear.
        int nResult = 0;
        for (int i = 0; i < m_ShenShouBagList.Count; i++)
        {
            var vItem = m_ShenShouBagList[i];
            var vEquip = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem.Id);
            if (vEquip != null && vEquip.Component < 0)
            {
                nResult += GetDecomposeExp(vItem);
            }
        }
        return nResult;
    }

    /// <summary>
    ///     某一个神兽
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public bool CanShowShenShouUnitRedPoint(int nId)
    {
        // If the unit can be activated, an unselected unit shows a dot only while free battle
        // slots remain, and a selected one shows a dot when a better item is available. Otherwise
        // only CanUpdateEquip decides, and it needs the unit to be selected.
        bool bAll = false;
        //激活判定
        if (CanActiveShenShou(nId, out bAll))
        {
            //未激活出战的神兽
            if (!IsSelect(nId))
            {
                //有出战位置
                return m_ShenShouSelectList.Count < m_ShenShouSelectCount;
            }
            //检测装备
            else
            {
                return CanUpdateEquip(nId);
            }
        }
        else
        {
            //检测装备
            if (CanUpdateEquip(nId))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    ///     能否激活神兽
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public bool CanActiveShenShou(int nId, out bool isAll)
    {
        // Unknown ids return false with isAll still true. Components 1 to 5 are checked; each
        // empty one clears isAll and must be fillable from the bag, so the first one that cannot
        // be filled returns false.
        isAll = true;
        var vNpc = FB_ShenShouBaseProvider.Instance.GetDataById(nId);
        if (vNpc == null)
        {
            return false;
        }
        //身上装备
        var vUnit = GetShenShouUnitById(nId);
        //指定部位
        for (int i = 0; i < 5; i++)
        {
            //是否装备指定装备
            if (!IsHaveEquipByComponend(vUnit, i+1))
            {
                //不是全捡
                isAll = false;
                //是否可装配装备
                if (!CanEquipItemByComponend(vUnit, nId, i+1))
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    ///     指定神兽指定部位是否装备
    /// </summary>
    /// <param name="vUnit"></param>
    /// <param name="nComponend"></param>
    /// <returns></returns>
    public bool IsHaveEquipByComponend(SMDShenShouUnit vUnit, int nComponend)
    {
        // A null unit has nothing equipped, so every Component counts as empty.
        if (vUnit == null)
        {
            return false;
        }

        for (int j = 0; j < vUnit.Equipment.Count; j++)
        {
            FB_ShenShouEquipBase vBase = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vUnit.Equipment[j].Id);
            if (vBase != null && vBase.Component == nComponend)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    ///     能否装备当前部位装备
    /// </summary>
    /// <param name="vUnit"></param>
    /// <param name="nId"></param>
    /// <param name="nComponend"></param>
    /// <returns></returns>
    public bool CanEquipItemByComponend(SMDShenShouUnit vUnit, int nId, int nComponend)
    {
        // Returns true when the unit already has an item in this Component, without checking its
        // quality. Otherwise a bag item of that Component must meet the unit's minimum quality at
        // index nComponend-1; for example, Component 3 reads GetEquipQualityList(2).
        var vNpc = FB_ShenShouBaseProvider.Instance.GetDataById(nId);
        if (vNpc == null)
        {
            return false;
        }

        //身上有装备
        if (vUnit != null)
        {
            for (int j = 0; j < vUnit.Equipment.Count; j++)
            {
                FB_ShenShouEquipBase vBase = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vUnit.Equipment[j].Id);
                if (vBase != null && vBase.Component == nComponend)
                {
                    return true;
                }
            }
        }

        //背包里面有装备
        for (int i = 0; i < m_ShenShouBagList.Count; i++)
        {
            FB_ShenShouEquipBase vBase = FB_ShenShouEquipBaseProvider.Instance.GetDataById(m_ShenShouBagList[i].Id);
            if (vBase.Component == nComponend && vBase.Quality >= vNpc.GetEquipQualityList(nComponend - 1))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    ///     能否更新装备
    ///     1.未出战 false
    ///     2.部位没有装备 true
    ///     3.部位有装备 判定能否装备更好的装备
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public bool CanUpdateEquip(int nId)
    {
        // Only unselected units return false at once. For each item on the unit, its combat value
        // is compared with the best bag item of the same Component that meets the unit's quality
        // minimum. Components with no item are not examined.
        if (!IsSelect(nId))
        {
            return false;
        }
        var vUnit = GetShenShouUnitById(nId);
        if (vUnit == null)
        {
            return false;
        }
        var vNpc = FB_ShenShouBaseProvider.Instance.GetDataById(nId);
        if (vNpc == null)
        {
            return false;
        }
        for (int i = 0; i < vUnit.Equipment.Count; i++)
        {
            FB_ShenShouEquipBase vBase = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vUnit.Equipment[i].Id);
            if (vBase != null)
            {
                //战斗力
                int nCombat1 = GetEquipCombat(vUnit.Equipment[i]);
                //查找最高品质
                int nCombat2 = GetHighestCombatInBagByComponent(vBase.Component, vNpc.GetEquipQualityList(vBase.Component - 1));
                //战力不足
                if (nCombat1 < nCombat2)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    ///     计算出装备最新计算出来的战力
    /// </summary>
    /// <param name="vItem"></param>
    /// <returns></returns>
    public int GetEquipCombat(SMDShenShouItem vItem)
    {
        // Adds base attributes times Ratio, then each AttrAndValue entry, which packs value*100 +
        // attribute id; for example, 1503 gives value 15 for attribute 3. The integer division
        // happens before the multiply, and the total is rounded by Convert.ToInt32.
        FB_ShenShouEquipBase vBase = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem.Id);
        if (vBase == null)
        {
            return 0;
        }
        float fValue = 0;
        //基础属性加成
        for (int i = 0; i < vBase.AttrIdListLength; i++)
        {
            int nAttr = vBase.GetAttrIdList(i);
            if (nAttr >= 0)
            {
                fValue += vBase.GetAttrValueList(i)*FB_AttrPowerBaseProvider.Instance.GetDataById(nAttr).Ratio;
            }
        }
        //强化属性
        for (int i = 0; i < vItem.AttrAndValue.Count; i++)
        {
            int nAttrAndValue = vItem.AttrAndValue[i];
            fValue += nAttrAndValue/100*FB_AttrPowerBaseProvider.Instance.GetDataById(nAttrAndValue%100).Ratio;
        }
        return Convert.ToInt32(fValue);
    }

    /// <summary>
    ///     获取背包中指定部位的裝备的最高战力
    /// </summary>
    /// <param name="nComponent"></param>
    /// <returns></returns>
    public int GetHighestCombatInBagByComponent(int nComponent, int nMinQuality)
    {
        // Starts at 0, so when no bag item qualifies the result is 0, and no equipped item whose
        // combat value is 0 or more counts as outclassed.
        int nCombat = 0;
        for (int i = 0; i < m_ShenShouBagList.Count; i++)
        {
            var vItem = m_ShenShouBagList[i];
            var vEquip = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem.Id);
            if (vEquip != null && vEquip.Component >= 0 && vEquip.Quality >= nMinQuality && vEquip.Component == nComponent)
            {
                int nTempCombat = GetEquipCombat(vItem);
                if (nTempCombat > nCombat)
                {
                    nCombat = nTempCombat;
                }
            }
        }
        return nCombat;
    }

    /// <summary>
    /// An item can be strengthened only if its Component is not negative, the row for its current
    /// level exists with Quality no higher than the item's, and a row for the next level also
    /// exists.
    /// </summary>
    public bool CanStrengthenItem(SMDShenShouItem vItem)
    {
        if (vItem == null)
        {
            return false;
        }
        var vEquip = FB_ShenShouEquipBaseProvider.Instance.GetDataById(vItem.Id);
        if (vEquip == null)
        {
            return false;
        }
        //过滤坐骑

        if (vEquip.Component < 0)
        {
            return false;
        }


        //您已达到当前品质的强化等级上限，无法继续强化
        FB_ShenShouEquipLevelUp vLevelUp = FB_ShenShouEquipLevelUpProvider.Instance.GetDataById(vEquip.Component*1000 + vItem.Level);
        if (vLevelUp == null)
        {
            return false;
        }
        if (vLevelUp.Quality > vEquip.Quality)
        {
            return false;
        }

        //是否有下一级
        if (FB_ShenShouEquipLevelUpProvider.Instance.GetDataById(vEquip.Component*1000 + vItem.Level + 1) == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    ///     神兽背包是否已经满了
    /// </summary>
    /// <returns></returns>
    public bool IsBagFull()
    {
        // The bag counts as full at 800 items or more.
        return m_ShenShouBagList.Count >= 800;
    }

    /// <summary>
    /// 初始化守护皇玺数据
    /// </summary>
    /// <param name="_data"></param>
    public void InitShouHuangXiData(SMDShouHuanXiData _data)
    {
        // A null packet leaves the current count and level unchanged.
        if (_data == null)
        {
            return;
        }

        m_ShouHuangXiUnLockCount = _data.ActiveTime;
        m_ShouHuangXiLevel = _data.Level;
    }

    /// <summary>
    /// 修改守护皇玺数据
    /// </summary>
    /// <param name="vMsg"></param>
	public void InitShouHuangXiData(GC_ActiveShouHuangXi_Ret vMsg)
    {
        // Partial update: only the fields the message marks as Specified are copied, so an absent
        // field keeps its old value.
        if (vMsg == null)
        {
            return;
        }

        if (vMsg.ActiveTimeSpecified)
        {
            m_ShouHuangXiUnLockCount = vMsg.ActiveTime;
        }

        if (vMsg.LevelSpecified)
        {
            m_ShouHuangXiLevel = vMsg.Level;
        }
    }

    /// <summary>
    /// 判断是否显示守护皇玺按钮的红点
    /// </summary>
    /// <returns></returns>
    public bool CanShowShouHuangXiRedPoint()
    {          
        // Activation, level-up and activation-confirm checks, evaluated left to right and stopping
        // at the first true.
        return CanShowShouHuangXiJiHuoRedPoint() || CanShowShouHuangXiLevelUpRedPoint() || CanSureJiHuoRedPoint();
    }


    /// <summary>
    /// 能否可以二次确认激活红点
    /// </summary>
    /// <returns></returns>
    private bool CanSureJiHuoRedPoint ()
    {
        // Three unlocks with level still 0 means activation is waiting to be confirmed.
        if (ShouHuangXiUnLockCount == 3 && ShouHuangXiLevel == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否可以激活守护皇玺的红点
    /// </summary>
    /// <returns></returns>
    public bool CanShowShouHuangXiJiHuoRedPoint()
    {
        // For example, an unlock count of 1 reads row 10001 and needs row 10002 to exist. The dot
        // shows when the backpack holds at least CostItemCount of CostItemId; once the count
        // reaches 3, this check is always false.
        if (ShouHuangXiUnLockCount < 3)
        {

            //（10000+x）当前激活次数对应的数据
            int nextActiveTimeId = ShouHuangXiParam + ShouHuangXiUnLockCount;

            //判断本身一级数据是否存在
            FB_ShouHuangXiLevelUp nextActiveInfo = FB_ShouHuangXiLevelUpProvider.Instance.GetDataById(nextActiveTimeId);
            if (nextActiveInfo == null)
            {
                return false;
            }

            //数据下一级是否存在
            if (FB_ShouHuangXiLevelUpProvider.Instance.GetDataById(nextActiveTimeId + 1) == null)
            {
                return false;
            }

            int haveCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nextActiveInfo.CostItemId);
            int needCount = nextActiveInfo.CostItemCount;
            if (haveCount >= needCount)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否可以显示升级的红点
    /// </summary>
    /// <returns></returns>
    public bool CanShowShouHuangXiLevelUpRedPoint()         
    {
        // For example, level 4 reads row 20004 and needs row 20005 to exist; the dot then depends
        // on the backpack holding enough of CostItemId.
        if (ShouHuangXiLevel > 0)
        {
            //（20000+x）当前等级对应的数据
            int nextLevel = 2 * ShouHuangXiParam + ShouHuangXiLevel;

            //判断本身一级数据是否存在
            FB_ShouHuangXiLevelUp nextLevelInfo = FB_ShouHuangXiLevelUpProvider.Instance.GetDataById(nextLevel);
            if (nextLevelInfo == null)
            {
                return false;
            }

            //数据下一级是否存在
            if (FB_ShouHuangXiLevelUpProvider.Instance.GetDataById(nextLevel + 1) == null)
            {
                return false;
            }

            int haveCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nextLevelInfo.CostItemId);
            int needCount = nextLevelInfo.CostItemCount;
            if (haveCount >= needCount)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 通过configId得到余数
    /// </summary>
    /// <param name="configId"></param>
    /// <returns></returns>
    public int GetRemainderByConfigId(int configId)
    {
        // With the default parameter, 20004 gives 4; a parameter of 0 would throw
        // DivideByZeroException.
        return configId % ShouHuangXiParam;
    }

    /// <summary>
    /// 通过configId得到整除的结果（商）
    /// </summary>
    /// <param name="configId"></param>
    /// <returns></returns>
    public int GetTypeByConfigId(int configId)
    {
        // With the default parameter, 20004 gives 2 and 10001 gives 1.
        return configId / ShouHuangXiParam;
    }
}
