/*
 * Drives the locally controlled player in a Unity scene: it turns move requests into client-side
 * NavMesh paths that are both followed locally and sent to the server, and checks every frame
 * whether a moving or selected target is close enough to act on. Scene transfer is gated by
 * IsCanTransmit and CanGotoScene, and the transfer effect runs as a callback chain:
 * ChangeSceneEffect, then OnLoadingEffectOk, optionally RotateToSky, then OnMainUIMask,
 * OnLoadingFaceIn and finally LoadingWindow.LoadScene. SelectTarget, MoveTarget and CurUseSkillId
 * are shared between selection, movement completion and the auto-combat range check. The
 * MiniMapData m_isRequestWorldTrans flag is set when a transfer message is sent and cleared on
 * scene entry, death and relife.
 */
using UnityEngine;
using static GfxLogicBrige;
using Shark;
using Games;
using System.Collections.Generic;
using Games.RandomName;
using System;
using System.Collections;
using Games.Item;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.BG;
using UnityEngine.AI;
using Games.Gfx;
using Games.Mission;
using Games.Scene;
using DG.Tweening;
using Games.QTE;
using Games.DestinyMission;
using Games.GameModes;
using Games.UI;
using Games.Team;
using Games.AI_Modle;
using Games.Animation_Modle;
using Games.GameCore;
using Games.Role;
using Games.RealmMission;
using Games.OperationActivity;
using Games.LC;
using Games.MapData;
using Games.Lottery;
using Games.SkillAfxTrack;
using Games.Render;
using Net;
using UnityEngine.Assertions;
using Games.Events;
using LitJson;
using static Games.GlobeDefine.GameDefine_Globe;
using Object = UnityEngine.Object;

// 客户端角色逻辑对象
namespace Games.LogicObj
{
    public partial class Obj_MainPlayer : Obj_OtherPlayer
    {
        #region put back
        /// <summary>
        /// Coroutine that shows the level-up feedback: a fixed 0.1 s wait, then the configurable
        /// LevelUpEffectShowDelayTime, then a particle effect chosen by level, then the label UI.
        /// </summary>
        IEnumerator ShowLevelUpLabel(int level)
        {
            yield return new WaitForSeconds(0.1f);
            // 显示升级特效。
            float fParticleShowTime = GameManager.gameManager.PlayerDataPool.LevelUpEffectShowDelayTime;
            yield return new WaitForSeconds(fParticleShowTime);
            // The threshold is inclusive: level 350 plays effect 347 and level 349 plays effect
            // 303.
            if (level >= 350)
            {
                PlayEffect(347);
            }
            else
            {
                PlayEffect(303);
            }
            UIManager.ShowUI(UIInfo.LevelUpLabel, LevelUpLabelLogic.OnShowUI, false);
        }


        /// <summary>
        /// Returns true only when a path request was both started locally and sent to the server;
        /// each guard below returns false without moving.
        /// </summary>
        public bool RequestMoveTo(Vector3 targetPos, float stoprange = 0f, bool bIsIgnoreAutoSearch = false,
            bool isJoyStick = false, GameObject vTarget = null)
        {
            if (LoadingWindow.IsLoading)
            {
                return false;
            }

            if (NavAgent == null || !NavAgent.enabled)
            {
                return false;
            }

            // A manual move cancels any running auto search unless the caller is the auto search
            // itself, which passes bIsIgnoreAutoSearch to keep it alive.
            if (!bIsIgnoreAutoSearch)
            {
                if (GameManager.gameManager.AutoSearch != null && GameManager.gameManager.AutoSearch.IsAutoSearching)
                {
                    GameManager.gameManager.AutoSearch.Stop();
                }
            }


            Singleton<ObjManager>.GetInstance().MainPlayer.BreakWillEnterAutoCombat();

            float vecDis = UnityEngine.Vector3.Distance(Position, targetPos);
            // Targets within 0.5 units are treated as already reached.
            if (vecDis < 0.5f)
            {
                return false;
            }

            // A target already inside the stop range is not worth moving to; for example, distance
            // 3 with stoprange 3 gives 0 and returns false, while stoprange 2 leaves 1 and the
            // move goes ahead.
            if (vecDis - stoprange <= 0)
            {
                return false;
            }

            CG_MOVE vMsg = new CG_MOVE();
            NavMeshPath newPath = new NavMeshPath();//外部客户端寻路
            // CalculatePath needs an enabled agent, so the agent is switched on for the query and
            // then returned to its previous state.
            bool accessible = NavAgent.enabled;
            NavAgent.enabled = true;
            NavAgent.CalculatePath(targetPos, newPath);
            NavAgent.enabled = accessible;
            // Only x and z of each path corner are sent, so the server receives a 2D path;
            // poscount mirrors the number of corners added.
            foreach (Vector3 value in newPath.corners)
            {
                vMsg.posx.Add(value.x);
                vMsg.posz.Add(value.z);
            }

            vMsg.poscount = newPath.corners.Length;
            vMsg.SceneId = GameManager.Instance.PlayerDataPool.CurSceneClassId;
            vMsg.SceneInstId = GameManager.Instance.PlayerDataPool.CurSceneInstId;
            vMsg.stoprange = stoprange;


            // The local move starts before the message is sent, so the character begins walking
            // without waiting for the server.
            MoveTo(targetPos, vTarget, stoprange);
            NetworkSystem.Instance.SendMessage(vMsg);
            return true;
        }

