/*
 * Displays the guild defence battle status from GuildManager's GuildDefenceBattle data. Init
 * rewrites the state, kill count, experience and HuaShen experience labels and the warning
 * countdown; it runs on enable and on each Event_UpdateGuildDefence. The state picks between a
 * waiting panel (state 0) and a target panel. A non-negative SpecialNextTime shows a warning panel
 * whose remaining-time text Update refreshes on the OneThousand timer.
 */
using UnityEngine;
using Shark;

public class GuildDefenceBattleLogic : ComponentBase
{
    UILabel State;
    UILabel KillCount;
    UILabel AddExp;
    UILabel WaitLabel;
    UILabel TargetLabel;
    UILabel Warnning;

    GameObject WaitPanel;
    GameObject TargetPanel;
    GameObject WarnPanel;

    /// <summary>
    /// The warning end time; a negative value means no warning is pending, and UpdateSpecial then
    /// does nothing.
    /// </summary>
    long EndTime = -1;
    UILabel m_HuaShenExp;
    /// <summary>
    /// The data is read fresh on every access, so each Init picks up the manager's current values.
    /// </summary>
    GuildDefenceData GuildDefence { get { return GameManager.gameManager.GuildManager.GuildDefenceBattle; } }

    public override void Awake()
    {
        WaitPanel = transform.Find("Wait").gameObject;
        TargetPanel = transform.Find("Target").gameObject;
        WarnPanel = transform.Find("Warn").gameObject;

        var lst = GetAttrList().m_lstLabel;
        State = lst[0];
        KillCount = lst[1];
        AddExp = lst[2];
        WaitLabel = lst[3];
        TargetLabel = lst[4];
        Warnning = lst[5];
        m_HuaShenExp = lst[6];
        m_HuaShenExp.gameObject.SetActive(false);

        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void OnEnable()
    {
        Init();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateGuildDefence, Init);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeExpBar, SetHuaShenExpShow);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateGuildDefence, Init);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeExpBar, SetHuaShenExpShow);
    }

    public override void Update()
    {
        UpdateSpecial();
    }

    public void Init()
    {
        ResetGuildDefenceState(GuildDefence.State);
        ResetKillCount(GuildDefence.KillCount);
        ResetAddExp(GuildDefence.AddExp);
        SetHuaShenExpShow();
        ResetWarnPanel(GuildDefence.SpecialNextTime);
        
    }

    void ResetGuildDefenceState(int nState)
    {
        // The default color is set first so that an earlier FF5D6B state does not linger; only
        // state 0 with IsCheckBegin switches back to FF5D6B.
        UIManager.SetLabelColor(State,"[5FFFB9ff]");

        if (nState == 0)
        {
            if (GuildDefence.IsCheckBegin)
            {
                UIManager.SetLabel(State, StrDictionary.GetClientDictionaryString(10437));
                UIManager.SetLabelColor(State,"[FF5D6Bff]");
            }
            else
            {
                UIManager.SetLabel(State, StrDictionary.GetClientDictionaryString(10416));
            }
        }
        else
        {
            // Any non-zero state is passed as the argument of string 10415; for example, state 2
            // passes 2.
            UIManager.SetLabel(State, StrDictionary.GetClientDictionaryString(10415, nState));
        }
        ResetDescPanel(nState);
    }

    void ResetKillCount(int nCount)
    {
        UIManager.SetLabel(KillCount, nCount.ToString());
    }

    void ResetAddExp(long lExp)
    {
        UIManager.SetLabel(AddExp, Utils.GetBigValueString(lExp));
    }

    void ResetDescPanel(int nState)
    {
        // Exactly one of the wait and target panels is active, and only that panel's label is
        // rewritten.
        WaitPanel.SetActive(nState == 0);
        TargetPanel.SetActive(nState != 0);
        if (nState == 0)
        {
            UIManager.SetLabel(WaitLabel, StrDictionary.GetClientDictionaryString(10434));
        }
        else
        {
            UIManager.SetLabel(TargetLabel, StrDictionary.GetClientDictionaryString(10417));
        }
    }

    void ResetWarnPanel(long lEndTime)
    {
        EndTime = lEndTime;
        // A negative time hides the warning panel. Otherwise the panel is shown and its text
        // written at once, rather than waiting for the next timer tick.
        if (lEndTime < 0)
        {
            WarnPanel.SetActive(false);
        }
        else
        {
            WarnPanel.SetActive(true);
        }
        UpdateSpecial();
    }

    void UpdateSpecial()
    {
        if (EndTime < 0)
        {
            return;
        }

        // The remaining time is formatted from EndTime by UITool.GetLeftTime on each tick.
        UIManager.SetLabel(Warnning, StrDictionary.GetClientDictionaryString(10404, UITool.GetLeftTime( EndTime)));
    }
    void SetHuaShenExpShow()
    {
        var data = GameManager.gameManager.PlayerDataPool.YuanShenData;
        // HuaShen experience appears only when CheckShowHuaShenExp(-1) passes; the value comes
        // from the defence data's AddHuaShenExp, not from player experience.
        if (data.CheckShowHuaShenExp(-1))
        {
            if (!m_HuaShenExp.gameObject.activeSelf)
            {
                m_HuaShenExp.gameObject.SetActive(true);
            }
            UIManager.SetLabel(m_HuaShenExp,Utils.GetExpString(GuildDefence.AddHuaShenExp));
        }
        else
        {
            if (m_HuaShenExp.gameObject.activeSelf)
            {
                m_HuaShenExp.gameObject.SetActive(false);
            }
        }
    } 
}
