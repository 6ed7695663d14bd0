/*
 * Keeps the client's copy of the player's BenYuan items as two lists, unequipped (bag) and
 * equipped, and answers UI questions about them. FillBenYuanData replaces both lists wholesale.
 * The Equip, UnEquip, Refresh, Add and Delete methods then apply single changes, and only the Add
 * and Delete paths fire Event_UpdateBenYuanBagList. Item rules come from
 * FB_BenYuanItemBaseProvider by unit Id, and most queries answer false or null when that config is
 * missing. Comparers order lists for display, red-point checks combine empty slots with upgrade
 * readiness, and static helpers map numbers to StrDictionary strings.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine.UI;

public class BenYuanData
{
    // 每天最多转化的次数（界面显示 "已转化/S_ConvertMAX"）；代码里没有定值
    public const int S_ConvertMAX = 10;
    /// <summary>
    /// Unequipped units. EquipRefresh and UnEquipRefresh move a unit between this list and
    /// m_EquipList instead of copying it.
    /// </summary>
    private List<SMDBenYuanItemUnit> m_BagList;
    /// <summary>
    /// Equipped units. Before adding a unit, EquipRefresh sends the first equipped unit with the
    /// same Component back to the bag.
    /// </summary>
    private List<SMDBenYuanItemUnit> m_EquipList;
    /// <summary>
    /// Both properties return the live list objects, so a caller that edits them changes this
    /// object's state directly.
    /// </summary>
    public List<SMDBenYuanItemUnit> EquipList => m_EquipList;
    public List<SMDBenYuanItemUnit> BagList => m_BagList;
    private int m_CurrentItemId;

    /// <summary>
    /// Plain storage with no validation; CleanUp resets it to -1.
    /// </summary>
    public int CurrentItemId
    {
        get { return m_CurrentItemId;}
        set { m_CurrentItemId = value;}
    }

    public BenYuanData()
    {
        m_BagList = new List<SMDBenYuanItemUnit>();
        m_EquipList = new List<SMDBenYuanItemUnit>();
    }

    /// <summary>
    /// Copies the elements of the given lists, so later edits to the argument lists do not reach
    /// this object, though the unit objects themselves are shared.
    /// </summary>
    public void FillBenYuanData(List<SMDBenYuanItemUnit> vBagList, List<SMDBenYuanItemUnit> vEquipList)
    {
        m_BagList.Clear();
        m_BagList.AddRange(vBagList);
        m_EquipList.Clear();
        m_EquipList.AddRange(vEquipList);
    }
    
    /// <summary>
    /// Display comparer (negative means unit1 comes first). A unit whose config is missing sorts
    /// after the other, and unit1 is checked first. Non-Empty components sort in ascending
    /// Component order. Empty sorts after any real component. Within one component, higher Quality
    /// comes first, then higher Step, then more stars. For two Empty items only Quality is
    /// compared.
    /// </summary>
    public int CompareTo(SMDBenYuanItemUnit unit1,SMDBenYuanItemUnit unit2)
    {
        FB_BenYuanItemBase fb1 = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit1.Id);
        if(null == fb1)
        {
            return 1;
        }
        
        FB_BenYuanItemBase fb2 = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit2.Id);
        if(null == fb2)
        {
            return -1;
        }

        if(fb1.Component != fb2.Component)
        {
            // Here the components are known to differ, so the >= test acts as a strict >: e.g.
            // Component 3 against 1 returns 1, putting unit1 after unit2.
            if(fb1.Component != (int)EBenYuanComponent.Empty && fb2.Component != (int)EBenYuanComponent.Empty)
            {
                if(fb1.Component >= fb2.Component)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            // Exactly one side is Empty at this point, and that side goes last.
            if(fb1.Component == (int)EBenYuanComponent.Empty)
            {
                return 1;
            }
            return -1;
        }

        if(fb1.Component == (int)EBenYuanComponent.Empty && fb2.Component == (int)EBenYuanComponent.Empty)
        {
            if(fb1.Quality == fb2.Quality)
            {
                return 0;
            }
            if(fb1.Quality <= fb2.Quality)
            {
                return 1;
            }
            return -1;
        }
        
        if(fb1.Quality != fb2.Quality)
        {
            if(fb1.Quality <= fb2.Quality)
            {
                return 1;
            }
            return -1;
        }
        
        // Reached only with equal Component and Quality on non-Empty items, so Step decides, and
        // then StarCount from the unit.
        if(fb1.Step != fb2.Step)
        {
            if(fb1.Step <= fb2.Step)
            {
                return 1;
            }
            return -1;
        }
        
        if(unit1.StarCount != unit2.StarCount)
        {
            if(unit1.StarCount <= unit2.StarCount)
            {
                return 1;
            }
            return -1;
        }

        return 0;
    }
    
    /// <summary>
    /// Same ordering as CompareTo with one difference: when exactly one item has the Empty
    /// component, the Empty item sorts first instead of last.
    /// </summary>
    public int CompareTo1(SMDBenYuanItemUnit unit1,SMDBenYuanItemUnit unit2)
    {
        FB_BenYuanItemBase fb1 = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit1.Id);
        if(null == fb1)
        {
            return 1;
        }

        FB_BenYuanItemBase fb2 = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit2.Id);
        if(null == fb2)
        {
            return -1;
        }

        if(fb1.Component != fb2.Component)
        {
            if(fb1.Component != (int)EBenYuanComponent.Empty && fb2.Component != (int)EBenYuanComponent.Empty)
            {
                if(fb1.Component >= fb2.Component)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            if(fb1.Component == (int)EBenYuanComponent.Empty)
            {
                return -1;
            }
            return 1;
        }

        if(fb1.Component == (int)EBenYuanComponent.Empty && fb2.Component == (int)EBenYuanComponent.Empty)
        {
            if(fb1.Quality == fb2.Quality)
            {
                return 0;
            }
            if(fb1.Quality <= fb2.Quality)
            {
                return 1;
            }
            return -1;
        }
        
        if(fb1.Quality != fb2.Quality)
        {
            if(fb1.Quality <= fb2.Quality)
            {
                return 1;
            }
            return -1;
        }
        
        if(fb1.Step != fb2.Step)
        {
            if(fb1.Step <= fb2.Step)
            {
                return 1;
            }
            return -1;
        }
        
        if(unit1.StarCount != unit2.StarCount)
        {
            if(unit1.StarCount <= unit2.StarCount)
            {
                return 1;
            }
            return -1;
        }

        return 0;
    }
    
    /// <summary>
    /// Orders by Step alone, highest first. Equal steps also return 1, so no pair is ever reported
    /// as equal.
    /// </summary>
    public int CompareTo2(SMDBenYuanItemUnit unit1,SMDBenYuanItemUnit unit2)
    {
        FB_BenYuanItemBase fb1 = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit1.Id);
        if(null == fb1)
        {
            return 1;
        }

        FB_BenYuanItemBase fb2 = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit2.Id);
        if(null == fb2)
        {
            return -1;
        }

        if(fb1.Step <= fb2.Step)
        {
            return 1;
        }
        return -1;
    }
    
    /// <summary>
    /// Equips the bag unit with this Guid. It is removed from the bag. The first equipped unit with
    /// the same Component, if any, goes to the end of the bag. The new unit is appended to
    /// EquipList. If no bag unit has the Guid, nothing changes.
    /// </summary>
    public void EquipRefresh(long vGuid)
    {
        for (int i = 0; i < BagList.Count; i++)
        {
            SMDBenYuanItemUnit unit = BagList[i];
            if (unit.Guid == vGuid)
            {
                BagList.RemoveAt(i);
                FB_BenYuanItemBase fb = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit.Id);
                if(null == fb)
                {
                    return;
                }
                
                // The inner loop breaks after the first match, so only one same-Component unit is
                // swapped out per call.
                for (int j = 0; j < EquipList.Count; j++)
                {
                    SMDBenYuanItemUnit eunit = EquipList[j];
                    FB_BenYuanItemBase efb = FB_BenYuanItemBaseProvider.Instance.GetDataById(eunit.Id);
                    if(null == efb)
                    {
                        return;
                    }
                    if (efb.Component == fb.Component)
                    {
                        EquipList.RemoveAt(j);
                        BagList.Add(eunit);
                        break;
                    }
                }
                EquipList.Add(unit);
                break;
            }
        }
    }

    /// <summary>
    /// Moves the equipped unit with this Guid to the end of the bag. An unknown Guid leaves both
    /// lists unchanged.
    /// </summary>
    public void UnEquipRefresh(long vGuid)
    {
        for (int i = 0; i < EquipList.Count; i++)
        {
            SMDBenYuanItemUnit unit = EquipList[i];
            if (unit.Guid == vGuid)
            {
                EquipList.RemoveAt(i);
                BagList.Add(unit);
                break;
            }
        }
    }
    
    /// <summary>
    /// Replaces the stored object that has the same Guid, checking the bag first and then the
    /// equipped list. A Guid found in neither list adds nothing.
    /// </summary>
    public void RefreshBenYuanItem(SMDBenYuanItemUnit vUnit)
    {
        if(null==vUnit)
        {
            return;
        }

        bool isInBag = false;

        for (int i = 0; i < BagList.Count; i++)
        {
            SMDBenYuanItemUnit unit = BagList[i];
            if (null!=unit && unit.Guid == vUnit.Guid)
            {
                BagList[i] = vUnit;
                isInBag = true;
                break;
            }
        }

        if (!isInBag)
        {
            for (int i = 0; i < EquipList.Count; i++)
            {
                SMDBenYuanItemUnit unit = EquipList[i];
                if (null != unit && unit.Guid == vUnit.Guid)
                {
                    EquipList[i] = vUnit;
                    break;
                }
            }
        }
    }
    
    /// <summary>
    /// Appends every unit carried in the message's EquipList to the bag, not to the equipped list,
    /// then asks listeners to redraw the bag.
    /// </summary>
    public void AddBenYuanItem(GC_AddBenYuanItem vMsg)
    {
        m_BagList.AddRange(vMsg.EquipList);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBenYuanBagList);
    }
    
    /// <summary>
    /// A null or empty list returns before the event, so no redraw is fired. Otherwise the event
    /// fires once, after all removals.
    /// </summary>
    public void DeleteBenYuanItem(List<long> vGuidList)
    {
        if (null == vGuidList || vGuidList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < vGuidList.Count; i++)
        {
            DeleteItem(vGuidList[i]);
        }
        
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBenYuanBagList);
    }
    
    /// <summary>
    /// Removes at most one bag entry per Guid, searching from the end. Equipped units are never
    /// touched.
    /// </summary>
    private void DeleteItem(long lGuid)
    {
        for (int i = m_BagList.Count - 1; i >= 0; i--)
        {
            if (m_BagList[i].Guid == lGuid)
            {
                m_BagList.RemoveAt(i);
                break;
            }
        }
    }
    
    /// <summary>
    /// Counts units in both lists whose Id has the same family key as nId. The key keeps thousands
    /// and above plus the last digit and drops the tens and hundreds digits. A negative nId returns
    /// 0.
    /// </summary>
    public int GetBenYuanItemCountById(int nId)
    {
        int nCount = 0;
        if (nId < 0)
        {
            return nCount;
        }
        
        for (int i = 0; i < BagList.Count; i++)
        {
            SMDBenYuanItemUnit vUnit = BagList[i];
            // Example: Id 123456 gives 123000 + 6 = 123006, and Id 123786 gives the same 123006,
            // so the two count as a match.
            if (vUnit != null && (((vUnit.Id / 1000) * 1000 + (vUnit.Id % 10)) == (nId / 1000 * 1000 + (nId % 10))))
            {
                nCount++;
            }
        }

        for (int i = 0; i < EquipList.Count; i++)
        {
            SMDBenYuanItemUnit vUnit = EquipList[i];
            if (vUnit != null && (((vUnit.Id / 1000) * 1000 + (vUnit.Id % 10)) == (nId / 1000 * 1000 + (nId % 10))))
            {
                nCount++;
            }
        }

        return nCount;
    }

    /// <summary>
    /// Collects bag and equipped units with the same family key as GetBenYuanItemCountById, and
    /// returns the one with the highest Step, or null when none match.
    /// </summary>
    public SMDBenYuanItemUnit GetBenYuanCompoundItem(int nId)
    {
        SMDBenYuanItemUnit vUnit = null;
        List<SMDBenYuanItemUnit> list = new List<SMDBenYuanItemUnit>();
        for (int i = 0; i < BagList.Count; i++)
        {
            SMDBenYuanItemUnit unit = BagList[i];
            if (unit != null && (((unit.Id / 1000) * 1000 + (unit.Id % 10)) == (nId / 1000 * 1000 + (nId % 10))))
            {
                list.Add(unit);
            }
        }

        for (int i = 0; i < EquipList.Count; i++)
        {
            SMDBenYuanItemUnit unit = EquipList[i];
            if (unit != null && (((unit.Id / 1000) * 1000 + (unit.Id % 10)) == (nId / 1000 * 1000 + (nId % 10))))
            {
                list.Add(unit);
            }
        }

        if (list.Count > 0)
        {
            // CompareTo2 puts the highest Step at index 0.
            list.Sort(CompareTo2);
            vUnit = list[0];
        }

        return vUnit;
    }
    
    /// <summary>
    /// Linear search by Guid, bag only; returns null when not found.
    /// </summary>
    public SMDBenYuanItemUnit GetBenYuanItemInBagByGuid(long lGuid)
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

    public SMDBenYuanItemUnit GetBenYuanItemInEquipByGuid(long lGuid)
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
    /// Only Green up to, but not including, Max counts as a valid slot. A missing config on any
    /// unit checked before the match makes the whole lookup return null.
    /// </summary>
    public SMDBenYuanItemUnit GetBenYuanItemInEquipByComponent(EBenYuanComponent vComponent)
    {
        if (vComponent < EBenYuanComponent.Green || vComponent >= EBenYuanComponent.Max)
        {
            return null;
        }
        for (int i = 0; i < EquipList.Count; i++)
        {
            SMDBenYuanItemUnit unit = EquipList[i];
            FB_BenYuanItemBase fb = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit.Id);
            if (null == fb)
            {
                return null;
            }

            if (fb.Component == (int)vComponent)
            {
                return unit;
            }
        }

        return null;
    }
    
    /// <summary>
    /// Combat power is the sum of Ratio × value over the config's fixed attributes plus the unit's
    /// own AttrAndValue entries, each looked up in FB_AttrPowerBase. Attributes with no power
    /// config add nothing. A missing item config gives 0.
    /// </summary>
    public static int GetCombatPower(SMDBenYuanItemUnit vItem)
    {
        FB_BenYuanItemBase fb = FB_BenYuanItemBaseProvider.Instance.GetDataById(vItem.Id);
        float fCombatPower = 0f;
        if (fb != null)
        {
            FB_AttrPowerBase fb_power;

            for (int j = 0; j < fb.AttrIdListLength; j++)
            {
                fb_power = FB_AttrPowerBaseProvider.Instance.GetDataById(fb.GetAttrIdList(j));
                if (fb_power != null)
                {
                    fCombatPower += fb_power.Ratio * fb.GetAttrValueList(j);
                }
            }

            if (vItem.AttrAndValue != null && vItem.AttrAndValue.Count > 0)
            {
                for (int j = 0; j < vItem.AttrAndValue.Count; j++)
                {
                    // Each entry packs value × 100 + attribute id, e.g. 2505 is attribute 5 with
                    // value 25. The integer division drops the id part.
                    int attrId = vItem.AttrAndValue[j] % 100;
                    fb_power = FB_AttrPowerBaseProvider.Instance.GetDataById(attrId);
                    if (fb_power != null)
                    {
                        fCombatPower += fb_power.Ratio * (vItem.AttrAndValue[j] / 100);
                    }
                }
            }
        }

        // The float sum is truncated toward zero, so 99.9 becomes 99.
        return (int)fCombatPower;
    }

    /// <summary>
    /// Works on a copy of the bag. Selects units whose component is in the Green..Max range, whose
    /// Quality is QualityBlue and whose SellPrice is positive. Equipped units are never included.
    /// </summary>
    public List<SMDBenYuanItemUnit> GetSellItemList()
    {
        List<SMDBenYuanItemUnit> list = new List<SMDBenYuanItemUnit>();
        list.AddRange(BagList);
        List<SMDBenYuanItemUnit> sellList = new List<SMDBenYuanItemUnit>();

        for (int i = 0; i < list.Count; i++)
        {
            SMDBenYuanItemUnit unit = list[i];
            if (null != unit)
            {
                FB_BenYuanItemBase fb = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit.Id);
                if(null!=fb)
                {
                    if (fb.Component >= (int)EBenYuanComponent.Green && fb.Component < (int)EBenYuanComponent.Max &&
                        fb.Quality == (int) EBenYuanQuality.QualityBlue && fb.SellPrice > 0)
                    {
                        sellList.Add(unit);
                    }
                }
            }
        }

        return sellList;
    }

    /// <summary>
    /// Needs at least 10 bag units, and then a check on the stored mission value.
    /// </summary>
    public bool CheckLevelUpByItemCount()
    {
        bool isCanUp = false;
        if (BagList.Count >= 10)
        {
            int bagCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(
                EMissionDataId.EMDID_BenYuanBagCountTip);
            // Only the last three digits of the mission value count. For 1020 this gives 30 − 20 =
            // 10 ≥ 5, so true; for 1027 it gives 3, so false.
            isCanUp = 30 - bagCount % 1000 >= 5;
        }

        return isCanUp;
    }
    
    /// <summary>
    /// True when some slot from Green through Lightseal has nothing equipped and the bag holds a
    /// unit for that slot. A null unit or a missing config in either list ends the check with
    /// false.
    /// </summary>
    public bool CheckEquipRedPoint()
    {
        List<EBenYuanComponent> components = MyListPool<EBenYuanComponent>.Get();
        List<EBenYuanComponent> hasNotEquipComponents = MyListPool<EBenYuanComponent>.Get();

        // Both lists come from MyListPool, and the finally block returns them on every exit,
        // including the early returns and after an exception. An exception is logged and the
        // method returns false.
        try
        {
            for (int i = 0; i < EquipList.Count; i++)
            {
                SMDBenYuanItemUnit equipUnit = EquipList[i];
                if (null == equipUnit)
                {
                    return false;
                }
                FB_BenYuanItemBase fb = FB_BenYuanItemBaseProvider.Instance.GetDataById(equipUnit.Id);
                if (null == fb)
                {
                    return false;
                }
                components.Add((EBenYuanComponent) fb.Component);
            }

            // Builds the list of slots with nothing equipped by checking each component value
            // against those collected from EquipList.
            for(int i=(int)EBenYuanComponent.Green;i<=(int)EBenYuanComponent.Lightseal;i++)
            {
                EBenYuanComponent com = (EBenYuanComponent) i;
                
                if (com < EBenYuanComponent.Green || com >= EBenYuanComponent.Max)
                {
                    return false;
                }
                
                if (!components.Contains(com))
                {
                    hasNotEquipComponents.Add(com);
                }
            }
            if (hasNotEquipComponents.Count == 0)
            {
                return false;
            }

            // Returns on the first bag unit that fills any empty slot; the bag scan is repeated
            // for each empty slot.
            for (int i = 0; i < hasNotEquipComponents.Count; i++)
            {
                EBenYuanComponent component = hasNotEquipComponents[i];
                for (int j = 0; j < BagList.Count; j++)
                {
                    SMDBenYuanItemUnit bagUnit = BagList[j];
                    if (null == bagUnit)
                    {
                        return false;
                    }
                    FB_BenYuanItemBase fb = FB_BenYuanItemBaseProvider.Instance.GetDataById(bagUnit.Id);
                    if (null == fb)
                    {
                        return false;
                    }
                    if (fb.Component == (int) component)
                    {
                        return true;
                    }
                }
            }
        }
        catch (Exception e)
        {
            LogModule.ErrorLog(e.ToString());
        }
        finally
        {
            MyListPool<EBenYuanComponent>.Recycle(components);
            MyListPool<EBenYuanComponent>.Recycle(hasNotEquipComponents);
        }

        return false; 
    }
    
    /// <summary>
    /// True as soon as an equipped unit passes IsItemMaxLevel, meaning it is at max level and the
    /// materials for the next step are in the backpack. A null entry stops the scan with false.
    /// </summary>
    public bool CheckStepUpRedPoint()
    {
        for (int i = 0; i < EquipList.Count; i++)
        {
            SMDBenYuanItemUnit equipUnit = EquipList[i];
            if (null == equipUnit)
            {
                return false;
            }

            if (IsItemMaxLevel(equipUnit))
            {
                return true;
            }
        }

        return false;
    }
    
    public bool CheckRedPoint()
    {
        // Short-circuits, so the step-up scan runs only when the equip check is false.
        return CheckEquipRedPoint() || CheckStepUpRedPoint();
    }
    
    /// <summary>
    /// Checks a compound recipe in this order: the recipe exists, its Type/100 is the BenYuan
    /// compound type, the player's level reaches LevelVisible, and all three requirement ids are
    /// non-negative. Then it checks the required counts. Tips appear only when bShowTips is true,
    /// and each failure returns false at once.
    /// </summary>
    public bool CanCompoundBenYuan(int nId, bool bShowTips = false)
    {
        FB_ItemCompoundBase fb_compound = FB_ItemCompoundBaseProvider.Instance.GetDataById(nId);
        if (fb_compound == null)
        {
            return false;
        }

        if (fb_compound.Type / 100 != (int) EItemType.ItemBenYuanCompound)
        {
            return false;
        }

        if (GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level < fb_compound.LevelVisible)
        {
            if (bShowTips)
            {
                MessageTipManager.ShowTips(25113, Utils.GetLvlString(fb_compound.LevelVisible, true));
            }
            return false;
        }

        if (fb_compound.GetRequireIDList(0) < 0)
        {
            return false;
        }
        if (fb_compound.GetRequireIDList(1) < 0)
        {
            return false;
        }
        if (fb_compound.GetRequireIDList(2) < 0)
        {
            return false;
        }

        int itemCount = 0;
        int requireId;
        int requireNum;
        
        // Requirement 0 is counted among BenYuan units in both the bag and the equipped list,
        // using the family key, so equipped units count toward it.
        requireId = fb_compound.GetRequireIDList(0);
        requireNum = fb_compound.GetRequireNumList(0);
        if (GetBenYuanItemCountById(requireId) < requireNum)
        {
            if (bShowTips)
            {
                MessageTipManager.ShowTips(25114);
            }
            return false;
        }
        
        // Requirements 1 and 2 are ordinary backpack items counted by data id.
        requireId = fb_compound.GetRequireIDList(1);
        requireNum = fb_compound.GetRequireNumList(1);
        itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(requireId);
        if (itemCount < requireNum)
        {
            if (bShowTips)
            {
                MessageTipManager.ShowTips(25114);
            }
            return false;
        }

        requireId = fb_compound.GetRequireIDList(2);
        requireNum = fb_compound.GetRequireNumList(2);
        itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(requireId);
        if (itemCount < requireNum)
        {
            if (bShowTips)
            {
                MessageTipManager.ShowTips(25114);
            }
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// Shows the arrow when nothing is equipped in the unit's slot, or when the unit's power is
    /// strictly greater than the equipped one's. Equal power gives false.
    /// </summary>
    public bool CanShowCombatArrow(SMDBenYuanItemUnit vUnit)
    {
        FB_BenYuanItemBase fb = FB_BenYuanItemBaseProvider.Instance.GetDataById(vUnit.Id);
        if(null==fb)
        {
            return false;
        }
        
        EBenYuanComponent component = (EBenYuanComponent)fb.Component;
        if (component < EBenYuanComponent.Green || component >= EBenYuanComponent.Max)
        {
            return false;
        }
        
        SMDBenYuanItemUnit unit = GetBenYuanItemInEquipByComponent(component);
        if (null == unit)
        {
            return true;
        }

        int combat = GetCombatPower(unit);
        if (GetCombatPower(vUnit) > combat)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True when the bag has a unit for this slot. A missing config on any unit checked before a
    /// match returns false.
    /// </summary>
    public bool FindItemByComponetInBag(EBenYuanComponent vComponent)
    {
        if (vComponent < EBenYuanComponent.Green || vComponent >= EBenYuanComponent.Max)
        {
            return false;
        }

        for (int i = 0; i < BagList.Count; i++)
        {
            SMDBenYuanItemUnit unit = BagList[i];
            FB_BenYuanItemBase fb = FB_BenYuanItemBaseProvider.Instance.GetDataById(unit.Id);
            if (null == fb)
            {
                return false;
            }

            if (fb.Component == (int) vComponent)
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// True only when the unit is exactly at MaxLevel, its step is not 12, a level-up entry exists
    /// for it, that entry names a non-negative material id, and the backpack holds enough of that
    /// material.
    /// </summary>
    public bool IsItemMaxLevel(SMDBenYuanItemUnit vUnit)
    {
        if(vUnit==null)
        {
            return false;
        }
        
        FB_BenYuanItemBase fb = FB_BenYuanItemBaseProvider.Instance.GetDataById(vUnit.Id);

        if(null==fb)
        {
            return false;
        }

        if (vUnit.Level == fb.MaxLevel)
        {
            // At step 12 the method returns false without looking up the material.
            if (fb.Step == 12)
            {
                return false;
            }

            // The key is built from the unit's current level, which equals MaxLevel here.
            int lvlUpId = GetLevelUpId(fb.Component, fb.Quality, fb.Step, vUnit.Level);
            FB_BenYuanItemLevelUp fb_levelup = FB_BenYuanItemLevelUpProvider.Instance.GetDataById(lvlUpId);
            if (null == fb_levelup)
            {
                return false;
            }
            int itemId = fb_levelup.ItemId;
            int itemCount = fb_levelup.ItemCount;

            if (itemId < 0)
            {
                return false;
            }

            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId) < itemCount)
            {
                return false;
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Searches only the equipped list by Guid.
    /// </summary>
    public bool IsEquiped(long lGuid)
    {
        for (int i = 0; i < m_EquipList.Count; i++)
        {
            if (m_EquipList[i].Guid == lGuid)
            {
                return true;
            }
        }
        return false;
    }

    public static string GetJieLvl2(int nJie)
    {
        string str = StrDictionary.GetClientDictionaryString(2003046, nJie);
        return str;
    }

    /// <summary>
    /// Step 1 returns the bare step name. Steps 2 to 15 put that name into string 2003047. Any
    /// other value returns string 2003048.
    /// </summary>
    public static string GetJieLvl3(int nJie)
    {
        switch (nJie)
        {
            case 1:
                return Utils.GetStepName(nJie, false);
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
                return StrDictionary.GetClientDictionaryString(2003047, Utils.GetStepName(nJie, false));
        }

        return StrDictionary.GetClientDictionaryString(2003048);
    }

    /// <summary>
    /// Maps the three known types to their strings; any other value falls back to 2003052.
    /// </summary>
    public static string GetTypeName(int type)
    {
        int index = -1;
        switch (type)
        {
            case (int) EBenYuanType.Maha:
            {
                index = 2003049;
                break;
            }
            case (int) EBenYuanType.Youga:
            {
                index = 2003050;
                break;
            }
            case (int) EBenYuanType.Sattva:
            {
                index = 2003051;
                break;
            }
            default:
            {
                index = 2003052;
                break;
            }
        }

        return StrDictionary.GetClientDictionaryString(index);
    }

    /// <summary>
    /// Returns the string for the seven slots from Green through Lightseal, and string.Empty for
    /// any other value.
    /// </summary>
    public static string GetComponentName(int nComponent)
    {
        int index = -1;
        switch (nComponent)
        {
            case (int) EBenYuanComponent.Green:
                index = 2003053;
                break;
            case (int) EBenYuanComponent.Yellow:
                index = 2003054;
                break;
            case (int) EBenYuanComponent.Purple:
                index = 2003055;
                break;
            case (int) EBenYuanComponent.Black:
                index = 2003056;
                break;
            case (int) EBenYuanComponent.Bluelight:
                index = 2003057;
                break;
            case (int) EBenYuanComponent.Greenlight:
                index = 2003058;
                break;
            case (int) EBenYuanComponent.Lightseal:
                index = 2003059;
                break;
            default:
                break;
        }

        if (index != -1)
        {
            return StrDictionary.GetClientDictionaryString(index);
        }

        return string.Empty;
    }
    /// <summary>
    /// Same mapping as GetComponentName, except other values get string 2003060. The index is
    /// therefore never -1, and the empty-string return is not reached.
    /// </summary>
    public static string GetComponentName1(int nComponent)
    {
        int index = -1;
        switch (nComponent)
        {
            case (int) EBenYuanComponent.Green:
                index = 2003053;
                break;
            case (int) EBenYuanComponent.Yellow:
                index = 2003054;
                break;
            case (int) EBenYuanComponent.Purple:
                index = 2003055;
                break;
            case (int) EBenYuanComponent.Black:
                index = 2003056;
                break;
            case (int) EBenYuanComponent.Bluelight:
                index = 2003057;
                break;
            case (int) EBenYuanComponent.Greenlight:
                index = 2003058;
                break;
            case (int) EBenYuanComponent.Lightseal:
                index = 2003059;
                break;
            default:
                index = 2003060;
                break;
        }

        if (index != -1)
        {
            return StrDictionary.GetClientDictionaryString(index);
        }

        return string.Empty;
    }
    
    /// <summary>
    /// Packs the four values into one table key. Example: component 2, quality 3, step 5, level 40
    /// gives 2,000,000 + 300,000 + 5,000 + 40 = 2,305,040. Fields run into each other once level
    /// reaches 1000, step reaches 100 or quality reaches 10.
    /// </summary>
    public static int GetLevelUpId(int nComponent, int nQuality, int nJie, int nLevel)
    {
        return nComponent * 1000000 + nQuality * 100000 + nJie * 1000 + nLevel;
    }
    
    /// <summary>
    /// Resets only the current item id; both item lists are left as they are.
    /// </summary>
    public void CleanUp()
    {
        m_CurrentItemId = -1;
    }
}
