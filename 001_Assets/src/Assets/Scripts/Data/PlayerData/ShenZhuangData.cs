/*
 * Keeps the player's ShenZhuang point total and one level per equipment slot, filled by Init from
 * a server packet and then overwritten by AddPointData and AddLevelData. The red-point checks walk
 * the equipment pack and report whether any ShenZhuang item could be levelled with the current
 * decompose money.
 */
#region

using System.Collections.Generic;
using Games.Item;
using Shark;

#endregion

/// <summary>
///     玩家圣装数据
/// </summary>
public class ShenZhuangData
{
    /// <summary>
    ///     圣装积累点数
    /// </summary>
    private int m_ShenZhuangPoint;

    /// <summary>
    /// 神装穿戴信息
    /// </summary>
    private List<int> m_lstShenZhuangLevel;

    /// <summary>
    ///     装备栏对象
    /// </summary>
    private CItemContainer m_EquipPack
    {
        // Read from GameManager on each access rather than stored.
        get { return GameManager.gameManager.PlayerDataPool.EquipPack; }
    }

    /// <summary>
    ///     圣装积累点数
    /// </summary>
    /// <value>The shen zhuang point.</value>
    public int ShenZhuangPoint
    {
        get { return m_ShenZhuangPoint; }
        set { m_ShenZhuangPoint = value; }
    }

    public List<int> ShenZhuangLevel
    {
        get { return m_lstShenZhuangLevel; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ShenZhuangData"/> class.
    /// 构造函数
    /// </summary>
    public ShenZhuangData()
    {
        // The list must exist before CleanUp runs, because CleanUp calls Clear on it.
        m_lstShenZhuangLevel = new List<int>();
        CleanUp();
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    public void CleanUp()
    {
        m_ShenZhuangPoint = 0;
        m_lstShenZhuangLevel.Clear();
    }

    /// <summary>
    /// 初始化玩家圣装数据
    /// </summary>
    /// <param name="data"></param>
    public void Init(SMDShenZhuangData data)
    {
        CleanUp();
        if (data == null)
        {
            return;
        }
        // Clearing happens before the null check, so a null packet leaves zero points and no
        // levels.
        m_lstShenZhuangLevel.AddRange(data.ShenZhuangLevelList);
        m_ShenZhuangPoint = data.ShenZhuangPoint;
    }

    /// <summary>
    /// 增改积分
    /// </summary>
    /// <param name="nPoint"></param>
    public void AddPointData(int nPoint)
    {
        // Replaces the total rather than adding: 50 points followed by AddPointData(20) leaves 20.
        m_ShenZhuangPoint = nPoint;
    }

    /// <summary>
    /// 增改等级
    /// </summary>
    /// <param name="nEquipPoint"></param>
    /// <param name="nLevel"></param>
    public void AddLevelData(int nEquipPoint, int nLevel)
    {
        // Only existing slots are overwritten; an index at or past Count is ignored, and a
        // negative index makes the List indexer throw ArgumentOutOfRangeException.
        if (nEquipPoint < m_lstShenZhuangLevel.Count)
        {
            m_lstShenZhuangLevel[nEquipPoint] = nLevel;
        }
    }

    /// <summary>
    ///     能否显示圣装强化按钮
    /// </summary>
    /// <returns></returns>
    public bool CanShowStrengthenRedPoint()
    {
        // Stops at the first equipped item that qualifies.
        var list = GameManager.gameManager.PlayerDataPool.EquipPack.ItemList;
        int nCount = list.Count;
        for (int i = 0; i < nCount; i++)
        {
            if (CanShowStrengthenUnitRedPoint(list[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    ///     指定装备能否显示强化紅點
    /// </summary>
    /// <param name="vItem"></param>
    /// <returns></returns>
    public bool CanShowStrengthenUnitRedPoint(CItem vItem)
    {
        //有无分解金币
        int nAllMoney = GameManager.gameManager.PlayerDataPool.Money.GetMoney_ShenZhuangFenJieMoney();
        // Without at least 1 decompose money, nothing can be levelled, so the table lookups are
        // skipped.
        if (nAllMoney < 1)
        {
            return false;
        }

        FB_EquipAttr vEquip = FB_EquipAttrProvider.Instance.GetDataById(vItem.ItemId);
        if (vEquip == null)
        {
            return false;
        }

        //该装备位圣装能升级
        if (vEquip.IsShenZhuang)
        {
            // The slot index comes from the item's Guid and must fall inside the level list.
            int nEquipPoint = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(vItem.ItemGuid);
            if (nEquipPoint < 0 || nEquipPoint >= m_lstShenZhuangLevel.Count)
            {
                return false;
            }
            int nLevel = m_lstShenZhuangLevel[nEquipPoint];
            //升级事件
            FB_ShenZhuangLevelUp vLevelUp = FB_ShenZhuangLevelUpProvider.Instance.GetDataById(vEquip.Component*1000 + nLevel);
            if (vLevelUp == null)
            {
                return false;
            }
            //是否有下一级
            if (FB_ShenZhuangLevelUpProvider.Instance.GetDataById(vEquip.Component*1000 + nLevel + 1) == null)
            {
                return false;
            }
            if (nAllMoney >= vLevelUp.MoneyCost)
            {
                return true;
            }
        }
        return false;
    }
}
