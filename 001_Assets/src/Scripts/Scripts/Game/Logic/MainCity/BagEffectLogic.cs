/*
 * Plays bag effects from a fixed pool made from the children of "List", one per
 * Event_UpdateBagEffectQueue. A request that finds no free effect waits in m_CacheBagEffect and
 * starts when a playing effect is recycled. Example: three requests with two children play two
 * effects at once, and the third starts about a second later when the first returns.
 */
using System.Collections.Generic;
using UnityEngine;

public class BagEffectLogic : ComponentBase
{
    List<BagEffect> ItemFlyList;
    private Queue<BagEffect> m_AvailableItemFlyList;
    /// <summary>
    /// Holds one token per waiting request; only the count matters, not the stored values.
    /// </summary>
    private Queue<int> m_CacheBagEffect = new Queue<int>();
    
    public override void Awake()
    {
        ItemFlyList = new List<BagEffect>();
        Transform EffectObj = transform.Find("List");
        int count = EffectObj.childCount;
        for (int i = 0; i < count; i++)
        {
            GameObject itemObj = EffectObj.GetChild(i).gameObject;
            BagEffect Item = CheckAndAddComp<BagEffect>(itemObj);
            ItemFlyList.Add(Item);
        }

        m_AvailableItemFlyList = new Queue<BagEffect>();
        m_CacheBagEffect = new Queue<int>();

        for (int i = 0; i < ItemFlyList.Count; i++)
        {
            m_AvailableItemFlyList.Enqueue(ItemFlyList[i]);
        }
        
        
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateBagEffectQueue, AddEffect);
        // Nothing is waiting yet, so this call only starts an effect if a request was queued
        // earlier.
        CreateEffect();
    }

    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateBagEffectQueue, AddEffect);
    }

    private void AddEffect()
    {
        m_CacheBagEffect.Enqueue(1);
        CreateEffect();
    }

    void CreateEffect()
    {
        // Needs both a waiting request and a free effect; each call starts at most one effect.
        if(m_CacheBagEffect != null && m_CacheBagEffect.Count > 0  && m_AvailableItemFlyList.Count > 0)
        {
            m_CacheBagEffect.Dequeue();
            BagEffect mEffect = m_AvailableItemFlyList.Dequeue();
            mEffect.InitEffect(this);
        }
    }
    
    /// <summary>
    /// Returning an effect to the pool immediately gives it to the next waiting request, if any.
    /// </summary>
    public void RecycleItemFly(BagEffect vObj)
    {
        vObj.gameObject.SetActive(false);
        m_AvailableItemFlyList.Enqueue(vObj);
        CreateEffect();
    }
}
