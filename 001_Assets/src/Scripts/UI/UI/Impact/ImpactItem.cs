/*
 * Drives one buff icon. Init sets the icon and a time text, and for timed buffs it records the
 * remaining time at that moment in m_AllTime. UpdateTime runs every frame and sets the Time
 * sprite's fillAmount to the remaining fraction, so 3000 ms left of 6000 gives 0.5.
 */
using Games.ImpactModle;
using UnityEngine;
using Shark;

public class ImpactItem : ComponentBase
{
    public UISprite m_ImpactIcon;
    public UISprite m_ImpactTime;
    public ClientImpactInfo m_ImpactInfo { get; set; }
    public string m_Time { get; set; }
    public float m_AllTime { get; set; }
    public int m_ImpactID { get { return m_ImpactInfo.ImpactId; } }

    public override void Awake()
    {
        m_ImpactIcon = transform.Find("Icon").GetComponent<UISprite>();
        m_ImpactTime = transform.Find("Time").GetComponent<UISprite>();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        UpdateTime();
    }

    public void Init(ClientImpactInfo nImpactInfo)
    {
        m_ImpactInfo = nImpactInfo;
        FB_Impact impactInfo = FB_ImpactProvider.Instance.GetDataById(nImpactInfo.ImpactId);
        if (impactInfo == null)
        {
            return;
        }
        UIManager.SetSkillIcon(m_ImpactIcon, impactInfo.BuffIcon);
        if (impactInfo.ShowType > 0)
        {
            m_Time = GetForeverString(impactInfo.ShowType);
        }
        else if (nImpactInfo.Duration < 0)
        {
            m_Time = StrDictionary.GetClientDictionaryString(1672027);
        }
        else
        {
            m_Time = nImpactInfo.GetLeftTime().ToString();
            // m_AllTime is the divisor for every later fill, so the fill starts at 1 and falls
            // toward 0.
            m_AllTime = nImpactInfo.GetLeftTime();
        }
        float tempFloat = 0;
        // m_Time parses as a number only on the timed branch; the text branches get a full fill
        // instead.
        if (!float.TryParse(m_Time, out tempFloat))
        {
            m_ImpactTime.fillAmount = 1;
        }
        return;
    }

    private string GetForeverString(int nType)
    {
        switch (nType)
        {
            case 1:
                return StrDictionary.GetClientDictionaryString(1672055);
            case 2:
                return StrDictionary.GetClientDictionaryString(1672056);
            default:
                return "";
        }
    }

    private void UpdateTime()
    {
        if (m_ImpactInfo == null)
        {
            return;
        }
        // Buffs with a negative Duration keep the fill that Init set.
        if (m_ImpactInfo.Duration < 0)
        {
            return;
        }
        float timeleft = m_ImpactInfo.GetLeftTime();
        m_ImpactTime.fillAmount = timeleft / m_AllTime;
    }
}
