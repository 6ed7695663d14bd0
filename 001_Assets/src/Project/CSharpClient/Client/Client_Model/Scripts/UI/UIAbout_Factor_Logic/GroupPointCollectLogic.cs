/*
 * Shows a pickup button on request. An Event_ShowCollectIcon event sets the button's sprite, click
 * callback and parameters, and records where the player stood. A per-frame check hides the button
 * again once the player flies or moves more than 2 units away in 2D distance. A progress-bar
 * notification also hides it, and a click passes the stored parameters to the stored delegate.
 */
using UnityEngine;
using Shark;
public class GroupPointCollectLogic : ComponentBase
{
    public delegate void CollectItemClickDelegate(object[] objs);

    UIButton collectItemButton;
    CollectItemClickDelegate m_CollectItemClickDelegate;
    object[] m_Param;
    private Vector3 m_CollectPosition = Vector3.zero;
    bool m_bIsShowingCollect = false;
    bool m_bDisableByClick = false;
    

    public override void Awake()
    {
        collectItemButton = transform.Find("IconButton").GetComponent<UIButton>();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool, string, CollectItemClickDelegate, object[]>(EEventType.Event_ShowCollectIcon, ShowCollectItem);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ProgressBarOpenNotify,ProgressBarNotify);

        // The handler is assigned rather than added, so repeated OnEnable calls leave exactly one
        // click handler.
        UIEventListener.Get(collectItemButton.gameObject).onClick = OnCollectIconClick;
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ProgressBarOpenNotify, ProgressBarNotify);
        CEventManager.Instance.UnRegisterEvent<bool, string, CollectItemClickDelegate, object[]>(EEventType.Event_ShowCollectIcon, ShowCollectItem);
    }

    private void ShowCollectItem(bool bDisableByClick, string spriteName, CollectItemClickDelegate collectItemClickDelegate, object[] param)
    {
        // Requests are ignored while the main player's skill is in progress, leaving any earlier
        // button state in place.
        if (ObjManager.Instance.MainPlayer.IsSkillProgressing)
        {
            return;
        }

        m_bDisableByClick = bDisableByClick;
        collectItemButton.normalSprite = spriteName;
        collectItemButton.gameObject.SetActive(true);
        m_CollectItemClickDelegate = collectItemClickDelegate;
        m_Param = param;
        // This position is the anchor for the distance check in LateUpdate.
        m_CollectPosition = ObjManager.Instance.MainPlayer.Position;
        m_bIsShowingCollect = true;
    }

    void OnCollectIconClick(GameObject go)
    {
        // With m_bDisableByClick set, the button hides before the callback runs; otherwise it
        // stays visible for further clicks.
        if (m_bDisableByClick)
        {
            collectItemButton.gameObject.SetActive(false);
        }


        if (m_CollectItemClickDelegate != null)
        {
            m_CollectItemClickDelegate(m_Param);
        }
    }

    public override void Update()
    {
        {
            // Update is driven by the frame timer created in Awake and only forwards to
            // LateUpdate.
            LateUpdate();
        }
    }

    private void LateUpdate()
    {
        if (m_bIsShowingCollect)
        {
            // For example, a 2D distance of 2.1 from the recorded spot exceeds 2.0, which hides
            // the button and stops the checks until the next show event.
            if (ObjManager.Instance.MainPlayer.IsFlying || MyUtility.GetDistance2D(m_CollectPosition, ObjManager.Instance.MainPlayer.Position) > 2.0f)
            {
                collectItemButton.gameObject.SetActive(false);
                m_bIsShowingCollect = false;
            }
        }
    }

    /// <summary>
    /// 前置条件判断进度条要执行，隐藏拾取按钮
    /// </summary>
    private void ProgressBarNotify()
    {
        if (collectItemButton.gameObject && collectItemButton.gameObject.activeSelf)
        {
            collectItemButton.gameObject.SetActive(false);
        }        
    }
}
