/*
 * Hosts three sibling flower panels and shows exactly one of them at a time in response to events.
 * Awake takes the panels from attribute slots 0 to 2 and makes sure each has its component. It
 * then registers the three event handlers. Each handler activates its own panel, deactivates the
 * other two and passes the event arguments to that panel's component. OnDestroy unregisters
 * through OnDisable, so every registration made in OnEnable is removed.
 */
using Games.Global;
using Shark;
using UnityEngine;

/// <summary>
/// Flower UI
/// </summary>
public class FlowerMainUI : ComponentBase
{
    GameObject m_FlwoerUI;

    GameObject m_FlowerRet;

    GameObject m_GetFlower;

    AttributeList m_attrlist;

    public override void Awake()
    {
        m_attrlist = GetAttrList();
        m_FlwoerUI = m_attrlist.m_lstGameObj[0];
        m_FlowerRet = m_attrlist.m_lstGameObj[1];
        m_GetFlower = m_attrlist.m_lstGameObj[2];

        this.CheckAndAddComp<FlowerUI>(m_FlwoerUI);
        this.CheckAndAddComp<FLowerRet>(m_FlowerRet, false);
        this.CheckAndAddComp<GetFlower>(m_GetFlower, false);

        // OnEnable is called directly here, so the handlers are subscribed as soon as the child
        // components exist.
        OnEnable();
    }

    private void InitInspector()
    {

    }

    public override void OnEnable()
    {
        // Each generic signature must match the one used in OnDisable and the one used by whoever
        // fires the event, or the handler is neither reached nor removed.
        CEventManager.Instance.RegisterEvent<string, long, int>(EEventType.Event_FlowerUIOpen, OnFlowerUI);
        CEventManager.Instance.RegisterEvent<string, int, int, long>(EEventType.Event_FlowerRetOpen, OnFlowerRet);
        CEventManager.Instance.RegisterEvent<string, int, int, bool, long>(EEventType.Event_GetFlowerOpen, OnGetFlower);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<string, long, int>(EEventType.Event_FlowerUIOpen, OnFlowerUI);
        CEventManager.Instance.UnRegisterEvent<string, int, int, long>(EEventType.Event_FlowerRetOpen, OnFlowerRet);
        CEventManager.Instance.UnRegisterEvent<string, int, int, bool, long>(EEventType.Event_GetFlowerOpen, OnGetFlower);
    }

    public override void OnDestroy()
    {
        OnDisable();

        m_FlwoerUI = null;
        m_FlowerRet = null;
        m_GetFlower = null;
        m_attrlist = null;
    }

    /// <summary>
    /// The event always supplies all three values; the default values only apply when this method
    /// is called directly.
    /// </summary>
    public void OnFlowerUI(string Name = null, long PlayerId = 0, int ItemId = 103050001)
    {
        m_FlwoerUI.SetActive(true);
        m_FlowerRet.SetActive(false);
        m_GetFlower.SetActive(false);
        // The recipient and item are forwarded to the FlowerUI component on the panel that was
        // just activated.
        this.CheckAndAddComp<FlowerUI>(m_FlwoerUI).SendAgain(Name, PlayerId, ItemId);

    }


    public void OnFlowerRet(string OtherName, int count, int flowerId, long OtherId)
    {
        m_FlowerRet.SetActive(true);
        m_FlwoerUI.SetActive(false);
        m_GetFlower.SetActive(false);
        // The panel is activated before ShowTips writes to its label.
        this.CheckAndAddComp<FLowerRet>(m_FlowerRet).ShowTips(OtherName, count, flowerId, OtherId);

    }
    public void OnGetFlower(string SendName, int count, int flowerId, bool isAnonymous, long SendId)
    {
        m_GetFlower.SetActive(true);
        m_FlowerRet.SetActive(false);
        m_FlwoerUI.SetActive(false);
        // The isAnonymous flag is passed through unchanged, for the GetFlower component to use in
        // its own display.
        this.CheckAndAddComp<GetFlower>(m_GetFlower).ShowTips(SendName, count, flowerId, isAnonymous, SendId);

    }


}
