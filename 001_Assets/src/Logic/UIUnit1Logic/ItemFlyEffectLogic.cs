/*
 * Plays item "fly" animations from a fixed pool of slots. ItemFlyEffectUILogic turns each child of
 * its List object into an ItemFlyEffectLogic slot and wires the slot's TweenAlpha finish callback
 * to return it to the pool. On enable or Event_PlayItemFlyEffect it starts a coroutine that takes
 * one pending item from MessageTipManager every 0.3 seconds while a slot is free. Each slot shows
 * its item, replays its fade tween and a sound, and 0.9 seconds later fires
 * Event_UpdateBagEffectQueue. isChecking keeps a single polling chain running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 物品飞行动画（依附该脚本的GameObj需要动画支持）
/// </summary>
public class ItemFlyEffectLogic : ComponentBase
{
    private UIItemCtrl m_ItemCtrl;
    private TweenAlpha m_EffectAlpha;
    private float m_fDurationTime;//飞行动画时长
    private bool m_IsShowBagEffect;
    public ItemFlyEffectUILogic m_Logic;

    public override void OnDestroy()
    {
        m_ItemCtrl = null; 
        m_EffectAlpha = null;
        m_Logic = null;
    }
    private bool bInit;
    private int m_BitNum;
    private void InitAttr()
    {
        // Pooled slots get InitFlyEffect many times, so the lookups run only on the first call.
        if (bInit)
        {
            return;
        }

        bInit = true;
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(5501);
        // The item display lives on the first child of the first child.
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(transform.GetChild(0).GetChild(0).gameObject);
        m_EffectAlpha = gameObject.GetComponent<TweenAlpha>();
    }

    public void InitFlyEffect(Games.Item.CItem vItem, bool IsShowBagEffect = true)
    {
        InitAttr();

        if (vItem != null)
        {
            m_IsShowBagEffect = IsShowBagEffect;
            m_fDurationTime = 0;

            m_ItemCtrl.ChangeItem(vItem,m_BitNum);
            m_ItemCtrl.ClearQualityEffect();
            gameObject.SetActive(true);
            // Resetting before PlayForward makes a reused slot replay the fade from the start.
            m_EffectAlpha.ResetToBeginning();
            m_EffectAlpha.PlayForward();
            GameManager.gameManager.SoundManager.PlaySoundEffect(22010);

            // The bag-queue event fires after a fixed 0.9 seconds, independent of when the tween
            // finishes.
            AddAndProcessCoroutine(UpdateBagEffectQueue());
        }
    }

    public IEnumerator UpdateBagEffectQueue()
    {
       
        yield return new WaitForSeconds(0.9f);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBagEffectQueue);
    }



    /// <summary>
    /// Called by the TweenAlpha finish callback added in ObjAddFinishedEvent.
    /// </summary>
    public void OnTweenEnd()
    {
        if (m_Logic != null)
        {
            m_Logic.RecycleItemFly(this);
        }
    }
}

/// <summary>
/// 物品飞行界面
/// </summary>
public class ItemFlyEffectUILogic : ComponentBase
{
    

    private readonly bool IsBagEffect = false;    //背包飞行物品

    private GameObject m_obj;

    private GameObject m_list;
    
    private bool isChecking;
    private Queue<ItemFlyEffectLogic> m_AvailableItemFlyList = new Queue<ItemFlyEffectLogic>();
    private float UpdateTime = -1;

    private MessageTipManager MsgTipManager
    {
        get { return GameManager.gameManager.MessagtTipManager; }
    }
    public override void Awake()
    {
        m_AvailableItemFlyList = new Queue<ItemFlyEffectLogic>();
        InitAttr();
        OnEnable();
    }

    public override void OnEnable()
    {
        isChecking = false;
        CEventManager.Instance.RegisterEvent(EEventType.Event_PlayItemFlyEffect, PlayItemFlyEffect);
        PlayItemFlyEffect();
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_PlayItemFlyEffect, PlayItemFlyEffect);

        isChecking = false;
    }

    private void InitAttr()
    {
        GameObject vListObj = transform.Find("List").gameObject;
        ObjAddFinishedEvent(vListObj);
    }

    private void ObjAddFinishedEvent(GameObject obj)
    {
        // The pool is filled only once; if it already holds slots, the children are not scanned
        // again.
        if (m_AvailableItemFlyList.Count > 0)
        {
            return;
        }

        Transform vTrans = obj.transform;
        for (int i = 0; i < vTrans.childCount; i++ )
        {
            Transform vItemTrans = vTrans.GetChild(i);
            ItemFlyEffectLogic vLogic = this.CheckAndAddComp<ItemFlyEffectLogic>(vItemTrans.gameObject);
            vLogic.m_Logic = this;
            TweenAlpha vTweenHp = vItemTrans.GetComponent<TweenAlpha>();      //动画播放完成事件
            if (vTweenHp != null)
            {
                // Existing finish callbacks are cleared first so this callback is the only one on
                // the tween.
                vTweenHp.onFinished.Clear();
                vTweenHp.AddOnFinished(vLogic.OnTweenEnd);
            }
            m_AvailableItemFlyList.Enqueue(vLogic);
            // Slots start hidden and are shown only when InitFlyEffect is given an item.
            vLogic.gameObject.SetActive(false);
        }        
    }

    private void PlayItemFlyEffect()
    {
        if (!isChecking)
        {
            AddAndProcessCoroutine(CreateEffect());
            isChecking = true;
        }
    }

    private IEnumerator CreateEffect()
    {
        yield return new WaitForSeconds(0.3f);
        // Polling stops when no item is pending or every slot is busy; items left then wait in
        // MessageTipManager until the next event or enable restarts the chain.
        if (MsgTipManager.ContainItemFlyEffect() && m_AvailableItemFlyList.Count > 0)
        {
            Games.Item.CItem vItem = MsgTipManager.DequeueItemFlyEffect();
            if (vItem != null)
            {
                m_AvailableItemFlyList.Dequeue().InitFlyEffect(vItem);
            }
            // Each pass schedules the next one, so items launch at most one per 0.3 seconds.
            AddAndProcessCoroutine(CreateEffect());
        }
        else
        {
            isChecking = false;
        }
    }

    //飞行动画播放完之后回调
    public void RecycleItemFly(ItemFlyEffectLogic vObj)
    {
        // The slot is hidden before it goes back in the pool, matching the state set in
        // ObjAddFinishedEvent.
        vObj.gameObject.SetActive(false);
        m_AvailableItemFlyList.Enqueue(vObj);
    }
}
