/*
 * Holds the JuBao pen and FuDai lottery state sent by the server: global activity data, the
 * player's own reward and recharge lists, lottery counters and the bag of prize items.
 * InitJuBaoPenData and InitFuDaiData replace the stored lists with the server's lists, and the red
 * point checks compare the config reward tables against them. Every list starts empty in the
 * constructor, so getters and checks can run before any data arrives.
 */
using System;
using System.Collections.Generic;
using Shark;
/// <summary>
/// 聚宝盆数据
/// </summary>
public class  JuBaoData
{
    /// <summary>
    /// 聚宝盆抽奖累积人民币
    /// </summary>
    int m_GlobalMoneyCount;
    /// <summary>
    /// 聚宝盆抽奖累积人民币
    /// </summary>
    public int GlobalCount
    {
        get { return m_GlobalMoneyCount; }
        set { m_GlobalMoneyCount = value; }
    }
    /// <summary>
    /// 聚宝盆抽奖进度
    /// </summary>
    int m_SelfMoneyCount ;
    
    /// <summary>
    /// 已购买的奖励列表
    /// </summary>
    System.Collections.Generic.List<int> m_PenGetRewardID;
    /// <summary>
    /// 只有km需求 显示搭载的次数
    /// </summary>
    int m_Self128Count;
    /// <summary>
    /// 只有 KM 需求，。显示搭载次数
    /// </summary>
    int m_SelfDrawCount;
    /// <summary>
    /// 已领取奖励列表
    /// </summary>
    System.Collections.Generic.List<int> m_FuDaiItmeList;
    /// <summary>
    /// 仓库物品列表
    /// </summary>
    System.Collections.Generic.List<Shark.SMDLotteryPrizeItem> m_WarehouseItemList;

    /// <summary>
    /// 福带变身奖励id
    /// </summary>
    int m_FuDaiPrize;

    /// <summary>
    /// /已充值列表
    /// </summary>
    List<int> m_SelfPayList;
    /// <summary>
    /// 只有km需求，。显示搭载次数
    /// </summary>
    System.Collections.Generic.List<Shark.SMDJuBaoFuDaiBonus> m_GlobalPayList;

    /// <summary>
    /// 福带的奖励奖池列表
    /// </summary>
    List<int> m_FuDiaItemList;
    /// <summary>
    /// 记录
    /// </summary>
    System.Collections.Generic.List<Shark.SMDJuBaoFuDaiLotteryRecord> m_Records;

    //数据

    /// <summary>
    /// 已充值列表
    /// </summary>
    public List<int> PayList
    {
        get { return m_SelfPayList; }
        set { m_SelfPayList = value; }
    }

    /// <summary>
    /// 只有km需求，。显示搭载次数
    /// </summary>
    public List<Shark.SMDJuBaoFuDaiBonus> GlobalPayList
    {
        get { return m_GlobalPayList; }
        set { m_GlobalPayList = value; }
    }

    /// <summary>
    /// 只有 KM 需求，。显示搭载次数
    /// </summary>
    public int Self128Count
    {
        get { return m_Self128Count; }
        set { m_Self128Count = value; }
    }
    /// <summary>
    /// 只有 KM 需求，。显示搭载次数
    /// </summary>
    public int SelfDrawCount
    {
        get { return m_SelfDrawCount; }
        set { m_SelfDrawCount = value; }
    }


    /// <summary>
    /// 福带变身的奖励id
    /// </summary>
    public int FuDiaPeize
    {
        get { return m_FuDaiPrize; }
        set { m_FuDaiPrize = value; }
    }

    /// <summary>
    /// Latest activity data; its ActivityId tells InitJuBaoPenData whether a new activity has
    /// started.
    /// </summary>
    Shark.SMDJuBaoFuDaiData m_GloabalData;
    Shark.SMDJuBaoFuDaiUnit m_UserData;
    Shark.SMDJuBaoFuDaiLotteryData m_FuDaiData;

    /// <summary>
    /// 福带列表
    /// </summary>
    System.Collections.Generic.List<Shark.SMDJuBaoFuDaiLotteryRecord> m_FuDaiInfoData;

    public List<Shark.SMDJuBaoFuDaiLotteryRecord> FuDaiRecordsList
    {
        get { return m_Records; }
        set { m_Records = value; }
    }
    public JuBaoData()
    {
        // The counters start at -1, so before FuDai data arrives, Self128Count > SelfDrawCount is
        // false.
        m_FuDaiPrize = -1;
        m_Self128Count = -1;
        m_SelfDrawCount = -1;
        m_GloabalData = new Shark.SMDJuBaoFuDaiData();
        m_UserData = new Shark.SMDJuBaoFuDaiUnit();
        m_FuDaiData = new Shark.SMDJuBaoFuDaiLotteryData();
        m_FuDaiInfoData = new List<Shark.SMDJuBaoFuDaiLotteryRecord>();
        m_PenGetRewardID = new List<int>();
        m_FuDaiItmeList = new List<int>();
        m_WarehouseItemList = new List<Shark.SMDLotteryPrizeItem>();

        m_SelfPayList = new List<int>();
        m_GlobalPayList = new List<Shark.SMDJuBaoFuDaiBonus>();
        m_FuDiaItemList = new List<int>();
        m_Records = new List<Shark.SMDJuBaoFuDaiLotteryRecord>();
    }

