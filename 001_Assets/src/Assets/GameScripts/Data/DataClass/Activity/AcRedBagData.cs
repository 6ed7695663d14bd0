/*
 * Client-side state for a timed gold red packet activity. It picks today's row from the
 * FB_TianCiHongFuBase table, keeps the server's list of issued packets, and works out which
 * scheduled slot comes next. When a slot's start time is reached it asks the server to add a
 * packet through CG_AddRedPackageHandler. CheckStartSendRedBagState finds the time left to the
 * next slot and arms two countdowns, one for sending and one for closing the show panel a few
 * seconds earlier. CheckDurOneMinuteDo counts them down by one per call. The Sync methods take
 * server updates and trigger a fresh search for the next slot.
 */
using System;
using System.Collections.Generic;
using hotfix.FB;
using Shark;

public class AcRedBagData
{
    /// <summary>
    /// Every table row whose ActType matches AcRedBagType; InitCurTabInfo rebuilds it, and
    /// m_curTabTianCiHongFuBase is the row for the current activity day, or null outside the
    /// window.
    /// </summary>
    private List<FB_TianCiHongFuBase> m_TabTianCiHongFuBase;
    private FB_TianCiHongFuBase m_curTabTianCiHongFuBase;
    /// <summary>
    /// Stays -1 until SetAcRedBagType runs; with -1 no table row matches and no packet is ever
    /// scheduled.
    /// </summary>
    private int AcRedBagType = -1;
    // 红包的物品Id和数量
    public int AwItemId { get; private set; }
    public int AwItemNum { get; private set; }
    // 记录下一次发红包的时间
    public int NextStartTime { get; private set; }
    public SMDTianCiHongFuData CurAcRedbagData { get; set; }
    /// <summary>
    /// How many seconds before a send the show panel is closed.
    /// </summary>
    private float m_LastSecCloseTipTime = 3;
    public List<SMDTianCiHongFuData> AcRedbagDataList { get; private set; }

    /// <summary>
    /// Both countdowns are set in seconds by CheckStartSendRedBagState and decremented by
    /// CheckDurOneMinuteDo; -1 means idle.
    /// </summary>
    private float m_LastSecSendTime;
    private float m_LastSecCloseTip;
    /// <summary>
    /// Set by SetNextStartTime so that when no slot is found it is not searched again on every
    /// check; cleared by SyncAddAcRedBagDataItem and ResetNextTime.
    /// </summary>
    private bool m_IsSetNextTime;
    private bool IsSeeRedBagPanel;
    private bool IsSeeRedBagNext;
    /// <summary>
    /// While true, the next CheckStartSendRedBagState re-reads the table and may request a slot
    /// that is already in progress.
    /// </summary>
    private bool m_IsFirstLoginReq;
    /// <summary>
    /// Position in the table's show-time list of the slot being waited for, or -1.
    /// </summary>
    private int m_NextTimeIndex;
    public AcRedBagData()
    {
        CleanUp();
    }
    public FB_TianCiHongFuBase GetFB_TianCiHongFuBase()
    {
        return m_curTabTianCiHongFuBase;
    }

    public bool IsRedCanShowMain()
    {
        // True when the panel has not been seen, or when a next slot exists that has not been seen
        // since SyncAddAcRedBagDataItem cleared IsSeeRedBagNext.
        bool tResult = NextStartTime != -1 && !IsSeeRedBagNext;
        return !IsSeeRedBagPanel || tResult;
    }

