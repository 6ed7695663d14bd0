/*
 * Shows and hides parts of the main game HUD by moving anchored widgets between Vector3.zero
 * (shown) and m_ClosePos (hidden), toggling their active state, playing NGUI tweens and firing
 * CEventManager events. InitCenter has to run first: it builds the center widgets, registers them
 * in m_CenterDict and caches the four cross-server activity tweens that the close and restore
 * methods play later. The flag m_bIsClose links the methods. The camera-move close variants do
 * nothing while it is already set, ResetSpecialForMainUI does nothing unless it is set, and
 * MoveUIByDead sets it without checking. The GameObject's TweenAlpha components are used by index:
 * the close methods play [0] and the restore method plays [1]. The two panel fades step
 * m_Panel.alpha by 0.1 once per frame inside coroutines.
 */
using UnityEngine;
using Games;
using System.Collections.Generic;
using Shark;
/// <summary>
/// 主界面UI表现逻辑
/// </summary>
public partial class NewMianUIControlLogic : ComponentBase
{
    #region 新手引导特殊处理主界面显示

    /// <summary>
    /// 显示主界面右下角的飞行按钮
    /// </summary>
    void ShowFlyRoot()
    {
        // When the main player is not flying, this branches to CloseFlyRoot, so calling
        // ShowFlyRoot then hides the button instead of showing it.
        if (Singleton<ObjManager>.Instance.MainPlayer.IsFlying)
        {
            GameObject goTarget = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.TYpe_BottomRight, (int)EUIID.MainUI_FlyRoot);
            if (goTarget != null)
            {
                TweenPosition tp = goTarget.GetComponent<TweenPosition>();
                if (tp != null)
                {
                    // PlayReverse sets the direction before ResetToBeginning. The reset then
                    // rewinds to the start of the reverse run, not the forward one.
                    tp.PlayReverse();
                    tp.ResetToBeginning();
                }
                // The sky-UI event fires only when the fly button object was found.
                CEventManager.Instance.FireEvent(EEventType.Event_FlyShowSkyUI);
            }
        }
        else
        {
            CloseFlyRoot();
        }
    }

    /// <summary>
    /// 关闭主界面右下角的飞行按钮
    /// </summary>
    void CloseFlyRoot()
    {
        GameObject goTarget = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.TYpe_BottomRight, (int)EUIID.MainUI_FlyRoot);
        if (goTarget != null)
        {
            TweenPosition tp = goTarget.GetComponent<TweenPosition>();
            if (tp != null)
            {
                // The button's tween is played forward here, the opposite direction from
                // ShowFlyRoot's PlayReverse.
                tp.enabled = false;
                tp.PlayForward();
            }
        }
    }

    void ShowSkillRoot()
    {
        // Turns the blood menu effect on through an event with the value true.
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ControlMenuEffect_Blood, true);
        GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Bottom, (int)DefineOther.EUIType.SkillEffectUI);
    }

    void CloseSkillRoot()
    {
        GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Bottom, (int)DefineOther.EUIType.SkillEffectUI);
    }

    /// <summary>
    /// 放出自动装备按钮
    /// </summary>
    void ShowAutoEquip()
    {
        // ResetSpecialForMainUI registers ShowAutoEquip as the bottom-right slide's finish
        // callback. The IsMainUIShowing check then lets the button appear only if the HUD really
        // ended up in its shown position.
        GameObject goAuto = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.TYpe_BottomRight, (int)EUIID.MainUI_AutoEquip);
        if (goAuto == null) return;
        if (IsMainUIShowing())
        {
            // The first child must exist and carry both a TweenScale and a TweenAlpha, or these
            // lines throw. Each tween is enabled, rewound and played forward, so the pop-in
            // replays from the start on every call.
            Transform goMenu = goAuto.transform.GetChild(0);
            goMenu.GetComponent<TweenScale>().enabled = true;
            goMenu.GetComponent<TweenScale>().ResetToBeginning();
            goMenu.GetComponent<TweenScale>().PlayForward();
            goMenu.GetComponent<TweenAlpha>().enabled = true;
            goMenu.GetComponent<TweenAlpha>().ResetToBeginning();
            goMenu.GetComponent<TweenAlpha>().PlayForward();

            // Vector3.zero is the shown position used by every Show method here. IsMainUIShowing
            // tests the same convention.
            goAuto.transform.localPosition = Vector3.zero;
            goAuto.SetActive(true);
            AutoEquipLogic equipComp = CheckAndAddComp<AutoEquipLogic>(goAuto);
            equipComp.ShowEffect();
            CEventManager.Instance.FireEvent(EEventType.Event_InitAutoEquip);
        }
    }

    void CloseAutoEquip()
    {
        GameObject goAuto = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.TYpe_BottomRight, (int)EUIID.MainUI_AutoEquip);
        if (goAuto != null)
        {
            Transform goMenu = goAuto.transform.GetChild(0);
            // Disabling the tweens freezes any pop-in still running before the button is parked at
            // m_ClosePos and deactivated.
            goMenu.GetComponent<TweenScale>().enabled = false;
            goMenu.GetComponent<TweenAlpha>().enabled = false;

            AutoEquipLogic equipComp = CheckAndAddComp<AutoEquipLogic>(goAuto);
            equipComp.HideEffect();
            goAuto.transform.localPosition = m_ClosePos;
            goAuto.SetActive(false);
        }
    }

    void ShowBossAttention()
    {
        // Same reveal pattern as the auto-equip button, but with no tweens: the object is missing
        // → return, HUD not shown → nothing happens.
        GameObject goBoss = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.TYpe_BottomRight, (int)EUIID.BossAttentionUI);
        if (goBoss == null) return;
        if (IsMainUIShowing())
        {
            goBoss.transform.localPosition = Vector3.zero;
            goBoss.SetActive(true);
            CEventManager.Instance.FireEvent(EEventType.Event_InitBossAttention);
        }
    }

    void CloseBossAttention()
    {
        GameObject goBoss = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.TYpe_BottomRight, (int)EUIID.BossAttentionUI);
        if (goBoss != null)
        {
            goBoss.transform.localPosition = m_ClosePos;
            goBoss.SetActive(false);
        }
    }

    void InitCenter()
    {
        // Each center prefab is instantiated under m_CenterRoot with NGUITools.AddChild, renamed,
        // given its logic component and registered by EUIID. Dictionary.Add throws on a duplicate
        // key, so InitCenter must run only once per instance.
        GameObject go = NGUITools.AddChild(m_CenterRoot, m_Center_CollectItemUI, false);
        ResetObjName(go);
        CheckAndAddComp<GroupPointCollectLogic>(go);
        m_CenterDict.Add((int)EUIID.CenterCollectUI, go);

        go = NGUITools.AddChild(m_CenterRoot, m_Center_EventQueueUI, false);
        ResetObjName(go);
        CheckAndAddComp<EventQueueUILogic>(go);
        m_CenterDict.Add((int)EUIID.CenterEventQueueUI, go);

        //中央提示区域（飘字）
        go = NGUITools.AddChild(m_CenterRoot, m_Center_MessageTipUI, false);
        // The message tip object is never added to m_CenterDict.
        ResetObjName(go);
        CheckAndAddComp<MessageTips>(go);

        // The progress bar is also kept in m_progressBarGo because DisposeProgressBarIsShow
        // reparents it directly.
        m_progressBarGo = NGUITools.AddChild(m_CenterRoot, m_Center_ProgressBarUI, false);
        ResetObjName(m_progressBarGo);
        CheckAndAddComp<ProgressBarLogic>(m_progressBarGo);
        m_CenterDict.Add((int)EUIID.CenterProgressBarUI, m_progressBarGo);

        go = NGUITools.AddChild(m_CenterRoot, m_Bottom_MissionDesc, false);
        ResetObjName(go);
        CheckAndAddComp<MissionBottomDesc>(go);
        m_CenterDict.Add((int)EUIID.CenterBottomMissionUI, go);

        go = NGUITools.AddChild(m_CenterRoot, m_Center_NpcPaoPao, false);
        ResetObjName(go);
        CheckAndAddComp<StroyPaoPaoLogic>(go);
        m_CenterDict.Add((int)EUIID.CenterNpcPaoPaoUI, go);

        go = NGUITools.AddChild(m_CenterRoot, m_Center_PassiveSkillUI, false);
        ResetObjName(go);
        CheckAndAddComp<PassiveSkillPanelLogic>(go);
        m_CenterDict.Add((int)EUIID.CenterPassiveSkillPanel, go);

        // The cross-server activity panel starts inactive at m_TopOut. Transform.Find returns null
        // for a missing path, so the prefab must contain Left/Tween, TopRight/Tween, Bottom/Tween
        // and BottomRight/Tween, each with a TweenPosition, or the cached lookups throw.
        go = NGUITools.AddChild(m_CenterRoot, m_Center_KuaFuActivity, false);
        CheckAndAddComp<KuaFuActivityUILogic>(go);
        ResetObjName(go);
        m_CenterDict.Add((int)EUIID.CenterKuaFuActivity, go);
        go.SetActive(false);

        go.transform.localPosition = m_TopOut;
        m_KuaFuActivityLeftTween = go.transform.Find("Left/Tween").GetComponent<TweenPosition>();
        m_KuaFuActivityTopRightTween = go.transform.Find("TopRight/Tween").GetComponent<TweenPosition>();
        m_KuaFuActivityBottomTween = go.transform.Find("Bottom/Tween").GetComponent<TweenPosition>();
        m_KuaFuActivityBottomRightTween = go.transform.Find("BottomRight/Tween").GetComponent<TweenPosition>();
    }

    /// <summary>
    /// 主界面遮罩动画
    /// </summary>
    void MainUIMaskFaceOut(System.Action vAction)
    {
        // Starts the fade-out coroutine; vAction runs only after the panel alpha reaches 0.
        AddAndProcessCoroutine(MaskFaceOutIEnumerator(vAction));
    }

    System.Collections.IEnumerator MaskFaceOutIEnumerator(System.Action vAction)
    {
        // Alpha drops 0.1 per frame and is clamped at 0, so from 1.0 it reaches 0 after about ten
        // frames. If alpha is already 0, the loop body never runs and vAction is invoked on the
        // first step.
        while (m_Panel.alpha > 0)
        {
            yield return new WaitForEndOfFrame();
            m_Panel.alpha -= 0.1f;
            if (m_Panel.alpha < 0)
                m_Panel.alpha = 0;
        }
        // vAction is invoked without a null check, so callers must pass an action.
        vAction();
    }

    void MainUIMaskFaceIn()
    {
        // Despite its name, this forwards to the fade-in path, which raises alpha to 1.
        OnShowLoadingFaceOut();
    }

    void OnShowLoadingFaceOut()
    {
        AddAndProcessCoroutine(MaskIEnumerator());
    }

    System.Collections.IEnumerator MaskIEnumerator()
    {
        // Mirrors the fade-out: +0.1 per frame with a clamp at 1. The scene-closing UI is closed
        // only after the panel is fully opaque, and the mini-map tip coroutine is started after
        // that.
        while (m_Panel.alpha < 1)
        {
            yield return new WaitForEndOfFrame();
            m_Panel.alpha += 0.1f;
            if (m_Panel.alpha > 1)
                m_Panel.alpha = 1;
        }
        UIManager.CloseUI((int)EUIID.CloseSceneUI);
        AddAndProcessCoroutine(WarmPvpScene());
    }

    System.Collections.IEnumerator WarmPvpScene()
    {
        // WaitForSeconds uses scaled time, so this event waits 0.1 s of game time after the
        // fade-in ends.
        yield return new WaitForSeconds(0.1f);
        CEventManager.Instance.FireEvent(EEventType.Event_InitMiniMapTip);
    }

    /// <summary>
    /// 显示事件队列
    /// </summary>
    void ShowEventQueue()
    {
        // The Show/Close pairs for the center widgets always set the position, but call SetActive
        // only when the state changes, so repeated calls leave the widget as it is.
        GameObject goTarget = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Center, (int)EUIID.CenterEventQueueUI);
        if (goTarget != null)
        {
            goTarget.transform.localPosition = Vector3.zero;
            if (!goTarget.activeSelf) goTarget.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭事件队列
    /// </summary>
    void CloseEventQueue()
    {
        GameObject goTarget = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Center, (int)EUIID.CenterEventQueueUI);
        if (goTarget != null)
        {
            goTarget.transform.localPosition = m_ClosePos;
            if (goTarget.activeSelf) goTarget.SetActive(false);
        }
    }

    /// <summary>
    /// 显示NPC泡泡
    /// </summary>
    void ShowNpcPaoPao()
    {
        GameObject goTarget = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Center, (int)EUIID.CenterNpcPaoPaoUI);
        if (goTarget != null)
        {
            goTarget.transform.localPosition = Vector3.zero;
            if (!goTarget.activeSelf) goTarget.SetActive(true);
        }
    }


    /// <summary>
    /// 关闭NPC泡泡
    /// </summary>
    void CloseNpcPaoPao()
    {
        GameObject goTarget = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Center, (int)EUIID.CenterNpcPaoPaoUI);
        if (goTarget != null)
        {
            goTarget.transform.localPosition = m_ClosePos;
            if (goTarget.activeSelf) goTarget.SetActive(false);
        }
    }

    /// <summary>
    /// 显示主界面底部任务
    /// </summary>
    void ShowBottomMission()
    {
        GameObject goTarget = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Center, (int)EUIID.CenterBottomMissionUI);
        if (goTarget != null)
        {
            goTarget.transform.localPosition = Vector3.zero;
            if (!goTarget.activeSelf) goTarget.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭主界面底部任务
    /// </summary>
    void CloseBottomMission()
    {
        GameObject goTarget = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Center, (int)EUIID.CenterBottomMissionUI);
        if (goTarget != null)
        {
            goTarget.transform.localPosition = m_ClosePos;
            if (goTarget.activeSelf) goTarget.SetActive(false);
        }
    }

    void ShowPassiveSkillPanel()
    {
        GameObject goTarget = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Center, (int)EUIID.CenterPassiveSkillPanel);
        if (goTarget != null)
        {
            goTarget.transform.localPosition = Vector3.zero;
            // The passive-skill panel's visibility goes through SetRootObjActive on its logic
            // component, not through a direct SetActive. The activeSelf test still reads the
            // GameObject.
            if (!goTarget.activeSelf)
            {
                PassiveSkillPanelLogic comp = CheckAndAddComp<PassiveSkillPanelLogic>(goTarget);
                comp.SetRootObjActive(true);
            }
        }
    }

    void ClosePassiveSkillPanel()
    {
        GameObject goTarget = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Center, (int)EUIID.CenterPassiveSkillPanel);
        if (goTarget != null)
        {
            goTarget.transform.localPosition = m_ClosePos;
            if (goTarget.activeSelf)
            {
                PassiveSkillPanelLogic comp = CheckAndAddComp<PassiveSkillPanelLogic>(goTarget);
                comp.SetRootObjActive(false);
            }
        }
    }
    #endregion

    /// <summary>
    /// Closes the HUD with each edge tween's current duration, unlike the camera-move variants that
    /// set durations first. It sets m_bIsClose without checking it, so it runs even if the HUD is
    /// already closed.
    /// </summary>
    void MoveUIByDead()
    {
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_OpenSkillEffectRoot, false);
        m_bIsTweenEnd = false;
        m_bIsClose = true;
        // Index 0 is the fade-out alpha tween, with GetComponents following component order on the
        // object. At least one TweenAlpha must be present.
        TweenAlpha[] components = gameObject.GetComponents<TweenAlpha>();
        components[0].enabled = true;
        components[0].ResetToBeginning();
        components[0].PlayForward();
        m_TopTweenPosition.enabled = true;
        m_TopTweenPosition.PlayForward();
        m_TopRightTweenPosition.enabled = true;
        m_TopRightTweenPosition.PlayForward();
        m_TopLeftTweenPosition.enabled = true;
        m_TopLeftTweenPosition.PlayForward();
        m_BottomTweenPosition.enabled = true;
        m_BottomTweenPosition.PlayForward();
        m_BottomLeftTweenPosition.enabled = true;
        m_BottomLeftTweenPosition.PlayForward();
        m_BottomRightTweenPosition.enabled = true;
        m_BottomRightTweenPosition.PlayForward();
        // Clearing onFinished drops the ShowAutoEquip callback a previous restore may have left,
        // so the button does not reappear when this close slide ends.
        m_BottomRightTweenPosition.onFinished.Clear();
        m_LeftTweenPostion.enabled = true;
        m_LeftTweenPostion.PlayForward();

        CloseAutoEquip();
        CloseBossAttention();
        CloseEventQueue();
        CloseBottomMission();
        ClosePassiveSkillPanel();
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ControlMenuEffect, false);
        CEventManager.Instance.FireEvent(EEventType.Event_CloseProgresSlider);
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ChatWindowControl, false);
        // The top-center UI is not tweened; it is snapped to m_ClosePos if it exists.
        if (UIManager.GetUIByUIInfo(EUIID.MainUI_TopCenter) != null)
        {
            UIManager.GetUIByUIInfo(EUIID.MainUI_TopCenter).transform.localPosition = m_ClosePos;
        }
    }


    /// <summary>
    /// true moves the progress bar under the UI root; false returns it under m_CenterRoot. Each
    /// move happens only if the parent actually changes.
    /// </summary>
    void DisposeProgressBarIsShow(bool isShow)
    {
        if (isShow) 
        {
            Transform uiRoot = UIManager.Instance().GetUIRootTransform();
            if (uiRoot != null && m_progressBarGo.transform.parent != uiRoot)
            {
                // Assigning transform.parent keeps the world position, so the bar stays where it
                // was on screen when lifted to the UI root.
                m_progressBarGo.transform.parent = uiRoot;
                m_progressBarGo.SetActive(false);
                // Toggling SetActive off then on runs the components' OnDisable/OnEnable after
                // reparenting, and leaves the bar active even if it was inactive before.
                m_progressBarGo.SetActive(true);
            }
        }
        else
        {
            if (m_progressBarGo.transform.parent != m_CenterRoot.transform) 
            {
                m_progressBarGo.transform.parent = m_CenterRoot.transform;

                // On return to the center root, the local position is reset because the kept world
                // position would otherwise carry over.
                m_progressBarGo.transform.localPosition = Vector3.zero;
                m_progressBarGo.SetActive(false);
                m_progressBarGo.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 摄像机移动特殊处理主界面显示
    /// </summary>
    void MoveSpecialForMainUI()
    {
        // This guard makes repeated camera-move closes do nothing until ResetSpecialForMainUI
        // clears m_bIsClose.
        if (m_bIsClose) return;
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_OpenSkillEffectRoot, false);
        m_bIsTweenEnd = false;
        m_bIsClose = true;
        TweenAlpha[] components = gameObject.GetComponents<TweenAlpha>();
        components[0].enabled = true;
        components[0].ResetToBeginning();
        components[0].PlayForward();
        m_TopTweenPosition.enabled = true;
        // Every edge tween takes m_CloseDuration. The fade-out alpha keeps whatever curve and
        // duration it already has.
        m_TopTweenPosition.duration = m_CloseDuration;
        m_TopTweenPosition.PlayForward();
        m_TopRightTweenPosition.enabled = true;
        m_TopRightTweenPosition.duration = m_CloseDuration;
        m_TopRightTweenPosition.PlayForward();
        m_TopLeftTweenPosition.enabled = true;
        m_TopLeftTweenPosition.duration = m_CloseDuration;
        m_TopLeftTweenPosition.PlayForward();
        m_BottomTweenPosition.enabled = true;
        m_BottomTweenPosition.duration = m_CloseDuration;
        m_BottomTweenPosition.PlayForward();
        m_BottomLeftTweenPosition.enabled = true;
        m_BottomLeftTweenPosition.duration = m_CloseDuration;
        m_BottomLeftTweenPosition.PlayForward();
        m_BottomRightTweenPosition.onFinished.Clear();
        m_BottomRightTweenPosition.enabled = true;
        m_BottomRightTweenPosition.duration = m_CloseDuration;
        m_BottomRightTweenPosition.PlayForward();
        m_LeftTweenPostion.enabled = true;
        m_LeftTweenPostion.duration = m_CloseDuration;
        m_LeftTweenPostion.PlayForward();
        CloseAutoEquip();
        CloseBossAttention();
        CloseEventQueue();
        CloseBottomMission();
        ClosePassiveSkillPanel();
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ControlMenuEffect, false);
        CEventManager.Instance.FireEvent(EEventType.Event_CloseProgresSlider);
        // Unlike MoveUIByDead, this close also fires the main chat close event and slides out the
        // cross-server activity panel.
        CEventManager.Instance.FireEvent(EEventType.Event_OnMainChatClose);
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ChatWindowControl, false);
        if (UIManager.GetUIByUIInfo(EUIID.MainUI_TopCenter) != null)
        {
            UIManager.GetUIByUIInfo(EUIID.MainUI_TopCenter).transform.localPosition = m_ClosePos;
        }

        GameObject activityUITemp = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Center, (int)EUIID.CenterKuaFuActivity);
        // The activity tweens are played only while that panel is active, so a hidden panel keeps
        // its current tween state.
        if (activityUITemp != null && activityUITemp.activeSelf)
        {
            m_KuaFuActivityLeftTween.PlayForward();
            m_KuaFuActivityTopRightTween.PlayForward();
            m_KuaFuActivityBottomTween.PlayForward();
            m_KuaFuActivityBottomRightTween.PlayForward();
        }
    }

    /// <summary>
    /// Only configures the fade-out tween: Linear curve, m_CloseDuration. The next close that
    /// doesn't override these, such as MoveSpecialForMainUI or MoveUIByDead, fades with them.
    /// </summary>
    void OnDestinyCopySceneCollectEnd()
    {
        TweenAlpha[] tweenAlphaArray = gameObject.GetComponents<TweenAlpha>();
        tweenAlphaArray[0].method = UITweener.Method.Linear;
        tweenAlphaArray[0].duration = m_CloseDuration;
    }

    /// <summary>
    /// 摄像机移动特殊处理主界面显示-副本采集逻辑关闭界面用 慢慢消失
    /// </summary>
    void MoveSpecialForMainUI_CopyScene(int time)
    {
        if (m_bIsClose) return;
        UIPanel mianUIPanel= gameObject.GetComponent<UIPanel>();
        // The nested if has no braces, so the destiny-scene skill check is reached only when the
        // UIPanel exists and its alpha is not exactly 1. It returns early only if all those
        // conditions hold.
        if(mianUIPanel!=null&&mianUIPanel.alpha!=1)
        if (GameManager.gameManager.TheDestinyManager != null &&
            GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene)
            && Singleton<ObjManager>.Instance.MainPlayer != null && Singleton<ObjManager>.Instance.MainPlayer.IsSkillProgressing)
        {
            return;
        }

        // time is in milliseconds: 1500 → 1.5 s, applied to the fade-out alpha (forced Linear) and
        // to every edge tween. The cross-server activity panel is not moved by this variant.
        float dTime = time / 1000.0f;
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_OpenSkillEffectRoot, false);
        m_bIsTweenEnd = false;
        m_bIsClose = true;
        TweenAlpha[] components = gameObject.GetComponents<TweenAlpha>();
        components[0].method = UITweener.Method.Linear;
        components[0].duration = dTime;
        components[0].enabled = true;
        components[0].ResetToBeginning();
        components[0].PlayForward();
        m_TopTweenPosition.enabled = true;
        m_TopTweenPosition.duration = dTime;
        m_TopTweenPosition.PlayForward();
        m_TopRightTweenPosition.enabled = true;
        m_TopRightTweenPosition.duration = dTime;
        m_TopRightTweenPosition.PlayForward();
        m_TopLeftTweenPosition.enabled = true;
        m_TopLeftTweenPosition.duration = dTime;
        m_TopLeftTweenPosition.PlayForward();
        m_BottomTweenPosition.enabled = true;
        m_BottomTweenPosition.duration = dTime;
        m_BottomTweenPosition.PlayForward();
        m_BottomLeftTweenPosition.enabled = true;
        m_BottomLeftTweenPosition.duration = dTime;
        m_BottomLeftTweenPosition.PlayForward();
        m_BottomRightTweenPosition.onFinished.Clear();
        m_BottomRightTweenPosition.enabled = true;
        m_BottomRightTweenPosition.duration = dTime;
        m_BottomRightTweenPosition.PlayForward();
        m_LeftTweenPostion.enabled = true;
        m_LeftTweenPostion.duration = dTime;
        m_LeftTweenPostion.PlayForward();
        CloseAutoEquip();
        CloseBossAttention();
        CloseEventQueue();
        CloseBottomMission();
        ClosePassiveSkillPanel();
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ControlMenuEffect, false);
        CEventManager.Instance.FireEvent(EEventType.Event_CloseProgresSlider);
        CEventManager.Instance.FireEvent(EEventType.Event_OnMainChatClose);
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ChatWindowControl, false);
        if (UIManager.GetUIByUIInfo(EUIID.MainUI_TopCenter) != null)
        {
            UIManager.GetUIByUIInfo(EUIID.MainUI_TopCenter).transform.localPosition = m_ClosePos;
        }
    }
    /// <summary>
    /// 摄像机移动特殊处理主界面显示
    /// </summary>
    void MoveSpecialForMainUI(int time)
    {
        if (m_bIsClose) return;
        // Same as the parameterless close, but the edge durations come from time in milliseconds.
        // The fade-out alpha keeps its own duration, since only the edge tweens get dTime.
        float dTime = time / 1000.0f;
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_OpenSkillEffectRoot, false);
        m_bIsTweenEnd = false;
        m_bIsClose = true;
        TweenAlpha[] components = gameObject.GetComponents<TweenAlpha>();
        components[0].enabled = true;
        components[0].ResetToBeginning();
        components[0].PlayForward();
        m_TopTweenPosition.enabled = true;
        m_TopTweenPosition.duration = dTime;
        m_TopTweenPosition.PlayForward();
        m_TopRightTweenPosition.enabled = true;
        m_TopRightTweenPosition.duration = dTime;
        m_TopRightTweenPosition.PlayForward();
        m_TopLeftTweenPosition.enabled = true;
        m_TopLeftTweenPosition.duration = dTime;
        m_TopLeftTweenPosition.PlayForward();
        m_BottomTweenPosition.enabled = true;
        m_BottomTweenPosition.duration = dTime;
        m_BottomTweenPosition.PlayForward();
        m_BottomLeftTweenPosition.enabled = true;
        m_BottomLeftTweenPosition.duration = dTime;
        m_BottomLeftTweenPosition.PlayForward();
        m_BottomRightTweenPosition.onFinished.Clear();
        m_BottomRightTweenPosition.enabled = true;
        m_BottomRightTweenPosition.duration = dTime;
        m_BottomRightTweenPosition.PlayForward();
        m_LeftTweenPostion.enabled = true;
        m_LeftTweenPostion.duration = dTime;
        m_LeftTweenPostion.PlayForward();
        CloseAutoEquip();
        CloseBossAttention();
        CloseEventQueue();
        CloseBottomMission();
        ClosePassiveSkillPanel();
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ControlMenuEffect, false);
        CEventManager.Instance.FireEvent(EEventType.Event_CloseProgresSlider);
        CEventManager.Instance.FireEvent(EEventType.Event_OnMainChatClose);
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ChatWindowControl, false);
        if (UIManager.GetUIByUIInfo(EUIID.MainUI_TopCenter) != null)
        {
            UIManager.GetUIByUIInfo(EUIID.MainUI_TopCenter).transform.localPosition = m_ClosePos;
        }

        GameObject activityUITemp = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Center, (int)EUIID.CenterKuaFuActivity);
        if (activityUITemp != null && activityUITemp.activeSelf)
        {
            m_KuaFuActivityLeftTween.PlayForward();
            m_KuaFuActivityTopRightTween.PlayForward();
            m_KuaFuActivityBottomTween.PlayForward();
            m_KuaFuActivityBottomRightTween.PlayForward();
        }
    }
    /// <summary>
    /// 自动回复主界面显示-设置延时动画
    /// </summary>
    void ResetSpecialForMainUI()
    {
        // Delegates to an overload with m_ShowDuration. If that field is an int, it is treated as
        // milliseconds.
        ResetSpecialForMainUI(m_ShowDuration);
    }
    /// <summary>
    /// 自动回复主界面显示-设置延时动画
    /// </summary>
    void ResetSpecialForMainUI(int time)
    {
        // Dividing by 1000.0f keeps the result fractional: 250 → 0.25 s, where integer division
        // would give 0.
        ResetSpecialForMainUI(time / 1000.0f);
    }

    void ResetSpecialForMainUI(float dTime)
    {

        // Restores only when the main UI may be shown and is currently closed. It also stays
        // closed in a destiny copy scene while the main player's skill is progressing, the same
        // condition the copy-scene close checks.
        if (!GameManager.IsShowMain) return;
        if (!m_bIsClose) return;
           
        if (GameManager.gameManager.TheDestinyManager != null &&
          GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene)
          && Singleton<ObjManager>.Instance.MainPlayer != null && Singleton<ObjManager>.Instance.MainPlayer.IsSkillProgressing)
        {
            return;
        }
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_OpenSkillEffectRoot, false);
        m_bIsTweenEnd = false;
        m_bIsClose = false;
        TweenAlpha[] components = gameObject.GetComponents<TweenAlpha>();
        // Index 1 is the fade-in alpha tween, the counterpart of index 0 played by the close
        // methods.
        components[1].enabled = true;
        components[1].ResetToBeginning();
        components[1].PlayForward();

        ResetAnchor();

        m_TopTweenPosition.enabled = true;
        m_TopTweenPosition.duration = dTime;
        // PlayReverse slides each edge back from its closed end, using the duration just set.
        m_TopTweenPosition.PlayReverse();
        m_TopRightTweenPosition.enabled = true;
        m_TopRightTweenPosition.duration = dTime;
        m_TopRightTweenPosition.PlayReverse();
        m_TopLeftTweenPosition.enabled = true;
        m_TopLeftTweenPosition.duration = dTime;
        m_TopLeftTweenPosition.PlayReverse();
        m_BottomTweenPosition.enabled = true;
        m_BottomTweenPosition.duration = dTime;
        m_BottomTweenPosition.PlayReverse();
        m_BottomLeftTweenPosition.enabled = true;
        m_BottomLeftTweenPosition.duration = dTime;
        m_BottomLeftTweenPosition.PlayReverse();
        m_BottomRightTweenPosition.onFinished.Clear();
        // The old callbacks are cleared before ShowAutoEquip is added, so exactly this callback
        // runs when the bottom-right slide finishes. At that point, IsMainUIShowing decides
        // whether the button appears.
        m_BottomRightTweenPosition.SetOnFinished(ShowAutoEquip);
        m_BottomRightTweenPosition.enabled = true;
        m_BottomRightTweenPosition.duration = dTime;
        m_BottomRightTweenPosition.PlayReverse();
        m_LeftTweenPostion.enabled = true;
        m_LeftTweenPostion.duration = dTime;
        m_LeftTweenPostion.PlayReverse();

        // The center widgets and boss attention are restored only when the cross-server activity
        // UI is not being shown.
        if (!m_IsShowKuaFuUI)
        {
            ShowBossAttention();
            ShowEventQueue();
            ShowBottomMission();
            ShowPassiveSkillPanel();
            ShowNpcPaoPao();
        }

        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ControlMenuEffect, true);
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ChatWindowControl, true);
        if (UIManager.GetUIByUIInfo(EUIID.MainUI_TopCenter) != null)
        {
            UIManager.GetUIByUIInfo(EUIID.MainUI_TopCenter).transform.localPosition = Vector3.zero;
        }

        // Reverses the activity panel tweens played by the camera-move closes, again only while
        // that panel is active.
        GameObject activityUITemp = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Center, (int)EUIID.CenterKuaFuActivity);
        if (activityUITemp != null && activityUITemp.activeSelf)
        {
            m_KuaFuActivityLeftTween.PlayReverse();
            m_KuaFuActivityTopRightTween.PlayReverse();
            m_KuaFuActivityBottomTween.PlayReverse();
            m_KuaFuActivityBottomRightTween.PlayReverse();
        }
    }

    bool IsMainUIShowing()
    {
        GameObject goTopLeft = GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_TopLeft, (int)EUIID.MainUI_BattleMircoMapUI);
        // The top-left mini-map widget's local position stands in for the whole HUD state. Unity's
        // Vector3 == compares approximately, and a null lookup here throws.
        if (goTopLeft.transform.localPosition == Vector3.zero)//检查是否是主界面显示的情况
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 初始化新手界面的UI显示
    /// </summary>
    void InitGreenHandUI()
    {
        // When the login-guide bit is clear in FunctionOpen, the function buttons, cut-scene
        // button, top-right, body and character widgets and the center root are parked at
        // m_ClosePos, and chat is closed. Each lookup must succeed or the call throws.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (byte)ActiveButtonGroup.ViceMainUI.LoginGuideUI))
        {

            GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Left, (int)EUIID.MainUI_FunctionButtonUI).transform.localPosition = m_ClosePos;
            CEventManager.Instance.FireEvent(EEventType.Event_OnMainChatClose);
            GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_BottomLeft, (int)EUIID.MainUI_CutSceneButton).transform.localPosition = m_ClosePos;
            GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_TopRight, (int)EUIID.MainUI_TopRightUI).transform.localPosition = m_ClosePos;
            GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Top, (int)EUIID.MainUI_BodyUI).transform.localPosition = m_ClosePos;
            GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Top, (int)EUIID.MainUI_CharacterPanel).transform.localPosition = m_ClosePos;
            m_CenterRoot.transform.localPosition = m_ClosePos;
        }
    }

    void ShowCommonUI()
    {
        // Moves the same widgets as InitGreenHandUI back to Vector3.zero, without checking any
        // flag. It does not reopen the chat that InitGreenHandUI closed.
        GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Left, (int)EUIID.MainUI_FunctionButtonUI).transform.localPosition = Vector3.zero;
        GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_BottomLeft, (int)EUIID.MainUI_CutSceneButton).transform.localPosition = Vector3.zero;
        GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_TopRight, (int)EUIID.MainUI_TopRightUI).transform.localPosition = Vector3.zero;
        GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Top, (int)EUIID.MainUI_BodyUI).transform.localPosition = Vector3.zero;
        GetObjByAnchor(Games.GlobeDefine.EMainUIAchorType.Type_Top, (int)EUIID.MainUI_CharacterPanel).transform.localPosition = Vector3.zero;
        m_CenterRoot.transform.localPosition = Vector3.zero;
    }

}
