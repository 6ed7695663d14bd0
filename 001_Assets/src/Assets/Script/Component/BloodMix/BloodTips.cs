/*
 * Plays a brief notice: each time it is enabled, the background's alpha and scale tweens restart
 * from the beginning, and the window closes itself 1.2 seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Shark;


public class BloodTips : ComponentBase
{
    private UISprite m_Bg;

    public override void Awake()
    {
        m_Bg = transform.Find("Bg").GetComponent<UISprite>();
        OnEnable();
    }

    public override void OnEnable()
    {
        AddAndProcessCoroutine(CloseUI());
    }

    public IEnumerator CloseUI()
    {
        var vTweenA = m_Bg.GetComponent<TweenAlpha>();
        // Resetting first lets the tweens replay on every show rather than only the first.
        vTweenA.ResetToBeginning();
        vTweenA.enabled = true;

        var vTweenS = m_Bg.GetComponent<TweenScale>();
        vTweenS.ResetToBeginning();
        vTweenS.enabled = true;

        yield return new WaitForSeconds(12.0f / 10.0f);
        UIManager.CloseUI(UIWindowsEnums.BLOODTIPS);
    }
}
