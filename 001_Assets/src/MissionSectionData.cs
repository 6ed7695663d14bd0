/*
 * Tracks chapter progress for the mission sections and which chapter rewards were claimed.
 * Progress is one int encoding chapter*1000 + percent, and claims are a bitmap in which bit i
 * marks chapter i+1. Getters decode the int, find the first unclaimed chapter, and decide whether
 * a reward can be claimed. UpdateMissionProc applies server updates to the PlayerDataPool instance
 * and fires events.
 */
using System;
using Shark;

public class MissionSectionData
{
    private int m_missionSectionProc;


    /// <summary>
    /// A set bit i means chapter i+1's reward was claimed; it is read through
    /// BitOperator.GetBitFlag.
    /// </summary>
    private byte[] m_missionSectionReward;
    public byte[] MissionSectionReward
    {
        get
        {
            return m_missionSectionReward;
        }
        set
        {
            m_missionSectionReward = value;
        }
    }

    public int MissionSectionProc
    {
        get
        {
            return m_missionSectionProc;
        }
        set
        {
            m_missionSectionProc = value;
        }
    }

    public void ClearData()
    {
        // 10 bytes give 80 chapter bits, and progress 1000 decodes to chapter 1 at 0 percent.
        m_missionSectionReward = new byte[10];
        m_missionSectionProc = 1000;
    }

    /// <summary>
    /// 找到三界历练的第一个可领奖章节ID
    /// 当所有章节都完成 领完奖励后 如果总进度是100%  返回-1
    /// </summary>
    public int MissionSectionIdOfUnGetReward
    {
        get
        {
            // Example: proc 3040 with bits 0 and 1 set gives vMaxIdx 3; bit 2 is unset, so the
            // result is 3. If all three bits are set, percent 40 gives -1, while percent 100 gives
            // 3.
            int vMaxIdx;
            int vCurId = MissionSectionId;
            if (IsAllSectionComplete)//当所有章节都完成 领完奖励后 如果总进度是100% 返回-1
                vMaxIdx = FB_MissionSectionRewardProvider.Instance.ListData.Count;
            else
                vMaxIdx = vCurId;
            for (int i = 0; i < vMaxIdx; i++)
            {
                if (!BitOperator.GetBitFlag(m_missionSectionReward, i))
                {
                    return i + 1;
                }
            }
            if (MissionSectionPercent == 100)
                return vCurId;
            else return -1;
        }
    }

    /// <summary>
    /// 是否可领取章节奖励。
    /// 当所有章节完成是，判断所有章节是否还有未领取。
    /// 当领取的现有章节奖励时，判断下一个章节的奖励，如果有下一个章节的奖励就可以领取 如果没有 但是进度达到了100%也可以领取。
    /// </summary>
    /// <returns></returns>
    public bool IsCanGetSectionReward()
    {
        // Once all chapters are complete, any unclaimed id within the table's row count is
        // claimable. Otherwise && binds tighter than ||: the reward is claimable when an unclaimed
        // chapter below the current one exists, or when the current percent is 100.
        int vIdOfUnGetReward = MissionSectionIdOfUnGetReward;
        if (IsAllSectionComplete)//当所有章节都完成是，判断所有章节是否还有未领取。
        {
            var vSectionRewardList = FB_MissionSectionRewardProvider.Instance.ListData;
            if (vIdOfUnGetReward > 0 && vIdOfUnGetReward <= vSectionRewardList.Count) 
                return true;
            else return false;
        }
        return vIdOfUnGetReward > 0 && vIdOfUnGetReward < MissionSectionId // 当领取的现有章节奖励时，判断下一个章节的奖励，如果有下一个章节的奖励就可以领取。
            || MissionSectionPercent == 100; // 没有下一个章节配置表，但是进度达到了100%也可以领取。
    }

    /// <summary>
    /// 范围[0,5]
    /// 例如：
    /// 0：序章
    /// 1：第一章
    /// 2：第二章
    /// 3：第三章
    /// 4：第四章
    /// 5：第五章
    /// </summary>
    public int MissionSectionId
    {
        get
        {
            // Example: 2075 decodes to chapter 2 at 75 percent.
            return m_missionSectionProc / 1000;
        }
    }

