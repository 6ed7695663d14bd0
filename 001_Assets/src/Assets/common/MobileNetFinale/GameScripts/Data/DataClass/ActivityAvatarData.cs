/*
 * Keeps the level, experience and current and previous ids of an activity avatar. CanUnLock and
 * CanLevelUp compare the experience with thresholds from the FB_ActivityShowLevel table.
 */
using Shark;

/// <summary>
/// 头像活动数据类
/// </summary>
public class ActivityAvatarData
{
    /// <summary>
    /// 当前活动头像的等级
    /// </summary>
    public int ActivityAvatarLevel { get; set; }
    /// <summary>
    /// 当前活动头像的经验
    /// </summary>
    public int ActivityAvatarExp { get; set; }

    /// <summary>
    /// 上一个活动头像id
    /// </summary>
    public int OldAvatarId { get; set; }

    /// <summary>
    /// 当前活动头像id
    /// </summary>
    private int m_CurActiveActivityAvatarId;
    public int CurActiveActivityAvatarId
    {
        get { return m_CurActiveActivityAvatarId; }
        set
        {
            // Each assignment moves the outgoing id into OldAvatarId.
            OldAvatarId = m_CurActiveActivityAvatarId;
            m_CurActiveActivityAvatarId = value;
        }
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        ActivityAvatarLevel = 0;
        ActivityAvatarExp = 0;

        // Setting the current id pushes the old value into OldAvatarId, so the next line must run
        // after it to leave both at -1.
        CurActiveActivityAvatarId = -1;
        OldAvatarId = -1;
    }

    /// <summary>
    /// 能否解锁
    /// </summary>
    /// <returns></returns>
    public bool CanUnLock()
    {
        // Unlocking applies only at level 0, against the Exp of the row with id 0.
        if (ActivityAvatarLevel == 0 && ActivityAvatarExp >= FB_ActivityShowLevelProvider.Instance.GetDataById(0).Exp)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 能否升级
    /// </summary>
    /// <returns></returns>
    public bool CanLevelUp()
    {
        bool tResult = false;
        var allLevelData = FB_ActivityShowLevelProvider.Instance.ListData;
        // The top level is taken as the row count minus one; level 0 and the top level never
        // qualify.
        int tMaxLevel = allLevelData.Count - 1;
        if (ActivityAvatarLevel != 0 && ActivityAvatarLevel != tMaxLevel)
        {
            // 等级不是最低级别 并且 还没到达最大级经验
            FB_ActivityShowLevel tLevelData = null;
            for (int i = 0; i < allLevelData.Count; i++)
            {
                // The loop only checks that a row with Id level + 1 exists. The threshold then
                // comes from list position ActivityAvatarLevel; for example, level 2 compares with
                // allLevelData[2].Exp.
                if (allLevelData[i].Id == ActivityAvatarLevel + 1)
                {
                    tLevelData = allLevelData[ActivityAvatarLevel];
                    break;
                }
            }
            if (tLevelData != null && ActivityAvatarExp >= tLevelData.Exp)
            {
                tResult = true;
            }
        }
        return tResult;
    }
}
