/*
 * Tracks QQ lobby and DaWanKa reward state on the client and says whether each reward can be
 * claimed, mostly by reading mission flags and mission data values through GameManager's mission
 * manager. RequestDaWanKaInfo sends a request at most once a minute after a reply.
 * UpdateQQGameUserInfo stores that reply, stamps the time that gates the next request and hands
 * the data to the main player. The red-point checks walk the reward tables and stop at the first
 * claimable row, using the per-reward status methods.
 */
using System.Collections.Generic;
using Shark;
using Games.LogicObj;

/// <summary>
/// A plain holder of boss counts, buff, damage, rank and a rank list. The constructor runs Clear,
/// so a new object starts with zero counts, Rank -1 and an empty list, while BossHP keeps its
/// default of 0.
/// </summary>
public class DorveraFaMoKuData
{
    public int NormalBossNum;
    public int SmallBossNum;
    public int Buff;
    public long Damage;
    public int Rank;
    public int BossHP;
    public List<SMDRankUnit> m_list;
    public DorveraFaMoKuData()
    {
        Clear();
    }

    private void Clear()
    {
        NormalBossNum = 0;
        SmallBossNum = 0;
        Buff = 0;
        Damage = 0;
        Rank = -1;
        m_list = new List<SMDRankUnit>();
    }
}

public class QQGameData
{
    /// <summary>
    /// Set in the constructor, and recreated by UpdateQQGameUserInfo if it is null, before server
    /// replies refill its fields.
    /// </summary>
    public SMDQQGameData QQDataWanKaInfo { get; private set; }
    /// <summary>
    /// Server time of the last DaWanKa reply received; the starting value of -1 makes the gap to
    /// any ordinary server time large enough to pass the 60-second gate.
    /// </summary>
    public long RequestDaWanKaTime = -1;

    public QQGameData()
    {
        this.QQDataWanKaInfo = new SMDQQGameData();
    }

    /// <summary>
    /// Checks Normal, then Day, then Week, and returns true at the first type that has a claimable
    /// reward.
    /// </summary>
    public bool CheckQQDaTingAllRedPoint()
    {
        if (CheckQQDatingRedPiont((int)EQQDaTingRewardType.Normal))
            return true;

        if (CheckQQDatingRedPiont((int)EQQDaTingRewardType.Day))
            return true;

        if (CheckQQDatingRedPiont((int)EQQDaTingRewardType.Week))
            return true;

        return false;
    }
    /// <summary>
    /// 检查QQ大厅某类奖励是否能够领取；有新奖励时显示红点
    /// </summary>
    /// <param name="nType"></param>
    /// <returns></returns>
    public bool CheckQQDatingRedPiont(int nType)
    {
        //检查奖励信息
        foreach (var item in FB_QQDaTingRewardProvider.Instance.GetData())
        {
            FB_QQDaTingReward vWankarewardData = item.Value;
            // Rows of other types are skipped, and the first row of this type that reports CanGet
            // ends the scan.
            if (vWankarewardData.Type == nType)
            {
                if (CheckGetQQDaTingReward(vWankarewardData) == (int)eQQDaTingGetRewardType.CanGet)//该奖励能领取则不继续判断
                {
                    return true;
                }
            }
        }
        return false; //都没有能领取的奖励
    }
    /// <summary>
    /// 检查QQ大厅奖励的领取状态
    /// </summary>
    /// <param name="reward"></param>
    /// <returns></returns>
    public int CheckGetQQDaTingReward(FB_QQDaTingReward reward)
    {
        if (reward == null)
            return (int)eQQDaTingGetRewardType.NotGet;

        // Every Normal reward reads the same fixed mission flag, not the row's own Flag field.
        if (reward.Type == (int)EQQDaTingRewardType.Normal)
        {
            //普通奖励：Flag未设置则可领取，否则为已领取
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.FID_QQ混沌宫殿巡演可领奖励) == false)
                return (int)eQQDaTingGetRewardType.CanGet;

