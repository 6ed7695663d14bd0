/*
 * Shows the countdown while a forced cancel of the second-level password is pending, refreshing
 * each frame through an update timer. Update keeps the panel open only while the force-cancel
 * mission flag is set and the stored deadline is later than server time; otherwise it closes the
 * UI. Confirm opens the game settings window, caches tab 5 and fires Event_SwitchPanel so that
 * window lands on its second-password tab, then closes this panel.
 */
using System;
using Shark;
using UnityEngine;
using Lidgren.Network;
/// <summary>
/// 描述 二级密码-正常解锁-界面
/// </summary>
public class Level2PwdForceLock1Panel : ComponentBase
{
    private UILabel m_DescLabel;
    private UILabel m_TimeLabel;
    private UICommonTitle m_title;

    public override void Awake()
    {
        SetAttributes();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    void SetAttributes()
    {
        AttributeList list = GetAttrList();

        m_DescLabel = list.m_lstGameObj[0].GetComponent<UILabel>();
        m_TimeLabel = list.m_lstGameObj[1].GetComponent<UILabel>();
        m_title = this.CheckAndAddComp<UICommonTitle>(list.m_lstGameObj[2]);
        m_title.Init(UIConfig.Level2PwdForceLock1Panel, true, false, MONEYTYPE.MONEY_UNIT, MONEYTYPE.MONEY_COUPON, MONEYTYPE.MONEY_DIAMOND, MONEYTYPE.MONEY_PAY_DIAMOND);
        list.m_lstUIButton[0].onClick.Clear();
        list.m_lstUIButton[1].onClick.Clear();
        list.m_lstUIButton[2].onClick.Clear();

        list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        list.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickTrue));
        list.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickClose));

        m_DescLabel.text = StrDictionary.GetClientDictionaryString(1669363);

    }

    /// <summary>
    /// Holds the last minute component shown; it starts at -1 so the first qualifying frame always
    /// writes the label.
    /// </summary>
    int nTime1 = -1;
    public override void Update()
    {
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMFID_SETTING_FORCE_CANCEL)
            && GameManager.gameManager.PlayerDataPool.Level2PwdForceCancelTime > ServerTimeHelper.CurServerTime)
        {
            // Both times are in milliseconds and are converted to DateTime ticks, so their
            // difference is a TimeSpan.
            var futureTime = new DateTime((long)GameManager.gameManager.PlayerDataPool.Level2PwdForceCancelTime * TimeSpan.TicksPerMillisecond);
            var curTime = new DateTime((long)ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            var deltaTime = futureTime - curTime;
            // Minutes is the 0 to 59 component, so the label is rewritten only when that component
            // changes, not every frame.
            if (nTime1 != deltaTime.Minutes)
            {
                nTime1 = deltaTime.Minutes;
                // From one hour up, the remaining hours are rounded up, so 1 h 30 min shows 2.
                // Below that, minutes are rounded up, so 45 min 10 s shows 46.
                if (deltaTime.TotalHours >= 1)
                {
                    m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1669364, Math.Ceiling(deltaTime.TotalHours));
                }
                else
                {
                    m_TimeLabel.text = StrDictionary.GetClientDictionaryString(1669365, Math.Ceiling(deltaTime.TotalMinutes));
                }
            }
        }
        else
        {
            OnClickClose();
        }
    }

    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        UIManager.CloseUI(UIConfig.Level2PwdForceLock1Panel);
    }

    public void OnClickTrue()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(UIConfig.GameSetUpLogic, delegate
        {
            // Runs after the settings window opens; 5 is tab index 4 plus one in that window's
            // cache numbering.
            UIManager.AddCacheUIInfo(5);
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel);
        });
        OnClickClose();
    }
}