    public bool IsNoOpenRedBag()
    {
        if (AcRedbagDataList != null)
        {
            for (int i = 0; i < AcRedbagDataList.Count; i++)
            {
                SMDTianCiHongFuData tSMDTianCiHongFuData = AcRedbagDataList[i];
                // Status 0 counts as unopened; SyncAcRedBagDataState sets an entry to 1.
                if (tSMDTianCiHongFuData != null && tSMDTianCiHongFuData.RedPackageStatu == 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void CheckStartSendRedBagState()
    {
        // 首次上线拉取的数据
        CheckFirstLogin();
        // A -1 time with the flag already set means the search already found nothing, so it is not
        // repeated.
        if (NextStartTime == -1 && !m_IsSetNextTime)
        {
            // 未获取下一次发送红包时间
            SetNextStartTime();
        }
        if (m_NextTimeIndex == -1)
        {
            return; // 没有下一次发送时间
        }
        // 获取服务器的时间
        DateTime vNowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // 获取发送下一个红包的剩余时间
        float tLeftSecond = NextStartTime / 100 * 3600 + (NextStartTime % 100) * 60 - (vNowTime.Hour * 3600 + vNowTime.Minute * 60 + vNowTime.Second);
        // Inside the last minute the send countdown is re-armed with the exact remainder, so it
        // stays in step with server time.
        if (tLeftSecond > 0 && tLeftSecond < 60)
        {
            m_LastSecSendTime = tLeftSecond;
        }
        else if (tLeftSecond == 0)
        {
            // At exactly zero the slot is checked again; if it is not valid, the next slot is
            // searched for.
            if(IsCanAdd(m_NextTimeIndex))
            {
                CG_AddRedPackageHandler.Execute(m_NextTimeIndex);
                UIManager.CloseUI(UIInfo.GoldRedPackShowPanel);
                m_LastSecSendTime = -1;
                m_NextTimeIndex = -1;
            }
            else
            {
                SetNextStartTime();
            }
            
        }

        // Same scheme as the send countdown, shifted earlier. With 30 seconds left and an offset
        // of 3, the close countdown is 27.
        if (tLeftSecond - m_LastSecCloseTipTime > 0 && tLeftSecond - m_LastSecCloseTipTime < 60)
        {
            m_LastSecCloseTip = tLeftSecond - m_LastSecCloseTipTime;
            
        }
        else if (tLeftSecond - m_LastSecCloseTipTime == 0)
        {
            UIManager.CloseUI(UIInfo.GoldRedPackShowPanel);
            return;
        }
    }

    public void CheckDurOneMinuteDo()
    {
        // Fires when a countdown reaches 0. The decrement that follows takes it to -1, which stops
        // it until it is armed again.
        if (m_curTabTianCiHongFuBase != null && m_LastSecSendTime != -1)
        {
            if (0 == m_LastSecSendTime && m_NextTimeIndex != -1)
            {
                if (IsCanAdd(m_NextTimeIndex))
                {
                    CG_AddRedPackageHandler.Execute(m_NextTimeIndex);
                    m_NextTimeIndex = -1;
                }
                else
                {
                    SetNextStartTime();
                }
            }
            m_LastSecSendTime--;
        }
        if (m_curTabTianCiHongFuBase != null && m_LastSecCloseTip != -1)
        {
            if (m_LastSecCloseTip == 0)
            {
                UIManager.CloseUI(UIInfo.GoldRedPackShowPanel);
            }
            m_LastSecCloseTip--;
        }

    }

    public void SetAcRedBagType(int acType)
    {
        AcRedBagType = acType;
    }

    public void SetSeePanel(bool isSee)
    {
        
        IsSeeRedBagPanel = isSee;
        IsSeeRedBagNext = isSee;
    }

    internal void SyncAcRedBagDataList(List<SMDTianCiHongFuData> mData)
    {
        // If the function bit is not open the list is ignored, and no schedule is built from it.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenEnum.enumGOLD_RED))
        {
            // 用客户端的功能自由控制
            return;
        }
        // The server's list replaces the local one; ResetNextTime then re-arms the first-login
        // check and recomputes the next slot.
        AcRedbagDataList = mData;
        // 数据刷新，重新播报信息
        ResetNextTime();

    }

    internal void SyncAddAcRedBagDataItem(SMDTianCiHongFuData mItemData)
    {
        CurAcRedbagData = mItemData;
        if (AcRedbagDataList != null)
        {
            AcRedbagDataList.Add(mItemData);
        }
        // Clearing the guard lets SetNextStartTime search again now that the issued count has
        // changed, which skips the slot just added.
        m_IsSetNextTime = false;
        IsSeeRedBagNext = false;
        SetNextStartTime();
    }

    internal void SyncAcRedBagDataState(int mIndex)
    {
        if (CurAcRedbagData != null)
        {
            // CurAcRedbagData gets the index before the list search; if it is also in the list,
            // that entry matches and is marked too.
            CurAcRedbagData.GetRedPackageIndex = mIndex;
            CurAcRedbagData.RedPackageStatu = 1;
        }
        if (AcRedbagDataList != null)
        {
            for (int i = 0; i < AcRedbagDataList.Count; i++)
            {
                SMDTianCiHongFuData tSMDTianCiHongFuData = AcRedbagDataList[i];
                // Only the first entry with that index is marked.
                if (tSMDTianCiHongFuData != null && tSMDTianCiHongFuData.GetRedPackageIndex == mIndex)
                {
                    AcRedbagDataList[i].RedPackageStatu = 1;
                    return;
                }
            }
        }
    }

    internal void SyncAcRedBagItemIdAndNum(int itemId, int itemNum)
    {
        AwItemId = itemId;
        AwItemNum = itemNum;
    }

    private void CleanUp()
    {
        AcRedBagType = -1;
        NextStartTime = -1;
        AwItemId = -1;
        AwItemNum = -1;
        m_LastSecCloseTipTime = 3;
        m_LastSecCloseTip = -1;
        m_IsSetNextTime = false;
        IsSeeRedBagPanel = false;
        IsSeeRedBagNext = false;
        m_LastSecSendTime = -1;
        m_curTabTianCiHongFuBase = null;
        // The lists are cleared in place rather than replaced, so existing references to them stay
        // valid.
        if (m_TabTianCiHongFuBase == null)
        {
            m_TabTianCiHongFuBase = new List<FB_TianCiHongFuBase>();
        }
        else
        {
            m_TabTianCiHongFuBase.Clear();
        }
        if (AcRedbagDataList == null)
        {
            AcRedbagDataList = new List<SMDTianCiHongFuData>();
        }
        else
        {
            AcRedbagDataList.Clear();
        }
        // 金币红包start
        m_IsFirstLoginReq = true;
        m_NextTimeIndex = -1;
        // 金币红包end
    }

    /// <summary>
    /// 获取活动个数数据和表里获取相应数据
    /// </summary>
    private void InitCurTabInfo()
    {
        m_TabTianCiHongFuBase.Clear();
        m_curTabTianCiHongFuBase = null;
        // 获取服务器的时间
        ServerConfig vConfig = GameManager.gameManager.ServerCfg;
        DateTime vNowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);

        int mDayDiff = -1;
        if (vNowTime >= vConfig.AcRedBagStart && vNowTime < vConfig.AcRedBagEnd)
        {
            // Whole days since the activity start: 0 on the first day. It stays -1 outside
            // [AcRedBagStart, AcRedBagEnd).
            mDayDiff = (vNowTime - vConfig.AcRedBagStart).Days;
        }
        
        if(mDayDiff < 0)
        {
            LogModule.WarningLog("mDayDiff < 0, vNowTime  " + vNowTime + " vConfig.AcRedBagStart  " + vConfig.AcRedBagStart + "  vConfig.AcRedBagEnd  " + vConfig.AcRedBagEnd + " mDayDiff  " + mDayDiff + "  AcRedBagType  " + AcRedBagType);
            return;
        }
        foreach (var item in FB_TianCiHongFuBaseProvider.Instance.GetData())
        {
            if (item.Value.ActType == AcRedBagType)
            {
                m_TabTianCiHongFuBase.Add(item.Value);
                // Row IDs follow type * 10 + day number. For example, type 3 on its second day
                // (mDayDiff 1) selects ID 32.
                if(AcRedBagType * 10 + mDayDiff + 1 == item.Value.ID)
                {
                    m_curTabTianCiHongFuBase = item.Value;
                }
            }
        }
        if(m_curTabTianCiHongFuBase == null)
        {
            LogModule.WarningLog("No found tabinfo In TabTianCiHongFuBase。 vNowTime.Month  " + vNowTime.Month + "  vNowTime.Day " + vNowTime.Day
                 + "  vNowTime.Hour " + vNowTime.Hour + "  vNowTime.Minute " + vNowTime.Minute + " sTart_____  Start.Month " + vConfig.AcRedBagStart.Month
                 + "  Start.Day " + vConfig.AcRedBagStart.Day + "  End.Month " + vConfig.AcRedBagEnd.Month + "  End.Day " + vConfig.AcRedBagEnd.Day);
        }
    }

    /// <summary>
    /// 个数限制和世界时间
    /// </summary>
    /// <returns></returns>
    private bool IsInNumAndInWorld()
    {
        if (m_curTabTianCiHongFuBase == null)
        {
            InitCurTabInfo();
        }
        // Loads the table row on first use; false when there is no row for today or the issued
        // count has reached MaxNum.
        return (AcRedbagDataList != null && m_curTabTianCiHongFuBase != null && AcRedbagDataList.Count < m_curTabTianCiHongFuBase.MaxNum);
    }

    private bool IsReqRedBagReLogin(int mIndex)
    {
        if (AcRedbagDataList == null || AcRedbagDataList.Count == 0)
        {
            return false;
        }
        for (int i = 0; i < AcRedbagDataList.Count; i++)
        {
            // A packet already carrying this slot index means that slot has been issued.
            if (AcRedbagDataList[i].GetRedPackageIndex == mIndex)
            {
                return true;
            }
        }
        return false;
    }

    private void CheckFirstLogin()
    {
        if (m_IsFirstLoginReq)
        {
            InitCurTabInfo();
            // Runs once per arming of the flag; it requests a packet only when the current time
            // falls inside an open slot not yet issued.
            int tIndex = SetFirstLoginTime();
            if (tIndex != -1)
            {
                CG_AddRedPackageHandler.Execute(tIndex);
                tIndex = -1;
            }
            m_IsFirstLoginReq = false;
        }
    }
    /// <summary>
    /// 设置是否是第一次重启
    /// </summary>
    private int SetFirstLoginTime()
    {
        if (!IsInNumAndInWorld())
        {
            return -1;
        }
        // 获取服务器的时间
        ServerConfig vConfig = GameManager.gameManager.ServerCfg;
        DateTime vNowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        if (vNowTime >= vConfig.AcRedBagStart && vNowTime < vConfig.AcRedBagEnd && m_curTabTianCiHongFuBase != null)
        {
            // 只在活动时间中发送红包
            // 获取发送下一个红包的时间
            List<int> mTimeList = FBTools.GetListInt(m_curTabTianCiHongFuBase.GetShowTimeList,
                m_curTabTianCiHongFuBase.ShowTimeListLength);
            // Current time in the same HHMM form as the table's show times.
            int vNow = vNowTime.Hour * 100 + vNowTime.Minute;
            for (int i = 0; i < mTimeList.Count; i++)
            {
                // The duration is added straight to the HHMM start; for example, 1200 + 30 gives
                // an end of 1230.
                int vNowOff = mTimeList[i] + m_curTabTianCiHongFuBase.GetContinueTimeList(i);
                int vNextOff = (i + 1 < mTimeList.Count) ? mTimeList[i + 1] : -1;
                // The slot must have started and not ended. Its window is also cut off at the next
                // slot's start, and a slot already in the list is skipped.
                if (vNow >= mTimeList[i] && vNow < vNowOff && (vNextOff == -1 || (vNextOff != -1 && vNow < vNextOff))
                    && !IsReqRedBagReLogin(i))
                {
                    return i;
                }
            }
        }
        return -1;


    }
    private bool IsCanAdd(int mTime)
    {
        if (mTime == -1)
        {
            return false;
        }
        if (!IsInNumAndInWorld())
        {
            return false;
        }
        // 获取服务器的时间
        ServerConfig vConfig = GameManager.gameManager.ServerCfg;
        DateTime vNowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        if (vNowTime >= vConfig.AcRedBagStart && vNowTime < vConfig.AcRedBagEnd && m_curTabTianCiHongFuBase != null)
        {
            // 只在活动时间中发送红包
            // 获取发送下一个红包的时间
            List<int> mTimeList = FBTools.GetListInt(m_curTabTianCiHongFuBase.GetShowTimeList,
                m_curTabTianCiHongFuBase.ShowTimeListLength);
            int vNow = vNowTime.Hour * 100 + vNowTime.Minute;
            // The same window test as SetFirstLoginTime, applied to a single slot index.
            int vNowOff = mTimeList[mTime] + m_curTabTianCiHongFuBase.GetContinueTimeList(mTime);
            int vNextOff = (mTime + 1 < mTimeList.Count) ? mTimeList[mTime + 1] : -1;
            if (vNow >= mTimeList[mTime] && vNow < vNowOff && (vNextOff == -1 || (vNextOff != -1 && vNow < vNextOff))
                && !IsReqRedBagReLogin(mTime))
            {
                return true;
            }
        }
        return false;

    }
    private void SetNextStartTime()
    {
        // 杜绝不跟服务器通信，一直发送这条函数
        m_IsSetNextTime = true;

        // Reset first, so every early return leaves no slot pending.
        NextStartTime = -1;
        m_NextTimeIndex = -1;
        m_LastSecSendTime = -1;
        if (!IsInNumAndInWorld())
        {
            return;
        }
        // 获取服务器的时间
        ServerConfig vConfig = GameManager.gameManager.ServerCfg;
        DateTime vNowTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        if (vNowTime >= vConfig.AcRedBagStart && vNowTime < vConfig.AcRedBagEnd && m_curTabTianCiHongFuBase != null)
        {
            // 只在活动时间中发送红包
            // 获取发送下一个红包的时间
            List<int> mTimeList = FBTools.GetListInt(m_curTabTianCiHongFuBase.GetShowTimeList,
                m_curTabTianCiHongFuBase.ShowTimeListLength);
            for (int i = 0; i < mTimeList.Count; i++)
            {
                // Picks the first slot that is not yet issued and whose end is still after now.
                // Because of that, NextStartTime may already be in the past.
                if (vNowTime.Hour * 100 + vNowTime.Minute < mTimeList[i] + m_curTabTianCiHongFuBase.GetContinueTimeList(i)
                    && !IsReqRedBagReLogin(i))
                {
                    NextStartTime = mTimeList[i];
                    m_NextTimeIndex = i;
                    break;
                }

            }
        }
    }

    private void ResetNextTime()
    {
        // Re-arms the first-login check so that a slot open at sync time can still be requested.
        m_IsFirstLoginReq = true;
        m_IsSetNextTime = false;
        SetNextStartTime();
    }
}
