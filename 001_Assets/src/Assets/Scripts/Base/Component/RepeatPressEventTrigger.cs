/*
 * Turns a held press into repeated onPress calls: OnPointerDown starts timing, Update fires once
 * the first delay passes and then at a short interval, and OnPointerUp or OnPointerExit stop it
 * and raise onRelease. These pointer methods implement no handler interface, so other code must
 * call them.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Shark;



public class RepeatPressEventTrigger : ComponentBase
{
    /// <summary>
    /// When set, firing stops after the first onPress until release clears hadInvoke.
    /// </summary>
    public bool invokeOnce = false;
    //间隔时间
    public float m_frameInterval;
    public float m_firstPressTimeDelay;
    bool m_isFirstPress;
    bool isPointerDown;
    bool hadInvoke = false;
    float recordTime;
    public UnityEvent onPress;
    public UnityEvent onRelease;
    /// <summary>
    /// Overwrites inspector values with a 0.3 s first delay and a 0.01 s repeat.
    /// </summary>
    public override void Awake()
    {
        m_frameInterval = 0.01f;
        m_firstPressTimeDelay = 0.3f;
        // New events drop earlier listeners, so subscribe after Awake.
        onPress = new UnityEvent();
        onRelease = new UnityEvent();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public override void Update()
    {
        if(invokeOnce && hadInvoke) return;
        if (isPointerDown)
        {
            if (m_isFirstPress)
            {
                // Strict comparison: pressed at 5.0 with delay 0.3, the first call comes once
                // Time.time passes 5.3.
                if (Time.time - recordTime > m_firstPressTimeDelay)
                {
                    recordTime = Time.time;
                    onPress.Invoke();
                    hadInvoke = true;
                    m_isFirstPress = false;
                }
            }
            else
            {
                // An interval of 0.01 s is usually shorter than a frame, so this tends to fire
                // every Update.
                if (Time.time - recordTime > m_frameInterval)
                {
                    recordTime = Time.time;
                    onPress.Invoke();
                    hadInvoke = true;

                }
            }
        }
    }
    public void OnPointerDown()
    {
        isPointerDown = true;
        m_isFirstPress = true;
        recordTime = Time.time;
    }

    public void OnPointerUp()
    {
        isPointerDown = false;
        m_isFirstPress = false;
        hadInvoke = false;
        onRelease.Invoke();
    }
    public void OnPointerExit()
    {
        isPointerDown = false;
        m_isFirstPress = false;
        hadInvoke = false;
        onRelease.Invoke();
    }
}
