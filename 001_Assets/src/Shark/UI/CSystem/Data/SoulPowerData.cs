/*
 * Holds the player's soul power state from an SMDSoulPowerData message and derives a red point
 * state for each tab id. SetSoulPowerData stores new data, rebuilds m_RedPointTypeDic through
 * UpdataRedPointDic, then asks the red point manager to recheck and fires the panel update event.
 * The level-up and JieUp checks look up rows through the FB_ config providers. They compare each
 * cost with the money and backpack held in GameManager's player data pool. The decompose helpers
 * hand out lists taken from MyListPool, which callers give back through RecycleCItemLst.
 */
using Common.DataPool;
using Games.Item;
using Shark;
using System.Collections.Generic;

public class SoulPowerData
{
    /// <summary>
    /// Starts at -1, meaning nothing is set; this class reads and writes it only through
    /// CurrentItemId.
    /// </summary>
    int m_CurrentItemId = -1;

    public int CurrentItemId
    {
        set { m_CurrentItemId = value; }
        get { return m_CurrentItemId; }
    }

    /// <summary>
    /// Red point state per base config Id. UpdataRedPointDic only adds or overwrites entries, so an
    /// Id that later drops out of the config list keeps its last state.
    /// </summary>
    public Dictionary<int, SoulPowerRedPointType> m_RedPointTypeDic;

    /// <summary>
    /// Replaced as a whole by SetSoulPowerData; the constructor gives it an initial new instance so
    /// lookups have an object to read before any data arrives.
    /// </summary>
    public SMDSoulPowerData m_SMDSoulPowerData;

    public SoulPowerData()
    {
        m_RedPointTypeDic = new Dictionary<int, SoulPowerRedPointType>();
        m_SMDSoulPowerData = new SMDSoulPowerData();
    }

    /// <summary>
    /// 根据页签ID获取对应的生魂力数据单位
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public SoulPowerDataUnit GetDataUnitById(int nId)
    {
        // Linear scan that returns the first unit whose Id matches, or null when there is none. A
        // tab with no unit is the case UpdataRedPointDic rates as Lock or UnLock.
        for (int i = 0; i < m_SMDSoulPowerData.PowerDataUnit.Count; i++)
        {
            if (m_SMDSoulPowerData.PowerDataUnit[i].Id == nId)
            {
                return m_SMDSoulPowerData.PowerDataUnit[i];
            }
        }
        return null;
    }
    /// <summary>
    /// 获取页签的红点状态
    /// </summary>
    /// <param name="nId"></param>
    /// <returns></returns>
    public SoulPowerRedPointType GetRedPointTypeById(int nId)
    {
        // Ids that UpdataRedPointDic has never written read as Normal rather than throwing.
        if (m_RedPointTypeDic.ContainsKey(nId))
            return m_RedPointTypeDic[nId];

        return SoulPowerRedPointType.Normal;
    }

