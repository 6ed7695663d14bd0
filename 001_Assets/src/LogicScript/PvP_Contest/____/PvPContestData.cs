/*
 * Holds the client's PvP challenge state: season score, the matching flag, the challenge type,
 * rank tables and reward values. It also holds the entry-button flag, whose setter tells the UI
 * through CEventManager. CleanUp puts every instance field back to its starting value.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;


/// <summary>
/// PVP挑战的数据
/// </summary>
public class PvPContestData
{
    public bool IsOnlyShowMine { get; set; } //是否是只显示自己的战报(即自己的录像)

    public static int PVP_ACTIVITY_BASE_ID = 8;

    public SMDPvpRankData RankData = new SMDPvpRankData();
    public List<SMDPvpTopPlayer> TopRankData = new List<SMDPvpTopPlayer>();
    public int FirstWinReward; // 首胜奖励
    public int FiveBattleReward; // 第5场奖励

    private bool m_isShowPvpEntryBtn = false;

    /// <summary>
    /// 玩家本赛季累计的胜点数；默认0
    /// </summary>
    public int BattleScore { get; set; }

    /// <summary>
    /// 判断是否在匹配状态
    /// </summary>
    public bool IsOnMatching { get; set; }

    /// <summary>
    /// 用于标记当前是哪个挑战赛类型
    /// </summary>
    public EPvpType PvpType { get; set; }

    /// <summary>
    /// 是否显示pvp图标；赋值时通知界面显示或关闭图标
    /// </summary>
    public bool IsShowPvpEntryBtn
    {
        get
        {
            return this.m_isShowPvpEntryBtn;
        }

        set
        {
            this.m_isShowPvpEntryBtn = value;
            // This runs on every assignment, even when the value has not changed, so the UI gets a
            // show or close event each time.
            if (this.m_isShowPvpEntryBtn)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowPvpBtn);
            }
            else
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ClosePvpBtn);
            }
        }
    }

    public void CleanUp()
    {
        this.BattleScore = 0;
        // Writes the backing field instead of the property, so a reset fires no close event.
        this.m_isShowPvpEntryBtn = false;
        this.IsOnlyShowMine = false;
        this.IsOnMatching = false;
        this.PvpType = EPvpType.PNone;

        // RankData gets a new object, but TopRankData is cleared in place, so anyone holding the
        // old list sees it emptied.
        RankData = new SMDPvpRankData();
        TopRankData.Clear();
        FirstWinReward = 0;
        FiveBattleReward = 0;
    }
}
