/*
 * Shows a pop-up with a combat power gain, driven by an event and a per-frame timer. The
 * Event_CombatPower handler only stores the start and added values and a start time. Update waits
 * the configured delay, then runs the display step, which tweens the label, sizes the background
 * and effect, plays a sound and starts a coroutine. Two seconds after display, Update hides the
 * root and resets the label to "0". The coroutine clears the honor data's show flag and hands
 * control on to new-achievement notification.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;

public class CombatPower : ComponentBase
{
    public UILabel m_labelTotalCombatPower;
    public GameObject m_CombatRoot;
    private UISprite m_CombatBg;
    private GameObject m_EffectRoot;

    private TweenText m_TweenText;
    private bool m_bShow = false;
    private bool m_bClose = false;
    private float m_CloseTime = 0;
    private float m_DelayTime;
    private long StartValue = 0;
    private long AddValue = 0;
    private float m_StartTime;
    public override void Awake()
    {
        // Widgets are taken by index, so the order of labels, objects and sprites in the attribute
        // list must match these indices.
        AttributeList lAttr = GetAttrList();
        m_labelTotalCombatPower = lAttr.m_lstLabel[0];
        m_CombatRoot = lAttr.m_lstGameObj[0];
        m_EffectRoot = lAttr.m_lstGameObj[1];
        m_CombatBg = lAttr.m_lstSprite[0];
        // Start is called directly here to register the event handler; OnDisable and OnDestroy
        // both remove it again.
        Start();
        m_CombatRoot.SetActive(false);

        m_TweenText = m_labelTotalCombatPower.gameObject.GetComponent<TweenText>();
        
        // The frame timer is what drives Update; without it the delayed display and the close step
        // never run.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void Start()
    {
        CEventManager.Instance.RegisterEvent<long, long>(EEventType.Event_CombatPower, ShowCombatPowerAnimation);
    }


    public override void Update()
    {
        if (!m_bShow)
            return;

        // m_bClose also marks that the display step already ran, so it runs once per event; a new
        // event clears it and restarts the delay.
        if (Time.time - m_StartTime > m_DelayTime && !m_bClose)
        {
            ShowCombatPowerAnimation2(StartValue, AddValue);
            m_bClose = true;
            m_CloseTime = 0;
        }

        if (!m_bClose)
            return;

        m_CloseTime += Time.deltaTime;
        // The 2 second count starts when the display step runs, so the pop-up stays up for the
        // delay plus 2 seconds after the event.
        if (m_CloseTime > 2.0f)
        {
            m_labelTotalCombatPower.text = "0";
            m_CombatRoot.SetActive(false);
            m_bClose = false;
            m_bShow = false;
        }

    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<long, long>(EEventType.Event_CombatPower, ShowCombatPowerAnimation);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    void ShowCombatPowerAnimation(long nStartValue, long nAddValue)
    {
        // A zero start value or a gain of zero or less shows nothing and leaves any pop-up in
        // progress untouched.
        if (nStartValue == 0 || nAddValue <= 0)
            return;

        m_DelayTime = GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime;
        // The honor data's show flag is raised only for delays of 3 seconds or less; MyPlayFinish
        // clears it.
        if (m_DelayTime <= 3.0f)
        {
            GameManager.gameManager.PlayerDataPool.HonorData.IsCombatPowerOnShow = true;
        }

        StartValue = nStartValue;
        AddValue = nAddValue;

        m_bShow = true;
        m_StartTime = Time.time;
        m_bClose = false;
    }


    void ShowCombatPowerAnimation2(long nStartValue, long nAddValue)
    {
        if (nStartValue == 0 || nAddValue <= 0)
            return;

        int startValue = 0;
        // If the text does not parse, startValue stays 0, so after the close step has reset the
        // label to "0" the tween runs from 0 up to the gain.
        int.TryParse(m_labelTotalCombatPower.text, out startValue);

        m_TweenText.from = startValue;
        m_TweenText.to = startValue + nAddValue;
        m_TweenText.ResetToBeginning();
        m_TweenText.PlayForward();

        m_CombatRoot.SetActive(false);
        Vector3 gPos = m_labelTotalCombatPower.transform.localPosition;
        Vector3 eScale = Vector3.one;
        // Gains up to 9999 use a fixed width and a centred label; larger ones grow the background
        // with the label and pin it to the left.
        if (nAddValue <= 9999)
        {
            gPos.x = 36;
            m_CombatBg.width = 504;
            m_labelTotalCombatPower.pivot = UIWidget.Pivot.Center;
        }
        else
        {
            // The effect widens by 0.1 per digit of the gain in units of 10000; for a gain of
            // 123456, 123456 / 10000 = 12, two digits, so scale x becomes 1.2.
            var _len = (nAddValue / 10000).ToString();
            eScale.x += 0.1f * _len.Length;
            gPos.x = -12;
            m_CombatBg.width = 504 + m_labelTotalCombatPower.width - 96;
            m_labelTotalCombatPower.pivot = UIWidget.Pivot.Left;
        }
        m_labelTotalCombatPower.transform.localPosition = gPos;
        m_labelTotalCombatPower.text = nAddValue.ToString();
        m_CombatRoot.SetActive(true);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22005);
        m_EffectRoot.transform.localScale = eScale;

        AddAndProcessCoroutine(MyPlayFinish());
    }

    IEnumerator MyPlayFinish()
    {
        // Waits 1.15 seconds after display before clearing the flag and continuing the achievement
        // flow.
        yield return new WaitForSeconds(1.15f);
        var honorData = GameManager.gameManager.PlayerDataPool.HonorData;

        honorData.IsCombatPowerOnShow = false;
        // 战力改变，检查是否出现新成就
        if (!honorData.IsOnNotifying && honorData.IsShouldNotifyNewAchv())
        {            
            // Both branches end by firing Event_ContinueShowNewAchv; when a new achievement should
            // be shown, it fires only once UI 183 has opened.
            UIManager.ShowUI(183, (bool bSync, object[] vParams) =>
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ContinueShowNewAchv);
            }, null);            
        }
        else
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ContinueShowNewAchv);
        }
    }
}
