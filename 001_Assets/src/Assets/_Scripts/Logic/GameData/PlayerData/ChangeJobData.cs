/*
 * Holds the unlock state of the sixth job-change items and decides whether the related red-dot
 * hint should show. InitChangeJob6ItemList fills the list wholesale and SetChangeJob6ItemInfo
 * patches it one item at a time. The red-dot checks combine that list with the player's level, two
 * client config thresholds, the item table and backpack counts, all read through the shared
 * GameManager player data pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;

// 6转数据
public class ChangeJobData
{
    public List<SMDChangeJobSixItemData> ChangeJob6ItemList
    {
        get
        {
            if (m_ChangeJob6ItemList == null)
            {
                m_ChangeJob6ItemList = new List<SMDChangeJobSixItemData>();
            }
            return m_ChangeJob6ItemList;
        }
    }
	
    private List<SMDChangeJobSixItemData> m_ChangeJob6ItemList;

    public ChangeJobData()
    {
        m_ChangeJob6ItemList = new List<SMDChangeJobSixItemData>();
    }

    /// <summary>
    /// Clears and refills the same list instance, so references taken from ChangeJob6ItemList stay
    /// valid. A null message or a null item list leaves the current contents in place.
    /// </summary>
    public void InitChangeJob6ItemList(SMDChangeJobSixUserData vData)
    {
        if (vData == null) return;

        if (vData.ChangeJobItemList == null) return;

        m_ChangeJob6ItemList.Clear();

        m_ChangeJob6ItemList.AddRange(vData.ChangeJobItemList);
    }

    public void SetChangeJob6ItemInfo(GC_ChangeJobSixUnlockItem_Ret vMsg)
    {
        if (vMsg == null) return;

        // Only message type 1 is applied. The existing entry with the same ItemId is removed and
        // the new one appended, so an unknown ItemId simply adds an entry, and list order is not
        // kept.
        if (vMsg.Type == 1)
        {
            if (vMsg.ChangeJobSixItem == null) return;
            // 更新
            for (int i = 0; i < m_ChangeJob6ItemList.Count; i++)
            {
                if (m_ChangeJob6ItemList[i].ItemId == vMsg.ChangeJobSixItem.ItemId)
                {
                    m_ChangeJob6ItemList.RemoveAt(i);
                    break;
                }
            }
            m_ChangeJob6ItemList.Add(vMsg.ChangeJobSixItem);
        }
    }

    // 根据解锁id获取对应数据
    public SMDChangeJobSixItemData GetChangeJob6ItemById(int itemId)
    {
        for (int i = 0; i < m_ChangeJob6ItemList.Count; i++)
        {
            if (m_ChangeJob6ItemList[i].ItemId == itemId)
            {
                return m_ChangeJob6ItemList[i];
            }
        }
        return null;
    }

    public bool IsUnLockChangeJob6ById(int itemId)
    {
        SMDChangeJobSixItemData itemdata = GetChangeJob6ItemById(itemId);
        if (itemdata == null) return false;

        return itemdata.IsUnlock;
    }

    // 判断是否显示6转红点
    public bool Is6ChangeJobRedPoint()
    {
        int xChangeLv = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobLevel;
        int xChangeStg = GameManager.gameManager.PlayerDataPool.ProcessingChangeJobStage;
        // No hint once the processing job-change level is above 6 or the stage holds int.MaxValue.
        if (xChangeLv > 6 || xChangeStg == int.MaxValue)
        {
            return false;
        }

        // 1-10的item红点
        for (int i = 1; i <= 10; i++)
        {
            if (Is6ItemRedPointById(i))
            {
                return true;
            }
        }

        // 特殊显示条件  满足了,但表现上仍未显示红点（人物升级返回调用）
        if (IdCanChangeJob6())
        {
            return true;
        }

        return false;
    }

    public bool IdCanChangeJob6()
    {
        // If config 17001 is missing the limit stays -1, so any level passes and only the ten
        // unlock flags decide.
        int unLock6LevelLimit = -1;
        FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById(17001);
        if (config != null)
        {
            unLock6LevelLimit = config.Param;
        }

        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < unLock6LevelLimit)
        {
            return false;
        }

        for (int i = 1; i <= 10; i++)
        {
            if (!IsUnLockChangeJob6ById(i))
            {
                return false;
            }
        }

        return true;
    }

    //判断某个解锁id的解锁条件是否达成
    public bool Is6ItemRedPointById(int itemId)
    {
        int unLock6LevelLimit = -1;
        FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById(17000);
        if (config != null)
        {
            unLock6LevelLimit = config.Param;
        }

        // 6转开启等级判断
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < unLock6LevelLimit)
        {
            return false;
        }

        if (IsUnLockChangeJob6ById(itemId))
        {
            return false;
        }

        FB_ChangeJob6ItemBase unLockCondition = FB_ChangeJob6ItemBaseProvider.Instance.GetDataById(itemId);
        if (unLockCondition == null)
        {
            return false;
        }

        // Reached only for an item that is not yet unlocked and has a table row. The player then
        // needs at least ItemCount of the required item, e.g. 5 held against 5 required gives
        // true.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(unLockCondition.ItemId) >= unLockCondition.ItemCount)
        {
            return true;
        }

        return false;
    }
    
}
