/*
 * Answers whether the player's worn equipment has any fusion attribute that can be activated, and
 * how many attributes are already active for each fusion base. Attribute ids are built as base id
 * times 100 plus the equipment component of each worn item. IsCanActivited checks these ids
 * against the FB_EquipFusion tables, the backpack item count, the job level and the activation
 * records in PlayerDataPool.EquipFusionData. GetOnEquipList and Compare supply the worn item list,
 * sorted by a fixed component ranking. That list is one field reused across calls, so a caller's
 * Clear empties it for every holder.
 */
using System;
using System.Collections.Generic;
using Games;
using Games.Item;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class EquipFusionManager
{
    /// <summary>
    /// Shared buffer returned by GetOnEquipList. It is created once and rebuilt on every call, so a
    /// reference kept across calls sees the newest contents.
    /// </summary>
    List<CItem> vEquipList;
    /// <summary>
    /// Sort key for each equipment component, created lazily in Compare.
    /// </summary>
    int[] rank;
    
    public bool IsHaveCanActiveEquipBySuit(int baseId)
    {
        bool bIsHaveItem = false;
        FB_EquipFusionBase fb_EquipFusionBase = FB_EquipFusionBaseProvider.Instance.GetDataById(baseId);
        if (fb_EquipFusionBase == null)
        {
            return false;
        }
        // A base with an Unlock above 0 stays unavailable until ChangeJobLevel reaches that value.
        // An Unlock of 0 or less never blocks.
        if (fb_EquipFusionBase.Unlock > 0 && GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel < fb_EquipFusionBase.Unlock)
        {
            return false;   
        }
        List<CItem> eqList = GetOnEquipList(true);
        for (int i = 0; i < eqList.Count; i++)
        {
            int attrBase = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(eqList[i].ItemGuid);
            // The attribute id combines base and component; for example, base 3 and component 5
            // give 305.
            int attrId = baseId * 100 + attrBase;
            if (IsCanActivited(attrId, baseId))
            {
                bIsHaveItem = true;
                break;
            }
        }
        // This empties the manager's shared vEquipList, because eqList is that same object.
        eqList.Clear();
        return bIsHaveItem;
    }

    public bool IsHaveCanActiveEquip(bool NeedSort = true)
    {
        bool bIsHaveItem = false;
        List<CItem> eqList = GetOnEquipList(NeedSort);
        List<FB_EquipFusionBase> listBase = FB_EquipFusionBaseProvider.Instance.ListData;
        PlayerData data = GameManager.gameManager.PlayerDataPool;
        // Scanning stops at the first base whose Unlock the job level has not reached, so the rows
        // after it are not checked. A match ends only the inner loop, and once set the result
        // stays true.
        for (int i = 0; i < listBase.Count; i++)
        {
            if (listBase[i].Unlock > 0 && data.MainPlayerBaseAttr.ChangeJobLevel < listBase[i].Unlock)
            {
                break;
            }
            for (int j = 0; j < eqList.Count; j++)
            {
                int attrBase = data.EquipPack.GetEquipComponetByGuId(eqList[j].ItemGuid);
                int attrId = listBase[i].ID * 100 + attrBase;
                if (IsCanActivited(attrId, listBase[i].ID))
                {
                    bIsHaveItem = true;
                    break;
                }
            }
        }
        eqList.Clear();
        return bIsHaveItem;
    }

    /// <summary>
    /// 槽位激活属性前置条件：1.激活道具：比如：套装激活的道具 2.左侧需要 否则属性列表无法高亮 3.道具 4.高亮：尚未激活的特效，且满足上述所有条件 
    /// </summary>
    /// <param name="attrId"></param>
    /// <param name="baseId"></param>
    /// <returns></returns>
    public bool IsCanActivited(int attrId, int baseId)
    {
        bool ownItem = true;
        FB_EquipFusionBase baseInfo = FB_EquipFusionBaseProvider.Instance.GetDataById(baseId);
        if (baseInfo == null)
        {
            return false;
        }
        FB_EquipFusionAttr attrInfo = FB_EquipFusionAttrProvider.Instance.GetDataById(attrId);
        if (attrInfo == null)
        {
            return false;
        }
        int itemTemplateId = attrInfo.CostItemId;
        bool isCanActiveItem = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemTemplateId) >= attrInfo.CostItemNum;
        bool hasPreEffect = false;
        FB_EquipFusionBase nextBaseInfo = FB_EquipFusionBaseProvider.Instance.GetDataById(baseId - 1);
        // The prerequisite is the same component on the previous base; for example, attrId 305 on
        // base 3 needs 205 on base 2. If base baseId - 1 has no row, the prerequisite counts as
        // met.
        int preAttrId = (baseId - 1) * 100 + attrId % 100;
        if (nextBaseInfo == null)
        {
            hasPreEffect = true;
        }
        else
        {
            // This goes through the global manager instance rather than this object.
            hasPreEffect = GameManager.gameManager.EquipFusionManager.IsActivited(preAttrId, baseId - 1);
        }
        // An attribute that is already active returns false. Otherwise all three conditions must
        // hold: enough items, the prerequisite and the job level.
        if (IsActivited(attrId, baseId))
        {
            //当前左侧属性已激活
            ownItem = false;
        }
        else //判断当前左侧属性是否可以被激活
        {
            ownItem = isCanActiveItem && hasPreEffect && GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.ChangeJobLevel >= baseInfo.Unlock;
        }
        return ownItem;
    }

    public bool IsActivited(int attrId, int baseId)
    {
        List<SMDEquipFusionData> vList = GameManager.gameManager.PlayerDataPool.EquipFusionData;
        for (int i = 0; i < vList.Count; i++)
        {
            // Matches a record by base id and then looks for attrId in its list. If no record
            // matches, the attribute counts as not active.
            if (vList[i].FustionBaseId == baseId && vList[i].EquipFusionIdList.Contains(attrId))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks only the given record's list, without comparing its base id.
    /// </summary>
    public bool OtherPlayerIsActivited(int attrId, SMDEquipFusionData data)
    {
        if (data.EquipFusionIdList.Contains(attrId))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the list size of the last record with this base id, or 0 if none matches.
    /// </summary>
    public int GetSuitCount(int baseId)
    {
        int n = 0;
        List<SMDEquipFusionData> vList = GameManager.gameManager.PlayerDataPool.EquipFusionData;
        for (int i = 0; i < vList.Count; i++)
        {
            if (vList[i].FustionBaseId == baseId)
            {
                n = vList[i].EquipFusionIdList.Count;
            }
        }
        return n;
    }

    public int GetOtherPlayerSuitCount(int baseId, List<SMDEquipFusionData> vList)
    {
        int n = 0;
        for (int i = 0; i < vList.Count; i++)
        {
            if (vList[i].FustionBaseId == baseId)
            {
                n = vList[i].EquipFusionIdList.Count;
            }
        }
        return n;
    }

    public List<CItem> GetOnEquipList(bool NeedSort = true)
    {
        if (vEquipList == null)
        {
            vEquipList = new List<CItem>();
        }
        vEquipList.Clear();
        List<CItem> vCurrList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        if (vCurrList == null || vCurrList.Count == 0)
        {
            return vEquipList;
        }
        else
        {
            for (int i = 0; i < vCurrList.Count; i++)
            {
                // Items whose equip table Component is 10 are left out of the list.
                if (vCurrList[i].GetEquipAttrTab.Component != 10)
                {
                    vEquipList.Add(vCurrList[i]);
                }
            }
        }

        if (vEquipList != null && vEquipList.Count != 0)
        {
            if ((NeedSort && vEquipList != null && vEquipList.Count != 0))
            {
                vEquipList.Sort((x, y) =>
                {
                    return Compare(x, y);
                });
            }
        }
        return vEquipList;
    }

    /// <summary>
    /// Returns the difference of the two ranks, so the lower rank sorts first. For example,
    /// component 3 (rank 1) comes before component 1 (rank 2). Each component must lie within 0 to
    /// 11, the range of the array.
    /// </summary>
    public int Compare(CItem x, CItem y)
    {
        if (rank == null)
        {
            rank = new int[] { 0, 2, 7, 1, 6, 4, 3, 5, 8, 9, 10, 11 };
        }
        int xComponet = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(x.ItemGuid);
        int yComponet = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(y.ItemGuid);
        return rank[xComponet] - rank[yComponet];
    }
}
