/*
 * One pooled special tip that fades in, shows text for Mission tips and recycles itself after
 * three seconds of frame time. Init sets the slot and type and, only when the tip is not already
 * active, slides it up by a distance tied to the slot. ReInit only restarts the fade and the
 * timer. RecycleItem clears the state and hands the widget back to SpecialMessageTips.
 */
using Games.GlobeDefine;
using UnityEngine;
using Shark;

/// <summary>
/// 
/// 特殊提示Item
/// 
/// 功能：特殊提示Item
/// 
/// </summary>
public class SpecialTipItem : ComponentBase
{
    private UILabel m_SpecialLabel;
    private UISprite m_BgIcon;
    private TweenPosition m_TweenPosition;
    private TweenAlpha m_TweemAlpha;

    /// <summary>
    /// 提示类型
    /// </summary>
    public ESpecialMessageTipType TipType { get; set; }

    /// <summary>
    /// 当前位置
    /// </summary>
    public int Index { get; set; }

    /// <summary>
    /// 管理队列
    /// </summary>
    public SpecialMessageTips m_Logic;
    /// <summary>
    /// This flag is true from Init until RecycleItem. It gates the timer in Update and skips the
    /// slide on a repeated Init.
    /// </summary>
    private bool m_bIsInit;
    private float m_TotalTime;

    /// <summary>
    /// 初始化属性
    /// </summary>
    public override void Awake()
    {
        m_BgIcon = transform.Find("BgIcon").GetComponent<UISprite>();
        m_SpecialLabel = m_BgIcon.transform.Find("Label").GetComponent<UILabel>();

        m_TweenPosition = gameObject.GetComponent<TweenPosition>();
        m_TweemAlpha = gameObject.GetComponent<TweenAlpha>();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        if (m_bIsInit)
        {
            m_TotalTime += Time.deltaTime;

            if (m_TotalTime > 3.0)
                RecycleItem();
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="nIndex"></param>
    /// <param name="eType"></param>
    /// <param name="vParams"></param>
    public void Init(int nIndex, ESpecialMessageTipType eType, params object[] vParams)
    {
        this.Index = nIndex;
        this.TipType = eType;
        m_TotalTime = 0;

        m_BgIcon.alpha = 0.0f;
        m_TweemAlpha.ResetToBeginning();
        m_TweemAlpha.PlayForward();

        if (!m_bIsInit)
        {
            m_TweenPosition.from = Vector3.zero;
            // Slot 0 rises to y = (3 - 0) * 39 = 117, slot 1 to 78 and slot 2 to 39.
            m_TweenPosition.to = new Vector3(0, (3 - nIndex) * 39, 0);
            m_TweenPosition.ResetToBeginning();
            m_TweenPosition.PlayForward();
        }

        if (eType == ESpecialMessageTipType.Type_Mission)
        {
            // ShowTip passes a single string, so vParams[0] is that string.
            m_SpecialLabel.text = vParams[0].ToString();
        }

        m_bIsInit = true;
    }

    public void ReInit(ESpecialMessageTipType eType, params object[] vParams)
    {
        // Zeroing the timer gives the refreshed tip another full three seconds before Update
        // recycles it.
        m_TotalTime = 0;

        m_BgIcon.alpha = 0.0f;
        m_TweemAlpha.ResetToBeginning();
        m_TweemAlpha.PlayForward();

        if (eType == ESpecialMessageTipType.Type_Mission)
        {
            m_SpecialLabel.text = vParams[0].ToString();
        }
    }

    /// <summary>
    /// 回收对象
    /// </summary>
    public void RecycleItem()
    {
        m_bIsInit = false;

        m_BgIcon.alpha = 0.0f;
        TipType = ESpecialMessageTipType.Type_Invalid;
        // The position goes back to zero, where the slide tween starts.
        transform.localPosition = Vector3.zero;

        m_Logic.RecycleItem(this);
    }
}
