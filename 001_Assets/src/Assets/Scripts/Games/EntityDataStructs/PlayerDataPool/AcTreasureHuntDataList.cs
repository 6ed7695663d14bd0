/*
 * Keeps the client-side state of every hunt. AcTreasureHuntDataList holds one AcTreasureHuntData
 * per hunt config row, creating them on the first lookup miss, and routes server sync messages to
 * them by a hunt id built as index times 1000 plus the user level. Each AcTreasureHuntData keeps
 * the server's lattice, big reward and progress reward lists. SetHuntItemType turns the raw
 * lattice into display states using the export point, the big reward cells and the cells next to
 * claimed pairs. Red-dot checks and the last-open lookup read those display states, where 2 marks
 * a cell that can be dug.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ILRuntime.Runtime.Intepreter;
using Shark;

/// <summary>
/// 活动期间寻宝信息
/// </summary>
public class AcTreasureHuntData
{
    #region 字段

    /// <summary>
    /// Maps big reward cell indices to the raw server type last seen for them. It is filled once in
    /// the constructor and is not cleared by CleanUp: hunt index 4 uses cell 19 and every other
    /// index uses cells 9 and 17.
    /// </summary>
    public Dictionary<int, int> mBigAwPos;
    #endregion

    #region 属性

    public int AcTreasHuntId { get; private set; }          // 寻宝之地Id（全局唯一）
    public int AcTreasHuntLV { get; private set; }          // 古代封印等级
    public int UserPoint { get; private set; }              // 古代封印点
    public float AcTreasHuntPro { get; private set; }       // 封印进度
    public int mExportPoint { get; private set; }           // 当前出口（-1：不显示）

    //7项服务器标记(Array)：每次探索结果：0:无物品，1:脆弱结界，2:可挖地块，3:出口[单次可见]
    public List<int> AcTreasProInfoList { get; private set; }     

    //10项服务器标记(Array)：每个奖励是否被领取(-1,1)，2个2个的
    public List<int> AcTreasBigAwStList { get; private set; }

    //3项服务器标记(Array)：三个进度奖励(3，4，5)，0：未领取，1：已领取
    public List<int> AcTreasProAwList { get; private set; }    


    //古代封印页面进度所有奖励列表(配置表获得)
    public List<FB_ActivityAncientSealProessReward> AcTreasHuntTabAwList { get; private set; }      

    #endregion

    #region 构造 & 初始化

    /// <summary>
    /// The lists are created first because CleanUp calls Clear on them and would throw on null.
    /// </summary>
    public AcTreasureHuntData(FB_ActivityAncientSealSearch mData)
    {
        AcTreasHuntTabAwList = new List<Shark.FB_ActivityAncientSealProessReward>();
        AcTreasProInfoList = new List<int>();
        AcTreasBigAwStList = new List<int>();
        AcTreasProAwList = new List<int>();
        mBigAwPos = new Dictionary<int, int>();

        // GetHuntIndex is huntId / 1000, so an ID such as 4012 picks the single big reward cell
        // 19.
        if (GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetHuntIndex(mData.ID) == 4)
        {
            mBigAwPos.Add(19, -1);
        }
        else
        {
            mBigAwPos.Add(9, -1);
            mBigAwPos.Add(17, -1);
        }

        // CleanUp resets AcTreasHuntId to -1, so the id must be assigned after it and before
        // SetAcHuntAwList, which filters by it.
        CleanUp();
        AcTreasHuntId = mData.ID;

        SetAcHuntAwList();
    }

    /// <summary>
    /// Returns Invalid past the end of the server state list and Lock while progress is below that
    /// reward's ScoreLimit. Otherwise it returns CanGet when the server state is 0 and Done for any
    /// other state. The config list must have an entry at every index the state list has. Example:
    /// progress 30 against ScoreLimit 50 gives Lock whatever the state.
    /// </summary>
    public AcTreasHuntAwType GetAwType(int mAwIndex)
    {
        if (mAwIndex >= AcTreasProAwList.Count)
        {
            return AcTreasHuntAwType.Invalid;
        }
        else
        {
            // 0被锁定1可领取2已领取3已超额
            if (AcTreasHuntPro < AcTreasHuntTabAwList[mAwIndex].ScoreLimit)
            {
                return AcTreasHuntAwType.Lock;
            }
            else if (AcTreasProAwList[mAwIndex] == 0)
            {
                return AcTreasHuntAwType.CanGet;
            }
            else
            {
                return AcTreasHuntAwType.Done;
            }
        }
    }

    /// <summary>
    /// Copies one server unit into this hunt, taking the lists over by reference. mExportPoint and
    /// AcTreasBigAwStList are set before the lattice is rebuilt because SetHuntItemType and the
    /// open-cell set read them.
    /// </summary>
    internal void SyncHuntingData(Shark.SMDAncientSealUnit ancientSealData)
    {
        if (ancientSealData == null)
        {
            return;
        }

        AcTreasHuntPro = ancientSealData.TreasureProgress;
        AcTreasHuntLV = ancientSealData.TreasureLevel;
        UserPoint = ancientSealData.UserPoint;
        mExportPoint = ancientSealData.ExportPoint;
        AcTreasBigAwStList = ancientSealData.TreasureMaxReward;
        AcTreasProAwList = ancientSealData.TreasureRewardState;
        // The open-cell set is computed from the big reward list assigned just above.
        Dictionary<int, bool> oldOpens = GetOpenIndexs();
        SetAcTreasProInfoList(ancientSealData.TreasureLattice, oldOpens);
    }

    /// <summary>
    /// Clears the lists and sets the numbers to -1, the value read as no data yet; mBigAwPos and
    /// mExportPoint are left as they are.
    /// </summary>
    private void CleanUp()
    {
        AcTreasHuntTabAwList.Clear();
        AcTreasProInfoList.Clear();
        AcTreasBigAwStList.Clear();
        AcTreasProAwList.Clear();
        AcTreasHuntId = -1;
        AcTreasHuntPro = -1f;
        AcTreasHuntLV = -1;
        UserPoint = -1;
    }

    /// <summary>
    /// Collects, in config order, the progress reward rows whose ID divided by 10 equals this
    /// hunt's id; for hunt 2005 that is rows 20050 to 20059.
    /// </summary>
    private void SetAcHuntAwList()
    {
        if (AcTreasHuntTabAwList == null)
        {
            AcTreasHuntTabAwList = new List<Shark.FB_ActivityAncientSealProessReward>();
        }
        else
        {
            AcTreasHuntTabAwList.Clear();
        }

        List<Shark.FB_ActivityAncientSealProessReward> listTab = FB_ActivityAncientSealProessRewardProvider.Instance.ListData;
        Shark.FB_ActivityAncientSealProessReward data;
        for (int i = 0; i < listTab.Count; i++)
        {
            data = listTab[i];
            if (data.ID / 10 == AcTreasHuntId)
            {
                AcTreasHuntTabAwList.Add(data);
            }
        }
    }

    /// <summary>
    /// Rebuilds the display list with one entry per server lattice cell, in the same order.
    /// </summary>
    private void SetAcTreasProInfoList(List<int> mData, Dictionary<int, bool> mOpens)
    {
        AcTreasProInfoList.Clear();
        for (int i = 0; i < mData.Count; i++)
        {
            AcTreasProInfoList.Add(SetHuntItemType(i, mData[i], mOpens));   //分别查找挖开新格子后角标对应的结果（未开始查找和已开启直接用原结果就行）
        }
    }

    /// <summary>
    /// Maps one raw lattice value to its display state, and the export cell always shows 3. A big
    /// reward cell shows its raw type once its pair is claimed. Until then it shows 2 if it is next
    /// to an opened pair and -1 otherwise, and its raw type is stored in mBigAwPos. Other cells map
    /// raw 0 to 2 or -1 by the same neighbour test, 1 to 4 and 2 to 1, and keep any other value.
    /// </summary>
    private int SetHuntItemType(int mindex, int mtype, Dictionary<int, bool> mOpens)
    {
        //当前传的类型及所幸的2格大奖有4种状态，忽略全开（-1，2暗，3出口，1结界）
        if (mindex != -1 && mExportPoint == mindex)
        {
            return 3;   //发现出口后会直接显示出口
        }

        for (int i = 0; i < mBigAwPos.Count; i++)
        {
            if (mBigAwPos.ContainsKey(mindex))
            {
                int result;
                if (HasMaxAwGot(mindex))
                {
                    result = mtype;
                }
                else
                {
                    // Example: an unclaimed cell 9 found in mOpens shows 2 whatever its raw type;
                    // the raw value is kept in mBigAwPos.
                    result = mOpens.ContainsKey(mindex) ? 2 : -1;
                    mBigAwPos[mindex] = mtype;
                }
                return result;
            }
        }

        switch (mtype)
        {
            case 0:
                {
                    // Example: raw 0 at cell 6 with pair 5 claimed shows 2, because pair 5 adds
                    // neighbours 6, 10 and 0.
                    int result = mOpens.ContainsKey(mindex) ? 2 : -1;
                    return result;
                }
            case 1:
                {
                    return 4;
                }
            case 2:
                {
                    return 1;
                }
            default:
                {
                    return mtype;
                }
        }
    }

    /// <summary>
    /// A cell's claim flag sits at position cell * 2 of the big reward list, so cell 9 reads
    /// element 18. An index past the end counts as not claimed.
    /// </summary>
    private bool HasMaxAwGot(int mItemIndex)
    {
        if (mItemIndex == -1)
        {
            return false;
        }

        return (mItemIndex * 2) < AcTreasBigAwStList.Count && AcTreasBigAwStList[(mItemIndex * 2)] != -1;
    }

    /// <summary>
    /// Returns the set of cells next to a claimed pair, reading the list two elements at a time.
    /// Pair j/2 counts when its first value is not -1, and pair 0 always counts. Cells lie five per
    /// row, so column 0 gets no left neighbour and column 4 no right one, and only indices 1 to 19
    /// are kept. Example: pair 9, in column 4, adds 8, 14 and 4. Only the keys matter, since every
    /// value is true.
    /// </summary>
    private Dictionary<int, bool> GetOpenIndexs()
    {
        if (AcTreasBigAwStList == null)
        {
            return null;
        }

        Dictionary<int, bool> result = new Dictionary<int, bool>();
        int mIndex;

        // The scratch list is borrowed from MyListPool and handed back to it after the loop.
        List<int> indexs = MyListPool<int>.Get();
        for (int j = 0; j < AcTreasBigAwStList.Count; j += 2)
        {
            indexs.Clear();
            if (AcTreasBigAwStList[j] != -1 || j == 0)
            {
                mIndex = j / 2;
                if (mIndex % 5 == 0)
                {
                    indexs.Add(mIndex + 1);
                    indexs.Add(mIndex + 5);
                    indexs.Add(mIndex - 5);
                }
                else if (mIndex % 5 == 4)
                {
                    indexs.Add(mIndex - 1);
                    indexs.Add(mIndex + 5);
                    indexs.Add(mIndex - 5);
                }
                else
                {
                    indexs.Add(mIndex + 1);
                    indexs.Add(mIndex - 1);
                    indexs.Add(mIndex + 5);
                    indexs.Add(mIndex - 5);
                }

                for (int i = 0; i < indexs.Count; i++)
                {
                    if (indexs[i] > 0 && indexs[i] < 20)
                    {
                        if (result.ContainsKey(indexs[i]))
                        {
                            result[indexs[i]] = true;
                        }
                        else
                        {
                            result.Add(indexs[i], true);
                        }
                    }
                }
            }
        }
        MyListPool<int>.Recycle(indexs);

        return result;
    }

    #endregion
}

/// <summary>
/// 活动期间寻宝信息
/// </summary>
public class AcTreasureHuntDataList
{
    #region 字段

    /// <summary>
    /// Hunt data keyed by hunt id, with one entry per config row once InitData has run.
    /// </summary>
    private readonly Dictionary<int, AcTreasureHuntData> m_AcTreasureHuntDataList;
    /// <summary>
    /// Shop items keyed by TabId; each SyncAcHuntShopItem replaces the whole entry.
    /// </summary>
    private readonly Dictionary<int, Shark.AncientShopItemData> m_AcHuntShopDataList;
    /// <summary>
    /// Hunt ids in the order of the last total sync; this list drives the red-dot and last-open
    /// scans.
    /// </summary>
    private readonly List<int> m_AcTreasureHuntIdList;

    #endregion

    #region 属性

    public long ShopEndTime { get; internal set; }               //商店结束时间
    public int UserLV { get; private set; }                      //玩家古代封印等级
    public bool IsCheckSelected { get; set; }                    // 是否跳过记忆弹窗   
    public bool IsCheckSelected2 { get; set; }                   // 是否之跳过兑换弹窗   
    public bool IsCheckSelected3 { get; set; }                   // 是否之跳过五倍挖掘   
    public bool IsCheckSelected4 { get; set; }                   // 是否之跳过商店   
    public int CurSelectedIndex { get; set; }                    // 当前积分商店位置
    public int CurSelectedHuntItemIndex { get; set; }

    #endregion

    #region 构造 & 初始化

    /// <summary>
    /// The readonly fields are always null at this point, so each one is created here before
    /// CleanUp resets all state.
    /// </summary>
    public AcTreasureHuntDataList()
    {
        if (m_AcTreasureHuntDataList == null)
        {
            m_AcTreasureHuntDataList = new Dictionary<int, AcTreasureHuntData>();
        }
        if (m_AcHuntShopDataList == null)
        {
            m_AcHuntShopDataList = new Dictionary<int, AncientShopItemData>();
        }
        if (m_AcTreasureHuntIdList == null)
        {
            m_AcTreasureHuntIdList = new List<int>();
        }       
        CleanUp();
    }

    /// <summary>
    /// On a miss with isRec true, InitData creates any missing hunts from config and the lookup
    /// runs once more with isRec false, so it recurses at most once. An id absent from config
    /// returns null.
    /// </summary>
    public AcTreasureHuntData GetHuntDataById(int mHuntId, bool isRec = true)
    {
        if (m_AcTreasureHuntDataList == null)
        {
            return null;
        }

        if (m_AcTreasureHuntDataList.TryGetValue(mHuntId, out AcTreasureHuntData result))
        {
            return result;
        }
        else
        {
            if (isRec)
            {
                InitData();
                AcTreasureHuntData data = GetHuntDataById(mHuntId, false);
                if(data != null)
                {
                    return data;
                }
            }
        }

        return null;
    }

    public List<FB_ActivityAncientSealProessReward> GetHuntTabAwList(int treasId)
    {
        AcTreasureHuntData data = GetHuntDataById(treasId);
        if (data == null)
        {
            return null;
        }

        return data.AcTreasHuntTabAwList;
    }

    /// <summary>
    /// -1 means there is no such hunt; a hunt that was never synced also reports -1, the value set
    /// by CleanUp.
    /// </summary>
    public float GetHuntPro(int treasId)
    {
        AcTreasureHuntData data = GetHuntDataById(treasId);
        if (data == null)
        {
            return -1;
        }

        return data.AcTreasHuntPro;
    }

    public AncientShopItemData GetAcHuntShopItem(int ItemID)
    {
        if (m_AcHuntShopDataList == null)
        {
            return null;
        }

        if (m_AcHuntShopDataList.TryGetValue(ItemID, out AncientShopItemData result))
        {
            return result;
        }
        return null;
    }

    //未全部领取就不会显示小红点了
    public bool IsRedCanShowMain()
    {
        if (m_AcTreasureHuntDataList == null)
        {
            return false;
        }
        // Only hunts listed by the last total sync are checked, so an empty list gives false.
        for (int i = 0; i < m_AcTreasureHuntIdList.Count; i++)
        {
            if (IsRedCanShowMainItem(m_AcTreasureHuntIdList[i]))
            {
                return true;
            }
        }

        return false;
    }

    public bool IsRedCanShowMainItem(int mHuntId)
    {
        return IsRedCanShowItem(mHuntId) || IsRedProAw(mHuntId);
    }

    private bool IsRedCanShowItem(int mHuntId)
    {
        FB_ActivityAncientSealSearch data = FB_ActivityAncientSealSearchProvider.Instance.GetDataById(mHuntId);
        if (data == null)
        {
            return false;
        }

        // Money types 1 and 2 only compare the balance with CostNum, while type 3 also needs a
        // cell in display state 2. Any other type gives false.
        switch (data.MoneyType)
        {
            case 1:  //金币
                {
                    if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MoneyType.GameMoney) >= data.CostNum)   //挖掘货币.
                    {
                         return true;
                    }
                }
                break;
            case 2:  //绑钻
                {
                     if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MoneyType.BindGold) >= data.CostNum)   //挖掘货币.
                     {
                         return true;
                     }
                }
                break;
            case 3:  //物品
                {
                    AcTreasureHuntData treasData = GetHuntDataById(mHuntId);
                    if (treasData == null || treasData.AcTreasProInfoList == null)
                    {
                        return false;
                    }
                    // The first diggable cell decides the answer: true if the bag holds at least
                    // CostNum of item CcurPrice, otherwise false without looking further.
                    for (int j = 0; j < treasData.AcTreasProInfoList.Count; j++)
                    {
                        if (treasData.AcTreasProInfoList[j] == 2)  //可以挖掘
                        {
                             if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(data.CcurPrice) >= data.CostNum)   //挖掘货币.
                             {
                                 return true;
                             }
                            else
                            {
                                return false;
                            }
                        }
                    }                    
                }
                break;
        }

        return false;
    }

    private bool IsRedProAw(int mHuntId)
    {
        AcTreasureHuntData mHuntData = GetHuntDataById(mHuntId);
        if (mHuntData == null || mHuntData.AcTreasHuntTabAwList == null)
        {
            return false;
        }

        // Indices past the server state list come back Invalid, so only real CanGet entries count.
        for (int j = 0; j < mHuntData.AcTreasHuntTabAwList.Count; j++)
        {
            if (mHuntData.GetAwType(j) == AcTreasHuntAwType.CanGet)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Example: index 3 with UserLV 12 gives 3012, and GetHuntIndex(3012) gives back 3. UserLV must
    /// be synced first, because while it is -1 index 3 gives 2999.
    /// </summary>
    public int GetHuntId(int huntIndex)
    {
        return huntIndex * 1000 + UserLV;
    }

    public int GetHuntIndex(int huntId)
    {
        return huntId / 1000;
    }

    /// <summary>
    /// Scans the synced ids from last to first and returns the first hunt that has a cell in state
    /// 2, or -1 if none does.
    /// </summary>
    public int GetHuntEnterLastOpen()
    {
        if (m_AcTreasureHuntIdList == null)
        {
            return -1;
        }

        AcTreasureHuntData mHuntData;
        for (int i = m_AcTreasureHuntIdList.Count - 1; i >= 0; i--)
        {
            mHuntData = GetHuntDataById(m_AcTreasureHuntIdList[i]);
            if (mHuntData != null && mHuntData.AcTreasProInfoList != null)
            {
                for (int j = 0; j < mHuntData.AcTreasProInfoList.Count; j++)
                {
                    if (mHuntData.AcTreasProInfoList[j] == 2)
                    {
                        return m_AcTreasureHuntIdList[i];
                    }
                }
            }
        }

        return -1;
    }

    internal void SyncAcHuntShopItem(Shark.AncientShopItemData itemData)
    {
        if (m_AcHuntShopDataList == null)
        {
            return;
        }

        // Adds the item or replaces the existing one with the same TabId.
        m_AcHuntShopDataList[itemData.TabId] = itemData;
    }

    /// <summary>
    /// Rebuilds the id list in server order and syncs each non-null unit, using the server's
    /// TreasureLevel as the hunt index. Hunt data for ids missing from this message stays in the
    /// map.
    /// </summary>
    internal void SyncAcHuntTotalData(List<Shark.SMDAncientSealUnit> listAncientSealUnit)
    {
        if (listAncientSealUnit == null)
        {
            return;
        }

        m_AcTreasureHuntIdList.Clear();
        Shark.SMDAncientSealUnit data;
        int curHuntId;
        for (int i = 0; i < listAncientSealUnit.Count; i++)
        {
            data = listAncientSealUnit[i];
            if (data != null)
            {
                curHuntId = GetHuntId(data.TreasureLevel);
                SetHuntDataById(curHuntId, data);  //寻宝考古里有当前，服务器统一同步
                m_AcTreasureHuntIdList.Add(curHuntId);
            }
        }
    }

    internal void SyncAcHuntUserLV(int mUserLV)
    {
        UserLV = mUserLV;  //领奖后显示当前等级需要更新
    }

    #endregion

    #region 其他

    /// <summary>
    /// Updates one hunt without touching the id list, so a hunt that is not already listed stays
    /// out of the red-dot scans.
    /// </summary>
    internal void SyncAcHuntingData(Shark.SMDAncientSealUnit ancientSealData)
    {
        if (ancientSealData == null)
        {
            return;
        }

        int huntId = GetHuntId(ancientSealData.TreasureLevel);
        SetHuntDataById(huntId, ancientSealData);
    }

    /// <summary>
    /// UserLV and the two selection indices use -1 to mean unset.
    /// </summary>
    private void CleanUp()
    {
        m_AcTreasureHuntDataList.Clear();
        m_AcHuntShopDataList.Clear();
        m_AcTreasureHuntIdList.Clear();
        UserLV = -1;

        IsCheckSelected = false;
        IsCheckSelected2 = false;
        IsCheckSelected3 = false;
        IsCheckSelected4 = false;
        CurSelectedIndex = -1;
        CurSelectedHuntItemIndex = -1;
    }

    /// <summary>
    /// Creates hunt data for each non-null config row not yet in the map. Existing entries keep
    /// their synced state, so a repeat call adds only new rows.
    /// </summary>
    private void InitData()
    {
        List<FB_ActivityAncientSealSearch> listTab = FB_ActivityAncientSealSearchProvider.Instance.ListData;
        Shark.FB_ActivityAncientSealSearch data;
        AcTreasureHuntData treasureData;
        for (int i = 0; i < listTab.Count; i++)
        {
            data = listTab[i];
            if (data != null)
            {
                if (!m_AcTreasureHuntDataList.ContainsKey(data.ID))
                {
                    treasureData = new AcTreasureHuntData(data);
                    m_AcTreasureHuntDataList.Add(data.ID, treasureData);
                }
                else
                {
                    treasureData = m_AcTreasureHuntDataList[data.ID];
                }
            }
        }
    }

    /// <summary>
    /// A unit whose id has no hunt data, even after InitData, is dropped without notice.
    /// </summary>
    private void SetHuntDataById(int mHuntId, Shark.SMDAncientSealUnit ancientSealData)
    {
        AcTreasureHuntData mData = GetHuntDataById(mHuntId);
        if (mData != null)
        {
            mData.SyncHuntingData(ancientSealData);
        }
    }
    #endregion
}
