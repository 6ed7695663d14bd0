/*
 * Holds the player's state for two reward tracks, each replaced as a whole from its server
 * message. Each track has a daily flag, an index into the configs' item lists and a per-day status
 * list. Everything else is derived from these lists on each call. A track counts as unlocked once
 * any status is positive, and the day, claim and red-point queries all read from the lists. UI
 * components reach this object through the player data pool.
 */
using System.Collections.Generic;
using Shark;

public class ShenWangZhanLingData
{
    private bool m_WuShuangDaily;
    private bool m_ShenWangDaily;
    /// <summary>
    /// Status per day at position Days - 1 of a config. Values above 0 mean unlocked, and 1 is what
    /// the red point check and the item cells treat as claimable.
    /// </summary>
    private List<int> m_WuShuangStateList;
    private List<int> m_ShenWangStateList;
    /// <summary>
    /// Which entry of each config's item lists the UI shows for this track.
    /// </summary>
    private int m_WuShuangIndex;
    private int m_ShenWangIndex;
    /// <summary>
    /// Until this is set, the red point shows whenever the function is open, whatever the track
    /// state.
    /// </summary>
    public bool IsOpenUI;

    public List<int> WuShuangStateList => this.m_WuShuangStateList;

    public List<int> ShenWangStateList => this.m_ShenWangStateList;

    public int WuShuangIndex => this.m_WuShuangIndex;

    public int ShenWangIndex => this.m_ShenWangIndex;

    public ShenWangZhanLingData()
    {
        this.IsOpenUI = false;
        this.m_WuShuangIndex = 0;
        this.m_ShenWangIndex = 0;
        this.m_WuShuangStateList = new List<int>();
        this.m_ShenWangStateList = new List<int>();
    }

    /// <summary>
    /// Replaces this track's state; a null message leaves the old state in place.
    /// </summary>
    public void UpdateWuShuangZhanLingData(Shark.GC_WuShuangLibao_Ret vMsg)
    {
        if (vMsg == null)
        {
            return;
        }
        this.m_WuShuangDaily  = vMsg.isTakeAdd;
        this.m_WuShuangIndex  = vMsg.indexData;
        // Clearing before AddRange makes the list match the message instead of growing across
        // updates.
        this.m_WuShuangStateList.Clear();
        this.m_WuShuangStateList.AddRange(vMsg.rewardStatus);
    }

    public void UpdateShenWangZhanLingData(Shark.GC_ShenWangLibao_Ret vMsg)
    {
        if (vMsg == null)
        {
            return;
        }
        this.m_ShenWangDaily  = vMsg.isTakeAdd;
        this.m_ShenWangIndex  = vMsg.indexData;
        this.m_ShenWangStateList.Clear();
        this.m_ShenWangStateList.AddRange(vMsg.rewardStatus);
    }
    /// <summary> 获取无双战令当前天数 </summary>
    public int GetWuShuangCurDays()
    {
        // A locked track reports 1. Otherwise the result is the position of the first status at or
        // below 0, or Count when all are positive: [2,1,0] gives 2 and [2,2] also gives 2.
        if (!IsUnLockWuShuangZhanLing())
        {
            return 1;
        }
        for (int i = 0; i < m_WuShuangStateList.Count; i++)
        {
            if (m_WuShuangStateList[i] <= 0)
            {
                return i;
            }
        }
        return m_WuShuangStateList.Count;
    }
    /// <summary> 获取神王战令当前天数 </summary>
    public int GetShenWangCurDays()
    {
        // Same rule as GetWuShuangCurDays, applied to the other list.
        if (!IsUnLockShenWangZhanLing())
        {
            return 1;
        }
        for (int i = 0; i < m_ShenWangStateList.Count; i++)
        {
            if (m_ShenWangStateList[i] <= 0)
            {
                return i;
            }
        }
        return m_ShenWangStateList.Count;
    }

    /// <summary>
    /// Unlocked once any status is above 0; a null or empty list counts as locked.
    /// </summary>
    public bool IsUnLockWuShuangZhanLing()
    {
        if (m_WuShuangStateList != null && m_WuShuangStateList.Count > 0)
        {
            for (int i = 0; i < m_WuShuangStateList.Count; i++)
            {
                if (m_WuShuangStateList[i] > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool IsUnLockShenWangZhanLing()
    {
        if(m_ShenWangStateList != null && m_ShenWangStateList.Count > 0)
        {
            for(int i = 0; i < m_ShenWangStateList.Count; i++)
            {
                if(m_ShenWangStateList[i] > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 2 when the daily flag is set, else 1 if unlocked, else 0; the item row treats 1 as claimable
    /// and 2 as taken.
    /// </summary>
    public int GetWuShuangDailyState()
    {
        if (m_WuShuangDaily)
        {
            return 2;
        }
        return IsUnLockWuShuangZhanLing() ? 1 : 0;
    }

    public int GetShenWangDailyState()
    {
        if (m_ShenWangDaily)
        {
            return 2;
        }
        return IsUnLockShenWangZhanLing() ? 1 : 0;
    }

    /// <summary>
    /// Picks the list by the thousands part of the id (1001 reads the first list, 2005 the second)
    /// and reads position Days - 1. A missing config, any other prefix or a short list gives 0.
    /// </summary>
    public int GetAwardStateByConfigId(int configId)
    {
        var zhanlingConfig = FB_ZhanLingLibaoProvider.Instance.GetDataById(configId);
        if(zhanlingConfig != null)
        {
            var index = zhanlingConfig.Days - 1;
            if(configId/1000 == 1)
            {
                if(m_WuShuangStateList.Count > index)
                {
                    return m_WuShuangStateList[index];
                }
            }
            else if(configId / 1000 == 2)
            {
                if(m_ShenWangStateList.Count > index)
                {
                    return m_ShenWangStateList[index];
                }
            }
        }
        return 0;
    }

    public bool IsShowZhanLingMenu()
    {
        // 解锁功能id = 162
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 162))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Hidden until function bit 162 is set, shown before IsOpenUI is set, and after that shown
    /// only if either track has something to claim.
    /// </summary>
    public bool CanShowZhanLingRedPoint()
    {
        // 解锁功能id = 162
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 162))
        {
            return false;
        }
        if (!IsOpenUI)
        {
            return true;
        }
        return CanShowWuShuangRedPoint() || CanShowShenWangRedPoint();
    }

    /// <summary>
    /// An unlocked track needs attention while its daily flag is false, or when any day's status
    /// equals 1.
    /// </summary>
    private bool CanShowWuShuangRedPoint()
    {
        if (!IsUnLockWuShuangZhanLing())
        {
            return false;
        }
        if (!m_WuShuangDaily)
        {
            return true;
        }
        for (int i = 0; i < m_WuShuangStateList.Count; i++)
        {
            if (m_WuShuangStateList[i] == 1)
            {
                return true;
            }
        }
        return false;
    }

    private bool CanShowShenWangRedPoint()
    {
        if (!IsUnLockShenWangZhanLing())
        {
            return false;
        }
        if (!m_ShenWangDaily)
        {
            return true;
        }
        for (int i = 0; i < m_ShenWangStateList.Count; i++)
        {
            if (m_ShenWangStateList[i] == 1)
            {
                return true;
            }
        }
        return false;

    }
}
