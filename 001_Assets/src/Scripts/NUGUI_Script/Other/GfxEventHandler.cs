/*
 * Routes events raised by the presentation layer through GfxLogicBrige's GfxEventManager into game
 * logic, so that every call from presentation code into game state passes through the static
 * handlers here. RegistEvent binds each event type to one or more handlers and must run before
 * those events fire. Each handler then reads and changes shared singletons such as GameManager,
 * ObjManager, CameraLogic, StoryManager, BillingManager and NetworkSystem. The handlers cover the
 * chat camera, scene start and teardown, power saving and auto combat, touch and joystick
 * movement, story sequencer callbacks (chat bubbles, main player animations, wing swaps), SDK
 * callbacks for push registration and payment, and the mesh-control and pillar helpers.
 */
using SDK;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using Games;
using Games.GlobeDefine;
using Games.Item;
using Games.LevelList.Objects;
using Games.LogicObj;
using StoryScriptClass;
using ArtPipelineTool.Helper;
using UnityEngine;
using UnityEngine.AI;
using BM;
using GfxFramework;
using WellFired;

/// <summary>
/// 监听表现层的事件，所有对表现层的操作就在这里封闭
/// </summary>
public class GfxEventHandler
{
    /// <summary>
    /// 初始化注册事件监听
    /// </summary>
    public static void RegistEvent()
    {
        // All Gfx_ registrations below go to this one manager; the generic type arguments give the
        // parameter list each handler is bound with.
        GfxEventManager eventMgr = GfxLogicBrige.GfxEventManager;
        eventMgr.RegisterEvent(GfxEventType.Gfx_UpdateCameraOnChat, UpdateCameraOnChat);
        eventMgr.RegisterEvent(GfxEventType.Gfx_OnCareraFinishChat, OnCameraFinishChat);
        eventMgr.RegisterEvent(GfxEventType.Gfx_OnSceneLogicStart, OnSceneLogicStart);
        eventMgr.RegisterEvent(GfxEventType.Gfx_OnSceneLogicDestroy, OnSceneLogicDestroy);
        eventMgr.RegisterEvent<GameObject, string, Camera>(GfxEventType.Gfx_USChatBubbleOnload, USChatBubbleOnload);
        eventMgr.RegisterEvent<GameObject, List<string>, USGameSetMainPlayer>(GfxEventType.Gfx_USSetMainPlayer, USSetMainPlayer);
        eventMgr.RegisterEvent<USGameSetWing>(GfxEventType.Gfx_USSetWing, USSetWing);
        eventMgr.RegisterEvent(GfxEventType.Gfx_USStoryEnd, USStoryEnd);
        eventMgr.RegisterEvent(GfxEventType.Gfx_USStoryPurseControl, USStoryPurseControl);
        eventMgr.RegisterEvent<int>(GfxEventType.Gfx_USTransmit, USTransmit);
        eventMgr.RegisterEvent<int, float, USUIShowDialog>(GfxEventType.Gfx_USShowTxtStory, USShowTxtStroy);
        eventMgr.RegisterEvent(GfxEventType.Gfx_EnterPowerSave, EnterPowerSave);
        eventMgr.RegisterEvent(GfxEventType.Gfx_BeginAutoCombat, BeginAutoCombat);
        eventMgr.RegisterEvent(GfxEventType.Gfx_BeginAutoOnMainMissionPathSearch, BeginAutoOnMainMissionPathSearch);
        eventMgr.RegisterEvent(GfxEventType.Gfx_ExitPowerSave, ExitPowerSave);
        eventMgr.RegisterEvent<int, int>(GfxEventType.Gfx_MobaiItemDestroy, OnMobaiItemDestroy);
        eventMgr.RegisterEvent(GfxEventType.Gfx_SkipStory, OnClickSkipStory);
        eventMgr.RegisterEvent<GameObject, GameObject>(GfxEventType.Gfx_SkipEcho, OnClickSkipEcho);
        eventMgr.RegisterEvent<bool>(GfxEventType.Gfx_ShowTakePhotoUI, ShowTakePhotoUI);
        // Gfx_ShowTips has two handlers registered under it, one taking a string and one taking a
        // table ID.
        eventMgr.RegisterEvent<string>(GfxEventType.Gfx_ShowTips, ShowTipsWithContent);
        eventMgr.RegisterEvent<int>(GfxEventType.Gfx_ShowTips, ShowTipsWithId);
        eventMgr.RegisterEvent<Vector3>(GfxEventType.Gfx_GestureMouseUp, OnGestureMouseUp);
        eventMgr.RegisterEvent(GfxEventType.Gfx_JoyStickMouseUp, OnJoyStickMouseUp);
        eventMgr.RegisterEvent<List<GameObject>>(GfxEventType.Gfx_PillarLogicAwake, OnPillarLogicAwake);
        eventMgr.RegisterEvent(GfxEventType.Gfx_PillarLogicStart, OnPillarLogicStart);
        eventMgr.RegisterEvent(GfxEventType.Gfx_PillarLogicEnable, OnPillarLogicEnable);
        eventMgr.RegisterEvent(GfxEventType.Gfx_PillarLogicDisable, OnPillarLogicDisable);
        eventMgr.RegisterEvent(GfxEventType.Gfx_PillarLogicDestroy, OnPillarLogicDestroy);
        eventMgr.RegisterEvent<string>(GfxEventType.Gfx_OnEndOfSpeech, OnEndOfSpeech);
        eventMgr.RegisterEvent<string>(GfxEventType.Gfx_OnRequestJPushId, OnRequestJPushId);
        eventMgr.RegisterEvent(GfxEventType.Gfx_OnRequestOrderId, OnRequestOrderId);
        eventMgr.RegisterEvent<GameObject, ModifyDataGroup[], GameObject>(GfxEventType.Gfx_OnCreateMeshControlHelper, OnCreateMeshControlHelper);
        eventMgr.RegisterEvent<GameObject>(GfxEventType.Gfx_OnRemoveMeshControlHelper, OnRemoveMeshControlHelper);
        eventMgr.RegisterEvent<string>(GfxEventType.Gfx_UpdateBatteryStateNow, OnBatteryStateChange);
        eventMgr.RegisterEvent<string>(GfxEventType.Gfx_OnPayCallBack, OnPayCallBack);
        eventMgr.RegisterEvent<string>(GfxEventType.Gfx_OnRequestPaymentVerify, OnRequestPaymentVerify);
        eventMgr.RegisterEvent<string>(GfxEventType.Gfx_OnPayCallBack, OnPayCallBack);
        eventMgr.RegisterEvent<string>(GfxEventType.Gfx_AndroidBackToLogin, AndroidBackToLogin);
        eventMgr.RegisterEvent<string>(GfxEventType.Gfx_ShowExitGameMsgBox, ShowExitGameMsgBox);
        eventMgr.RegisterEvent<int>(GfxEventType.Gfx_SetSceneSpecialEffectState, OnSetSceneSpecialEffectState);
        eventMgr.RegisterEvent<int>(GfxEventType.Gfx_SetSceneSpeicalModelAndEffectState, OnSetSceneSpecialModelAndEffectState);

        // The scene-load-end event goes through the separate CEventManager, not the Gfx manager,
        // and is routed straight to GameManager.
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnSceneLoadEnd, GameManager.Instance.OnSceneLoadEnd);
        CEventManager.Instance.AddResidentEventList(EEventType.Event_OnSceneLoadEnd);
    }

    public static void AndroidBackToLogin(string param)
    {
        // While the init UI is still open, the switch request is only recorded in a flag, and the
        // return skips BackToLogin for now.
        if (UIManager.GetUIByUIInfo(UIInfo.InitInfo) != null)
        {
            GameManager.gameManager.IsSDKOnSwitchUserWhileLoading = true;
            return;
        }
        // The user-center flag is set only for the channels ChanConnector matches, and always
        // before BackToLogin runs, so that call can read it.
        if (ChanConnector.IsChuJianAnyChannel())
            GameManager.gameManager.IsSwitchAccountByUserCenter = true;
        GameManager.gameManager.BackToLogin();
    }

    public static void ShowExitGameMsgBox(string param)
    {
        // Null and GameManager.QuitApp are passed as the two button callbacks of the box.
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(47011), null, GameManager.gameManager.QuitApp);
    }

    /// <summary>
    /// 摄像机进入进入对话状态，接收角色信息更新坐标和模型显示
    /// </summary>
    public static void UpdateCameraOnChat()
    {
        // The NPC bubble root is closed before the target checks below, so it stays closed even
        // when the method returns early; OnCameraFinishChat reopens it.
        CEventManager.Instance.FireEvent(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, false);
        GameObject target = CameraLogic.Instance.GetTarget()?.gameObject;
        if (target == null)
        {
            return;
        }
        Transform targetTransform = target.transform;

        Obj_NPC objNpc = ObjFactory.Inst.GetComponent<Obj_NPC>(target, null);
        Obj_MainPlayer mainPlayer = ObjFactory.Inst.GetComponent<Obj_MainPlayer>(target, null);

        Obj_Character objCharacter = null;

        // When the target carries both components, the NPC one is used.
        if (objNpc != null)
        {
            objCharacter = objNpc;
        }
        else if (mainPlayer != null)
        {
            objCharacter = mainPlayer;
        }

        if (objCharacter != null)
        {
            FB_CharModel modelCamParam = FB_CharModelProvider.Instance.GetDataById(objCharacter.ModelID);

            // Without an FB_CharModel row or a child named "Model", no camera chat info is set and
            // the method returns quietly.
            if (modelCamParam == null)
                return;

            Transform model = targetTransform.Find("Model");
            if (model == null)
                return;

            //先设置模型的层
            NGUITools.SetChildLayer(model, 28);

            EffectLogic eLogic = ComponentFactory.Inst.GetComponent<EffectLogic>(targetTransform.gameObject, null);
            if (eLogic != null)
            {
                // Marks the target as chatting; OnCameraFinishChat clears the flag again.
                eLogic.IsChating = true;
            }

            // For the main player the whole target object becomes the camera model, auto combat is
            // turned off and any mount is dropped before the chat animation starts; for an NPC
            // only its "Model" child is used.
            if (objCharacter is Obj_MainPlayer)
            {
                CameraLogic.Instance.SetModelObj(target);
                Obj_MainPlayer chatPlayer = objCharacter as Obj_MainPlayer;
                GameManager.Instance.IsAutoCombat = false;
                if (chatPlayer.IsOnMount())
                {
                    chatPlayer.UnMount();
                }
                chatPlayer.SetAnimState(GameDefine_Globe.OBJ_ANIMSTATE.State_Chat);
            }
            else
            {
                CameraLogic.Instance.SetModelObj(model.gameObject);
            }

            // Camera distance, height and rotation come from the model's table row, and the layer
            // is the target's own layer.
            CameraLogic.Instance.SetChatInfo(modelCamParam.CamZDis, modelCamParam.CamYDis, modelCamParam.CamYRota, target.layer);


        }
    }

    public static void OnCameraFinishChat()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_CloseOrOpenNpcPaoPaoRoot, true);
        // GetTarget() is dereferenced without a null check, so this handler needs a current camera
        // target.
        EffectLogic eLogic = ComponentFactory.Inst.GetComponent<EffectLogic>(CameraLogic.Instance.GetTarget().gameObject, null);
        if (eLogic != null)
        {
            eLogic.IsChating = false;
        }
    }

    // SceneLogic启动的回调
    public static void OnSceneLogicStart()
    {
        // SceneLogic is assigned first, before the object manager and active scene are
        // initialized, since they follow in this order.
        GameManager.gameManager.SceneLogic = GfxLogicBrige.Instance.SceneLogic;

        Singleton<ObjManager>.GetInstance().OnEnterScene();
        var _gameManager = GameManager.gameManager;
        var activeScene = _gameManager.ActiveScene;
        activeScene.Init();
        if (_gameManager.AutoSearch != null)
        {
            _gameManager.AutoSearch.InitMapConnectPath();
        }


        // With delayed processing on, network messages stay blocked here and processing is
        // switched on later elsewhere.
        if (GameManager.IsDelayProcessMsg)
        {
            // 默认不开启网络处理，要等到表现层处理GfxInterface.OnSceneLogicStart之后才开启
            NetworkSystem.Instance.CanProcessMsg = false;
        }
        else
        {
            NetworkSystem.Instance.CanProcessMsg = true;
        }

        int iSceneID = GameManager.gameManager.RunningScene;

        FB_SceneClass FBData = FB_SceneClassProvider.Instance.GetDataById(iSceneID);
        if (FBData != null)
        {
            // Camera recovery runs only when the scene row asks for it and CameraLogic exists.
            if (CameraLogic.Instance != null && FBData.RecoverCamera == true)
            {
                CameraLogic.Instance.FastRecoverCamera(90f);
            }

            GfxLogicBrige.Instance.FirstLightMap = FBData.FirstLightMap;
            GfxLogicBrige.Instance.SecLightMap = FBData.SecondLightMap;


            // Background music plays only for a nonzero scene ID, with the system music preference
            // at 1, BGM enabled and a BGMusic ID of 0 or more.
            if (iSceneID != 0 && (PlayerPreferenceData.SystemMusic == 1))
            {
                if (_gameManager.SoundManager.EnableBGM && FBData.BGMusic >= 0)
                {
                    var dtSoundsData = FB_SoundsProvider.Instance.GetDataById(FBData.BGMusic);
                    // This return leaves the whole method, so when the sound row is missing, layer
                    // culling data and the camera placement below are skipped.
                    if (dtSoundsData == null)
                        return;

                    _gameManager.SoundManager.PlayBGMusic(FBData.BGMusic, dtSoundsData.FadeOutTime, dtSoundsData.FadeInTime);
                }
            }
        }

        _gameManager.GameSettingManager.LoadLayerCullingData();

        if (null != Camera.main)
        {
            Vector3 vPos = GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterScenePos;
            vPos = Utils.GetTerrainPosition(vPos);
            // The camera starts 8 units above the terrain point under the entry position: an entry
            // at (10, 0, 20) over terrain height 3 gives a camera at (10, 11, 20).
            vPos.y += 8f;
            Camera.main.transform.position = vPos;
        }
    }

    // SceneLogic被删除的回调
    public static void OnSceneLogicDestroy()
    {
        // Undoes OnSceneLogicStart: scene data is released and SceneLogic cleared so nothing
        // refers to the destroyed scene logic.
        var _gameManager = GameManager.gameManager;
        if (_gameManager.ActiveScene != null)
        {
            _gameManager.ActiveScene.RelaseActiveSceneData();
        }
        _gameManager.SceneLogic = null;
        _gameManager.AreaItemManager.ClearAreaItem();
    }

    //进入节电模式
    public static void EnterPowerSave()
    {
        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;

        //在试装个性化面板
        if (Singleton<FittingManager>.Instance.IsFitting == false)
        {
            if (mainPlayer != null && mainPlayer.IsFlying)
            {
                GameManager.Instance.PowerSavingModel.SetCameraPowerSaving(true);
            }
            else
            {
                GameManager.Instance.PowerSavingModel.SetCameraPowerSaving(false);
            }
        }

        // The tip needs a main player, so nothing is shown before one exists.
        if (mainPlayer != null)
        {
            MessageTipManager.ShowTips(11155);
        }
    }

    //退出节电模式
    public static void ExitPowerSave()
    {
        // Mirrors EnterPowerSave: the camera is reset only outside fitting, and the tip is shown
        // only with a main player.
        if (Singleton<FittingManager>.Instance.IsFitting == false)
        {
            GameManager.Instance.PowerSavingModel.ResetCamera();
        }

        if (Singleton<ObjManager>.Instance.MainPlayer != null)
        {
            MessageTipManager.ShowTips(11156);
        }
    }

    //开始挂机
    public static void BeginAutoCombat()
    {
        //剧情界面在玩不自动
        if (UIManager.GetUIByUIInfo(UIInfo.StoryTalkAutoBattleInfo) != null)
        {
            return;
        }

        // The main player is assumed to exist here; the bool BeginAutoCombat returns is stored as
        // the power-saving model's IsAnyInput.
        GameManager.Instance.PowerSavingModel.IsAnyInput = Singleton<ObjManager>.Instance.MainPlayer.BeginAutoCombat();
    }

    public static void BeginAutoOnMainMissionPathSearch()
    {
        // The level cap is inclusive: with a cap of 30, a level 30 player starts the main-mission
        // path search, while level 31 only sets the bridge flag.
        if (Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.Level <= PowerSavingModel.MaxLvlForAutoMission)
        {
            GameManager.gameManager.MissionManager.OnMainMissionPathSearch(true);
        }
        else
        {
            GfxLogicBrige.Instance.OutOfAutoOnMainMissionLevel = true;
        }
    }


    //膜拜特效播放完成后删除
    public static void OnMobaiItemDestroy(int nKingObjId, int nType)
    {
        // An unknown object ID does nothing, and so does any nType other than 1 or 2.
        Obj_Character pRealObj = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene(nKingObjId);
        if (pRealObj != null)
        {
            //领袖被膜拜冒字 献花
            if (nType == 1)
            {
                pRealObj.ShowDamageBoard(GameDefine_Globe.DAMAGEBOARD_TYPE.KINGMOBAI_FLOWER, 0, null, 0, -1, -1);

            }
            //领袖被膜拜冒字 放炮
            else if (nType == 2)
            {
                pRealObj.ShowDamageBoard(GameDefine_Globe.DAMAGEBOARD_TYPE.KINGMOBAI_BOMB, 0, null, 0, -1, -1);
            }
        }
    }

    //跳过剧情
    public static void OnClickSkipStory()
    {
        // Skipping uses the skip log ID, while USStoryEnd ends the story with the normal end log
        // ID.
        if (Singleton<StoryManager>.Instance.IsCanSkip() == false)
            return;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        Singleton<StoryManager>.Instance.OnStoryEnd(EPrintBehaviorLogID.PRINT_BEHAVIOR_LOGIC_STORY_SKIP_ID);
    }

    //跳过剧情回音
    public static void OnClickSkipEcho(GameObject vAttachGo, GameObject vLbl)
    {
        if (Singleton<StoryManager>.Instance.IsCanSkip() == false)
            return;
        // Nothing changes unless vLbl exists; vAttachGo is hidden by setting its UISprite alpha to
        // 0 rather than by deactivating it, so it must carry a UISprite.
        if (vLbl)
        {
            vAttachGo.GetComponent<UISprite>().alpha = 0;
            if (!vLbl.activeSelf)
            {
                vLbl.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 左下角显示临时提示
    /// </summary>
    /// <param name="nId">ProtoTable.StrDescDynamicTable 表ID</param>
    public static void ShowTipsWithId(int nId)
    {
        MessageTipManager.ShowTips(nId);
    }

    public static void ShowTipsWithContent(string strTips)
    {
        MessageTipManager.ShowTips(strTips);
    }

    /// <summary>
    /// 显示拍照UI
    /// </summary>
    /// <param name="bShow"></param>
    public static void ShowTakePhotoUI(bool bShow)
    {
        // Both branches forward bShow unchanged as the snapshot-effect flag.
        if (bShow == true)
        {
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_PlaySnapShotEffect, true);
        }
        else
        {
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_PlaySnapShotEffect, false);
        }
    }


    //手指拨动摇杆，移动
    public static void OnJoyStickDragMove(Vector3 tarPos)
    {
        // The main player is assumed to exist; while flying, both movement checks are bypassed and
        // the move request is always sent.
        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
        //飞行
        if (mainPlayer.IsFlying == false)
        {
            if (!mainPlayer.IsCanOperate_MoveOfStopCurrentSkill())
                return;
            if (!mainPlayer.IsCanMoveByJoyStick())
                return;
        }
        mainPlayer.RequestMoveTo(tarPos, 0, true, true);
    }


    /// <summary>
    /// 摇杆停止后不再普通攻击（不打断当前技能）
    /// </summary>
    public static void OnJoyStickDragStopNextSkill()
    {
        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
        // Writes the same -2 NextSkillId that the fly and ground-tap handlers write, clears the
        // current skill with -1 and restarts the temporary manual timer at 0.
        mainPlayer.SkillCore.NextSkillId = -2;
        mainPlayer.CurUseSkillId = -1;
        mainPlayer.EnterTempManualModel();
        mainPlayer.m_fTempManualTime = 0f;
    }

    /// <summary>
    /// 飞地状态
    /// </summary>
    public static void OnJoyStickDragFly(float angle)
    {
        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
        // Temporary manual mode is entered and the queued skill cleared before the forward flight
        // move.
        mainPlayer.EnterTempManualModel();
        mainPlayer.SkillCore.NextSkillId = -2;
        mainPlayer.FlyFowardMove(angle);
    }

    /// <summary>
    /// 手指点击地面，移动
    /// </summary>
    public static void OnGestureMouseUp(Vector3 vPos)
    {
        if (UIManager.IsFilterInput())
            return;

        RaycastHit hitInfo;

        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
        // The queued skill is cleared before the flying check, so a tap while flying still clears
        // it even though it does not move.
        mainPlayer.SkillCore.NextSkillId = -2;
        //飞行
        if (mainPlayer.IsFlying)
            return;

        if (mainPlayer.NavAgent == null || mainPlayer.NavAgent.enabled == false)
            return;

        Ray ray = Camera.main.ScreenPointToRay(vPos);
        // Only hits within 100 units on the masked layers count, and then only colliders on layer
        // 9 go on to movement.
        if (Physics.Raycast(ray, out hitInfo, 100, -2053))
        {
            if (hitInfo.collider.gameObject.layer != 9)
                return;
            GameManager.gameManager.SoundManager.PlaySoundEffect(30006, 1f);
            // The hit point is snapped to a nearby NavMesh position before the path test.
            Vector3 tarPos = GameManager.gameManager.ActiveScene.GetNavSamplePosition(hitInfo.point);

            //验证是否能走到目的地  不在NavMesh上更新点击坐标
            NavMeshAgent navMeshAgent = mainPlayer.NavAgent;
            // CalculatePath needs an enabled agent, so the agent is enabled just for the
            // calculation and then restored to its earlier state.
            NavMeshPath navPath = new NavMeshPath();
            bool bEnabled = navMeshAgent.enabled;
            navMeshAgent.enabled = true;
            navMeshAgent.CalculatePath(tarPos, navPath);
            navMeshAgent.enabled = bEnabled;

            // Partial or invalid paths are ignored, so taps on unreachable ground do nothing
            // beyond the sound.
            if (navPath.status == NavMeshPathStatus.PathComplete)
            {
                if (GameManager.gameManager.AutoSearch.IsAutoSearching
                    || GameManager.gameManager.IsAutoCombat)
                {
                    // During auto search or auto combat, the first tap only shows a tip; the count
                    // is not reset here, so with a count of 0 the first tap makes it 1 and shows
                    // the tip, and the second makes it 2 and enters temporary manual mode.
                    if (!mainPlayer.IsTempManualModel)
                    {
                        mainPlayer.TempManualClickCount++;
                        if (mainPlayer.TempManualClickCount >= 2)
                        {
                            mainPlayer.EnterTempManualModel();
                        }
                        else
                        {
                            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString_WithNameSex(3803));
                            return;
                        }
                    }
                }


                // When the player can move, the move is requested at once; when not, it is stored
                // as NextBehav and NextDest for later.
                if (mainPlayer.IsCanOperate_Move())
                {
                    //解决，点击地面的时候不管原来是否在自动战斗中，现在都是停下来了，不会继续自动战斗。
                    mainPlayer.CurUseSkillId = -1;

                    // A refused move request stops any current movement; an accepted one records
                    // tarPos as VecTargetPos.
                    if (!mainPlayer.RequestMoveTo(tarPos, 0, true))
                    {
                        mainPlayer.RequestStopMove();
                    }
                    else
                    {
                        mainPlayer.VecTargetPos = tarPos;
                    }
                    GuestureHandler.instance.SetEffect(tarPos);
                    mainPlayer.CurUseSkillId = -1;
                    mainPlayer.MoveTarget = null;
                    UIManager.Instance().CloseOrOpenAutoFindWayUI(false);
                }
                else
                {
                    mainPlayer.NextBehav = NextBehavior.MOVE;
                    mainPlayer.NextDest = tarPos;
                }
            }
        }
    }
    /// <summary>
    /// 摇杆停止输入
    /// </summary>
    public static void OnJoyStickMouseUp()
    {
        // On release, a flying player stops forward flight only when flight input is allowed; a
        // player on the ground stops moving.
        if (Singleton<ObjManager>.GetInstance().MainPlayer != null)
        {
            if (Singleton<ObjManager>.GetInstance().MainPlayer.IsFlying)
            {
                if (Singleton<ObjManager>.GetInstance().MainPlayer.IsCanFlyOperate)
                {
                    Singleton<ObjManager>.GetInstance().MainPlayer.StopFlyFoward();
                }
            }
            else
            {
                Singleton<ObjManager>.GetInstance().MainPlayer.RequestStopMove();
            }
        }
    }

    //SDK转文字
    public static void OnEndOfSpeech(string jsonStr)
    {
        // The speech result JSON is passed to the chat manager unchanged.
        GameManager.Instance.ChatManager.OnEndOfSpeech(jsonStr);
    }

    //请求极光推送ID
    public static void OnRequestJPushId(string registrationID)
    {
        // The registration ID is sent to the server, handed to the push connector, and only then
        // are tags set, so SetTags runs after the ID is stored.
        CG_UploadJPushRegistrationID pro = new CG_UploadJPushRegistrationID();
        pro.RegistrationID = registrationID;
        NetworkSystem.Instance.SendMessage(pro);

        PushNotificationConnector.setRegistrationID(registrationID);
        GameManager.Instance.GameSettingManager.SetTags();
    }

    //请求方付宝订单ID
    public static void OnRequestOrderId()
    {
        Singleton<BillingManager>.Instance.RequestOrderId();
    }

    //支付完成
    public static void OnPayCallBack(string strProductId)
    {
        // A null or empty ID returns before the red-point events; a non-numeric ID skips the
        // lookup and tracking but still fires them.
        if (string.IsNullOrEmpty(strProductId))
        {
            return;
        }
        int nProductId;
        if (int.TryParse(strProductId, out nProductId))
        {
            List<FB_RMB> listRMBData = FB_RMBProvider.Instance.ListData;
            FB_RMB RmbData = null;
            // Linear search for the first FB_RMB row whose ID equals the parsed product ID.
            for (int i = 0; i < listRMBData.Count; i++)
            {
                if (listRMBData[i].ID == nProductId)
                {
                    RmbData = listRMBData[i];
                    break;
                }
            }
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateRechargeFirstBuyFlag, nProductId);

            string strItemID = "";
            // The tracked item ID comes from a different row field for each of the three channel
            // IDs; any other channel sends the ItemID left at its initial value.
            if (ChanConnector.GetChannelId() == "7713")
            {
                strItemID = RmbData.AOS9SProductId;
            }
            else if (ChanConnector.GetChannelId() == "7711")
            {
                strItemID = RmbData.AOSProductId;
            }
            else if (ChanConnector.GetChannelId() == "7712")
            {
                strItemID = RmbData.PlatformProductId;
            }

            LitJson.JsonData jsonData = ChanConnector.GetJsonData();
            jsonData["event_type"] = "EventPurchaseOK";
            jsonData["ItemID"] = strItemID;
            SdkEvent.Dot(jsonData);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_ShowRechargeRedPoint);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowTianYuRechargeRedPoint);
    }

    //发送充值验证
    public static void OnRequestPaymentVerify(string payInfoJson)
    {
        if (string.IsNullOrEmpty(payInfoJson))
        {
            return;
        }
        // Input that is not a JSON object fails the IDictionary cast and is dropped.
        var payInfoDataJson = LitJson.JsonMapper.ToObject(payInfoJson);
        var payInfoDataDict = payInfoDataJson as System.Collections.IDictionary;
        if (payInfoDataDict == null)
        {
            return;
        }
        string productId = string.Empty;
        string orderId = string.Empty;
        string receipt = string.Empty;
        int platformId = 0;
        // Each missing key keeps its default; platformId comes in as a JSON string and is
        // converted, so "platformId":"3" gives 3, while a non-numeric string makes Convert.ToInt32
        // throw FormatException.
        if (payInfoDataDict.Contains("productId"))
            productId = (string)payInfoDataJson["productId"];
        if (payInfoDataDict.Contains("orderId"))
            orderId = (string)payInfoDataJson["orderId"];
        if (payInfoDataDict.Contains("receipt"))
            receipt = (string)payInfoDataJson["receipt"];
        if (payInfoDataDict.Contains("platformId"))
            platformId = System.Convert.ToInt32((string)payInfoDataJson["platformId"]);
        Singleton<BillingManager>.Instance.RequestPaymentVerify(productId, orderId, receipt, platformId);
    }

    public static void OnBatteryStateChange(string sState)
    {
        if (string.IsNullOrEmpty(sState))
        {
            return;
        }

        int nProductId;
        // The parsed number is not kept; any numeric state string only raises the
        // update-battery-state flag.
        if (int.TryParse(sState, out nProductId))
        {
            GameManager.gameManager.IsUpdateBatteryStateNow = true;
        }
    }

    /// <summary>
    /// 创建MeshControlHelper
    /// </summary>
    /// <param name="obj">Hair or Body gameobject</param>
    /// <param name="modifyDataGroup">ModifyDataGroup array</param>
    public static void OnCreateMeshControlHelper(GameObject obj, ModifyDataGroup[] modifyDataGroup, GameObject skinMeshTarget)
    {
        if (modifyDataGroup == null || obj == null)
        {
            return;
        }
        // The helper is added to GameManager's m_MeshCtrHelpers so OnRemoveMeshControlHelper can
        // find it later by its GameObject.
        MeshControlHelper meshControlHelper = ComponentFactory.Inst.CheckAndCreateComponent<MeshControlHelper>(obj, false, null);
        GameManager.gameManager.m_MeshCtrHelpers.Add(meshControlHelper);

        // Copies the groups into Gfx_ types field by field; each group's modifys array must be
        // non-null, and the type is converted by its numeric enum value.
        Gfx_ModifyDataGroup[] ModifyDataGroup = new Gfx_ModifyDataGroup[modifyDataGroup.Length];
        for (int i = 0; i < ModifyDataGroup.Length; i++)
        {
            ModifyDataGroup[i] = new Gfx_ModifyDataGroup();
            ModifyDataGroup[i].name = modifyDataGroup[i].name;
            ModifyDataGroup[i].value = modifyDataGroup[i].value;
            ModifyDataGroup[i].modifys = new Gfx_ModifyData[modifyDataGroup[i].modifys.Length];
            for (int j = 0; j < ModifyDataGroup[i].modifys.Length; j++)
            {
                ModifyDataGroup[i].modifys[j] = new Gfx_ModifyData();
                ModifyDataGroup[i].modifys[j].name = modifyDataGroup[i].modifys[j].name;
                ModifyDataGroup[i].modifys[j].type = (Gfx_ModifyType)modifyDataGroup[i].modifys[j].type;
                ModifyDataGroup[i].modifys[j].initialPos = modifyDataGroup[i].modifys[j].initialPos;
                ModifyDataGroup[i].modifys[j].upRange = modifyDataGroup[i].modifys[j].upRange;
                ModifyDataGroup[i].modifys[j].downRange = modifyDataGroup[i].modifys[j].downRange;
                ModifyDataGroup[i].modifys[j].curve = modifyDataGroup[i].modifys[j].curve;
            }
        }

        // Init runs only after the whole copied array is built.
        meshControlHelper.Init(ModifyDataGroup, skinMeshTarget);
    }

    /// <summary>
    /// 包含ModifyDataGroup[]数组的MeshControlHelper脚本的清楚
    /// </summary>
    public static void OnRemoveMeshControlHelper(GameObject obj)
    {
        if (GameManager.gameManager.m_MeshCtrHelpers != null && GameManager.gameManager.m_MeshCtrHelpers.Count > 0)
        {
            for (int i = 0; i < GameManager.gameManager.m_MeshCtrHelpers.Count; i++)
            {
                // Removes helpers whose GameObject is gone or is obj; null entries stay in the
                // list.
                if (GameManager.gameManager.m_MeshCtrHelpers[i] != null)
                {
                    if (GameManager.gameManager.m_MeshCtrHelpers[i].gameObject == null || GameManager.gameManager.m_MeshCtrHelpers[i].gameObject == obj)
                    {
                        GameManager.gameManager.m_MeshCtrHelpers[i].Remove();
                        GameManager.gameManager.m_MeshCtrHelpers.RemoveAt(i);
                        // Stepping i back after RemoveAt re-checks the entry that moved into slot
                        // i: with [A(obj), B], A is removed at i = 0, i becomes -1, then 0 again,
                        // and B is checked.
                        i--;
                    }
                }
            }
        }
    }

    public static void OnSetSceneSpecialEffectState(int nState)
    {
        // Only forwards the state to the server; no local state changes here.
        CG_SetPillarState data = new CG_SetPillarState();
        data.state = nState;
        NetworkSystem.Instance.SendMessage(data);
    }

    public static void OnSetSceneSpecialModelAndEffectState(int nState)
    {
        CG_SetPanGuFuStateEffect data = new CG_SetPanGuFuStateEffect();
        data.state = nState;
        NetworkSystem.Instance.SendMessage(data);
    }

    public static void OnPillarLogicAwake(List<GameObject> lstObj)
    {
        // The list must hold at least six objects, passed to the helper in index order 0 to 5;
        // fewer throw ArgumentOutOfRangeException.
        GameManager.Instance.CreatePillarLogicHelper(lstObj[0], lstObj[1], lstObj[2], lstObj[3], lstObj[4], lstObj[5]);
    }

    public static void OnPillarLogicStart()
    {
        // Start, OnEnable and OnDisable are forwarded only when a helper has been created; destroy
        // always calls RemovePillarLogicHelper.
        if (GameManager.Instance.PillarLogicHelper != null)
        {
            GameManager.Instance.PillarLogicHelper.Start();
        }
    }

    public static void OnPillarLogicEnable()
    {
        if (GameManager.Instance.PillarLogicHelper != null)
        {
            GameManager.Instance.PillarLogicHelper.OnEnable();
        }
    }

    public static void OnPillarLogicDisable()
    {
        if (GameManager.Instance.PillarLogicHelper != null)
        {
            GameManager.Instance.PillarLogicHelper.OnDisable();
        }
    }

    public static void OnPillarLogicDestroy()
    {
        GameManager.Instance.RemovePillarLogicHelper();
    }

    public static void USChatBubbleOnload(GameObject vGo, string text, Camera vCam)
    {
        StroryChatBubble chatBubble = ComponentFactory.Inst.CheckAndCreateComponent<StroryChatBubble>(vGo, true, null);
        // vGo must have a parent; the bubble gets that parent object and vGo's local position.
        chatBubble.InitChatBubble(text, vCam, vGo.transform.parent.gameObject, vGo.transform.localPosition);
    }

    public static void USSetMainPlayer(GameObject vAffectedObj, List<string> lstAnimName, USGameSetMainPlayer vScript)
    {
        // The model row follows the player's MenPai: Sex 1 uses DefaultModel and any other value
        // FemaleModel; a missing occupation or model row loads nothing.
        FB_OccupationBase occupationBase = FB_OccupationBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.AttrData.MenPai);
        if (occupationBase != null)
        {
            FB_CharModel model = null;
            if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
            {
                model = FB_CharModelProvider.Instance.GetDataById(occupationBase.DefaultModel);
            }
            else
            {
                model = FB_CharModelProvider.Instance.GetDataById(occupationBase.FemaleModel);
            }
            if (model != null)
            {
                for (int i = 0; i < lstAnimName.Count; i++)
                {
                    // Each animation path is AnimPath, "/" and the name, so "Anim/Char" and "Idle"
                    // give "Anim/Char/Idle"; the builder is recycled only after ToString has
                    // produced the path.
                    var sb = MyStrBuilder.Get();
                    sb.Append(model.AnimPath);
                    sb.Append("/");
                    sb.Append(lstAnimName[i]);
                    GfxLogicBrige.Instance.ABManager.AddLoadTask(new AnimationLoadTask(sb.ToString(), vScript.OnLoadAnimation, lstAnimName[i], -1, vScript.gameObject));
                    MyStrBuilder.Recycle(sb);
                }
                if (vScript.wingObj != null)
                {
                    // The wing swap starts only when the wing's parent has the same name as the
                    // affected object's parent, or when a wing was already set.
                    if ((vScript.wingObj.transform.parent.name == vAffectedObj.transform.parent.name)
                        || vScript.IsSetWing)
                    {
                        StartCoroutineManager.inst.StartCoroutine(ChangeWing(vScript, vAffectedObj));
                    }
                }
            }
        }
    }

    static IEnumerator ChangeWing(USGameSetMainPlayer vScript, GameObject vAffectedObj)
    {
        // Waits to the end of the frame, then checks wingObj again because it may have been
        // removed meanwhile.
        yield return new WaitForEndOfFrame();
        if (vScript.wingObj == null)
            yield break;
        int wingId = 0;
        wingId = GameManager.gameManager.PlayerDataPool.WingData.WingId;

        FB_WingTransmog ParamTable = FB_WingTransmogProvider.Instance.GetDataById(wingId);

        if (ParamTable == null)
            yield break;

        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (mainPlayer == null)
            yield break;

        // The wing list index comes from MenPai: MenPai 20 gives 20 / 10 - 1 = 1; the next check
        // stops when the list has no entry at that index.
        int _index = mainPlayer.MenPai / 10 - 1;

        if (ParamTable.WingModelIDListLength <= _index)
            yield break;

        FB_CharWing charWing = FB_CharWingProvider.Instance.GetDataById(ParamTable.GetWingModelIDList(_index));

        if (charWing == null)
            yield break;

        string mountModel = charWing.MountModel;
        string NodeWing = charWing.BindPoint;
        string NameWing = charWing.Dummy;

        if (vAffectedObj)
        {
            Transform node = vAffectedObj.transform.Find(NodeWing);

            Transform wing = vScript.wingObj.transform;
            if (node != null)
            {
                // Child objects whose name contains "FXController" are destroyed at once with
                // DestroyImmediate, before the wing is attached to the bind node.
                for (int i = 0; i < node.childCount; i++)
                {
                    Transform T = node.GetChild(i);
                    if (T.name.Contains("FXController"))
                    {
                        GameObject.DestroyImmediate(T.gameObject);
                    }
                }

                // The wing is moved under the bind node with zero local position and rotation and
                // the table's scale, and IsSetWing is set so later calls pass the parent-name
                // check.
                NGUITools.SetChildLayer(wing, 19);
                wing.parent = node;
                wing.localPosition = Vector3.zero;
                wing.localRotation = Quaternion.identity;
                wing.localScale = new Vector3(charWing.ScaleX, charWing.ScaleY, charWing.ScaleZ);
                vScript.IsSetWing = true;
            }

            if (vScript.IsShowCurEquipWing)
            {
                // The model loaded here is handed to AsyncLoadWingOK.
                GameManager.gameManager.ABManager.AddLoadTask(new CharModelLoadTask(mountModel, 11, node.gameObject, AsyncLoadWingOK));
            }
        }
    }
    static void AsyncLoadWingOK(string name, GameObject objInst, object param1, object param2, object param3)
    {
        // Deactivating first hides the instance right away, because Object.Destroy takes effect
        // only after the current frame's update.
        if (objInst.activeSelf)
        {
            objInst.SetActive(false);
        }

        GameObject.Destroy(objInst);
    }

    public static void USSetWing(USGameSetWing vScript)
    {
        int wingId = 0;
        wingId = GameManager.gameManager.PlayerDataPool.WingData.WingId;

        FB_WingTransmog ParamTable = FB_WingTransmogProvider.Instance.GetDataById(wingId);

        if (ParamTable == null)
            return;

        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (mainPlayer == null)
            return;

        // Same table lookup and MenPai index as ChangeWing.
        int _index = mainPlayer.MenPai / 10 - 1;

        if (ParamTable.WingModelIDListLength <= _index)
            return;

        FB_CharWing charWing = FB_CharWingProvider.Instance.GetDataById(ParamTable.GetWingModelIDList(_index));

        if (charWing == null)
            return;

        string wingName = "Wing";
        string NodeWing = charWing.BindPoint;
        string NameWing = charWing.Dummy;

        GameObject tempChildObj = vScript.GetParentObj();
        if (tempChildObj)
        {
            // Builds the child path BindPoint + "/Wing", so "Bip/Back" gives "Bip/Back/Wing".
            System.Text.StringBuilder pContent = MyStrBuilder.Get();
            pContent.Append(NodeWing);
            pContent.Append("/");
            pContent.Append(wingName);

            Transform wingOrigin = tempChildObj.transform.Find(pContent.ToString());

            MyStrBuilder.Recycle(pContent);

            if (wingOrigin && vScript.IsEnable())
            {
                Transform wingDummy = wingOrigin.Find(NameWing);

                GameObject dummyObj = vScript.GetDummyObj();
                if (dummyObj && wingDummy)
                {
                    // The original's skinned renderers are collected before ChangeParent moves the
                    // dummy, so the renderers that get rebound are those of the original wing.
                    SkinnedMeshRenderer[] oriSkinMeshs = wingOrigin.GetComponentsInChildren<SkinnedMeshRenderer>();

                    vScript.ChangeParent(dummyObj.transform, wingDummy);
                    dummyObj.name = wingDummy.name;
                    vScript.ChangeAnim(dummyObj, charWing.AnimPath);

                    // Each renderer's bones are rebuilt by name from all transforms under the
                    // dummy: a bone with no same-named transform is left out, and a name shared by
                    // several transforms adds each of them in dumTrans order.
                    Transform[] dumTrans = dummyObj.GetComponentsInChildren<Transform>();
                    foreach (SkinnedMeshRenderer smr in oriSkinMeshs)
                    {
                        List<Transform> info = MyListPool<Transform>.Get();
                        string strRootBoneName = smr.rootBone.name;
                        foreach (Transform tempTrans in smr.bones)
                        {
                            foreach (Transform dspTrans in dumTrans)
                            {
                                if (dspTrans.name.Equals(tempTrans.name))
                                {
                                    info.Add(dspTrans);
                                }
                            }
                        }
                        smr.bones = info.ToArray();
                        MyListPool<Transform>.Recycle(info);

                        // The root bone becomes the last transform under the dummy whose name
                        // matches the old root bone's name.
                        foreach (Transform dspTrans in dumTrans)
                        {
                            if (dspTrans.name.Equals(strRootBoneName))
                            {
                                smr.rootBone = dspTrans;
                            }
                        }
                    }
                    // The old dummy is detached before Destroy so it leaves the hierarchy at once,
                    // since Destroy takes effect only after the frame.
                    wingDummy.parent = null;
                    GameObject.Destroy(wingDummy.gameObject);
                }
            }
        }
    }

    public static void USStoryEnd()
    {
        Singleton<StoryManager>.Instance.OnStoryEnd(EPrintBehaviorLogID.PRINT_BEHAVIOR_LOGIC_STORY_END_ID);
    }

    /// <summary>
    /// 剧情暂停
    /// </summary>
    public static void USStoryPurseControl()
    {
        // The sound plays before the pause event is fired.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        CEventManager.Instance.FireEvent(EEventType.Event_USStoryPurseControl);
    }

    /// <summary>
    /// 传送
    /// </summary>
    public static void USTransmit(int transmitId)
    {
        // The transmit request is sent only when a NetworkSystem instance exists; otherwise the
        // call does nothing.
        if (NetworkSystem.Instance != null)
        {
            CG_TRANSMIT pro = new CG_TRANSMIT();
            pro.transmitId = transmitId;
            NetworkSystem.Instance.SendMessage(pro);
        }
    }

    public static void USShowTxtStroy(int dialogId, float Duration, USUIShowDialog vScript)
    {
        // vScript.OnDialogStop is wrapped as Action<object> so the story UI can call back into the
        // sequencer script when the dialog stops.
        CEventManager.Instance.FireEvent(EEventType.Event_ShowTxtStory,
                                                        dialogId,
                                                        Duration,
                                                        new Action<System.Object>(vScript.OnDialogStop));
    }
}
