/*
 * Buffers on-screen messages in four FIFO queues: text, money and item tips; item fly effects;
 * item tips held back for later; and equipment tips. Producers add entries through the instance or
 * static Show methods. The display side polls with the Contain and Dequeue methods and uses
 * GetTipsInterval to speed up as the backlog grows. The constructor subscribes CreateItemFlyEffect
 * to Event_CreateItemFlyEffect, so firing that event anywhere also queues a fly effect.
 */
using System.Collections;
using System.Collections.Generic;
using Module.Log;
using UnityEngine;
using Games.Item;
using Shark;

/// <summary>
/// Type is 0 for money tips, 1 for item tips built from an item id and 2 for plain text, as set by
/// the Show methods and constructors.
/// </summary>
public struct CacheTipInfo
{
    private int m_Type;
    public int Type
    {
        get { return m_Type; }
        set { m_Type = value; }
    }

    private int m_ItemId;
    public int ItemId
    {
        get { return m_ItemId; }
        set { m_ItemId = value; }
    }

    private string m_ItemIcon;
    public string ItemIcon
    {
        get { return m_ItemIcon; }
        set { m_ItemIcon = value; }
    }

    private int m_Quality;
    public int Quality
    {
        get { return m_Quality; }
        set { m_Quality = value; }
    }

    private string m_Message;
    public string Message
    {
        get { return m_Message; }
        set { m_Message = value; }
    }

    private long m_Count;
    public long Count
    {
        get { return m_Count; }
        set { m_Count = value; }
    }

    public CacheTipInfo(string vItemIcon, int vQual, string vMsg, long vCount, int nType)
    {
        m_ItemIcon = vItemIcon;
        m_Quality = vQual;
        m_Message = vMsg;
        m_Count = vCount;
        m_ItemId = -1;
        m_Type = nType;
    }

    /// <summary>
    /// Item-only form: no icon or message, quality -1, and Type fixed at 1.
    /// </summary>
    public CacheTipInfo(int nItemId, long nCount)
    {
        m_ItemIcon = null;
        m_Quality = -1;
        m_Message = null;
        m_Count = nCount;
        m_ItemId = nItemId;
        m_Type = 1;
    }
}

public partial class MessageTipManager
{
    /// <summary>
    /// Main tip queue, shared by text, money and item tips.
    /// </summary>
    Queue<CacheTipInfo> m_lstCachedTips = new Queue<CacheTipInfo>();
    Queue<CItem> m_CacheItemFlyList = new Queue<CItem>();
    /// <summary>
    /// Item tips that AddCacheNoTips holds back until ShowCacheNoTips moves them into the main
    /// queue.
    /// </summary>
    Queue<CacheTipInfo> m_CacheNoTips = new Queue<CacheTipInfo>();
    Queue<CItem> m_CacheEquipTips = new Queue<CItem>();
    public Queue<CItem> CacheEquipTips {
        get { return m_CacheEquipTips; }
    }

    public float TipsIntervalTime
    {
        get;
        set;
    }
    public MessageTipManager()
    {
        CleanUp();
        CEventManager.Instance.RegisterEvent<CItem>(EEventType.Event_CreateItemFlyEffect, CreateItemFlyEffect);
    }
    ~MessageTipManager()
    {
        // Removes the handler that the constructor registered, when the object is finalized.
        CEventManager.Instance.UnRegisterEvent<CItem>(EEventType.Event_CreateItemFlyEffect, CreateItemFlyEffect); 
    }
    public void CleanUp()
    {
        m_lstCachedTips.Clear();
        m_CacheItemFlyList.Clear();
        m_CacheEquipTips.Clear();
        m_CacheNoTips.Clear();
        TipsIntervalTime = 1;
    }
    /// <summary>
    /// A queue is emptied only when it holds more than 5 entries: 6 queued tips are all dropped,
    /// while 5 are all kept.
    /// </summary>
    public void OnChangeScenClearTips()
    {
        if (m_lstCachedTips.Count > 5)
        {
            m_lstCachedTips.Clear();
        }

        if(m_CacheItemFlyList.Count > 5)
        {
            m_CacheItemFlyList.Clear();
        }

        if (m_CacheNoTips.Count > 5)
        {
            m_CacheNoTips.Clear();
        }

        if (m_CacheEquipTips.Count > 5)
        {
            m_CacheEquipTips.Clear();
        }
    }

    public void ShowEquipTip(CItem vItem)
    {
        m_CacheEquipTips.Enqueue(vItem);
    }

    //不显示图标；
    public void ShowTip(string strTips)
    {
        CacheTipInfo vInfo = new CacheTipInfo(null, -1, strTips, 0, 2);
        m_lstCachedTips.Enqueue(vInfo);
    }

    void CsShowTip(string strTips)
    {
        // Adds the fixed tag "[e97500]" in front of the text; otherwise the same as ShowTip.
        CacheTipInfo vInfo = new CacheTipInfo(null, -1, "[e97500]" + strTips, 0, 2);
        m_lstCachedTips.Enqueue(vInfo);
    }

