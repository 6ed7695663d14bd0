/*
 * Shows item tips one at a time from a shared queue of cached items, using a pool of five tip
 * widgets. Other code fills the queue through the game manager's message tip manager. Update takes
 * at most one item from it per 1.1 seconds of frame time, gives it to a free widget from the
 * available queue and moves that widget to the in-use list. Each widget keeps a back reference to
 * this manager and returns itself through RecycleItem, which puts it back in the available queue.
 */
using Games.Item;
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// 
/// 装备提示管理
/// 
/// 功能：装备提示的管理
/// 
/// </summary>
public class EquipMessageTips : ComponentBase
{
    /// <summary>
    /// 装备缓存队列
    /// </summary>
    Queue<CItem> CacheEquipQueue
    {
        // The getter reads the queue from the global message tip manager on each access, so items
        // that other code adds are seen here.
        get { return GameManager.gameManager.MessagtTipManager.CacheEquipTips; }
    }
    List<EquipTipItem> m_UsingList = new List<EquipTipItem>();

    Queue<EquipTipItem> m_AvailableQueue = new Queue<EquipTipItem>();

    private List<EquipTipItem> m_TipList;
    private AttributeList m_AttriList;
    private float m_TotalTime;

    /// <summary>
    /// 初始化类属性
    /// </summary>
    public override void Awake()
    {
        InitAttr();

        // All five widgets start free. ShowTip takes from the front of the queue and RecycleItem
        // adds to the back.
        for (int i = 0; i < m_TipList.Count; ++i)
            m_AvailableQueue.Enqueue(m_TipList[i]);

        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }


    /// <summary>
    /// 初始化属性
    /// </summary>
    private void InitAttr()
    {
        m_AttriList = GetAttrList();

        m_TipList = new List<EquipTipItem>();
        m_TipList.Add(CheckAndAddComp<EquipTipItem>(m_AttriList.m_lstGameObj[0]));
        m_TipList.Add(CheckAndAddComp<EquipTipItem>(m_AttriList.m_lstGameObj[1]));
        m_TipList.Add(CheckAndAddComp<EquipTipItem>(m_AttriList.m_lstGameObj[2]));
        m_TipList.Add(CheckAndAddComp<EquipTipItem>(m_AttriList.m_lstGameObj[3]));
        m_TipList.Add(CheckAndAddComp<EquipTipItem>(m_AttriList.m_lstGameObj[4]));

        for (int i = 0; i < m_TipList.Count; ++i)
        {
            m_TipList[i].m_Logic = this;
        }
    }

    /// <summary>
    /// 更新提示内容
    /// </summary>
    public override void Update()
    {
        if (CacheEquipQueue.Count > 0)
        {
            // Time adds up only while items wait and resets after each tip. A new item therefore
            // waits just over 1.1 seconds, and three queued items appear about 1.1 seconds apart.
            m_TotalTime += Time.deltaTime;
            if (m_TotalTime > 1.1f)
            {
                ShowTip();
                m_TotalTime = 0;
            }
        }
    }

    /// <summary>
    /// 显示提示
    /// </summary>
    public void ShowTip()
    {
        CItem Item = CacheEquipQueue.Dequeue();
        EquipTipItem equipTipItem = m_AvailableQueue.Dequeue();
        equipTipItem.Init(Item);
        m_UsingList.Add(equipTipItem);
    }

    public void RecycleItem(EquipTipItem vItem)
    {
        m_UsingList.Remove(vItem);
        m_AvailableQueue.Enqueue(vItem);
    }
}