    public int MissionSectionPercent
    {
        get
        {
            return m_missionSectionProc % 1000;
        }
    }

    /// <summary>
    /// 是否完成所有章节
    /// </summary>
    public bool IsAllSectionComplete
    {
        get
        {
            // Complete means the reward table has no row for the current chapter id.
            return FB_MissionSectionRewardProvider.Instance.GetDataById(MissionSectionId) == null;
        }
    }

    public void UpdateMissionProc(bool bIsInit, bool bIsMissionCompelete, int nMissionSectionProc)
    {
        // Writes go to the PlayerDataPool instance.
        MissionSectionData vMissionSectionData = GameManager.gameManager.PlayerDataPool.MissionSectionData;
        if (bIsInit)
        {
            // On init the value only moves forward; a lower value is logged and ignored.
            if (nMissionSectionProc >= vMissionSectionData.MissionSectionProc)
            {
                vMissionSectionData.MissionSectionProc = nMissionSectionProc;
            }
            else
            {
                LogModule.ErrorLog("章節進度錯誤:"+nMissionSectionProc);
            }
        }
        else
        {
            int vOldPercent = vMissionSectionData.MissionSectionPercent;
            int vOldSectionId = vMissionSectionData.MissionSectionId;
            int vNewSectionPercent = nMissionSectionProc % 1000;
            int vNewSectionId = nMissionSectionProc / 1000;
            // Three early cases. Advancing past the table stores the value and fires a refresh. At
            // 100 percent with no chapter advance, it refreshes without storing. Below 100
            // percent, only same-chapter, non-decreasing updates continue; old 100 percent with an
            // advance inside the table falls through.
            if (vNewSectionId > vOldSectionId && FB_MissionSectionRewardProvider.Instance.GetDataById(vNewSectionId) == null) // 检查是否当前章节+1，并且章节表中不存在，是否完成新的5章以后。
            {
                vMissionSectionData.MissionSectionProc = nMissionSectionProc;
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionSectionReward);
                return;
            }
            else if (vOldPercent == 100 && vNewSectionId <= vOldSectionId)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionSectionReward);
                return;
            }
            else if (vOldPercent < 100) // 判断是否本地待领取状态是100%是否继续走进度检查。
            {
                if (!(vNewSectionPercent >= vOldPercent && vOldSectionId == vNewSectionId))
                    return;
            }
            // Old values are read before the new proc is stored, because these getters decode the
            // stored proc.
            int vOldIdOfUnGetReward = vMissionSectionData.MissionSectionIdOfUnGetReward;
            bool vOldIsCanGetSectionReward = vMissionSectionData.IsCanGetSectionReward();
            vMissionSectionData.MissionSectionProc = nMissionSectionProc;
            if (bIsMissionCompelete)//是否完成章节
            {
                // Effects fire only when nothing was claimable before, or the new chapter is the
                // one that was waiting, and the chapter is still inside the table.
                if (!vOldIsCanGetSectionReward || vOldIdOfUnGetReward == vNewSectionId)
                {
                    if (!vMissionSectionData.IsAllSectionComplete)
                    {
                        // With the 10-byte bitmap, valid ids are 1 to 80; an id outside that range
                        // logs an error. The effects also need the chapter's bit to be unset.
                        if (vNewSectionId > 0 && vNewSectionId <= vMissionSectionData.MissionSectionReward.Length * 8)
                        {
                            if (!BitOperator.GetBitFlag(vMissionSectionData.MissionSectionReward, vNewSectionId - 1))
                            {
                                int nPercent = vMissionSectionData.MissionSectionPercent;
                                CEventManager.Instance.FireEvent(EEventType.Event_SetCurrentSection, vNewSectionId);
                                CEventManager.Instance.FireEvent(EEventType.Event_FlySectionProcEffect, nPercent);
                            }
                        }
                        else
                        {
                            LogModule.ErrorLog("任務回檔:id=" + vNewSectionId);
                        }
                    }
                }
            }
            else
            {
                // Progress without chapter completion only fires the reward refresh.
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionSectionReward);
            }
        }
    }
}
