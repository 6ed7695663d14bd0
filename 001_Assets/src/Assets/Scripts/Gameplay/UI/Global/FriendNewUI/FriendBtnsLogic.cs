using GameCore;
using GameCore.UI_AUTOGEN_ENGINE;
using Games.EventRegister;
using Games.GlobeDefine;
using UnityEngine;

public class FriendBtnsLogic : ComponentBase
{
    public GameObject m_FriendInactiveBtn;
    public GameObject m_FriendActiveBtn;
    public GameObject m_EmailInactiveBtn;
    public GameObject m_EmailActiveBtn;
    public GameObject m_CloseBtn;

    public override void Awake()
    {
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseBtnFalse, SetFasle);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseBtnTrue, SetTrue);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseBtnFalse, SetFasle);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseBtnTrue, SetTrue);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// 邮箱未打开
    /// </summary>
    public void EmailIcactiveBtnOnClick()
    {
        if (m_EmailInactiveBtn.activeSelf && m_FriendActiveBtn.activeSelf
            && !m_FriendInactiveBtn.activeSelf && !m_EmailActiveBtn.activeSelf)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_CleanUpMailUI);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMails);
            m_FriendInactiveBtn.SetActive(true);
            m_FriendActiveBtn.SetActive(false);
            m_EmailInactiveBtn.SetActive(false);
            m_EmailActiveBtn.SetActive(true);
        }
    }

    /// <summary>
    /// 好友未打开
    /// </summary>
    public void FriendInactiveBtnOnClick()
    {
        if (!m_EmailInactiveBtn.activeSelf && !m_FriendActiveBtn.activeSelf
            && m_FriendInactiveBtn.activeSelf && m_EmailActiveBtn.activeSelf)
        {
            m_FriendInactiveBtn.SetActive(false);
            m_FriendActiveBtn.SetActive(true);
            m_EmailInactiveBtn.SetActive(true);
            m_EmailActiveBtn.SetActive(false);
        }
    }
    /// <summary>
    /// 关闭UI
    /// </summary>
    public void CloesUIBtnOnClick()
    {
        UIManager.CloseUI(UIInfo.FriendNewUI);
    }

    public void SetFasle()
    {
        m_CloseBtn.SetActive(false);
    }

    public void SetTrue()
    {
        m_CloseBtn.SetActive(true);
    }
}
