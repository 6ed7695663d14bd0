/*
 * Scrolls system shout messages from right to left across a clipped panel. Each frame it first
 * moves any active shout. Then, if no system or player shout is playing and no loading screen is
 * up, it takes the next cached system shout, places the label at the start position and raises the
 * chat manager's system-shout flag. That shared flag both blocks new shouts and drives the
 * movement. A show/hide event can hide or restore the root only while a shout is on show.
 */
using UnityEngine;
using Shark;

public class SystemShoutChatWindow : ComponentBase
{
    private GameObject m_Main;

    private UIPanel m_Panel;

    private UILabel m_Label;

    private float m_LeftPosX;

    private float Speed = 90f;

    private bool m_isOnShow;

    private AttributeList m_AttriList;

    private ChatManager ChatManager => GameManager.gameManager.ChatManager;

    /// <summary>
    /// Runs its body once; later calls keep the cached references because the attribute list is
    /// already set.
    /// </summary>
    private void InitAttr()
    {
        if (m_AttriList == null)
        {
            m_AttriList = GetAttrList();
            m_Main = m_AttriList.m_lstGameObj[0];
            m_Panel = m_AttriList.m_lstGameObj[1].GetComponent<UIPanel>();
            m_Label = m_AttriList.m_lstLabel[0];
        }
    }

    public void ReSetShoutMessage(string msg)
    {
        InitAttr();
        Clear();
        UIManager.SetLabel(m_Label, msg);
    }

    /// <summary>
    /// Measures the printed width of the text before the first occurrence of system using NGUI's
    /// current print settings; when system is absent, IndexOf gives -1 and Substring throws.
    /// </summary>
    private float GetEmotionPositionX(string text, string system)
    {
        int systemIndex = text.IndexOf(system);
        string prefixText = text.Substring(0, systemIndex);
        return NGUIText.CalculatePrintedSize(prefixText).x;
    }

    /// <summary>
    /// Example: a view width of 600 with the panel at x 0 gives a left limit of -600 and a label
    /// start at x 300, half a view width right of the panel's x.
    /// </summary>
    private void Clear()
    {
        float x = m_Panel.GetViewSize().x;
        float x2 = m_Panel.transform.localPosition.x;
        m_LeftPosX = x2 - x;
        m_Label.transform.localPosition = new Vector3(x / 2f + x2, 0f, 0f);
        m_Label.text = "";
    }

    public override void Awake()
    {
        InitAttr();
        OnEnable();
        Start();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    private void Start()
    {
        Clear();
    }

    public override void Update()
    {
        UpdateShoutMoving();
        UpdateShoutMessage();
    }

    private void UpdateShoutMessage()
    {
        // Also returns while a player shout is active, so system shouts wait until it ends.
        if (LoadingWindow.IsLoading || ChatManager.IsSystemShout || ChatManager.IsPlayerShout)
        {
            return;
        }
        ChatInfo systemShoutCache = ChatManager.GetSystemShoutCache();
        if (systemShoutCache != null)
        {
            ReSetShoutMessage(systemShoutCache.Contents);
            ChatManager.IsSystemShout = true;
            m_Main.SetActive(ChatManager.IsSystemShout);
            m_isOnShow = m_Main.activeSelf;
            // The cached entry is recycled only after its text has been copied into the label.
            systemShoutCache.Recycle();
        }
    }

    private void UpdateShoutMoving()
    {
        if (ChatManager.IsSystemShout)
        {
            Vector3 localPosition = m_Label.transform.localPosition;
            // At 90 units per second, a 60 fps frame moves the label 1.5 units.
            localPosition += Vector3.left * Speed * Time.deltaTime;
            m_Label.transform.localPosition = localPosition;
            // The shout ends only once x plus the label width is below the left limit, that is,
            // once the whole text has scrolled past it.
            if ((localPosition.x + (float)m_Label.width) < m_LeftPosX)
            {
                ChatManager.IsSystemShout = false;
                m_Main.SetActive(ChatManager.IsSystemShout);
                m_isOnShow = m_Main.activeSelf;
            }
        }
    }

    /// <summary>
    /// m_isOnShow copies the root's state at the last start or end of a shout, so a show request
    /// while nothing is playing leaves the root hidden.
    /// </summary>
    private void ShowHideGongGao(bool bShow)
    {
        if (m_isOnShow)
        {
            m_Main.SetActive(bShow);
        }
    }

    /// <summary>
    /// Awake calls this directly and OnDestroy calls OnDisable, so the handler is registered for
    /// the component's whole lifetime rather than per enable.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowHideGongGao, (System.Action<bool>)ShowHideGongGao);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowHideGongGao, (System.Action<bool>)ShowHideGongGao);
    }
}
