/*
 * Moves the auto-find-way panel up or down by 110 units when the chat button or limit-activity
 * area opens or closes, listening for the same main-chat event as other main-city widgets. The
 * panel is looked up on the first event.
 */
using Games.GlobeDefine;
using Shark;
using Shark.FB_Table;
using UnityEngine;

public class AutoFindWayLogic : ComponentBase
{
    private GameObject m_AutoFindWayPanel;
    
    public override void Awake()
    {
        // Awake calls OnEnable so the handler is registered from the start.
        OnEnable();
    }

    #region Event
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, MainChatBtnOpt);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool, EMainChatBtnOpt>(EEventType.Event_MainChatBtnOpt, MainChatBtnOpt);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }
    
    private void MainChatBtnOpt(bool bIsOpen, EMainChatBtnOpt eType)
    {
        // The panel is found under this transform the first time the event arrives.
        if (m_AutoFindWayPanel == null)
        {
            m_AutoFindWayPanel = transform.Find("GameObject/AutoFindWayPanel").gameObject;
        }
        
        // Both option types use the same 110-unit offset. Moves add to the current position, so
        // opens and closes must pair up.
        switch (eType)
        {
            case EMainChatBtnOpt.Opt_MainChatBtn:
                if (bIsOpen)
                {
                    m_AutoFindWayPanel.transform.localPosition +=
                        new Vector3(0f, 110f, 0f);
                }
                else
                {
                    m_AutoFindWayPanel.transform.localPosition -=
                        new Vector3(0f, 110f, 0f);
                }
                break;
            case EMainChatBtnOpt.Pot_LimitActivity:
                if (bIsOpen)
                {
                    m_AutoFindWayPanel.transform.localPosition +=
                        new Vector3(0f, 110f, 0f);
                }
                else
                {
                    m_AutoFindWayPanel.transform.localPosition -=
                        new Vector3(0f, 110f, 0f);
                }
                break;
        }
    }
    #endregion
}