            return (int)eQQDaTingGetRewardType.AlreadyGet;
        }
        else if (reward.Type == (int)EQQDaTingRewardType.Day)
        {
            //每日奖励：Data记录日期（年后两位、月、日）和后三位的数值

            int nValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.DID_QQ混沌宫殿巡演可领奖励);
            // Treats CurServerTime as milliseconds and multiplies it by 10000 to get DateTime
            // ticks, which are 100 nanoseconds each.
            System.DateTime vDateTime = new System.DateTime(ServerTimeHelper.CurServerTime * 10000);
            // Encodes the day as yy*10000 + mm*100 + dd, which is at most 991231. Stored Data puts
            // this value above three low digits of count, so it stays below 991,232,000 and fits
            // in an int.
            int nTodayValue = (vDateTime.Year % 100) * 10000 + vDateTime.Month * 100 + vDateTime.Day;
            //旧数据
            if (nValue / 1000 < nTodayValue)
            {
                // Integer division by 1000 drops the count digits. A stored day before today means
                // the count belongs to an earlier day, so the reward can be claimed again.
                return (int)eQQDaTingGetRewardType.CanGet;
            }
            else//新数据
            {
                // For the same or a later day, a count above zero means already claimed and zero
                // means claimable.
                if (nValue % 1000 > 0)
                {
                    return (int)eQQDaTingGetRewardType.AlreadyGet;
                }
                else if (nValue % 1000 == 0)//数据为0，可能是今日新数据
                {
                    return (int)eQQDaTingGetRewardType.CanGet;
                }
            }
            return (int)eQQDaTingGetRewardType.NotGet;
        }
        else
        {
            // For the remaining types, a Param above zero is a minimum player level: a player
            // below it gets NotGet before the flag is read. A Param of 0 or less skips the level
            // check.
            if (reward.Param > 0)
            {
                if (reward.Param > GameManager.gameManager.PlayerDataPool.AttrData.Level)
                {
                    return (int)eQQDaTingGetRewardType.NotGet;
                }
            }

            // The row's Flag is cast to a mission flag id; unset means claimable and set means
            // already claimed.
            if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)reward.Flag) == false)
                return (int)eQQDaTingGetRewardType.CanGet;

            return (int)eQQDaTingGetRewardType.AlreadyGet;
        }
    }
    //请求大玩咖信息
    public void RequestDaWanKaInfo()
    {
        //不用请求信息时，不发送协议
        if (ServerTimeHelper.CurServerTime - this.RequestDaWanKaTime < 60 * 1000)
        {
            // Within 60 * 1000 ms of the last reply the call returns without sending. Only
            // UpdateQQGameUserInfo moves that time, so before a reply arrives each call sends
            // again.
            return;
        }
        //发送协议
        CG_RequestQQGameUserInfo_Ask vRequestQQGameUser = new CG_RequestQQGameUserInfo_Ask();
        var ns = NetworkSystem.Instance;
        ns.SendMessage(vRequestQQGameUser);
    }

    //更新大玩咖信息
    public void UpdateQQGameUserInfo(GC_SendQQGameUserInfo_Ret vMsg)
    {
        this.RequestDaWanKaTime = ServerTimeHelper.CurServerTime;

        // Recreates the data object when it is null, so the reply's fields always have somewhere
        // to go.
        if (this.QQDataWanKaInfo == null)
        {
            this.QQDataWanKaInfo = new SMDQQGameData();
        }
        if (this.QQDataWanKaInfo != null)
        {
            this.QQDataWanKaInfo.Level = vMsg.Level;
            this.QQDataWanKaInfo.Score = vMsg.Score;
            this.QQDataWanKaInfo.Binding = vMsg.Binding;
            this.QQDataWanKaInfo.Discount = vMsg.Discount;

            //本地玩家，要把信息也更新到LocalPlayer上
            Obj_MainPlayer vLocalPlayer = ObjManager.Instance.MainPlayer;
            if (vLocalPlayer != null)
            {
                // Gives the stored data to the main player's QQData when a main player exists;
                // otherwise only this class holds the new values.
                vLocalPlayer.QQData = this.QQDataWanKaInfo;
            }
        }
    }

    public int CheckGetDaWanKaReward(FB_QQDaWanKaReward val)
    {
        // A null row, or a row whose Level is above the stored VIP level, is never claimable,
        // whatever its type.
        if (val == null)
            return (int)eQQDaWanKaGetRewardType.UnGet;

        //最低等级没达到，永久就是不可领取
        if (this.QQDataWanKaInfo.Level < val.Level)
            return (int)eQQDaWanKaGetRewardType.UnGet;

        EQQDaWanKaRewardType vType = (EQQDaWanKaRewardType)val.Type;
        bool bRet = false;
        if (vType == EQQDaWanKaRewardType.Normal)
        {
            //通过Flag判断，0可领，1已领
            bRet = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)val.Flag);
        }
        else if (vType == EQQDaWanKaRewardType.DayReset)
        {
            //通过Data判断：千位以上为刷新时间，后三位为次数
            int nValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)val.Flag);
            // Data packs a refresh stamp times 1000 plus a count; for example 12345 gives stamp 12
            // and count 345.
            int vRefresh = nValue / 1000;
            int nCount = nValue % 1000;
            int nRefreshTime = TimeCheckHelp.CheckRefreshTime(vRefresh, ERefreshType.ERT_AClockRefresh);
            // When CheckRefreshTime with the daily refresh type returns a stamp different from the
            // stored one, the count is from an earlier period. It is treated as 0, so the reward
            // reads as claimable.
            if (vRefresh != nRefreshTime)
            {
                nCount = 0;
            }
            bRet = nCount > 0;
        }
        else
        {
            // Types other than Normal and DayReset are never claimable here.
            return (int)eQQDaWanKaGetRewardType.UnGet;
        }

        if (bRet)
        {
            return (int)eQQDaWanKaGetRewardType.AlreadyGet;
        }

        return (int)eQQDaWanKaGetRewardType.CanGet;
    }

    /// <summary>
    /// 银卡/金卡持有者返利元宝
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public int CheckGetDaWanKaDiscountYuanBaoReward(FB_QQDaWanKaReward val)
    {

        // Needs HasDaWanKaDiscount to hold first. val is read without a null check, so callers
        // must pass a row.
        if (HasDaWanKaDiscount() == false)
            return (int)eQQDaWanKaGetRewardType.UnGet;

        int nVal = val.Level;
        // Row Level 1 asks for at least the Silver VIP level; any other row Level asks for at
        // least Gold.
        if (nVal == 1)
        {
            //银卡
            if (this.QQDataWanKaInfo.Level < (int)EQQDaWanKaVipType.Silver)
                return (int)eQQDaWanKaGetRewardType.UnGet;
        }
        else
        {
            //金卡
            if (this.QQDataWanKaInfo.Level < (int)EQQDaWanKaVipType.Gold)
                return (int)eQQDaWanKaGetRewardType.UnGet;
        }

        int nA = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.DID_QQ_DWK_ACTIVATION_BONUS);
        // The last-claimed id is offset by Level - 1 from DID_QQ_DWK_LAST_GET_BONUS: Level 1 reads
        // that id itself and Level 2 reads the next id.
        int nB = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.DID_QQ_DWK_LAST_GET_BONUS + nVal - 1));
        //没有元宝可领取
        if (nA == 0)
            return (int)eQQDaWanKaGetRewardType.UnGet;

        // Claimable only while the activation bonus value is above the last claimed value for this
        // level; an equal or lower value reads as already claimed.
        if (nA > nB)
            return (int)eQQDaWanKaGetRewardType.CanGet;

        return (int)eQQDaWanKaGetRewardType.AlreadyGet;
    }

    /// <summary>
    /// 获得终身会员返利系数
    /// </summary>
    public int GetDaWanKaDiscount()
    {
        if (HasDaWanKaDiscount() == false)
            return 0;

        return this.QQDataWanKaInfo.Discount;
    }
    public bool HasDaWanKaDiscount()
    {
        // True for either of the two OldLife VIP levels, or whenever Binding is set, whatever the
        // level.
        return this.QQDataWanKaInfo.Level == (int)EQQDaWanKaVipType.OldLife
            || this.QQDataWanKaInfo.Level == (int)EQQDaWanKaVipType.OldLifeBlackGold
            || this.QQDataWanKaInfo.Binding;
    }

    private bool CheckSuperDaWanKaVip(bool Binding, int validTime)
    {
        if (Binding == false)
            return false;

        System.DateTime nowTime = new System.DateTime(ServerTimeHelper.CurLocalTime * 10000); //当前时间
        System.TimeSpan validDateTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddSeconds(validTime) - nowTime; //时间差
        if (validDateTime.TotalSeconds <= 0)
            return false;
        return true;
    }

    /// <summary>
    /// Checks Normal rows, then DayReset rows, then the rebate check for each row level in
    /// FB_QQDaWanKaProvider; the first hit returns true.
    /// </summary>
    public bool CheckDaWanKaAllRedPoint()
    {
        int A = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.DID_QQ_DWK_ACTIVATION_BONUS);
        int B = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.DID_QQ_DWK_LAST_GET_BONUS);
        if (CheckDaWanKaRedPiont((int)EQQDaWanKaRewardType.Normal))
        {
            return true;
        }
        if (CheckDaWanKaRedPiont((int)EQQDaWanKaRewardType.DayReset))
        {
            return true;
        }
        //返利元宝是否可领取
        foreach (var item in FB_QQDaWanKaProvider.Instance.ListData)
        {
            if (CheckFanLiYuanbaoCanGet(item.Level))
            {
                return true;
            }
        }
        return false; //都没有能领取的奖励
    }
    /// <summary>
    /// 检查大玩咖某类奖励是否能够领取；有新奖励时显示红点
    /// </summary>
    /// <param name="nType"></param>
    /// <returns></returns>
    public bool CheckDaWanKaRedPiont(int nType)
    {
        //检查奖励信息
        foreach (var item in FB_QQDaWanKaRewardProvider.Instance.GetData())
        {
            FB_QQDaWanKaReward vWankarewardData = item.Value;
            // Matches the requested type against the row's Level field, and stops at the first row
            // for which CheckGetDaWanKaReward returns 1.
            if (vWankarewardData.Level == nType)
            {
                if (CheckGetDaWanKaReward(vWankarewardData) == 1)//该奖励能领取则不继续判断
                {
                    return true;
                }
            }
        }
        return false; //都没有能领取的奖励
    }

    /// <summary>
    /// 检查DaWanKa的Level是否值得显示红点
    /// </summary>
    /// <param name="lvl"></param>
    /// <returns></returns>
    public bool CheckFanLiYuanbaoCanGet(int lvl)
    {
        int A = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.DID_QQ_DWK_ACTIVATION_BONUS);
        int B = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.DID_QQ_DWK_LAST_GET_BONUS);
        // Needs the activation bonus to be above the last claimed value and the stored VIP level
        // to equal lvl exactly; a higher VIP level does not count for a lower lvl.
        if (A <= B || QQDataWanKaInfo.Level != lvl)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 检查等级1的返利元宝是否需要显示红点
    /// </summary>
    /// <returns></returns>
    public bool CheckLeftRewardRedPoint()
    {
        if (CheckFanLiYuanbaoCanGet(1) == false)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 检查等级2的返利元宝是否需要显示红点
    /// </summary>
    /// <returns></returns>
    public bool CheckLeftSuperRewardRedPoint()
    {
        if (CheckFanLiYuanbaoCanGet(2) == false)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 更新大玩咖等级图标
    /// </summary>
    /// <param name="obj"></param>
    public void SetDaWanKaIcon(UISprite obj)
    {
        SetDaWanKaIcon(obj, this.QQDataWanKaInfo);
    }

    public void SetDaWanKaIcon(UISprite obj, SMDQQGameData data)
    {
        if (obj == null)
            return ;

        // Null data hides the sprite's object. Otherwise the sprite name is "blueIcon" plus the
        // level, so level 3 gives blueIcon3, and the object's active state is left as it is.
        if (data == null)
        {
            obj.gameObject.SetActive(false);
            return;
        }
        int nLevel = data.Level;
        UIChecker.SetSprite(obj, "blueIcon" + nLevel);
    }
}