        /// <summary>
        /// Per-frame update while moving: it stops at the stop range, plays footsteps, re-paths
        /// toward a moving target and starts combat once a selected hostile target is within skill
        /// reach.
        /// </summary>
        protected override void UpdateTargetMove()
        {
            if (IsFlying)
            {
                return;
            }

            if (!IsMoving)
            {
                return;
            }

            float vecDis = UnityEngine.Vector3.Distance(Position, VecTargetPos);

            // The 0.01 floor ends the move even when StopRange is 0, where floating-point error
            // could otherwise keep the distance from reaching exactly zero.
            if (vecDis <= StopRange || vecDis <= 0.01f)
            {
                // 移动结束
                RequestStopMove(false);
            }

            // Footstep sound 30001 repeats at most every 0.5 s and is skipped while mounted;
            // m_fPlaySoundTime carries the last play time between frames.
            if (!IsOnMount() && Time.time - m_fPlaySoundTime > 0.5f)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(30001, 1);
                m_fPlaySoundTime = Time.time;
            }

            // move to 客户机同步  
            if (null != MoveTarget
                && null != m_moveTargetTrans
                && Time.time - m_fLastCheckTargetMove > 0.5f)
            {
                // The re-path check is throttled to once per 0.5 s, and a new request is issued
                // only when the target has drifted more than 0.1 from the agent's current
                // destination.
                m_fLastCheckTargetMove = Time.time;
                if (Vector3.Distance(NavAgent.destination, m_moveTargetTrans.localPosition) > 0.1f &&
                    IsCanOperate_Move())
                {
                    RequestMoveTo(m_moveTargetTrans.localPosition, StopRange, false, false, MoveTarget);
                }
            }

