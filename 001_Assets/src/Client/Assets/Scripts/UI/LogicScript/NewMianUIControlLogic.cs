/*
 * Builds and drives the main in-game HUD and shows the results of phone-verification and
 * phone-binding replies. InitMainUI instantiates each panel prefab under one of several anchor
 * roots and records it in a per-anchor dictionary keyed by a UI id. The Show/Close handlers look
 * panels up through GetObjByAnchor: showing moves a panel's first child to the origin and
 * activates it, and closing parks that child at m_ClosePos and deactivates it. InitAnchor enables
 * the root anchors and starts the InitTween coroutine, which records the roots' settled positions
 * as the start points of their slide-out tweens. OnDisable unregisters every event handler, and
 * OnDestroy also drops the cached references.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.Linq;
using Games.GlobeDefine;
using static GfxLogicBrige;
using UnityEngine;
using activity2;
using Shark;

public partial class NewMianUIControlLogic : ComponentBase
{
    /// <summary>
    /// Parses the JSON reply to a verification-code check and shows one OK message box. A missing
    /// "code" leaves nType at 0, which falls to the last branch. When "code" is present it must be
    /// a JSON string holding an integer: the string cast and int.Parse throw on anything else.
    /// </summary>
    private void OnVerifyCodeCheck(string json)
    {
        if (EnvUtils.IsDEVELOPMENT_BUILD())
        {
            LogModule.DebugLog("###OnVerifyCodeCheck " + json);
        }

        // Both fields are optional, so the defaults below (0 and an empty message) apply when a
        // key is absent.
        JsonData jsonData = JsonMapper.ToObject(json);

        int nType = 0;
        string strMsg = string.Empty;
        if (((IDictionary)jsonData).Contains("code"))
        {
            nType = int.Parse((string)jsonData["code"]);
        }

        if (((IDictionary)jsonData).Contains("msg"))
        {
            strMsg = (string)jsonData["msg"];
        }

        //验证验证码 结果
        string strShow = string.Empty;
        // Code 1 and code -2 show fixed client dictionary strings. Code -3 and every other value
        // show the server's msg, which is empty if the reply had none.
        if (nType == 1) //成功
        {
            strShow = StrDictionary.GetClientDictionaryString(60000030);
        }
        else if (nType == -2)//失效
        {
            strShow = StrDictionary.GetClientDictionaryString(60000031);
        }
        else if (nType == -3)//验证超过次数,新需求拿服务器的msg
        {
            strShow = strMsg;
        }
        else
        {
            strShow = strMsg;
        }
        
        // The button caption also comes from the client dictionary. CloseBox is passed as the OK
        // callback, so pressing the button only closes the box.
        string strButtonName = StrDictionary.GetClientDictionaryString(1667012);
        MessageBoxLogic.OpenOKBox(strShow, null, MessageBoxLogic.CloseBox, NGUIText.Alignment.Center, strButtonName);
    }

    /// <summary>
    /// Same parsing as OnVerifyCodeCheck, applied to the phone-binding reply. Only code 1 uses a
    /// different dictionary string; code -2 reuses the same "expired" entry, and all other codes
    /// show the server msg.
    /// </summary>
    private void OnBindPhoneAccount(string json)
    {
        if (EnvUtils.IsDEVELOPMENT_BUILD())
        {
            LogModule.DebugLog("###OnBindPhoneAccount " + json);
        }

        JsonData jsonData = JsonMapper.ToObject(json);

        int nType = 0;
        string strMsg = string.Empty;
        if (((IDictionary)jsonData).Contains("code"))
        {
            nType = int.Parse((string)jsonData["code"]);
        }

        if (((IDictionary)jsonData).Contains("msg"))
        {
            strMsg = (string)jsonData["msg"];
        }

        //绑定账号 结果
        string strShow = string.Empty;
        // Example: {"code":"-3","msg":"m"} gives nType -3, so the box shows "m". {"code":"5"} has
        // no msg, so it shows an empty string.
        if (nType == 1) //成功
        {
            strShow = StrDictionary.GetClientDictionaryString(60000032);
        }
        else if (nType == -2)//失效
        {
            strShow = StrDictionary.GetClientDictionaryString(60000031);
        }
        else if (nType == -3)//服务器返回失败信息，打印msg
        {
            strShow = strMsg;
        }
        else
        {
            strShow = strMsg;
        }
        string strButtonName = StrDictionary.GetClientDictionaryString(1667012);
        MessageBoxLogic.OpenOKBox(strShow, null, MessageBoxLogic.CloseBox, NGUIText.Alignment.Center, strButtonName);
    }

    private void ShowVipExpires()
    {
        GameManager.gameManager.FuncEventManager.CheckVIPExpires(true);
    }

    /// <summary>
    /// Unregisters every CEventManager and GfxEventManager handler by the same event type and
    /// delegate used to register it. The generic overloads (&lt;Action&gt;, &lt;int&gt;,
    /// &lt;bool&gt;, &lt;String&gt;) must match the registration signatures, or the handler stays
    /// subscribed after the HUD is gone.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainUIRideBtnState, UpdateMainUIRideBtnState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainUIFlyBtnState, UpdateMainUIFlyBtnState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShouHuInfo, RefreshShouHu);
        CEventManager.Instance.UnRegisterEvent<Action>(EEventType.Event_MainUIMaskFaceOut, MainUIMaskFaceOut);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MainUIMaskFaceIn, MainUIMaskFaceIn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowSkillRoot, ShowSkillRoot);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseSkillRoot, CloseSkillRoot);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowFlyRoot, ShowFlyRoot);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseFlyRoot, CloseFlyRoot);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowFlyTakeOff, ShowFlyTakeOff);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseFlyTakeOff, CloseFlyTakeOff);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowAutoFindWay, ShowAutoFindWay);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseAutoFindWay, CloseAutoFindWay);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowTargetInfoBoard_Player, ShowTargetInfoBoard_Player);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseTargetInfoBoard_Player, CloseTargetInfoBoard_Player);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowTargetBossBoard, ShowTargetBossBoard);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseTargetBossBoard, CloseTargetBossBoard);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowAutoEquipUI, ShowAutoEquip);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseAutoEquipUI, CloseAutoEquip);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowBossAttentionUI, ShowBossAttention);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseBossAttentionUI, CloseBossAttention);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MoveSpecialForMainUI, MoveSpecialForMainUI);
        // MoveSpecialForMainUI and ResetSpecialForMainUI each appear twice, once without a
        // parameter and once as the int overload. Both subscriptions have to be removed
        // separately.
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_MoveSpecialForMainUICanSetTime, MoveSpecialForMainUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ResetSpecialForMainUI, ResetSpecialForMainUI);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ResetSpecialForMainUICanSetTime, ResetSpecialForMainUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowLadderMainUI, ShowLadderMainUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseLadderMainUI, CloseLadderMainUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenMarrySceneUI, UpdateMarryUI);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetProgressBarShowByDestinyCopyScene, DisposeProgressBarIsShow);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_MoveSpecialForMainUICanSetTime_DestinyCopyScene, MoveSpecialForMainUI_CopyScene);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MoveSpecialForMainUIEnd_DestinyCopyScene, OnDestinyCopySceneCollectEnd);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowKuaFuActivityMainUI, ShowKuaFuActivityMainUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseKuaFuActivityMainUI, CloseKuaFuActivityMainUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseNpcPaoPaoUi, CloseNpcPaoPao);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowOfflineCompetitionMainUI, ShowOfflineCompetionMainUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseOfflineCompetitionMainUI, CloseOfflineCompetionMainUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowChiJiMainUI, ShowChiJiMainUI);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseChiJiMainUI, CloseChiJiMainUI);
        // These handlers are fed by the platform bridge with raw JSON strings, including the two
        // reply parsers above.
        GfxEventManager.UnRegisterEvent<String>(GfxEventType.Gfx_OnVerifyCodeCheck, OnVerifyCodeCheck);
        GfxEventManager.UnRegisterEvent<String>(GfxEventType.Gfx_OnBindPhoneAccount, OnBindPhoneAccount);
        GfxEventManager.UnRegisterEvent<String>(GfxEventType.Gfx_OnPhoneBindCheck, OnPhoneBindCheck);
        GfxEventManager.UnRegisterEvent<String>(GfxEventType.Gfx_OnGetPhoneAreaCode, OnGetPhoneAreaCode);
        GfxEventManager.UnRegisterEvent(GfxEventType.Gfx_BackToLoginUI,OnBackLoginUI);
    }

    /// <summary>
    /// Calls OnDisable first so that no event can reach this object after the fields below are
    /// nulled. The top tween's onFinished list is cleared before the tween reference is dropped.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        m_TopTweenPosition.onFinished.Clear();
        m_TopRoot = null;
        m_TopRightRoot = null;
        m_TopLeftRoot = null;
        m_BottomRoot = null;
        m_BottomLeftRoot = null;
        m_BottomRightRoot = null;
        m_CenterRoot = null;
        m_LeftRoot = null;

        m_TopLeft_PlayerInfoUI = null;
        m_Top_TargetPlayerUI = null;
        m_Top_ShoutMessageUI = null;
        m_Top_SystemShoutMessageUI = null;
        m_Top_TargetBossUI = null;
        m_Top_Target_Ladder = null;
        m_Top_Target_OfflineCompetion = null;
        m_Top_Target_ChiJi = null;
        m_TopRight_MinMapUI = null;
        m_Left_ChatRoomUI = null;
        m_Left_MissionShortUI = null;

        m_Center_CollectItemUI = null;
        m_Center_CombatPowerUI = null;
        m_Center_EventQueueUI = null;
        m_Center_MessageTipUI = null;
        m_Center_PoseUI = null;
        m_Center_ProgressBarUI = null;
        m_Center_JuHuaZhuanZhuanZhuan = null;
        m_Center_NpcPaoPao = null;
        m_Center_MarryUI = null;
        m_Center_KuaFuActivity = null;

        m_BottomLeft_JoyStickUI = null;
        m_Bottom_PropertyChangeUI = null;
        m_Bottom_ChatUI = null;
        m_Bottom_PlayerExpUI = null;
        m_Bottom_SystemNoticeUI = null;
        m_Bottom_ItemFlyUI = null;
        m_Bottom_AutoFindWayUI = null;
        m_Bottom_MissionDesc = null;
        m_bottom_AutoCombat = null;
        m_Bottom_PreActivityUI = null;

        m_BottomRight_FlyUI = null;
        m_BottomRight_SkillUI = null;
        m_BottomRight_Notice = null;

        m_TopTweenPosition = null;
        m_TopRightTweenPosition = null;
        m_TopLeftTweenPosition = null;
        m_BottomTweenPosition = null;
        m_BottomLeftTweenPosition = null;
        m_BottomRightTweenPosition = null;
        m_LeftTweenPostion = null;
    }

    /// <summary>
    /// Runs as a coroutine started by InitAnchor. It waits one frame so the anchors enabled just
    /// before have positioned the roots. It then reads those positions in SetAnchorPosition.
    /// </summary>
    IEnumerator InitTween()
    {
        yield return null;
        // If the main player is already dead, MoveUIByDead runs first. The anchors are then
        // re-enabled and the coroutine waits 0.2 s before positions are sampled, so the captured
        // "from" points are the anchored layout.
        if (Singleton<ObjManager>.Instance.MainPlayer.IsDie())
        {
            MoveUIByDead();
            m_TopRootAnchor.enabled =
                m_TopRightRootAnchor.enabled =
                    m_TopLeftRootAnchor.enabled =
                        m_BottomRootAnchor.enabled =
                            m_BottomLeftRootAnchor.enabled =
                                m_BottomRightRootAnchor.enabled =
                                    m_LeftRootAnchor.enabled = true;
            yield return new WaitForSeconds(0.2f);
        }
        // Must run after the waits above, because every tween start point is copied from the
        // roots' current localPosition.
        SetAnchorPosition();
    }

    /// <summary>
    /// Uses each root's current local position as its tween start and pushes the root outward along
    /// one axis by a scale factor. Top and Bottom double y; TopRight multiplies x by 2.5; TopLeft
    /// and Left multiply x by 2.1; BottomLeft and BottomRight double x.
    /// </summary>
    void SetAnchorPosition()
    {
        Vector3 topRootPositionV3 = m_TopRoot.transform.localPosition;
        m_TopTweenPosition.from = topRootPositionV3;
        // Example: a top root at (0, 300, 0) tweens to (0, 600, 0). A root at y = 0 would not
        // move, because the target is a multiple of the start.
        m_TopTweenPosition.to = new Vector3(topRootPositionV3.x, topRootPositionV3.y*2, topRootPositionV3.z);

        Vector3 topRightRootPositionV3 = m_TopRightRoot.transform.localPosition;
        m_TopRightTweenPosition.from = topRightRootPositionV3;
        // Example: a top-right root at x = 500 goes to x = 1250. Since the factor multiplies the
        // sign as well, a negative x moves further left.
        m_TopRightTweenPosition.to = new Vector3(topRightRootPositionV3.x*2.5f, topRightRootPositionV3.y, topRightRootPositionV3.z);

        Vector3 topLeftRootPositionV3 = m_TopLeftRoot.transform.localPosition;
        m_TopLeftTweenPosition.from = topLeftRootPositionV3;
        m_TopLeftTweenPosition.to = new Vector3(topLeftRootPositionV3.x* 2.1f, topLeftRootPositionV3.y, topLeftRootPositionV3.z);

        Vector3 bottomRootPositionV3 = m_BottomRoot.transform.localPosition;
        m_BottomTweenPosition.from = bottomRootPositionV3;
        m_BottomTweenPosition.to = new Vector3(bottomRootPositionV3.x, bottomRootPositionV3.y*2, bottomRootPositionV3.z);

        Vector3 bottomLeftRootPositionV3 = m_BottomLeftRoot.transform.localPosition;
        m_BottomLeftTweenPosition.from = bottomLeftRootPositionV3;
        m_BottomLeftTweenPosition.to = new Vector3(bottomLeftRootPositionV3.x*2, bottomLeftRootPositionV3.y, bottomLeftRootPositionV3.z);

        Vector3 botRightRootPositionV3 = m_BottomRightRoot.transform.localPosition;
        m_BottomRightTweenPosition.from = botRightRootPositionV3;
        m_BottomRightTweenPosition.to = new Vector3(botRightRootPositionV3.x*2, botRightRootPositionV3.y, botRightRootPositionV3.z);

        Vector3 leftRootPositionV3 = m_LeftRoot.transform.localPosition;
        m_LeftTweenPostion.from = leftRootPositionV3;
        m_LeftTweenPostion.to = new Vector3(leftRootPositionV3.x* 2.1f, leftRootPositionV3.y, leftRootPositionV3.z);

        // The cross-server activity tweens are optional and use fixed offsets from the origin
        // rather than scaled positions: 640 horizontally or 360 vertically, in the direction of
        // their corner.
        if (null != m_KuaFuActivityLeftTween)
        {
            m_KuaFuActivityLeftTween.from = Vector3.zero;
            m_KuaFuActivityLeftTween.to = new Vector3(-640f, 0, 0);
        }
        if (null != m_KuaFuActivityTopRightTween)
        {
            m_KuaFuActivityTopRightTween.from = Vector3.zero;
            m_KuaFuActivityTopRightTween.to = new Vector3(0, 360f, 0);
        }
        if (null != m_KuaFuActivityBottomTween)
        {
            m_KuaFuActivityBottomTween.from = Vector3.zero;
            m_KuaFuActivityBottomTween.to = new Vector3(0, -360f, 0);
        }
        if (null != m_KuaFuActivityBottomRightTween)
        {
            m_KuaFuActivityBottomRightTween.from = Vector3.zero;
            m_KuaFuActivityBottomRightTween.to = new Vector3(640f, 0, 0);
        }
    }

    //动画结束
    public void OnTweenEnd()
    {
        // Restores full panel opacity and sets m_bIsTweenEnd. It then fires the event with true so
        // listeners can reopen the skill effect root once the slide finishes.
        m_Panel.alpha = 1;

        m_bIsTweenEnd = true;
        CEventManager.Instance.FireEvent(EEventType.Event_OpenSkillEffectRoot, true);
    }

    /// <summary>
    /// Enables all seven root anchors together. Enabling them is what lets InitTween sample settled
    /// positions a frame later.
    /// </summary>
    void InitAnchor()
    {
        m_TopRootAnchor.enabled =
            m_TopRightRootAnchor.enabled =
                m_TopLeftRootAnchor.enabled =
                    m_BottomRootAnchor.enabled =
                        m_BottomLeftRootAnchor.enabled =
                            m_BottomRightRootAnchor.enabled =
                                m_LeftRootAnchor.enabled = true;
        AddAndProcessCoroutine(InitTween());
    }

    /// <summary>
    /// Creates every anchor group's panels. The dictionaries use Add, so calling this a second time
    /// on the same object throws on the first duplicate id.
    /// </summary>
    void InitMainUI()
    {
        InitLeft();
        InitBottom();
        InitBottomLeft();
        InitBottomRight();
        InitTop();
        InitTopLeft();
        InitTopRight();
        InitCenter();
        // Picks the initial bar from the player's flying state: the fly root replaces the skill
        // root, and the bottom-right menu is told to switch to its flying layout. Otherwise the
        // skill root and the fly take-off button are shown.
        if (Singleton<ObjManager>.Instance.MainPlayer.IsFlying)
        {
            ShowFlyRoot();
            CloseSkillRoot();
            CloseFlyTakeOff();
            CEventManager.Instance.FireEvent(EEventType.Event_ChangeBottomRightMenuByFly, true);
        }
        else
        {
            CloseFlyRoot();
            ShowSkillRoot();
            ShowFlyTakeOff();
        }
    }

    /// <summary>
    /// Removes every "(Clone)" suffix from the instance's name, e.g. "MiniMap(Clone)" becomes
    /// "MiniMap". Child lookups by name can then match the prefab's name.
    /// </summary>
    void ResetObjName(GameObject vObj)
    {
        string objName = vObj.name;
        vObj.name = objName.Replace("(Clone)", "");
    }

    /// <summary>
    /// Maps the anchor type to its dictionary and returns the registered object. It returns null
    /// when the id was never added or the anchor type has no case here. Callers in this class check
    /// for null before using the result.
    /// </summary>
    public GameObject GetObjByAnchor(EMainUIAchorType eType, int nId)
    {
        GameObject vGo;
        switch (eType)
        {
            case EMainUIAchorType.Type_Top:
                if (m_TopDict.TryGetValue(nId, out vGo))
                {
                    return vGo;
                }
                break;
            case EMainUIAchorType.Type_TopRight:
                if (m_TopRightDict.TryGetValue(nId, out vGo))
                {
                    return vGo;
                }
                break;
            case EMainUIAchorType.Type_TopLeft:
                if (m_TopLeftDict.TryGetValue(nId, out vGo))
                {
                    return vGo;
                }
                break;
            case EMainUIAchorType.Type_Bottom:
                if (m_BottomDict.TryGetValue(nId, out vGo))
                {
                    return vGo;
                }
                break;
            case EMainUIAchorType.TYpe_BottomRight:
                if (m_BottomRightDict.TryGetValue(nId, out vGo))
                {
                    return vGo;
                }
                break;
            case EMainUIAchorType.Type_BottomLeft:
                if (m_BottomLeftDict.TryGetValue(nId, out vGo))
                {
                    return vGo;
                }
                break;
            case EMainUIAchorType.Type_Center:
                if (m_CenterDict.TryGetValue(nId, out vGo))
                {
                    return vGo;
                }
                break;
            case EMainUIAchorType.Type_Left:
                if (m_LeftDict.TryGetValue(nId, out vGo))
                {
                    return vGo;
                }
                break;
        }
        return null;
    }

    /// <summary>
    /// Always fires with true; nothing here decides whether the button should be hidden.
    /// </summary>
    public void UpdateMainUIRideBtnState()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenRideOffBtn, true);
    }

    public void UpdateMainUIFlyBtnState()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenFlyOffBtn, true);
    }

    /// <summary>
    /// Instantiates the target panels under the top root. Each one is keyed in m_TopDict and starts
    /// inactive, so the Show/Close handlers control visibility from the start.
    /// </summary>
    private void InitTop()
    {
        //目标玩家
        GameObject vGo = NGUITools.AddChild(m_TopRoot, m_Top_TargetPlayerUI);
        ResetObjName(vGo);
        CheckAndAddComp<TargetInfoBoardLogic_Other>(vGo, true, null);
        // Dictionary.Add throws if the id is already present, so each id can be registered only
        // once per dictionary.
        m_TopDict.Add((int)EUIId.TargetInfoBoard_Player, vGo);
        vGo.SetActive(false);

        //目标BOSS
        vGo = NGUITools.AddChild(m_TopRoot, m_Top_TargetBossUI);
        CheckAndAddComp<TargerInfoBossLogic>(vGo, true, null);
        ResetObjName(vGo);
        m_TopDict.Add((int)EUIId.TargerInfoBoss, vGo);
        vGo.SetActive(false);

		vGo = NGUITools.AddChild(m_TopRoot, m_Top_Target_Ladder);
        ResetObjName(vGo);
        CheckAndAddComp<LadderTargetUILogic>(vGo, true, null);
        m_TopDict.Add((int)EUIId.Ladder_Target_UI, vGo);
		vGo.SetActive(false);
		// The ladder, offline-competition and ChiJi panels are also moved to m_TopOut after
		// deactivation. Their own logic decides when they come back on screen.
		vGo.transform.localPosition = m_TopOut;

		vGo = NGUITools.AddChild(m_TopRoot, m_Top_Target_OfflineCompetion);
		ResetObjName(vGo);
		CheckAndAddComp<OfflineCompetitionTargetUILogic>(vGo, true, null);
		m_TopDict.Add((int)EUIId.OfflineCompetionTargetUI, vGo);
		vGo.SetActive(false);
		vGo.transform.localPosition = m_TopOut;

		vGo = NGUITools.AddChild(m_TopRoot, m_Top_Target_ChiJi);
		ResetObjName(vGo);
		CheckAndAddComp<KuaFuChiJiMainUI>(vGo, true, null);
		// This entry uses a literal key instead of an EUIId cast. Any lookup for this panel
		// through GetObjByAnchor has to pass the same number.
		m_TopDict.Add(446, vGo);
		vGo.SetActive(false);
		vGo.transform.localPosition = m_TopOut;

    }

    /// <summary>
    /// Resets the boss board's first child to the origin and activates it. The mini-map panel event
    /// is fired with false even when the board was not found.
    /// </summary>
    private void ShowTargetBossBoard()
    {
        GameObject vGo = GetObjByAnchor(EMainUIAchorType.Type_Top, (int)EUIId.TargerInfoBoss);
        if (vGo != null)
        {
            vGo.transform.GetChild(0).localPosition = Vector3.zero;
            vGo.SetActive(true);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_ChangeMinMapPanel, false);
    }

    private void CloseTargetBossBoard()
    {
        GameObject vGo = GetObjByAnchor(EMainUIAchorType.Type_Top, (int)EUIId.TargerInfoBoss);
        // Acts only if the board's child is not already at m_ClosePos. Repeated close events
        // therefore do not clear the boss info again or re-fire the mini-map event.
        if (vGo != null && vGo.transform.GetChild(0).localPosition != m_ClosePos)
        {
            vGo.transform.GetChild(0).localPosition = m_ClosePos;
            // CheckAndAddComp returns the existing TargerInfoBossLogic, added during InitTop, so
            // ClearInfo runs on the live component.
            TargerInfoBossLogic logic = CheckAndAddComp<TargerInfoBossLogic>(vGo, true, null);
            logic.ClearInfo();
            vGo.SetActive(false);
            CEventManager.Instance.FireEvent(EEventType.Event_ChangeMinMapPanel, true);
        }
    }

    /// <summary>
    /// Same show/close pattern as the boss board, without the mini-map event. The closing position
    /// is also written without the already-closed check.
    /// </summary>
    private void ShowTargetInfoBoard_Player()
    {
        GameObject vGo = GetObjByAnchor(EMainUIAchorType.Type_Top, (int)EUIId.TargetInfoBoard_Player);
        if (vGo != null)
        {
            vGo.transform.GetChild(0).localPosition = Vector3.zero;
            vGo.SetActive(true);
        }
    }

    private void CloseTargetInfoBoard_Player()
    {
        GameObject vGo = GetObjByAnchor(EMainUIAchorType.Type_Top, (int)EUIId.TargetInfoBoard_Player);
        if (vGo != null)
        {
            vGo.transform.GetChild(0).localPosition = m_ClosePos;
            vGo.SetActive(false);
        }
    }

    //TopRight...
    void InitTopRight()
    {
        // The mini-map is the only top-right panel, and it stays active after creation.
        GameObject vGo = NGUITools.AddChild(m_TopRightRoot, m_TopRight_MinMapUI);
        ResetObjName(vGo);
        CheckAndAddComp<MiniMapControlLogic>(vGo, true, null);
        m_TopRightDict.Add((int)EUIId.MiniMap, vGo);
    }

    //TopLeft...
    void InitTopLeft()
    {
        GameObject vGo = NGUITools.AddChild(m_TopLeftRoot, m_TopLeft_PlayerInfoUI);
        ResetObjName(vGo);
        CheckAndAddComp<PlayerInfoBoardLogic>(vGo, true, null);
        m_TopLeftDict.Add((int)EUIId.PlayerInfPanel, vGo);
    }


    //Left...
    private void InitLeft()
    {
        // The ChatWindow component goes on the child named "ChatRoom", not on the instantiated
        // root. The prefab must contain that child, or Find returns null and the next line fails.
        GameObject vGo = NGUITools.AddChild(m_LeftRoot, m_Left_ChatRoomUI);
        ResetObjName(vGo);
        Transform chatRoom = vGo.transform.Find("ChatRoom");
        CheckAndAddComp<ChatWindow>(chatRoom.gameObject, true, null);
        m_LeftDict.Add((int)EUIId.ChatRoom, vGo);

        // The remaining left panels get their logic component on the root and keep the default
        // active state of their prefabs.
        vGo = NGUITools.AddChild(m_LeftRoot, m_Left_MissionShortUI);
        CheckAndAddComp<MissionCSStage>(vGo, true, null);
        ResetObjName(vGo);
        m_LeftDict.Add((int)EUIId.MissionShort, vGo);

        vGo = NGUITools.AddChild(m_LeftRoot, m_Left_FreeVipTipUI);
        CheckAndAddComp<FreeVipTipUI>(vGo, true, null);
        ResetObjName(vGo);
        m_LeftDict.Add((int)EUIId.FreeVipTip, vGo);
        
        //花果山寻宝
        vGo = NGUITools.AddChild(m_LeftRoot, m_Left_FindExpBall);
        CheckAndAddComp<FindExpBallBtn>(vGo, true, null);
        ResetObjName(vGo);
        m_LeftDict.Add((int)EUIId.FindExpBallBtn, vGo);

		vGo = NGUITools.AddChild(m_LeftRoot, m_Left_XianShiMiaoSha2UI);
		CheckAndAddComp<XianShiMiaoSha2Enter>(vGo, true, null);
		ResetObjName(vGo);
		m_LeftDict.Add((int)EUIId.XianShiMiaoSha2UI, vGo);
    }

    /// <summary>
    /// Bottom panels include the marry UI and the skill bar even though their fields are named
    /// Center and BottomRight. All of them are looked up with Type_Bottom.
    /// </summary>
    private void InitBottom()
    {
        GameObject vGo = NGUITools.AddChild(m_BottomRoot, m_Bottom_PlayerExpUI);
        ResetObjName(vGo);
        CheckAndAddComp<PlayerExpLogic>(vGo, true, null);
        m_BottomDict.Add((int)EUIId.PlayerExp, vGo);
        
        vGo = NGUITools.AddChild(m_BottomRoot, m_Bottom_SystemNoticeUI);
        CheckAndAddComp<SystemNoticeLogic>(vGo, true, null);
        ResetObjName(vGo);
        m_BottomDict.Add((int)EUIId.SystemNotice, vGo);

        vGo = NGUITools.AddChild(m_BottomRoot, m_Bottom_AutoFindWayUI);
        ResetObjName(vGo);
        CheckAndAddComp<AutoFindWayLogic>(vGo, true, null);
        // Only the auto-find-way panel is deactivated here, and it is shown later by
        // ShowAutoFindWay.
        vGo.SetActive(false);
        m_BottomDict.Add((int)EUIId.AutoFindWay, vGo);

        vGo = NGUITools.AddChild(m_BottomRoot, m_bottom_AutoCombat);
        ResetObjName(vGo);
		CheckAndAddComp<ShowExpLogic>(vGo, true, null);
		m_BottomDict.Add((int)EUIId.ShowExp, vGo);

        // One prefab carries three independent logic components, all registered under a single
        // ActivityUI id.
        vGo = NGUITools.AddChild(m_BottomRoot, m_Bottom_PreActivityUI);
        CheckAndAddComp<GuildZhaoJiLogic>(vGo, true, null);
        CheckAndAddComp<LimitActivityLogic>(vGo, true, null);
        CheckAndAddComp<BossFirstKillLike>(vGo, true, null);
        ResetObjName(vGo);
        m_BottomDict.Add((int)EUIId.ActivityUI, vGo);

        //结婚场景
        vGo = NGUITools.AddChild(m_BottomRoot, m_Center_MarryUI);
        CheckAndAddComp<CenterMarryUI>(vGo, true, null);
        ResetObjName(vGo);
        m_BottomDict.Add((int)EUIId.Center_MarryUI, vGo);

        // The skill bar prefab is placed under the bottom root, so it moves with the bottom tween.
        vGo = NGUITools.AddChild(m_BottomRoot, m_BottomRight_SkillUI);
        ResetObjName(vGo);
        CheckAndAddComp<SkillBarLogic>(vGo, true, null);
        m_BottomDict.Add((int)EUIId.SkillBar, vGo);
    }

    /// <summary>
    /// Same pattern as the target boards: the first child returns to the origin and the object is
    /// activated. Closing parks the child at m_ClosePos and deactivates it.
    /// </summary>
    private void ShowAutoFindWay()
    {
        GameObject vGo = GetObjByAnchor(EMainUIAchorType.Type_Bottom, (int)EUIId.AutoFindWay);
        if (vGo != null)
        {
            vGo.transform.GetChild(0).localPosition = Vector3.zero;
            vGo.SetActive(true);
        }
    }

    private void CloseAutoFindWay()
    {
        GameObject vGo = GetObjByAnchor(EMainUIAchorType.Type_Bottom, (int)EUIId.AutoFindWay);
        if (vGo != null)
        {
            vGo.transform.GetChild(0).localPosition = m_ClosePos;
            vGo.SetActive(false);
        }
    }

	/// <summary>
	/// Shows the marry panel only while the running scene is the marry scene, and closes it in
	/// every other scene. The event can therefore be fired on any scene change.
	/// </summary>
	public void UpdateMarryUI()
	{
		GameObject vGo = GetObjByAnchor(EMainUIAchorType.Type_Bottom, (int)EUIId.Center_MarryUI);
		if (vGo != null)
        {
            if (GameManager.gameManager.RunningScene == (int)SceneConfigLine.SCENE_MARRY)
            {
                // The child is activated before the panel is set up, so its contents exist when
                // InItPanel runs.
                vGo.transform.GetChild(0).gameObject.SetActive(true);

                CEventManager.Instance.FireEvent(EEventType.Event_ChangeJingXiXianGouYPos);

                // InItPanel runs before the object is activated, and InitCenterMarryPos runs after
                // it, so the position step sees an active hierarchy.
                CheckAndAddComp<CenterMarryUI>(vGo, true, null).InItPanel();
                vGo.transform.GetChild(0).localPosition = Vector3.zero;
                vGo.SetActive(true);
                CheckAndAddComp<CenterMarryUI>(vGo, true, null).InitCenterMarryPos();
                // In the marry scene the fly take-off button is hidden after the panel opens.
                CloseFlyTakeOff();

            }
            else
            {
                vGo.transform.GetChild(0).localPosition = m_ClosePos;
                vGo.SetActive(false);
            }
            
		}
	}

    //BottomLeft
    void InitBottomLeft()
    {
        // The joystick gets no logic component here; it is only instantiated, renamed and
        // registered.
        GameObject vGo = NGUITools.AddChild(m_BottomLeftRoot, m_BottomLeft_JoyStickUI);
        ResetObjName(vGo);
        m_BottomLeftDict.Add((int)EUIId.Joystick, vGo);

        vGo = NGUITools.AddChild(m_BottomLeftRoot, m_BottomLeft_PhoneInfoUI);
        ResetObjName(vGo);
        CheckAndAddComp<PhoneInfoLogic>(vGo, true, null);
        m_BottomLeftDict.Add((int)EUIId.PhineInfo, vGo);

        //聊天弹窗
        vGo = NGUITools.AddChild(m_BottomLeftRoot, m_Bottom_ChatUI);
        ResetObjName(vGo);
        CheckAndAddComp<MainChatUILogic>(vGo, true, null);
        m_BottomLeftDict.Add((int)EUIId.MainChat, vGo);
    }

    //BottomRight
    void ShowFlyTakeOff()
    {
        // Outside the fly scene, the land UI event and the fly-off button event (true) are fired.
        // In the fly scene the method does nothing.
        if (GameManager.gameManager.RunningScene != (int)SceneConfigLine.SCENE_FLYORROAD) //飞行地图不显示
        {
            CEventManager.Instance.FireEvent(EEventType.Event_FlyShowLandUI);
            CEventManager.Instance.FireEvent(EEventType.Event_IsOpenFlyOffBtn, true);
        }
    }

    /// <summary>
    /// Always hides the fly-off button, with no scene check.
    /// </summary>
    void CloseFlyTakeOff()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_IsOpenFlyOffBtn, false);
    }

    /// <summary>
    /// Besides the fly panel and menu, the notice prefab's optional children "AutoEquipUI" and
    /// "BossAttentionUI" are registered under their own ids, pointing at the child objects rather
    /// than the prefab root.
    /// </summary>
    void InitBottomRight()
    {
        GameObject vGo = NGUITools.AddChild(m_BottomRightRoot, m_BottomRight_FlyUI);
        ResetObjName(vGo);
        CheckAndAddComp<FlyRootLogic>(vGo, true, null);
        m_BottomRightDict.Add((int)EUIId.FlyPanel, vGo);
        
        vGo = NGUITools.AddChild(m_BottomRightRoot, m_BottomRight_Notice);
        ResetObjName(vGo);
        m_BottomRightDict.Add((int)EUIId.BottomRightNotice, vGo);
        
        // If the prefab lacks either child, that id is never registered, and GetObjByAnchor
        // returns null for it.
        Transform tempTrans = vGo.transform.Find("AutoEquipUI");
        if (tempTrans != null)
        {
            CheckAndAddComp<AutoEquipLogic>(tempTrans.gameObject, true, null);
            m_BottomRightDict.Add((int)EUIId.AutoEquipTip, tempTrans.gameObject);
        }
        tempTrans = vGo.transform.Find("BossAttentionUI");
        if (tempTrans != null)
        {
            CheckAndAddComp<WorldBossAttentionUILogic>(tempTrans.gameObject, true, null);
            m_BottomRightDict.Add((int)EUIId.BossAttentionUI, tempTrans.gameObject);
        }
             
        // The menu is created last, so it sits after the notice panel under the bottom-right root.
        vGo = NGUITools.AddChild(m_BottomRightRoot, m_BottomRightMenuPanel);
        ResetObjName(vGo);
        CheckAndAddComp<BottomRightMenuLogic>(vGo, true, null);
        m_BottomRightDict.Add((int)EUIId.BottomRightMenu, vGo);
    }
}