    /// <summary>
    /// 设置生魂力数据
    /// </summary>
    /// <param name="mData"></param>
    public void SetSoulPowerData(SMDSoulPowerData mData)
    {
        // Order matters here: the dictionary is rebuilt before the manager check and the panel
        // event, so both see states computed from the new data.
        m_SMDSoulPowerData = mData;

        UpdataRedPointDic();
        GameManager.gameManager.UpAndRedPointManager.CheckSoulPowerRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateSoulPowerPanel);
    }

    /// <summary>
    /// 更新红点数据
    /// </summary>
    public void UpdataRedPointDic()
    {
        // For each base config row, a matching PowerDataUnit yields All, LevelUp, JieUp or Normal.
        // A row with no matching unit yields UnLock or Lock, based on the unlock item count in the
        // backpack.
        List<FB_SoulPowerBase> m_SoulPowerBaseList = FB_SoulPowerBaseProvider.Instance.ListData;
        for (int i = 0; i < m_SoulPowerBaseList.Count; i++)
        {
            bool IsCanLevelUp = false;
            bool IsCanJieUp = false;
            SoulPowerRedPointType mType = SoulPowerRedPointType.Normal;

            // Stays true while no PowerDataUnit has this row's Id; the unlock check after the
            // inner loop relies on it.
            bool IsExistItem = true;
            for (int j = 0; j < m_SMDSoulPowerData.PowerDataUnit.Count; j++)
            {
                if (m_SMDSoulPowerData.PowerDataUnit[j].Id == m_SoulPowerBaseList[i].Id)
                {
                    // Level-up needs a config for the current level, Step at least the config's
                    // JieLevel, enough money of MoneyType, and a config for Level + 1. Configs
                    // cover ten levels each, so for tab 3 at level 25 both lookups hit 3003. The
                    // next-level lookup only differs at level 29, which checks 3004.
                    FB_SoulPowerLevelUp mConfig = GetSoulPowerLevelUpConfig(m_SoulPowerBaseList[i].Id, m_SMDSoulPowerData.PowerDataUnit[j].Level);
                    //检测是否可以升级
                    if (mConfig != null && m_SMDSoulPowerData.PowerDataUnit[j].Step >= mConfig.JieLevel)
                    {
                        //下一等级是否存在升级配置，如果没有配置则认为满级
                        FB_SoulPowerLevelUp mLevelUp = GetSoulPowerLevelUpConfig(m_SoulPowerBaseList[i].Id, m_SMDSoulPowerData.PowerDataUnit[j].Level + 1);

                        //检测是否有足够材料
                        if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(mConfig.MoneyType) >= mConfig.MoneyCost
                            && mLevelUp != null)
                        {
                            IsCanLevelUp = true;
                        }
                    }

                    // JieUp rows are keyed by Id * 1000 + Step, so Id 3 at Step 4 reads row 3004.
                    // Row 3005 must also exist and the backpack must hold ItemCost of ItemId.
                    FB_SoulPowerJieUp mJieUpConfig = FB_SoulPowerJieUpProvider.Instance.GetDataById(m_SoulPowerBaseList[i].Id * 1000 + m_SMDSoulPowerData.PowerDataUnit[j].Step);
                    if (mJieUpConfig != null)
                    {
                        FB_SoulPowerJieUp mNextJieUp = FB_SoulPowerJieUpProvider.Instance.GetDataById(mJieUpConfig.Id + 1);

                        //检测是否有足够材料
                        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(mJieUpConfig.ItemId) >= mJieUpConfig.ItemCost
                            && mNextJieUp != null)
                        {
                            IsCanJieUp = true;
                        }
                    }

                    // The two flags are merged into one state: both give All, one alone gives
                    // LevelUp or JieUp, neither gives Normal.
                    if (IsCanJieUp && IsCanLevelUp)
                    {
                        mType = SoulPowerRedPointType.All;
                    }
                    else if (IsCanLevelUp && !IsCanJieUp)
                    {
                        mType = SoulPowerRedPointType.LevelUp;
                    }
                    else if (!IsCanLevelUp && IsCanJieUp)
                    {
                        mType = SoulPowerRedPointType.JieUp;
                    }
                    else
                    {
                        mType = SoulPowerRedPointType.Normal;
                    }

                    // Add when new and overwrite otherwise, so repeated refreshes keep exactly one
                    // entry per Id.
                    if (!m_RedPointTypeDic.ContainsKey(m_SoulPowerBaseList[i].Id))
                    {
                        m_RedPointTypeDic.Add(m_SoulPowerBaseList[i].Id, mType);
                    }
                    else
                    {
                        m_RedPointTypeDic[m_SoulPowerBaseList[i].Id] = mType;
                    }

                    IsExistItem = false;
                }
            }

            //检测是否有解锁道具
            if (IsExistItem)
            {
                // Without a unit, the tab shows UnLock once the backpack holds at least
                // UnlockParam of UnlockItemId, and Lock otherwise.
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_SoulPowerBaseList[i].UnlockItemId) >= m_SoulPowerBaseList[i].UnlockParam)
                {
                    mType = SoulPowerRedPointType.UnLock;
                }
                else
                {
                    mType = SoulPowerRedPointType.Lock;
                }

                if (!m_RedPointTypeDic.ContainsKey(m_SoulPowerBaseList[i].Id))
                {
                    m_RedPointTypeDic.Add(m_SoulPowerBaseList[i].Id, mType);
                }
                else
                {
                    m_RedPointTypeDic[m_SoulPowerBaseList[i].Id] = mType;
                }
            }
        }
    }

    /// <summary>
    /// 检查生魂力红点
    /// </summary>
    /// <returns></returns>
    public bool CheckSoulPowerRedPoint()
    {
        // The pooled list is given back through Recycle before returning on both exit paths.
        List<int> keys = MyListPool<int>.Get();

        // Refreshes the SoulPowerData held in the player data pool, then scans this instance's
        // dictionary.
        GameManager.gameManager.PlayerDataPool.SoulPowerData.UpdataRedPointDic();
        // Keys are copied out so the loop indexes a plain list instead of enumerating the
        // dictionary.
        keys.AddRange(m_RedPointTypeDic.Keys);
        bool IsHaveRawRedPoint = false;
        for (int i = 0; i < keys.Count; i++)
        {
            // JieUp, LevelUp, All and UnLock count as a red point; Normal and Lock do not. The
            // loop stops at the first match.
            if (m_RedPointTypeDic[keys[i]] == SoulPowerRedPointType.JieUp ||
                m_RedPointTypeDic[keys[i]] == SoulPowerRedPointType.LevelUp ||
                m_RedPointTypeDic[keys[i]] == SoulPowerRedPointType.All ||
                m_RedPointTypeDic[keys[i]] == SoulPowerRedPointType.UnLock)
            {
                IsHaveRawRedPoint = true;
                break;
            }
        }
        MyListPool<int>.Recycle(keys);
        return IsHaveRawRedPoint;
    }

    /// <summary>
    /// 获取进行显示的默认页签
    /// </summary>
    /// <returns></returns>
    public int GetFirstPoint()
    {
        // Picks the first key, in dictionary enumeration order, whose state is neither Normal nor
        // Lock. Failing that, it picks the first Lock key. With none of either, including an empty
        // dictionary, it returns 11.
        List<int> keys = new List<int>();
        keys.AddRange(m_RedPointTypeDic.Keys);

        //优先显示有红点的
        for (int i = 0; i < keys.Count; i++)
        {
            if (m_RedPointTypeDic[keys[i]] != SoulPowerRedPointType.Normal &&
                m_RedPointTypeDic[keys[i]] != SoulPowerRedPointType.Lock)
            {
                return keys[i];
            }
        }

        //如果没有红点，则显示最近的未解锁
        for (int i = 0; i < keys.Count; i++)
        {
            if (m_RedPointTypeDic[keys[i]] == SoulPowerRedPointType.Lock)
            {
                return keys[i];
            }
        }

        //如果都已经解锁则显示默认
        return 11;
    }

    /// <summary>
    /// 回收分解物品列表
    /// </summary>
    /// <param name="vLst"></param>
    public void RecycleCItemLst(List<CItem> vLst)
    {
        // Lists from GetDecomposeItemList come from MyListPool and are handed back to it here.
        MyListPool<CItem>.Recycle(vLst);
    }

    /// <summary>
    /// 获取分解物品列表
    /// </summary>
    /// <returns></returns>
    public List<CItem> GetDecomposeItemList()
    {
        // The returned list belongs to MyListPool; the caller must pass it to RecycleCItemLst when
        // done.
        List<CItem> mLst = MyListPool<CItem>.Get();

        List<CItem> mItemList = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        if (mItemList != null)
        {
            for (int i = 0; i < mItemList.Count; i++)
            {
                // A backpack item qualifies when FB_SoulPowerDecomposeProvider has a row for its
                // ItemId. A null backpack list yields an empty pooled list.
                if (FB_SoulPowerDecomposeProvider.Instance.GetDataById(mItemList[i].ItemId) != null)
                {
                    mLst.Add(mItemList[i]);
                }
            }
        }

        return mLst;
    }

    /// <summary>
    /// 检测分解可用数量
    /// </summary>
    /// <returns></returns>
    public bool CheckDecomposeRedPoint()
    {
        bool IsRedPoint = false;

        List<SoulPowerDataUnit> mList = GameManager.gameManager.PlayerDataPool.SoulPowerData.m_SMDSoulPowerData.PowerDataUnit;
        // With no soul power units in the player data pool there is no red point, whatever the
        // backpack holds.
        if (null == mList || mList.Count <= 0) return IsRedPoint;

        List<CItem> mItemList = GetDecomposeItemList();

        int nCount = 0;
        for (int i = 0; i < mItemList.Count; i++)
        {
            // Stack sizes are summed rather than entries counted, so stacks of 4 and 6 reach the
            // threshold of 10 and light the red point.
            nCount += mItemList[i].ItemCount;
        }
        RecycleCItemLst(mItemList);

        if (nCount >= 10)
            IsRedPoint = true;

        return IsRedPoint;
    }

    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="vList"></param>
    public void SortFenJieItem(List<CItem> vList)
    {
        // Sorts in place. The five ItemIds listed in the comparer come first, and each group is in
        // descending ItemId order.
        vList.Sort((CItem x, CItem y) =>
        {
            return SortFenJieItem(x, y);
        });
    }

    /// <summary>
    /// 物品排序
    /// </summary>
    private int SortFenJieItem(CItem FB_1, CItem FB_2)
    {
        // The comparer returns -1 or 1 when only one item is in the listed group. Within a group,
        // y - x puts larger ids first, so 109250016 sorts before 109250012.
        if (FB_1.ItemId == 109250012 || FB_1.ItemId == 109250013 || FB_1.ItemId == 109250014
            || FB_1.ItemId == 109250015 || FB_1.ItemId == 109250016)
        {
            if (FB_2.ItemId == 109250012 || FB_2.ItemId == 109250013 || FB_2.ItemId == 109250014
            || FB_2.ItemId == 109250015 || FB_2.ItemId == 109250016)
            {
                return FB_2.ItemId - FB_1.ItemId;
            }
            else
            {
                return -1;
            }
        }
        else
        {
            if (FB_2.ItemId == 109250012 || FB_2.ItemId == 109250013 || FB_2.ItemId == 109250014
            || FB_2.ItemId == 109250015 || FB_2.ItemId == 109250016)
            {
                return 1;
            }
            else
            {
                return FB_2.ItemId - FB_1.ItemId;
            }
        }
    }
    /// <summary>
    /// 获取生魂力升级的配置表
    /// </summary>
    /// <param name="tabId"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public FB_SoulPowerLevelUp GetSoulPowerLevelUpConfig(int tabId, int level)
    {
        // One config row per ten levels: tab 2 at levels 0–9 maps to 2001, and levels 10–19 map to
        // 2002.
        int id = tabId * 1000 + level / 10 + 1;
        FB_SoulPowerLevelUp config = FB_SoulPowerLevelUpProvider.Instance.GetDataById(id);

        return config;
    }
    /// <summary>
    /// 获取加点的值
    /// </summary>
    /// <param name="config"></param>
    /// <param name="level"></param>
    /// <param name="index">加点的属性索引</param>
    /// <returns></returns>
    public int GetSoulPowerLevelUpAttrValue(FB_SoulPowerLevelUp config, int level, int index)
    {
        if (config == null)
        {
            return 0;
        }

        // Returns 0 when the index is outside either the base value list or the increment list.
        if (config.AttrValueListLength <= index || config.AttrValueIncListLength <= index)
        {
            return 0;
        }

        // Adds the increment once per level inside the current ten-level band, then clamps at
        // zero. For example, base 100, increment 5 and level 23 give 100 + 3 * 5 = 115.
        int accIncValue = (level % 10) * config.GetAttrValueIncList(index);
        int attr = config.GetAttrValueList(index) + accIncValue;
        if (attr < 0)
            attr = 0;
        return attr;
    }
}