            // 自动战斗中的选择操作。
            if (SelectTarget != null)
            {
                if (Reputation.IsEnemy(SelectTarget) || Reputation.IsNeutral(SelectTarget))
                {
                    // CurUseSkillId of -1 means no pending skill; OnPlayerOptMove sets it to -1,
                    // which turns this range check off.
                    if (m_SkillCore != null && !m_SkillCore.IsUsingSkill && CurUseSkillId != -1)
                    {
                        FB_SkillEx vSkillBase = FB_SkillExProvider.Instance.GetDataById(CurUseSkillId);
                        if (vSkillBase != null)
                        {
                            float distance = MyUtility.GetDistance2D(Position, SelectTarget.Position);
                            FB_RoleBaseAttr selectedRoleBase =
                                FB_RoleBaseAttrProvider.Instance.GetDataById(SelectTarget.BaseAttr.RoleBaseID);
                            // Reach is the skill radius plus the target's LogicRadius when that is
                            // positive; for example, radius 3 and LogicRadius 1.5 give 4.5, so a
                            // target at 4.0 starts combat.
                            float attackRangeMax = vSkillBase.Radius;
                            if (selectedRoleBase != null)
                            {
                                if (selectedRoleBase.LogicRadius > 0)
                                {
                                    attackRangeMax += selectedRoleBase.LogicRadius;
                                }
                            }

                            // Math.Max gives a minimum reach of 1, so a skill with radius 0 still
                            // fires at distance 1. The 0.1 s throttle keeps OnEnterCombat from
                            // being called every frame.
                            if (distance <= Math.Max(attackRangeMax, 1) &&
                                Time.time - m_fLastCheckUseSkill > 0.1f)
                            {
                                m_fLastCheckUseSkill = Time.time;
                                OnEnterCombat(SelectTarget);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recreation (idle) animations are allowed only in peace, in the idle state, when not a
        /// non-leader member in a team ship, and once the last one has finished.
        /// </summary>
        protected override bool CanPlayRecreationAnimation()
        {
            if (CombatState != ECombatState.Peace)
                return false;
            if (CurObjAnimState != OBJ_ANIMSTATE.STATE_IDLE)
                return false;
            if (!IsTeamLeader() && IsInTeamShip())
                return false;
            // The comparison is inclusive: with start 10 and duration 5, a time of 15.0 still
            // blocks and 15.1 allows a new animation.
            if (m_RecStartTime + m_RecDuration >= Time.time)
            {
                return false;
            }
            return true;
        }

        public override void SetLingGangValueCDState(bool bState)
        {
            // The event fires after the base call so that listeners read the already updated CD
            // state.
            base.SetLingGangValueCDState(bState);
            CEventManager.Instance.FireEvent(EEventType.Event_LingGangValueChange);
        }
        #endregion put back

        #region Transmit
        /// <summary>
        /// Entry point for any scene-transfer message; after validation it records the message,
        /// stops movement and wing effects, detaches drag and last-shot handlers, then sends the
        /// message.
        /// </summary>
        public void ChangeScene(object msg)
        {
            if (!IsCanTransmit(msg)) return;
            // This flag stays true until OnPlayerEnterScene, OnDie or OnRelife resets it.
            GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans = true;

            m_ChangeSceneMsg = msg;
            // An auto-search transfer passes true here, so CancelAllMoveOpt can treat that case
            // differently from a manual transfer.
            CancelAllMoveOpt(IsAutoSearchTransmit(msg));
            StopWingEffect();

            GfxEventManager.UnRegisterEvent(GfxEventType.Gfx_JoyStickMouseDrag,
                new GfxMyEventHandler(BreakCombatToPathSearch));
            GfxEventManager.UnRegisterEvent(GfxEventType.Gfx_OnLastShotFinish, OnLastShotFinish);

            NetworkSystem.Instance.SendMessage(msg);
        }

        /// <summary>
        /// Restores the normal view after the last shot: main UI back, camera movement released
        /// except in destiny copy scenes, and the main camera's Animator and radial blur turned off
        /// when present.
        /// </summary>
        void OnLastShotFinish()
        {
            UIManager.ShowMainUI();
            if (
                    !GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene)
                )
                CameraLogic.Instance.IsCameraMoving = false;
            Animator camAnim = GameManager.gameManager.ActiveScene.MainCamera.GetComponent<Animator>();
            if (camAnim != null)
                camAnim.enabled = false;
            ImageEffect_RadialBlur blur = GameManager.gameManager.ActiveScene.MainCamera.
                                GetComponent<ImageEffect_RadialBlur>();
            if (blur != null)
                blur.enabled = false;
        }

        /// <summary>
        /// Validates an outgoing transfer message; only CG_AutoSearchChangeScene and CG_WorldTrans
        /// carry a scene id that is looked up here.
        /// </summary>
        private bool IsCanTransmit(object msg)
        {
            if (IsDie())
            {
                return false;
            }

            if (IsFlying && !IsCanFlyOperate)
            {
                return false;
            }

            int nSceneId = -1;
            if (msg is CG_AutoSearchChangeScene)
            {
                nSceneId = (msg as CG_AutoSearchChangeScene).SceneId;
                FB_SceneClass sceneData = FB_SceneClassProvider.Instance.GetDataById(nSceneId);
                if (sceneData == null)
                {
                    return false;
                }
            }

            if (msg is CG_WorldTrans)
            {
                nSceneId = (msg as CG_WorldTrans).SceneId;
                FB_SceneClass sceneData = FB_SceneClassProvider.Instance.GetDataById(nSceneId);
                if (sceneData == null)
                {
                    return false;
                }
            }

            // Mirror changes skip the scene rule. Any other message type reaches CanGotoScene with
            // id -1, which returns false unless the scene table has a row for -1.
            if (!(msg is CG_ChangeSceneMirror))
            {
                if (!CanGotoScene(nSceneId))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Starts the transfer visuals; the camera is locked only when FinishSpecMission is false,
        /// which is the branch of OnLoadingEffectOk that also runs RotateToSky.
        /// </summary>
        public void ChangeSceneEffect()
        {
            if (!GameManager.gameManager.PlayerDataPool.FinishSpecMission)
            {
                CameraLogic.Instance.m_bIsLock = true;
            }

            UIManager.ShowUI(UIInfo.LoadingEffect, OnLoadingEffectOk);
            StopEffect(28);
        }

        /// <summary>
        /// Callback for the LoadingEffect UI. It clears pop-ups and two copy-scene panels, then
        /// takes one of two paths that both end by firing Event_MainUIMaskFaceOut with
        /// OnMainUIMask, either at once or after RotateToSky.
        /// </summary>
        void OnLoadingEffectOk(bool bSucc, object[] param)
        {
            UIManager.Instance().CloseAllPopUI();

            if (UIManager.GetUIByUIInfo(UIInfo.CopySceneTargetUI) != null)
            {
                UIManager.CloseUI(UIInfo.CopySceneTargetUI);
            }

            if (UIManager.GetUIByUIInfo(UIInfo.MonsterAttackedUI) != null)
            {
                UIManager.CloseUI(UIInfo.MonsterAttackedUI);
            }

            if (GameManager.gameManager.PlayerDataPool.FinishSpecMission)
            {
                GameManager.gameManager.ShowCameraEffect(3);
                CEventManager.Instance.FireEvent<Action>(EEventType.Event_MainUIMaskFaceOut, OnMainUIMask);
                GameManager.gameManager.ActiveScene.NameBoardRoot.SetActive(false);
            }
            else
            {
                GameManager.gameManager.ShowCameraEffect(2);
                StartCoroutineManager.inst.StartCoroutine(RotateToSky());
            }
        }

        // 设置摄像机缓慢环绕上飞
        IEnumerator RotateToSky()
        {
            // A pitch of 315 degrees equals -45, which tilts the camera upward in Unity's Euler
            // convention.
            var fAngle = 315f;
            // 角度变化
            var mainCamTran = Camera.main.transform;
            var vQuaternion = mainCamTran.rotation;

            var fDelay = 0f;
            // 改变Camera位置实现一个缓慢的环绕
            while (fDelay < 1.0f)
            {
                // Because the step is 2 * deltaTime, this first phase lasts about 0.5 s. Slerp
                // clamps t, so an overshoot past 1 on the last frame lands exactly on the target
                // rotation.
                fDelay += 2.0f * Time.deltaTime;
                mainCamTran.rotation = Quaternion.Slerp(vQuaternion,
                    Quaternion.Euler(fAngle, mainCamTran.eulerAngles.y, mainCamTran.eulerAngles.z), fDelay);
                yield return new WaitForEndOfFrame();
            }

            // The UI mask fade starts once the camera faces upward, overlapping the flight phase
            // below.
            CEventManager.Instance.FireEvent<Action>(EEventType.Event_MainUIMaskFaceOut, OnMainUIMask);
            var vBegionPosition = mainCamTran.position;
            var vDirection = mainCamTran.forward;
            vDirection = vDirection.normalized;
            var vDestPosition = vBegionPosition + vDirection * 100f;

            fDelay = 0.0f;
            // The player is turned toward a point 200 units along the camera's forward direction,
            // so the model faces the flight path.
            gameObject.transform.LookAt(vDestPosition + vDirection * 100f);

            // 如果玩家之前并没有飞翔的话则开启飞翔动画；
            if (!IsFlying)
            {
                // The NavMesh agent is disabled before flying so it does not pull the character
                // back onto the mesh while Position is set directly below.
                NavAgent.enabled = false;
                LoadWing();
            }

            SetObjAnimState(OBJ_ANIMSTATE.STATE_FLY_TOCLOUD);

            GameManager.gameManager.ActiveScene.NameBoardRoot.SetActive(false);
            StopShadowEffect();
            while (fDelay < 1.0f)
            {
                // This second phase lasts about 1 s as the camera moves 100 units forward.
                fDelay += 1.0f * Time.deltaTime;
                // 位置渐变
                mainCamTran.position = Vector3.Lerp(vBegionPosition, vDestPosition, fDelay);
                // The player's offset along forward is t*(8+2t)+2 and along up is 2(t-1). At t=0
                // that is 2 ahead and 2 below the camera; at t=1 it is 12 ahead and level, so the
                // player rises and pulls ahead as the camera climbs.
                var targetPosition = mainCamTran.position + mainCamTran.forward * (fDelay * (8 + 2 * fDelay)) +
                                     mainCamTran.forward * 2 + mainCamTran.up * (2 * (fDelay - 1));

                Position = targetPosition;
                yield return new WaitForEndOfFrame();
            }
        }

        /// <summary>
        /// Second link of the transfer chain: it asks the loading window to fade in and hands over
        /// OnLoadingFaceIn as the callback.
        /// </summary>
        private void OnMainUIMask()
        {
            CEventManager.Instance.FireEvent<EventDelegate.Callback>(
                EEventType.Event_ShowLoadingFaceIn, OnLoadingFaceIn);
        }

        private void OnLoadingFaceIn()
        {
            // Loads the scene whose id is currently in CurSceneClassId, cast to SCENE_DEFINE.
            LoadingWindow.LoadScene((SCENE_DEFINE)GameManager.Instance.PlayerDataPool.CurSceneClassId);
        }

        public bool IsAutoSearchTransmit(object msg)
        {
            if (msg is CG_AutoSearchChangeScene)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks a player-initiated transfer to a given scene. The first three refusals are
        /// silent; the later ones show a tip explaining why.
        /// </summary>
        public bool IsCanTransmit(int nTargetSceneId)
        {
            if (IsFlying && !IsCanFlyOperate)
            {
                return false;
            }

            if (IsInTeamShipCanNotMove())
            {
                return false;
            }

            if (GameManager.gameManager.MissionManager.IsInDimesionMission())
            {
                return false;
            }

            if (CombatState == ECombatState.Combat)
            {
                MessageTipManager.ShowTips(10203);
                return false;
            }

            // The scene the player is in must allow transfer out; a missing table row counts as
            // forbidden.
            var nSceneId = GameManager.gameManager.RunningScene;
            FB_SceneClass data = FB_SceneClassProvider.Instance.GetDataById(nSceneId);
            if (data == null || data.CanTransmit == false)
            {
                MessageTipManager.ShowTips(10204);
                return false;
            }

            FB_SceneClass targetData = FB_SceneClassProvider.Instance.GetDataById(nTargetSceneId);
            // Target scenes of Type 3 are refused while GuildSceneInstId is -1.
            if (targetData != null && targetData.Type == 3 &&
                GameManager.Instance.PlayerDataPool.GuildSceneInstId == -1)
            {
                MessageTipManager.ShowTips(14021);
                return false;
            }

            if (!CanGotoScene(nTargetSceneId))
            {
                MessageTipManager.ShowTips(2003188);
                return false;
            }

            return true;
        }

        // 客户端切换场景判断规则
        public bool CanGotoScene(int nSceneId)
        {
            var nCurSceneId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;

            var curSceneData = FB_SceneClassProvider.Instance.GetDataById(nCurSceneId);
            if (curSceneData == null)
            {
                return false;
            }

            var toSceneData = FB_SceneClassProvider.Instance.GetDataById(nSceneId);
            if (toSceneData == null)
            {
                return false;
            }

            if (toSceneData.Type == 0)
            {
                return true;
            }

            if (curSceneData.Type == 0)
            {
                return true;
            }

            if (curSceneData.SceneID == 52 && toSceneData.SceneID == 52)
            {
                return true;
            }

            if (curSceneData.SceneID >= 1600 && curSceneData.SceneID <= 1610 && toSceneData.SceneID >= 1600
                                                                             && toSceneData.SceneID <= 1610)
            {
                return true;
            }

            return false;
        }

        #endregion Transmit

        /// <summary>
        /// Besides the base pose, the pose text is sent as a chat message on the Pose channel,
        /// resolved from the pose's TextID through the client dictionary.
        /// </summary>
        public override void PlayPose(FB_PoseBase vPoseBase)
        {
            base.PlayPose(vPoseBase);
            CG_ChatSendMsg vPoseChatInfo = new CG_ChatSendMsg();
            vPoseChatInfo.MsgType = (int)ChannelLabelHelper.EChannelLabel.Pose;
            vPoseChatInfo.Message = StrDictionary.GetClientDictionaryString(vPoseBase.TextID);
            NetworkSystem.Instance.SendMessage(vPoseChatInfo);
        }

        /// <summary>
        /// Resets the player on arriving in a scene. The position comes from the server's
        /// enter-scene cache when online or from a default position when offline, and the role base
        /// id and server id are taken from the same cache.
        /// </summary>
        public void OnPlayerEnterScene()
        {
            if (GameManager.gameManager.OnLineState)
            {
                Position = GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterScenePos.GetTerrainPosition();
            }
            else
            {
                Position = DefaultPosition();
            }

            // The AudioListener is added only once and then reused across scene changes; only its
            // enabled state changes per scene.
            if (m_AudioListener == null)
            {
                m_AudioListener = gameObject.AddComponent<AudioListener>();
            }

            if ((int)SCENE_DEFINE.TRAIN == GameManager.gameManager.RunningScene)
            {
                //受训场景暂时不要音效
                m_AudioListener.enabled = false;
            }
            else
            {
                m_AudioListener.enabled = true;
            }

            GameManager.gameManager.ClearNPCSoundPlayedList();
            // The nav agent and the animation and effect components must exist before InitEffect
            // and the StopEffect call below use them.
            InitNavAgent();

            if (AnimLogic == null)
                AnimLogic = this.CheckAndAddComp<AnimationLogic>(this);
            if (ObjEffectLogic == null)
                ObjEffectLogic = this.CheckAndAddComp<EffectLogic>(this);

            InitEffect();

            // A transfer may have been made in flight (see RotateToSky), so the flying state is
            // cleared on arrival.
            IsFlying = false;
            StopEffect(10); //停止飞行粒子特效

            BaseAttr.RoleBaseID = GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterSceneRoleBaseID;
            ServerID = GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterSceneServerID;

            CameraLogic.Instance.Init();
            GameManager.gameManager.MissionManager.OnChangeScene();
            // Clears the transfer flag set by ChangeScene now that the transfer has completed.
            GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans = false;
            GameManager.gameManager.PlayerDataPool.MiniMapData.ClearShiLiMove();
            GameManager.gameManager.PlayerDataPool.HonorData.PopAllNewAchvsAfterLogin();

            CEventManager.Instance.FireEvent(EEventType.Event_PlaySnowEffectInBingPoYuan,
                GameManager.gameManager.RunningScene == (int)SCENE_DEFINE.SCENE_ICE_LAND);
            // Flag values 3 and 4 open the world boss UI with the flag as its parameter, and the
            // flag is then set to -1 so the UI opens only once. The XingYu exit tip is likewise
            // one-shot.
            if (GameManager.gameManager.PlayerDataPool.FreeAndPersonBossFlag == 3 ||
                GameManager.gameManager.PlayerDataPool.FreeAndPersonBossFlag == 4)
            {
                UIManager.ShowUI(UIInfo.WorldBossFreeAndPersonUI, WorldBossUILogic.OnItemBtnClick,
                    GameManager.gameManager.PlayerDataPool.FreeAndPersonBossFlag);
                GameManager.gameManager.PlayerDataPool.FreeAndPersonBossFlag = -1;
            }
            else if (GameManager.gameManager.PlayerDataPool.IsQuitFromXingYuCopyScene)
            {
                GameManager.gameManager.PlayerDataPool.IsQuitFromXingYuCopyScene = false;

                UIManager.ShowUI(UIInfo.StarTreasureBoxTipUI);
            }
        }

        /// <summary>
        /// Called on a manual move: it drops the pending skill, which disables the auto-combat
        /// range check in UpdateTargetMove and OnMoveOver, and leaves auto combat and team follow.
        /// </summary>
        public void OnPlayerOptMove()
        {
            CurUseSkillId = -1;
            LeaveAutoCombat();

            LeaveTeamFollow(true);
        }

        /// <summary>
        /// When a move ends, a hostile or neutral target with a pending skill starts combat; a
        /// non-hostile NPC reached through MoveTarget opens its dialog.
        /// </summary>
        protected override void OnMoveOver()
        {
            if (SelectTarget != null)
            {
                if (Reputation.IsEnemy(SelectTarget) || Reputation.IsNeutral(SelectTarget))
                {
                    if (m_SkillCore != null && !m_SkillCore.IsUsingSkill && CurUseSkillId != -1)
                    {
                        OnEnterCombat(SelectTarget);
                        return;
                    }
                }
                else if (SelectTarget is Obj_NPC && MoveTarget != null)
                {
                    Singleton<DialogCore>.GetInstance().ShowNpcDialog(SelectTarget as Obj_NPC);
                    // Clearing MoveTarget limits the dialog to one opening per approach and stops
                    // UpdateTargetMove from re-pathing toward the NPC.
                    MoveTarget = null;
                }
            }
        }

        /// <summary>
        /// Selects a target and reacts to it. Guards reject dead, missing, bound, dead-NPC and
        /// hidden-NPC targets; otherwise it may walk toward an enemy, open an NPC dialog or face
        /// the target, then reports the selection to the server.
        /// </summary>
        public void OnSelectTarget(Obj_Character targetObj, bool isMoveAgainSelect = true)
        {
            if (IsDie())
            {
                return;
            }

            if (!Singleton<DialogCore>.Instance.IsShow)
            {
                return;
            }

            if (targetObj == null)
            {
                return;
            }

            if (!targetObj.gameObject)
            {
                return;
            }

            if (targetObj.IsInBind)
            {
                return;
            }

            // npc已经死亡了的情况下，不允许选中。通天塔的时候会出现。
            if (targetObj.ObjType == OBJ_TYPE.OBJ_NPC && targetObj.IsDie())
            {
                return;
            }

            FB_RoleBaseAttr roleBase =
                FB_RoleBaseAttrProvider.Instance.GetDataById(targetObj.BaseAttr.RoleBaseID);
            if (roleBase != null)
            {
                if (roleBase.NpcType == 9 || roleBase.NpcType == 10)
                {
                    // 支线任务的隐藏NPC不能选中
                    return;
                }
            }

            // 区分地面阻挡NPC和空中阻挡的NPC
            float blockRadius = 3;
            // Ground targets use an engage radius of 3 and a stop range of 2, while NpcBlockSky
            // NPCs use 15 and 14. The stop range is always one below the radius, so the player
            // halts just inside it.
            float blockStop = 2.0f;
            Obj_NPC subNpc = targetObj as Obj_NPC;
            if (subNpc != null)
            {
                if (subNpc.NPCType == NPCType.NpcBlockSky)
                {
                    blockRadius = 15;
                    blockStop = 14f;
                }
            }

            SelectTarget = targetObj;
            // The approach logic runs only for targets with Enemy reputation that are not other
            // players. For example, a ground enemy 5 units away is beyond radius 3, so the player
            // walks to it with stop range 2.
            if (isMoveAgainSelect && Reputation.GetObjReputionType(SelectTarget) == ReputationState.Enemy &&
                SelectTarget.ObjType != OBJ_TYPE.OBJ_OTHER_PLAYER)
            {
                if (!IsFlying &&
                    MyUtility.GetDistance2D(ObjTransform.position, targetObj.ObjTransform.position) > blockRadius)
                {
                    if (IsCanOperate_Move())
                    {
                        RequestMoveTo(targetObj.ObjTransform.position, blockStop);
                        LeaveAutoCombat();
                        MoveTarget = targetObj.gameObject;
                    }
                }
                else if (IsFlying &&
                         Vector3.Distance(ObjTransform.position, targetObj.ObjTransform.position) > blockRadius)
                {
                    MessageTipManager.ShowTips(11208);
                }
                else
                {
                    // NPC被选中后，如果比较近的话，直接打开NPC对话
                    Obj_NPC targetNpc = targetObj as Obj_NPC;
                    if (targetNpc != null)
                    {
                        // ShowDialogInterval acts as a time stamp: the dialog opens only once
                        // Time.time has passed it.
                        if (Time.time > ShowDialogInterval)
                        {
                            Singleton<DialogCore>.GetInstance().ShowNpcDialog(targetNpc);
                        }
                    }

                    FaceTo(targetObj.ObjTransform.position);
                    RequestStopMove();
                }
            }

            // From here on, every target that passed the guards leaves team follow, is reported to
            // the server by ServerID, and under auto combat makes the next behaviour SWITCH.
            LeaveTeamFollow(true);
            CG_SelectTarget vMsg = new CG_SelectTarget();
            vMsg.ObjId = targetObj.ServerID;
            NetworkSystem.Instance.SendMessage(vMsg);

            if (GameManager.gameManager.IsAutoCombat)
            {
                NextBehav = NextBehavior.SWITCH;
            }
        }

        /// <summary>
        /// Moves the selection highlight from the old target to the new one: it closes the old name
        /// board and stops highlight effects 301, 304 and 410, then picks an effect id for the new
        /// target by type and reputation.
        /// </summary>
        void OnSelectTargetChange(Obj_Character objOld, Obj_Character objNew)
        {
            if (objOld != null && objOld.gameObject)
            {
                if (objOld is Obj_NPC)
                {
                    Obj_NPC objNpc = objOld as Obj_NPC;

                    if ((Obj_Character)objNpc != objNew)
                    {
                        if (!Reputation.IsFriend(objOld))
                        {
                            if (objNpc.NPCHeadInfo != null &&
                                objNpc.NPCHeadInfo.gameObject.activeSelf)
                            {
                                // 如果是刷新状态的话不关闭，刷新状态由个特殊处理吧
                                if (objNpc.NPCHeadInfo.m_LabelName.gameObject.activeSelf &&
                                    !objNpc.NPCHeadInfo.InXianTaiFuBen())
                                {
                                    objOld.CloseNameBoard();
                                }
                            }
                            else
                            {
                                objOld.CloseNameBoard();
                            }
                        }

                        // Models 81119 and 81120 close their name board whenever the label is
                        // active, regardless of the friend check above.
                        if (objNpc.ModelID == 81119 ||
                            objNpc.ModelID == 81120)
                        {
                            // 地面和空中屏障不跟随右下角的显示来消失
                            if (objNpc.NPCHeadInfo != null &&
                                objNpc.NPCHeadInfo.gameObject.activeSelf)
                            {
                                if (objNpc.NPCHeadInfo.m_LabelName.gameObject.activeSelf)
                                {
                                    objOld.CloseNameBoard();
                                }
                            }
                        }
                    }

                    objOld.StopEffect(301);
                    objOld.StopEffect(304);
                    objOld.StopEffect(410);
                }
                else
                {
                    SelectTarget.StopEffect(305);
                    SelectTarget.StopEffect(301);
                }
            }

            // 301 is the default for any target not matched below. Other players get 305 when
            // friendly, neutral or friends in QingXuan. Friendly or neutral NPCs get 304, except
            // models 81119 and 81120, which get 410 unless they are NpcBlockSky.
            var effectId = 301;
            if (objNew != null)
            {
                if (objNew.ObjType == OBJ_TYPE.OBJ_OTHER_PLAYER)
                {
                    if (Reputation.IsFriend(objNew) || Reputation.IsNeutral(objNew) ||
                        Reputation.IsFriendInQingXuan(objNew))
                    {
                        effectId = 305;
                    }
                    else
                    {
                        effectId = 301;
                    }
                }

                if (objNew.ObjType == OBJ_TYPE.OBJ_NPC)
                {
                    if (Reputation.IsFriend(objNew) || Reputation.IsNeutral(objNew))
                    {
                        var npc = objNew as Obj_NPC;
                        if (npc != null && npc.NPCType == NPCType.NpcBlockSky)
                        {
                            // 判断是否是空中屏障，如果是空中屏障的话使用的是绿色光圈，地面over的使用的是浅蓝色的，饥饿游戏那种。
                            effectId = 304;
                        }
                        else
                        {
                            if (npc != null && (npc.ModelID == 81119 ||
                                                npc.ModelID == 81120))
                            {
                                effectId = 410;
                            }
                            else
                            {
                                effectId = 304;
                            }
                        }
                    }
                    else if (Reputation.IsEnemy(objNew))
                    {
                        effectId = 301;
                    }
                }

                // Selecting the main player itself plays no effect and fires no focus event.
                if (objNew.ObjType == OBJ_TYPE.OBJ_MAIN_PLAYER)
                {
                    return;
                }

                Obj_NPC vNpc = objNew as Obj_NPC;
                // The name board is reset for every non-NPC target and for NPCs whose type is
                // neither NpcBlockSky nor Normal.
                if (vNpc == null || (vNpc.NPCType != NPCType.NpcBlockSky && vNpc.NPCType != NPCType.Normal))
                {
                    objNew.ResetNameBoard();
                }

                objNew.PlayEffect(effectId, null, null, 1f);
                CEventManager.Instance.FireEvent(EEventType.Event_OnFocusTargetChange);
            }
        }

        /// <summary>
        /// Empty overrides: these change hooks do nothing for the main player and do not call the
        /// base implementation.
        /// </summary>
        public override void OptHPChange()
        {
        }

        public override void OptMPChange()
        {
        }

        public override void OptXPChange()
        {
        }

        protected override void OnVipCostChange()
        {
            base.OnVipCostChange();
        }

        /// <summary>
        /// An m_lastLevel of 0 or less means no level has been recorded yet, so the first call only
        /// records the level. For example, 0 then level 40 records 40 silently; a later 41 plays
        /// sound 69 and notifies the mission manager.
        /// </summary>
        public override void OptLevelChange()
        {
            if (m_lastLevel > 0)
            {
                if (m_lastLevel != BaseAttr.Level)
                {
                    //触发音效
                    GameManager.gameManager.SoundManager.PlaySoundEffect(69, 1);
                    m_lastLevel = BaseAttr.Level;

                    GameManager.gameManager.MissionManager.OnLevelUp();
                }
            }
            else
            {
                m_lastLevel = BaseAttr.Level;
            }
        }


        public override void OptHeadPicChange()
        {
        }

        public override void OptNameChange()
        {
        }

        public override void OnExpChange()
        {
        }

        public void OnOffLineExpChange()
        {
        }

        /// <summary>
        /// After the main player's force changes, every other-player entry in the object pool
        /// recomputes its name-board colour.
        /// </summary>
        public override void OptForceChange()
        {
            base.OptForceChange();
            List<Obj> vObjLst = Singleton<ObjManager>.GetInstance().ObjPoolsValues;
            for (int i = 0; i < vObjLst.Count; i++)
            {
                if (vObjLst[i] != null && vObjLst[i].ObjType == OBJ_TYPE.OBJ_OTHER_PLAYER)
                {
                    Obj_OtherPlayer vChar = vObjLst[i] as Obj_OtherPlayer;
                    if (vChar != null)
                    {
                        vChar.SetNameBoardColor();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the relive UI only while no LoadingEffect UI is shown, and queues the
        /// joystick-move function event only if it is not already in the current list, so it is
        /// never queued twice.
        /// </summary>
        public override bool OnCorpse()
        {
            base.OnCorpse();
            if (CheckOpenReliveUI())
            {
                if (UIManager.GetUIByUIInfo(UIInfo.LoadingEffect) == null)
                {
                    UIManager.ShowUI(UIInfo.ReliveUI, delegate(bool bSync, object[] vParams)
                    {
                        UIManager.CloseMainUI();
                    });

                    UIManager.CloseAllTipUI();
                }

                if (!GameManager.gameManager.FuncEventManager.IsContainsCurList((int)FuncEventType.FT_JoystickMove))
                {
                    GameManager.gameManager.FuncEventManager.AddCacheEventQueue((int)FuncEventType.FT_JoystickMove);
                }
            }

            return true;
        }

        public override bool OnDie(bool bAttack, bool bCanPlayDeathAnim = true, float attackFlyRange = 0,
            int attackFlyTime = 0)
        {
            // A second death call returns false without repeating any side effects.
            if (IsDie())
            {
                return false;
            }

            base.OnDie(bAttack, bCanPlayDeathAnim);

            if (GameManager.gameManager.AutoSearch != null)
            {
                GameManager.gameManager.AutoSearch.Stop();
            }

            if (CheckOpenReliveUI())
            {
                // The relive UI opens through a coroutine rather than directly, with the same
                // CheckOpenReliveUI gate that OnCorpse uses.
                StartCoroutineManager.inst.StartCoroutine(OpenReliveUI());
            }

            GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans = false;
            CancelAllMoveOpt();

            GameManager.Instance.ReleaseTouch();

            LogModule.DebugLog(GameManager.gameManager.RunningScene);
            // Only non-zero scene types are reported. If the running scene matches a world boss
            // row, and otherwise a copy-scene-limit row, one EventStageEnd event with status 3 is
            // sent and the method returns at the first match.
            if (FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene).Type > 0)
            {
                Dictionary<int, FB_WorldBoss> worldBossDic = FB_WorldBossProvider.Instance.GetData();
                foreach (int key in worldBossDic.Keys)
                {
                    if (worldBossDic[key].SceneID == GameManager.gameManager.RunningScene)
                    {
                        JsonData jd = ChanConnector.GetJsonData();
                        jd["event_type"] = "EventStageEnd";
                        jd["StageID"] = "" + GameManager.gameManager.RunningScene;
                        jd["StageStatus"] = "" + 3;
                        SdkEvent.Dot(jd);
                        return true;
                    }
                }

                Dictionary<int, FB_CopySceneLimit> CopySceneDic = FB_CopySceneLimitProvider.Instance.GetData();
                foreach (var key in CopySceneDic.Keys)
                {
                    if (CopySceneDic[key].SceneId == GameManager.gameManager.RunningScene)
                    {
                        JsonData jd = ChanConnector.GetJsonData();
                        jd["event_type"] = "EventStageEnd";
                        jd["StageID"] = "" + GameManager.gameManager.RunningScene;
                        jd["StageStatus"] = "" + 3;
                        SdkEvent.Dot(jd);
                        return true;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// On relife, auto combat resumes if m_AutoCombatRelive is set, the relife UI is closed
        /// through an event, and any cached copy-scene end message is popped.
        /// </summary>
        public override bool OnRelife()
        {
            base.OnRelife();
            GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans = false;
            if (m_AutoCombatRelive)
            {
                EnterAutoCombat();
            }

            CEventManager.Instance.FireEvent(EEventType.Event_CloseRelifeUI);
            CEventManager.Instance.FireEvent<int>(EEventType.Event_FindEventUnit, (int)FindEevtUnit.PlayerRelife);
            GameManager.gameManager.PlayerDataPool.CopySceneEndData.PopCopySceneEndMsg();
            return true;
        }


        /// <summary>
        /// Same refresh as OptForceChange: a PK mode change recolours the name board of every
        /// other-player entry in the object pool.
        /// </summary>
        public override void OptChangPKModle()
        {
            base.OptChangPKModle();
            List<Obj> vObjLst = Singleton<ObjManager>.GetInstance().ObjPoolsValues;
            for (int i = 0; i < vObjLst.Count; i++)
            {
                if (vObjLst[i] != null && vObjLst[i].ObjType == OBJ_TYPE.OBJ_OTHER_PLAYER)
                {
                    Obj_OtherPlayer vChar = vObjLst[i] as Obj_OtherPlayer;
                    if (vChar != null)
                    {
                        vChar.SetNameBoardColor();
                    }
                }
            }
        }

        public void OnPlayStoryOver(int storyID)
        {
        }

        public void OnMissionPlayAnimation(int missionId)
        {
        }

        private void OnOpenCopySceneOK()
        {

        }

        #region 事件 event
        public void OnRealmLevelChange()
        {
        }

        /// <summary>
        /// Only stores a deadline 0.5 s in the future; each call overwrites it, so the latest
        /// change sets the time.
        /// </summary>
        public void OnItemChange()
        {
            m_fTimeDelayOnItemChange = Time.time + 0.5f;
        }

        /// <summary>
        /// Refreshes everything that depends on the inventory: missions, realm and wing data, red
        /// points, and a series of UI update events.
        /// </summary>
        void DelayOnItemChange()
        {
            GameManager.gameManager.MissionManager.OnItemChange();
            GameManager.gameManager.PlayerDataPool.RealmData.OnItemChange();
            GameManager.gameManager.PlayerDataPool.WingData.OnItemChange();
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateQuickCompoundMaterialInfo);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateCompoundMaterial);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateItem);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateAllGift);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateAuctionBackPack);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateholeByInsertStone, 0);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateEquipByInsertStone);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdatePkState);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateBloodRed);
            GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
            CEventManager.Instance.FireEvent(EEventType.Event_UpdatePetRedPoint);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSoulTabRedPoint);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSky);
            CEventManager.Instance.FireEvent(EEventType.Event_ControlMenuEffect);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateAvatarRedPoint);
        }
        #endregion 事件 event
    };
}
