/*
 * Drives three pools of floating text items under three parent transforms and animates them in
 * response to events. A property change is shown at once on the next child of the first grid.
 * Started items are tracked in m_list and retired oldest-first whenever one of their position
 * tweens finishes. Experience and YuanShen experience amounts are queued instead, and Update shows
 * one per interval from whichever queue the preference flag and YuanShen level select. The
 * interval shortens as that queue grows. Handlers are registered in OnEnable, which Awake calls,
 * and removed in OnDisable, which OnDestroy calls first.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class PropertyChangeLogic : ComponentBase
{
    /// <summary>
    /// Started property items in start order; MoveOver removes index 0 on every finished tween, so
    /// the list is handled first-in first-out.
    /// </summary>
    private List<PropertyChangeItem> m_list;
    public Transform m_Grid;
    public GameObject m_prfbItem;
    /// <summary>
    /// Index of the next property grid child to use; it wraps to 0 at the child count and resets to
    /// 0 whenever m_list empties.
    /// </summary>
    private int m_nSN = 0;
    #region 经验显示
    private Transform m_ExpGrid;
    /// <summary>
    /// Pending experience amounts; DisplayExp shows one each time m_FixedTime reaches m_EvenyTime.
    /// </summary>
    private Queue<long> m_ExpCache;
    /// <summary>
    /// Seconds between dequeues. Both Show methods overwrite it from their own queue's length, so
    /// the most recent enqueue of either kind sets the pace for both.
    /// </summary>
    private float m_EvenyTime = 0.5f;
    #endregion
    #region 元神经验显示
    private Transform m_YuanShenExpRoot;
    /// <summary>
    /// Kept in lockstep with m_YuanShenExpTypeCache: they are enqueued, dequeued and cleared
    /// together, so the nth amount pairs with the nth type.
    /// </summary>
    private Queue<long> m_YuanShenExpCache;
    private Queue<int> m_YuanShenExpTypeCache;
    #endregion

    /// <summary>
    /// Time gathered since the last dequeue; one counter serves whichever queue Update is draining.
    /// </summary>
    private float m_FixedTime = 0;
    /// <summary>
    /// Delay read from the player data pool on each property change and passed to the item's Init.
    /// </summary>
    private float m_DelayTime = 0;
    public override void Awake()
    {
        // The attribute list must hold at least three objects: index 0 is the property grid, 1 the
        // experience grid and 2 the YuanShen root.
        AttributeList attributeList = GetAttrList();
        m_Grid = attributeList.m_lstGameObj[0].transform;
        m_ExpGrid = attributeList.m_lstGameObj[1].transform;

        m_list = new List<PropertyChangeItem>();
        m_ExpCache = new Queue<long>();
        m_YuanShenExpRoot = attributeList.m_lstGameObj[2].transform;
        m_YuanShenExpCache = new Queue<long>();
        m_YuanShenExpTypeCache = new Queue<int>();
        // Each property child is renamed to its index, and its tween finish callbacks are replaced
        // with MoveOver, so any finishing tween retires the head of m_list.
        for (int i = 0; i < m_Grid.childCount; i++)
        {
            GameObject go = m_Grid.GetChild(i).gameObject;
            go.name = i.ToString();
            CheckAndAddComp<PropertyChangeItem>(go);
            TweenPosition position = go.GetComponent<TweenPosition>();
            position.onFinished.Clear();
            position.AddOnFinished(MoveOver);
        }
        // Experience children get a back reference in Logic, and their own RecycleExpGameObj
        // replaces any earlier finish callback.
        for (int i = 0; i < m_ExpGrid.childCount; i++)
        {
            GameObject go = m_ExpGrid.GetChild(i).gameObject;
            go.name = i.ToString();
            PropertyChangeItem item = CheckAndAddComp<PropertyChangeItem>(go);
            item.Logic = this;
            TweenPosition position = go.GetComponent<TweenPosition>();
            position.onFinished.Clear();
            position.AddOnFinished(item.RecycleExpGameObj);
        }
        #region 元神经验
        for (int i = 0; i < m_YuanShenExpRoot.childCount; i++)
        {
            GameObject go = m_YuanShenExpRoot.GetChild(i).gameObject;
            PropertyChangeItem item = CheckAndAddComp<PropertyChangeItem>(go);
            item.Logic = this;
            TweenPosition position = go.GetComponent<TweenPosition>();
            position.onFinished.Clear();
            position.AddOnFinished(item.RecycleExpGameObj);
        }
        #endregion

        // Event registration happens here because Awake calls OnEnable explicitly; the frame timer
        // then drives Update.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnDestroy()
    {
        // Unregisters before the fields are nulled, so no event handler runs against cleared
        // references.
        OnDisable();
        m_Grid = null;
        m_ExpGrid = null;
        m_list.Clear();
        m_list = null;
        m_ExpCache = null;
        m_YuanShenExpCache = null;
        m_YuanShenExpTypeCache = null;
        m_YuanShenExpRoot = null;
    }

    private void AddPropertyChanges(int nPropertyId, long nValue)
    {
        float dleayTime = GameManager.gameManager.PlayerDataPool.PropertyShowDelayTime;
        if (m_DelayTime != dleayTime)
        {
            m_DelayTime = dleayTime;
        }
        // Wraps around the grid; for example, with 5 children the sixth change reuses child 0.
        if (m_nSN >= m_Grid.childCount)
        {
            m_nSN = 0;
        }
        // This can only be true when the grid has no children, and then the change is ignored.
        if (m_nSN >= m_Grid.childCount)
        {
            return;
        }
        GameObject go = m_Grid.GetChild(m_nSN).gameObject;
        if (go == null)
        {
            return;
        }
        PropertyChangeItem item = ComponentFactory.Inst.GetComponent<PropertyChangeItem>(go);
        if (item == null)
        {
            return;
        }
        // If the chosen slot is still animating, the change is dropped and m_nSN is not advanced.
        if (item.m_bIsMoving)
        {
            return;
        }
        m_list.Add(item);
        // The position argument is the count after the add minus 2: the first item gets -1 and the
        // second gets 0.
        item.Init(nPropertyId, nValue, m_list.Count - 2, m_DelayTime);
        m_nSN++;
    }

    /// <summary>
    /// Resets both tweens on the oldest item, hides it and removes it. The next property change
    /// starts from child 0 once nothing is left.
    /// </summary>
    private void MoveOver()
    {
        if (m_list.Count > 0)
        {
            PropertyChangeItem item = m_list[0];
            if (item != null)
            {
                item.m_bIsMoving = false;
                TweenAlpha alpha = item.gameObject.GetComponent<TweenAlpha>();
                if (alpha != null)
                {
                    alpha.ResetToBeginning();
                    alpha.enabled = false;
                }
                TweenPosition position = item.gameObject.GetComponent<TweenPosition>();
                if (position != null)
                {
                    position.ResetToBeginning();
                    position.enabled = false;
                }
            }
            m_list[0].gameObject.SetActive(false);
            m_list.RemoveAt(0);
        }
        if (m_list.Count == 0)
        {
            m_nSN = 0;
        }
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, long>(EEventType.Event_PropertyChange, AddPropertyChanges);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_ShowGetExp, ShowGetExp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ClearExpQueue, ClearExpQueue);
        CEventManager.Instance.RegisterEvent<long, int>(EEventType.Event_ShowYuanShenExp, ShowGetYuanShenExp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ClearYuanShenExp, ClearYuanShenExpQueue);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, long>(EEventType.Event_PropertyChange, AddPropertyChanges);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_ShowGetExp, ShowGetExp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ClearExpQueue, ClearExpQueue);
        CEventManager.Instance.UnRegisterEvent<long, int>(EEventType.Event_ShowYuanShenExp, ShowGetYuanShenExp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ClearYuanShenExp, ClearYuanShenExpQueue);
        
    }

    public override void Update()
    {
        // The YuanShen queue drains only while the preference is on and the YuanShen level is
        // above 0; otherwise the plain experience queue drains, and the other queue keeps growing
        // untouched.
        if(PlayerPreferenceData.IsShowYuanShenExp && GameManager.gameManager.PlayerDataPool.YuanShenData.YuanShenLevel > 0)
        {
            if (m_YuanShenExpCache.Count > 0)
            {
                // For example, at 60 frames per second with a 0.5 second interval, one amount is
                // shown about every 30 frames.
                m_FixedTime += Time.deltaTime;
                if (m_FixedTime >= m_EvenyTime)
                {
                    m_FixedTime = 0;
                    DisplayYuanShenExp();
                }
            }
        }
        else
        {
            if (m_ExpCache.Count > 0)
            {
                m_FixedTime += Time.deltaTime;
                if (m_FixedTime >= m_EvenyTime)
                {
                    m_FixedTime = 0;
                    DisplayExp();
                }
            }
        }
        if (m_list.Count > 0)
        {
            for (int i = 0; i < m_list.Count; i++)
            {
                // The value passed to each item shrinks by 0.005 for each extra item: 0.12 for one
                // item and 0.10 for five.
                m_list[i].ItemUpdate(0.12f - (m_list.Count - 1) * 0.005f);
            }
        }
    }

    private void ClearExpQueue()
    {
        m_ExpCache.Clear();
    }

    private void ShowGetExp(long nExp)
    {
        m_ExpCache.Enqueue(nExp);
        #region 计算播放次数
        // Chosen from the length after the enqueue, so 15 pending gives 0.3 seconds and 250 gives
        // 0.05 seconds. It is only recomputed on enqueue, so the fast pace stays while the queue
        // drains.
        if (m_ExpCache.Count < 10)
        {
            m_EvenyTime = 0.5f;
        }
        else if (m_ExpCache.Count < 20)
        {
            m_EvenyTime = 0.3f;
        }
        else if (m_ExpCache.Count < 50)
        {
            m_EvenyTime = 0.25f;
        }
        else if (m_ExpCache.Count < 100)
        {
            m_EvenyTime = 0.2f;
        }
        else if (m_ExpCache.Count < 200)
        {
            m_EvenyTime = 0.1f;
        }
        else
        {
            m_EvenyTime = 0.05f;
        }
        #endregion
    }

    private void DisplayExp()
    {
        long nExp = m_ExpCache.Dequeue();
        // Uses the first idle child; if every child is still moving, the dequeued amount is
        // discarded.
        for (int i = 0; i < m_ExpGrid.childCount; i++)
        {
            GameObject go = m_ExpGrid.GetChild(i).gameObject;
            PropertyChangeItem item = ComponentFactory.Inst.GetComponent<PropertyChangeItem>(go);
            if (item == null)
            {
                continue;
            }
            if (item.m_bIsMoving)
            {
                continue;
            }
            go.SetActive(true);
            item.Init_Exp(nExp);
            item.m_bIsMoving = true;
            TweenAlpha alpha = go.GetComponent<TweenAlpha>();
            if (alpha != null)
            {
                alpha.enabled = true;
                alpha.from = 1;
                alpha.to = 0;
                alpha.PlayForward();
            }
            TweenPosition position = go.GetComponent<TweenPosition>();
            if (position != null)
            {
                position.enabled = true;
                // Rises 50 units, from y -370 to -320, while the alpha fades from 1 to 0.
                position.from = new Vector3(0, -370, 0);
                position.to = new Vector3(0, -320, 0);
                position.PlayForward();
            }
            break;
        }
    }

    /// <summary>
    /// 回收一个元素
    /// </summary>
    /// <param name="vObj">回收的对象</param>
    public void RecycleItem(PropertyChangeItem vObj)
    {
        // Puts the item back at the tween start y of -370, idle and hidden, so DisplayExp or
        // DisplayYuanShenExp can pick it again.
        vObj.transform.localPosition = new Vector3(0, -370, 0);
        vObj.m_bIsMoving = false;
        TweenAlpha alpha = vObj.gameObject.GetComponent<TweenAlpha>();
        if (alpha != null)
        {
            alpha.ResetToBeginning();
            alpha.enabled = false;
        }
        TweenPosition position = vObj.gameObject.GetComponent<TweenPosition>();
        if (position != null)
        {
            position.ResetToBeginning();
            position.enabled = false;
        }
        vObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// 清空元神经验队列
    /// </summary>
    private void ClearYuanShenExpQueue()
    {
        // Both queues are cleared together so amounts and types stay paired.
        m_YuanShenExpCache.Clear();
        m_YuanShenExpTypeCache.Clear();
    }

    /// <summary>
    /// 显示元神经验
    /// </summary>
    /// <param name="nExp">经验值</param>
    /// <param name="type">经验类型</param>
    private void ShowGetYuanShenExp(long nExp,int type)
    {
        m_YuanShenExpCache.Enqueue(nExp);
        m_YuanShenExpTypeCache.Enqueue(type);
        #region 计算播放次数
        // Uses the same thresholds as ShowGetExp, but counts the YuanShen queue and writes the
        // shared interval.
        if (m_YuanShenExpCache.Count < 10)
        {
            m_EvenyTime = 0.5f;
        }
        else if (m_YuanShenExpCache.Count < 20)
        {
            m_EvenyTime = 0.3f;
        }
        else if (m_YuanShenExpCache.Count < 50)
        {
            m_EvenyTime = 0.25f;
        }
        else if (m_YuanShenExpCache.Count < 100)
        {
            m_EvenyTime = 0.2f;
        }
        else if (m_YuanShenExpCache.Count < 200)
        {
            m_EvenyTime = 0.1f;
        }
        else
        {
            m_EvenyTime = 0.05f;
        }
        #endregion
    }

    private void DisplayYuanShenExp()
    {
        // Amount and type are dequeued together to keep the pairing.
        long nExp = m_YuanShenExpCache.Dequeue();
        int type = m_YuanShenExpTypeCache.Dequeue();
        // If no child is idle, this amount and its type are both lost.
        for (int i = 0; i < m_YuanShenExpRoot.childCount; i++)
        {
            GameObject go = m_YuanShenExpRoot.GetChild(i).gameObject;
            PropertyChangeItem item = ComponentFactory.Inst.GetComponent<PropertyChangeItem>(go);
            if (item == null)
            {
                continue;
            }
            if (item.m_bIsMoving)
            {
                continue;
            }
            go.SetActive(true);
            item.Init_YuanShenExp(nExp,type);
            item.m_bIsMoving = true;
            TweenAlpha alpha = go.GetComponent<TweenAlpha>();
            if (alpha != null)
            {
                alpha.enabled = true;
                alpha.from = 1;
                alpha.to = 0;
                alpha.PlayForward();
            }
            TweenPosition position = go.GetComponent<TweenPosition>();
            if (position != null)
            {
                position.enabled = true;
                position.from = new Vector3(0, -370, 0);
                position.to = new Vector3(0, -320, 0);
                position.PlayForward();
            }
            break;
        }
    }
}