    void ShowMoneyTip( string strTips, string nItemIcon, int nQual, long nCount)
    {
        CacheTipInfo vInfo = new CacheTipInfo(nItemIcon, nQual, strTips, nCount, 0);
        m_lstCachedTips.Enqueue(vInfo);
    }

    void ShowItemTip( int nItemId, long nCount)
    {
        CacheTipInfo vInfo = new CacheTipInfo(nItemId, nCount);
        m_lstCachedTips.Enqueue(vInfo);
    }

    public void CreateItemFlyEffect(CItem vItem)
    {
        m_CacheItemFlyList.Enqueue(vItem);
        CEventManager.Instance.FireEvent(EEventType.Event_PlayItemFlyEffect, null);
    }

    public bool ContainCachedTips()
    {
        return m_lstCachedTips.Count > 0;
    }

    public CacheTipInfo DequeueNoTips()
    {
        if (m_CacheNoTips.Count > 0)
        {
            return m_CacheNoTips.Dequeue();
        }
        return new CacheTipInfo();
    }

    public CacheTipInfo DequeueTips()
    {
        if (m_lstCachedTips.Count > 0)
        {
            return m_lstCachedTips.Dequeue();
        }
        // On an empty queue this returns a default CacheTipInfo (Type 0, ItemId 0, Count 0, null
        // strings), so callers check ContainCachedTips first.
        return new CacheTipInfo();
    }

    public bool ContainItemFlyEffect()
    {
        return m_CacheItemFlyList.Count > 0;
    }

    public CItem DequeueItemFlyEffect()
    {
        if(m_CacheItemFlyList.Count > 0)
        {
            return m_CacheItemFlyList.Dequeue();
        }
        return null;
    }

    public void AddCacheNoTips(int nItemId, int nCount)
    {
        CacheTipInfo vInfo = new CacheTipInfo(nItemId, nCount);
        m_CacheNoTips.Enqueue(vInfo);
    }

    /// <summary>
    /// Drains the held-back queue. Each entry becomes an item tip in the main queue and fires
    /// Event_CreateItemFlyEffect with a new CItem that carries only the item id. Through the
    /// constructor's subscription, that handler queues the fly effect and fires
    /// Event_PlayItemFlyEffect.
    /// </summary>
    public void ShowCacheNoTips()
    {
        while(m_CacheNoTips.Count != 0)
        {
            CacheTipInfo vInfo = DequeueNoTips();
            ShowItemTip(vInfo.ItemId, vInfo.Count);
            CItem pItem = new CItem();
            pItem.ItemId = vInfo.ItemId;
            CEventManager.Instance.FireEvent(EEventType.Event_CreateItemFlyEffect, pItem);
        }
    }

    public static void ShowTips(string strCon)
    {
        // The static helpers go through the instance held in
        // GameManager.gameManager.MessagtTipManager, so that instance must exist.
        GameManager.gameManager.MessagtTipManager.ShowTip(strCon);
    }
    public static void ShowTips(int nDicId, params object[] param)
    {
        string strContent = StrDictionary.GetClientDictionaryString(nDicId, param);
        GameManager.gameManager.MessagtTipManager.ShowTip(strContent);
    }
    public static void ShowMoneyTips(string strTips, string nItemIcon, int nQual, long nCount)
    {
        GameManager.gameManager.MessagtTipManager.ShowMoneyTip(strTips, nItemIcon, nQual, nCount);
    }
    public static void ShowItemTips(int nItemId, int nCount)
    {
        GameManager.gameManager.MessagtTipManager.ShowItemTip(nItemId, nCount);
    }

    public float GetTipsInterval()
    {
        float fInterval = 0.5f;
        // The interval is chosen by backlog size: 1-10 queued gives 0.5, 11-20 gives 0.25, 21-40
        // gives 0.125 and more than 40 gives 0.075, so 15 tips give 0.25. Any non-empty queue
        // fires Event_SetMessageTipSpeed; an empty one returns 0.5 without firing.
        if (m_lstCachedTips.Count > 0 && m_lstCachedTips.Count <= 10)
        {
            fInterval = 0.5f;
            CEventManager.Instance.FireEvent(EEventType.Event_SetMessageTipSpeed);
        }
        else if (m_lstCachedTips.Count > 10  && m_lstCachedTips.Count <= 20)
        {
            fInterval = 0.25f;
            CEventManager.Instance.FireEvent(EEventType.Event_SetMessageTipSpeed);
        }
        else if (m_lstCachedTips.Count > 20  && m_lstCachedTips.Count <= 40)
        {
            fInterval = 0.125f;
            CEventManager.Instance.FireEvent(EEventType.Event_SetMessageTipSpeed);
        }else if (m_lstCachedTips.Count > 40)
        {
            fInterval = 0.075f;
            CEventManager.Instance.FireEvent(EEventType.Event_SetMessageTipSpeed);
        }

        return fInterval;
    }
}