    public void InitJuBaoPenData(Shark.SMDJuBaoFuDaiData data , Shark.SMDJuBaoFuDaiUnit vUnit)
    {
        bool isNewElec = false;
        //活动数据
        if (data != null)
        {
            // isNewElec is true only when new data arrives with an ActivityId different from the
            // stored one. Before any data, the stored ActivityId is that of a fresh
            // SMDJuBaoFuDaiData.
            isNewElec = ( m_GloabalData.ActivityId != data.ActivityId );
            m_GloabalData = data;
            m_GlobalMoneyCount = data.YuanBaoPool;
            m_GlobalPayList = data.BonusList;
        }
        //个人数据
        if (vUnit != null)
        {
            m_UserData = vUnit;
            //已购买的奖励列表
            m_PenGetRewardID = vUnit.RewardList;
            //已充值的列表
            m_SelfPayList = vUnit.RechargeList;
        }
        else
        {
            // Without personal data, the reward and recharge lists are emptied only if the
            // activity changed; otherwise the previous values remain. The error log is written
            // either way.
            if ( isNewElec )
            {
                m_UserData = new Shark.SMDJuBaoFuDaiUnit( );
                m_PenGetRewardID.Clear( );
                m_SelfPayList.Clear( );
            }
            LogModule.ErrorLog("===SMDJuBaoFuDaiUnit==is====null=====");
        }
    }

    /// <summary>
    /// 初始化福带数据
    /// </summary>
    /// <param name="data"></param>
    /// <param name="record"></param>
    public void InitFuDaiData(Shark.SMDJuBaoFuDaiLotteryData data, List<Shark.SMDJuBaoFuDaiLotteryRecord> record)
    {
        // When data is null, the FuDai lists and counters keep their old values, but the record
        // list is still replaced, even by null.
        if (data != null)
        {
            m_FuDaiData = data;
            m_FuDaiItmeList = data.RewardList;
            m_FuDiaItemList = data.PrizePool;
            m_Self128Count = data.Recharge;
            m_SelfDrawCount = data.DrawTimes;
            m_WarehouseItemList = data.Bag;
        }
        // Stored in m_FuDaiInfoData, which is a separate field from m_Records behind
        // FuDaiRecordsList.
        m_FuDaiInfoData = record;
    }


    /// <summary>
    /// These getters hand out the stored list objects themselves, so changes made by callers show
    /// up here.
    /// </summary>
    public List<int> PenGetRewardID()
    {
        return m_PenGetRewardID;
    }
    public List<int> FuDaiRewardID()
    {
        return m_FuDaiItmeList;
    }
    public List<int> FuDaiItemList()
    {
        return m_FuDiaItemList;
    }
    public List<Shark.SMDLotteryPrizeItem> WarehouseItemList()
    {
        return m_WarehouseItemList;
    }

    /// <summary>
    /// 聚宝盆是否有红点
    /// </summary>
    /// <returns></returns>
    public bool IsPenRedPoint()
    {
        // True when any reward in the config table is in PayList but not yet in PenGetRewardID.
        // Example: IDs 1, 2 and 3, paid [1, 2] and got [1] give true through ID 2.
        bool result = false;
        var prixData = FB_SYHJuBaoPenRewardProvider.Instance.ListData;
        for ( int i = 0; i < prixData.Count; i++)
        {
            if (!PenGetRewardID().Contains(prixData[i].ID) && PayList.Contains(prixData[i].ID))
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// 福带是否有红点
    /// </summary>
    /// <returns></returns>
    public bool IsFuDaiRedPoint()
    {
        bool result = false;
        var prixData = FB_SYHJuBaoFuDaiRewardProvider.Instance.ListData;
        for (int i = 0; i < prixData.Count; i++)
        {
            // A reward counts when it is not yet claimed and PayList holds at least RechargeTimes
            // entries, e.g. 3 recharges against RechargeTimes 3.
            if (!FuDaiRewardID().Contains(prixData[i].ID) && PayList.Count >= prixData[i].RechargeTimes )
            {
                result = true;
                break;
            }

        }
        // Also true when Self128Count exceeds the draw count, e.g. 5 against 4.
        return result || Self128Count > m_SelfDrawCount;
    }

    public int GetWarehouseIndex(int itemId)
    {
        // Returns the first bag index whose ItemId matches, or -1 when none does or the bag is
        // empty.
        int result = -1;
        for (int i = 0; i < m_WarehouseItemList.Count; i++)
        {
            if (m_WarehouseItemList[i].ItemId == itemId)
            {
                result = i;
                break;
            }
        }
        return result;
    }
    
}
