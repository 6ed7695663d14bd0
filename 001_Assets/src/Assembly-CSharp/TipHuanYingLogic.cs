/*
 * Shows a welcome popup that counts down from ten seconds and then fades out and closes. Behaviour
 * log 3 is sent on open and log 4 on close, and IsWelcomePanelClose is false while the popup is
 * up. On close it accepts mission 51 if that mission is not yet done, and fires
 * Event_InitMiniMapTip.
 */
using Shark;
using UnityEngine;

public class TipHuanYingLogic : ComponentBase
{
    private float m_TotalTime = 10f;
    private UILabel m_TimeLabel;
    private GameObject m_BtnEffect;
    private int m_Time;
    /// <summary>
    /// Set by the first CloseUI call, so the two buttons and the timeout together start only one
    /// fade.
    /// </summary>
    private bool m_bIsSend = false;
    
    public override void Awake()
    {
        AttributeList attributeList = GetAttrList();
        UIButton[] uiButtons = attributeList.m_lstUIButton.ToArray();
        m_BtnEffect = attributeList.m_lstGameObj[0];
        m_TimeLabel = attributeList.m_lstLabel[0];
        uiButtons[0].onClick.Add(new EventDelegate(CloseUI));
        uiButtons[1].onClick.Add(new EventDelegate(CloseUI));

        GameManager.gameManager.PlayerDataPool.IsWelcomePanelClose = false;
        CG_PrintBehaviorLog msg = new CG_PrintBehaviorLog();
        msg.LogId = 3;
        NetworkSystem.Instance.SendMessage(msg);
        m_BtnEffect.SetActive(true);
        
        //计时开始
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// The label is rewritten only when the whole-second value changes; for example, 9.98 shows 9
    /// until the time drops below 9. Once time runs out, CloseUI is called every frame but returns
    /// early after the first call.
    /// </summary>
    public override void Update()
    {
        m_TotalTime -= Time.deltaTime;
        if (m_TotalTime > 0)
        {
            if (m_Time != (int)m_TotalTime)
            {
                m_Time = (int)m_TotalTime;
                m_TimeLabel.text = StrDictionary.GetClientDictionaryString(2011200, m_Time.ToString());
            }
        }
        else
        {
            CloseUI();
        }
    }

    void CloseUI()
    {
        if (m_bIsSend)
        {
            return;
        }

        m_bIsSend = true;
        // Reuses or adds a TweenAlpha and resets it, so the fade always runs from opaque to clear
        // over 0.4 seconds before ClosePanel runs.
        TweenAlpha ta = gameObject.GetComponent<TweenAlpha>();
        if (ta == null)
        {
            ta = gameObject.AddComponent<TweenAlpha>();
        }
        ta.duration = 0.4f;
        ta.from = 1;
        ta.to = 0;
        ta.SetOnFinished(ClosePanel);
        ta.ResetToBeginning();
        ta.PlayForward();
    }

    void ClosePanel()
    {
        UIManager.CloseUI(UIInfo.Huanying);
        if (!GameManager.gameManager.MissionManager.IsMissionHaveDone(51))
        {
            GameManager.Instance.MissionManager.AcceptFirstMission(51);
        }
        CG_PrintBehaviorLog msg = new CG_PrintBehaviorLog();
        msg.LogId = 4;
        NetworkSystem.Instance.SendMessage(msg);
        GameManager.gameManager.PlayerDataPool.IsWelcomePanelClose = true;
        CEventManager.Instance.FireEvent(EEventType.Event_InitMiniMapTip);
    }
}
