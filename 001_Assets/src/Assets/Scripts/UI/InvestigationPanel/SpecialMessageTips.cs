/*
 * Manages special text tips with a pool built from the children of the List node, an in-use list
 * and a wait queue. Requests arrive in ShowTip through Event_ShowSpecialTipItem. A request whose
 * type is already on screen is refreshed or dropped. Otherwise a free widget shows it, and if none
 * is free the request waits, with one waiting entry per type. A finished widget calls RecycleItem,
 * which frees it and at once shows the oldest waiting request. Event_DestinyHideOtherUI hides or
 * shows the whole panel.
 */
using Games.GlobeDefine;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 
/// 特殊文字说面管理类
/// 
/// </summary>
public class SpecialMessageTips : ComponentBase
{
    /// <summary>
    /// 等待显示的类
    /// </summary>
    public class WaitItem
    {
        public ESpecialMessageTipType TipType { get; set; }
        public string Params { get; set; }
    }

    List<SpecialTipItem> m_UsingList;
    Queue<SpecialTipItem> m_AvailableQueue;
    Queue<WaitItem> m_WaitQueue;


    /// <summary>
    /// 是否在队列中
    /// </summary>
    /// <param name="eType">提示的类型</param>
    /// <param name="vParams">提示的参数</param>
    /// <returns>true：有，false：没有</returns>
    bool IsContains(ESpecialMessageTipType eType, string vParams)
    {
        // Only the first waiting entry of the same type matters. Its parameters are replaced with
        // the newer ones, so a later request updates a queued tip instead of adding a second
        // entry.
        var etor = m_WaitQueue.GetEnumerator();
        while (etor.MoveNext())
        {
            WaitItem item = etor.Current;

            if (item.TipType == eType)
            {
                item.Params = vParams;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 初始化属性
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        // Awake calls OnEnable itself, so both event handlers are registered as soon as the pool
        // exists.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<ESpecialMessageTipType, string>(EEventType.Event_ShowSpecialTipItem, ShowTip);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_DestinyHideOtherUI, SetState);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<ESpecialMessageTipType, string>(EEventType.Event_ShowSpecialTipItem, ShowTip);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_DestinyHideOtherUI, SetState);
    }

    /// <summary>
    /// 初始化类属性
    /// </summary>
    private void InitAttr()
    {
        m_UsingList = new List<SpecialTipItem>();
        m_AvailableQueue = new Queue<SpecialTipItem>();
        m_WaitQueue = new Queue<WaitItem>();

        var tr = transform.Find("List");
        for (int i = 0; i < tr.childCount; ++i)
        {
            var itemTrans = tr.GetChild(i);

            var item = CheckAndAddComp<SpecialTipItem>(itemTrans.gameObject);
            item.m_Logic = this;

            m_AvailableQueue.Enqueue(item);
        }
    }

    /// <summary>
    /// 显示提示
    /// </summary>
    /// <param name="eType">提示类型</param>
    /// <param name="vParams">提示参数</param>
    public void ShowTip(ESpecialMessageTipType eType, string vParams)
    {
        // A Mission tip already on screen gets its text and timer refreshed. LockNPC, LockPart and
        // any other type already showing are ignored. In every one of these cases no second widget
        // is used.
        if (m_UsingList.Count > 0)
        {
            for (int i = 0; i < m_UsingList.Count; ++i)
            {
                var item = m_UsingList[i];

                if (item.TipType == eType)
                {
                    var type = item.TipType;
                    switch (type)
                    {
                        case ESpecialMessageTipType.Type_Mission:
                            item.ReInit(eType, vParams);
                            break;
                        case ESpecialMessageTipType.Type_LockNPC:
                            break;
                        case ESpecialMessageTipType.Type_LockPart:
                            break;
                    }

                    return;
                }
            }
        }

        if (m_AvailableQueue.Count > 0)
        {
            // The slot index is taken before dequeuing. With three free widgets the first tip gets
            // 0, the next 1, then 2.
            int index = 3 - m_AvailableQueue.Count;
            var item = m_AvailableQueue.Dequeue();
            item.Init(index, eType, vParams);

            m_UsingList.Add(item);
        }
        else
        {
            if (!IsContains(eType, vParams))
            {
                var item = new WaitItem();
                item.TipType = eType;
                item.Params = vParams;

                m_WaitQueue.Enqueue(item);
            }
        }
    }

    /// <summary>
    /// 回收Item
    /// </summary>
    /// <param name="vItem"></param>
    public void RecycleItem(SpecialTipItem vItem)
    {
        m_UsingList.Remove(vItem);
        m_AvailableQueue.Enqueue(vItem);

        // The freed widget is back in the available queue before ShowTip runs, so the waiting
        // request is shown at once and not queued again.
        if (m_WaitQueue.Count > 0)
        {
            var wait = m_WaitQueue.Dequeue();
            ShowTip(wait.TipType, wait.Params);
        }
    }

    private void SetState(bool b)
    {
        // True hides this object and false shows it again.
        gameObject.SetActive(!b);
    }
}
