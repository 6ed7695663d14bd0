/*
 * Shows a fading scene-name banner when Event_InitMiniMapTip fires, at most once per scene change
 * and only after the welcome panel has closed. Only scene types 0 and 1 get a banner, and scenes
 * with PkDefault set get an extra dictionary string appended.
 */
using System;
using Common;
using Common.Data;
using Common.ServerConfig;
using Common.Utils;
using Games;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Mark;
using Games.Mission;
using Games.Scene;
using Shark;
using UnityEngine;

public class MiniMapTip : ComponentBase
{
    /// <summary>
    /// Last scene the banner was shown for; starting at -1 lets the first scene qualify.
    /// </summary>
    private int m_TmpRuningScene = -1;

    private TweenAlpha m_TweenAlpha = null;
    private UILabel m_SceneName = null;

    private bool m_IsShowFlag = false;
    
    public override void Awake()
    {
        m_TweenAlpha = transform.Find("BgIcon").GetComponent<TweenAlpha>();
        m_SceneName = m_TweenAlpha.transform.Find("Label").GetComponent<UILabel>();
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_InitMiniMapTip, InitMiniMapTip);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitMiniMapTip, InitMiniMapTip);
    }

    public override void OnDestroy()
    {
        OnDisable();
        m_TweenAlpha = null;
        m_SceneName = null;
    }

    private void InitMiniMapTip()
    {
        int tCurScene = GameManager.gameManager.RunningScene;

        if (m_TmpRuningScene != tCurScene && GameManager.gameManager.PlayerDataPool.IsWelcomePanelClose)
        {
            m_IsShowFlag = true;
        }
        else
        {
            m_IsShowFlag = false;
        }

        if (m_IsShowFlag == false)    return;

        // Recorded only when the banner is actually shown, so a scene skipped while the welcome
        // panel was open can still show its banner on a later event.
        m_TmpRuningScene = tCurScene;

        var data = FB_SceneClassProvider.Instance.GetDataById(tCurScene);
        if (data != null)
        {
            // NGUI color tag applied to the whole banner text.
            string tStr = "[FFE281FF]";
            if (data.Type == 0 || data.Type == 1)
            {
                tStr += data.Name;
                if (data.PkDefault != 0)
                {
                    tStr += StrDictionary.GetClientDictionaryString(1662304);
                }

                m_SceneName.text = tStr;
                m_TweenAlpha.gameObject.SetActive(true);
                // Resetting before PlayForward restarts the fade from its starting alpha even if a
                // previous fade was mid-way.
                m_TweenAlpha.ResetToBeginning();
                m_TweenAlpha.PlayForward();
            }
        }
    }

    public void OnTweenEnd()
    {
        // Hides the banner object that InitMiniMapTip activated.
        m_TweenAlpha.gameObject.SetActive(false);
    }
}
