/*
 * Client-side hub for the player's missions. It holds the mission container that the server syncs,
 * sends accept, submit, abandon and skip requests, and reacts to server-driven updates
 * (AddMission, SetMissionState, SetMissionParam, SetMissionCommitFlag) by firing UI events,
 * refreshing NPC boards, playing dialogs and scene effects, and starting auto pathfinding. A
 * callback passed with a request is stored by key and run once, when the matching accept, submit
 * or abandon notification arrives. Path requests pass finish callbacks such as
 * OnAutoSearchFinish_SelectNpc, which carry the flow on. The static config tables are filled by
 * the constructor, so the static helpers need a manager to have been built first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Games.Battle;
using Games.GlobeDefine;
using Games.Item;
using Games.LogicObj;
using hotfix.FB;
using UnityEngine;

namespace Shark
{
    public partial class MissionManager
    {
        /// <summary>
        /// Callback type for the accept, submit and abandon dictionaries. It receives the mission
        /// id that triggered it, runs once, and is then removed from its dictionary.
        /// </summary>
        public delegate void MissionDelegate(int nMissionId);

        private const int MISSION_FIRST = 1;

        /// <summary>
        /// Created on the first SyncMissionDict. SetMissionCommitFlag (when committing) and the
        /// empty-container branch of the sync both dereference it, so they rely on at least one
        /// sync having run.
        /// </summary>
        public MissionCache MissionCache;

        /// <summary>
        /// Set to true the first time OnAutoSearchFinish_CollectItem shows the full-bag tip. While
        /// it stays true that tip is not shown again. The constructor starts it at false.
        /// </summary>
        public bool IsBagfullTipsShow { get; set; }

        /// <summary>
        /// 任务
        /// </summary>
        public MissionContainer Missions = new MissionContainer();

        /// <summary>
        /// Accept callbacks use a composite key: mission id plus round config id × 10,000,000 (see
        /// Mission_Accept). The submit and abandon dictionaries below use the plain mission id. For
        /// any of them, a second registration for a key that is still pending is ignored, so the
        /// first callback wins.
        /// </summary>
        private readonly Dictionary<int, MissionDelegate> m_MissionAcceptDelegates = new Dictionary<int, MissionDelegate>();
        private readonly Dictionary<int, MissionDelegate> m_MissionSubmitDelegates = new Dictionary<int, MissionDelegate>();
        private readonly Dictionary<int, MissionDelegate> m_MissionAbandonDelegates = new Dictionary<int, MissionDelegate>();

        //限制自动寻路/打怪的主线任务
        public int CurMainMissionId = -1;

        //任务特效
        private readonly Dictionary<int, GameObject> m_MissionSceneEffectDict = new Dictionary<int, GameObject>();

        //任务颜色配置
        public const string m_MainMissionColor = "[f5de98]";

        /// <summary>
        /// These bracketed six-hex-digit strings are inline color tags placed in front of text. The
        /// regex helpers close a tag with "[-]". The done color marks completable missions and a
        /// combat-power requirement that is met. The param color wraps progress counters.
        /// </summary>
        public const string m_DicMissionColor = "[ffffff]";

        public const string m_DoneMissionColor = "[5FFFB9]";

        public const string m_ParamColor = "[53c7ff]";

        //其他相关功能
        public bool DoubleExpOption;

        public bool DailyMissionSkipOption;
        public bool GuildMissionSkipOption;
        /// <summary>
        /// Matches a function token "#F&lt;name&gt;P&lt;two chars&gt;". The name is matched lazily
        /// up to the first following P, and the two characters after P are the param index. For
        /// example, "#FROLEP05" yields name "ROLE" and index 5, and "#FKM01P03" yields "KM01" and
        /// 3.
        /// </summary>
        private static string constStr1 = "#F(.+?)P(..)";
        /// <summary>
        /// Matches a plain param token "#P" followed by exactly two characters holding the param
        /// slot index. For example, "#P02" reads mission param 2. These tokens are replaced after
        /// the #F tokens.
        /// </summary>
        private static string constStr2 = "#P(..)";
        /// <summary>
        /// Matches a progress counter made of digits, a slash and digits, such as "3/10".
        /// RegexParamColor colors it and RegexStringClearParam removes it.
        /// </summary>
        private static string constStr3 = "[0-9]+/[0-9]+";
        /// <summary>
        /// Matches a bracket holding exactly six characters, such as a color tag like "[5FFFB9]".
        /// The closing "[-]" has only one character inside, so RegexStringWithoutColor leaves it
        /// untouched.
        /// </summary>
        private static string constStr4 = "\\[......\\]";
        /// <summary>
        /// Matches greedily from the first "#C" to the last "#CEND", so several such blocks on one
        /// line are taken as a single match.
        /// </summary>
        private static string constStr5 = "#C(.+)#CEND";

        /// <summary>
        /// Set to true by Mission_Skip and cleared at the end of AutoPathFindToAccept (early
        /// returns there leave it as it is). While it is true, the Script_WingSkillPointSubmit
        /// branch of OnMissionScriptAcceptedClick returns without starting a path.
        /// </summary>
        public bool IsStopAutoOnAccept = false;

        //静态数据
        private static Dictionary<int, FB_MissionBase> missionBaseData;
        /// <summary>
        /// These static tables are reassigned each time a manager is built. Instance methods read
        /// them through TryGetValue. Static helpers such as IsCopyMission, IsPuzzeRoundMission and
        /// GetMissionBranchSort also read missionBaseData and roundConfigs, so they need a prior
        /// construction.
        /// </summary>
        private static Dictionary<int, FB_MissionLimit> missionLimitData;
        private static Dictionary<int, FB_MissionDictionary> missionDic;
        private static Dictionary<int, FB_MissionRoundConfig> roundConfigs;

        /// <summary>
        /// Role base id of the NPC that the ReSelectNpc coroutine is retrying, or -1 when no retry
        /// is running. OnAutoSearchFinish_SelectNpc checks it so it does not start a second retry
        /// loop for the same NPC.
        /// </summary>
        private int m_nIsSelectingId = -1;

        /// <summary>
        /// Loads the four static tables from their providers, whose GetData results are
        /// dictionaries keyed by row id, and clears the bag-full tip flag.
        /// </summary>
        public MissionManager()
        {
            missionBaseData = FB_MissionBaseProvider.Instance.GetData();
            missionLimitData = FB_MissionLimitProvider.Instance.GetData();
            missionDic = FB_MissionDictionaryProvider.Instance.GetData();
            roundConfigs = FB_MissionRoundConfigProvider.Instance.GetData();

            IsBagfullTipsShow = false;
        }

        /// <summary>
        /// Only forgets the cached effect objects. It neither stops nor destroys them, so after
        /// this call AddEffect creates fresh objects instead of replaying old ones.
        /// </summary>
        public void ClearMissionSceneEffect()
        {
            m_MissionSceneEffectDict.Clear();
        }

        /// <summary>
        /// Replays an effect that is already cached. Otherwise it creates a new one, parents it
        /// under the active scene's effect root when a scene is active, and caches it so that
        /// RemoveEffect can find it later.
        /// </summary>
        public void AddEffect(int nMissionSceneEffectId)
        {
            //添加action
            if (m_MissionSceneEffectDict.TryGetValue(nMissionSceneEffectId, out var vEffect))
            {
                // Reuse path: gets or attaches the client component on the cached object and
                // restarts playback, without creating a second object.
                ObjFactory.Inst.CheckAndCreateObj<Obj_MissionSceneEffectClient>(vEffect).Play();
            }
            else
            {
                // A new effect created while no scene is active stays unparented, but it is still
                // cached.
                vEffect = Singleton<ObjManager>.Instance.CreateMissionSceneEffectObj(nMissionSceneEffectId);
                if (GameManager.gameManager.ActiveScene != null)
                {
                    vEffect.transform.parent = GameManager.gameManager.ActiveScene.MissionSceneEffect.transform;
                }

                m_MissionSceneEffectDict.Add(nMissionSceneEffectId, vEffect);
            }
        }

        /// <summary>
        /// Stops the effect, drops it from the cache and destroys the GameObject. An id that is not
        /// cached does nothing.
        /// </summary>
        public void RemoveEffect(int nMissionSceneEffectId)
        {
            //调用停止action，Destroy
            if (m_MissionSceneEffectDict.TryGetValue(nMissionSceneEffectId, out var vEffect))
            {
                ObjFactory.Inst.CheckAndCreateObj<Obj_MissionSceneEffectClient>(vEffect).Stop();
                m_MissionSceneEffectDict.Remove(nMissionSceneEffectId);
                GameObject.Destroy(vEffect);
            }
        }

        #region 数据操作

        /// <summary>
        /// The unit goes into the container before OnMissionAccepted runs, because that handler
        /// uses GetMissionUnit to set up map points and area items. Then any Normal-type mission
        /// becomes the tracked main mission, and mission ids 66 and 78 turn the weather system off.
        /// </summary>
        public void AddMission(SMDMissionUnit vMissionUnit)
        {
            Missions.AddMissionUnit(vMissionUnit);
            OnMissionAccepted(vMissionUnit.MissionId);
            OnMissionChanged();

            {
                //处理主线任务id
                if (missionBaseData.TryGetValue(vMissionUnit.MissionId, out var vMissionBase))
                {
                    // Only missions whose base row has MissionType Normal replace
                    // CurMainMissionId. The bridge keeps its own copy, so both are set together.
                    if (vMissionBase.MissionType == (int)EMission_Type.Normal)
                    {
                        CurMainMissionId = vMissionUnit.MissionId;
                        GfxLogicBrige.Instance.CurMainMissionId = CurMainMissionId;
                    }
                }
            }

            //特定的任务开启与关闭天气系统
            if (vMissionUnit.MissionId == 66 || vMissionUnit.MissionId == 78)
            {
                // Fires the weather event with false for mission ids 66 and 78 only.
                CEventManager.Instance.FireEvent(EEventType.Event_SetWeatherSystemState, false);
            }
        }

        /// <summary>
        /// Removes the unit, refreshes NPC boards and asks the shortcut and list UIs to rebuild.
        /// Unlike abandon, it runs no callback and clears no map points.
        /// </summary>
        public void DelMission(int nMissionId)
        {
            Missions.DelMissionUnit(nMissionId);
            OnMissionChanged();

            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionShortcut, null);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionList, null);
        }

        /// <summary>
        /// The container state changes first, so that the handlers triggered by
        /// OnMissionStateChange see the new state. nSelectNum is carried down to the automatic
        /// submit that a Completable state can trigger.
        /// </summary>
        public void SetMissionState(int nMissionId, int nMissionState, int nSelectNum = 1)
        {
            Missions.SetMissionState(nMissionId, nMissionState);
            OnMissionChanged();

            OnMissionStateChange(nMissionId, nMissionState, nSelectNum);
        }

        public EMission_State GetMissionState(int nMissionId)
        {
            return Missions.GetMissionState(nMissionId);
        }

        /// <summary>
        /// Stores one param slot, then lets OnMissionParamChange react to the new values, for
        /// example by entering auto combat or showing progress tips.
        /// </summary>
        public void SetMissionParam(int nMissionId, int nParamIndex, int nParamValue)
        {
            Missions.SetMissionParam(nMissionId, nParamIndex, nParamValue);
            OnMissionChanged();

            OnMissionParamChange(nMissionId);
        }


        /// <summary>
        /// Replaces the whole container with a fresh one built from the server snapshot, so
        /// MissionUnit references taken from the old container no longer belong to Missions. It
        /// reconciles the cache's pending commits and refreshes the boards. A main mission id is
        /// picked only if none is tracked yet.
        /// </summary>
        public void SyncMissionDict(SMDMission smdMissions)
        {
            if (MissionCache == null)
            {
                MissionCache = new MissionCache();
            }

            // Replaced, not merged: units that the client marked locally, for example in
            // AutoPathFindToAccept, are discarded here.
            Missions = new MissionContainer(smdMissions);
            // Runs right after the container swap, so the cache reconciles against the new commit
            // state.
            MissionCache.SyncServerMissionCommit();

            OnMissionChanged();

            //处理主线任务id
            if (CurMainMissionId == -1)
            {
                // With missions held, the first Normal mission in dictionary enumeration order
                // becomes the tracked main mission. With none held, the PreMission of the first
                // acceptable Normal mission is tracked instead.
                if (Missions.MissionDict.Count > 0)
                {
                    foreach (var mission in Missions.MissionDict)
                    {
                        if (missionBaseData.TryGetValue(mission.Key, out var vMission))
                        {
                            if (vMission.MissionType == (int)EMission_Type.Normal)
                            {
                                CurMainMissionId = mission.Key;
                                GfxLogicBrige.Instance.CurMainMissionId = CurMainMissionId;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    //玩家没有任务，显示第一个可接任务
                    List<int> missionList = MissionCache.GetMissionCanAccept((int)EMission_Type.Normal, -1);
                    // If the candidate has no limit row, or its PreMission is -1, CurMainMissionId
                    // stays at -1 and the next sync tries again.
                    if (missionList.Count > 0)
                    {
                        var missionId = missionList[0];
                        FB_MissionLimit dataById = FB_MissionLimitProvider.Instance.GetDataById(missionId);
                        if (dataById != null && dataById.PreMission != -1)
                        {
                            CurMainMissionId = dataById.PreMission;
                            GfxLogicBrige.Instance.CurMainMissionId = CurMainMissionId;
                        }
                    }

                    // The list came from a pool, so it goes back to the pool here and must not be
                    // kept after this point.
                    MyListPool<int>.Recycle(missionList);
                }
            }
        }

        //接取首个任务
        public void AcceptFirstMission(object Param)
        {
            // Param must be a boxed int; the direct cast throws for any other type. Missions that
            // are already committed are not requested again.
            int nMissionId = (int)Param;
            if (!IsMissionHaveDone(nMissionId))
            {
                Mission_Accept(nMissionId);
            }
        }

        /// <summary>
        /// Uncommitting only updates the container. Committing also drops the mission from the
        /// cache's pending list and runs the full submit flow in OnMissionSumbit.
        /// </summary>
        public void SetMissionCommitFlag(int nMissionId, bool bCommited, bool showDialogue)
        {
            Missions.SetMissionCommit(nMissionId, bCommited);
            OnMissionChanged();

            if (bCommited)
            {
                MissionCache.RemoveCommitMission(nMissionId);
                OnMissionSumbit(nMissionId, showDialogue);
            }
        }

        #endregion

        #region CG请求

        //接取任务
        public void Mission_Accept_Auto(object nMissionId)
        {
            // Convert.ToInt32 accepts a boxed int or a numeric string. This form fits callback
            // slots that pass an object, such as the dialog continuation in OnMissionSumbit.
            Mission_Accept(Convert.ToInt32(nMissionId));
        }


        /// <summary>
        /// Sends the accept request, then registers the optional callback. The callback runs later
        /// in OnMissionAccepted, once the server adds the mission.
        /// </summary>
        public void Mission_Accept(int nMissionId, MissionDelegate acceptDelegate = null, int nRoundConfigId = -1, int nSelectNum = 1)
        {
            var vMsg = new CG_MissionAccept();
            vMsg.missionId = nMissionId;
            vMsg.roundId = nRoundConfigId;
            vMsg.selectNum = nSelectNum;
            NetworkSystem.Instance.SendMessage(vMsg);

            // A mission id or round id of -1 counts as 0 in the key, so Mission_Accept(-1, cb, 5)
            // registers key 50,000,000 and Mission_Accept(1234, cb) registers key 1234.
            var vPreId = nMissionId == -1 ? 0 : nMissionId;
            var vRoundConfig = nRoundConfigId == -1 ? 0 : nRoundConfigId;
            //10位偏移
            var vMissionKey = vPreId + vRoundConfig * 10000000;
            // OnMissionAccepted rebuilds the key from the accepted mission's SubId. When SubId is
            // above 0 the mission part there is 0, so a round callback is found only if it was
            // registered with mission id -1 and round id equal to SubId. For example,
            // Mission_Accept(1234, cb, 5) yields key 50,001,234, which never matches.
            if (acceptDelegate != null && !m_MissionAcceptDelegates.ContainsKey(vMissionKey))
            {
                m_MissionAcceptDelegates.Add(vMissionKey, acceptDelegate);
            }
        }

        //提交任务
        private void Mission_Sumbit_Auto(object nMissionId)
        {
            Mission_Submit(Convert.ToInt32(nMissionId));
        }

        /// <summary>
        /// Used as the fly-bus arrival callback in AutoPathFindToAccept. The first argument carries
        /// the mission id, and an empty argument list does nothing.
        /// </summary>
        private void Mission_Submit_Bus(params object[] objs)
        {
            if (objs.Length == 0)
            {
                return;
            }

            Mission_Submit(Convert.ToInt32(objs[0]));
        }

        //提交任务
        public void Mission_Submit(int nMissionId, MissionDelegate submitDelegate = null, long nBindId = -1, bool bDoubleExp = false, int nSelectNum = 1)
        {
            // Sends the complete request. The callback, keyed by plain mission id, runs in
            // OnMissionSumbit once the server confirms the commit. The default bindId of -1 and
            // doubleExp of false are sent as they are.
            var vMsg = new CG_MissionComplete();
            vMsg.selectNum = nSelectNum;
            vMsg.missionId = nMissionId;
            vMsg.bindId = nBindId;
            vMsg.doubleExp = bDoubleExp;
            NetworkSystem.Instance.SendMessage(vMsg);

            //delegate管理
            if (submitDelegate != null && !m_MissionSubmitDelegates.ContainsKey(nMissionId))
            {
                // Only the first pending callback per mission is kept. Submitting again before the
                // commit arrives does not replace it.
                m_MissionSubmitDelegates.Add(nMissionId, submitDelegate);
            }

            //繁星之灵，提交任务后询问服务器是否跳转服务
            if (nMissionId == 82)
            {
                // For mission id 82 a play-jump request follows the submit. It is sent right away,
                // without waiting for the commit.
                CG_PlayJump_Ask vPlayJumpAsk = new CG_PlayJump_Ask();
                NetworkSystem.Instance.SendMessage(vPlayJumpAsk);
            }
        }

        //放弃任务
        public void Mission_Abandon(int nMissionId, MissionDelegate abandonDelegate = null)
        {
            // Sends the abandon request. The optional callback runs in OnMissionAbandon when the
            // server reports the abandon.
            var vMsg = new CG_MissionAbandon();
            vMsg.missionId = nMissionId;
            NetworkSystem.Instance.SendMessage(vMsg);
            //delegate管理
            if (abandonDelegate != null && !m_MissionAbandonDelegates.ContainsKey(nMissionId))
            {
                m_MissionAbandonDelegates.Add(nMissionId, abandonDelegate);
            }
        }

        //跳过任务
        public void Mission_Skip(int nMissionId, int nIndex)
        {
            // The flag is set before the skip request goes out. It is cleared again only at the
            // end of AutoPathFindToAccept.
            IsStopAutoOnAccept = true;
            var vMsg = new CG_MissionSkip();
            vMsg.MissionId = nMissionId;
            vMsg.Index = nIndex;
            NetworkSystem.Instance.SendMessage(vMsg);
        }

        #endregion

        #region 任务 事件 (相关任务变化显示) 通知显示

        /// <summary>
        /// Level changes the result of CanAcceptMission through the limit LowLevel check, so NPC
        /// boards and the shortcut panel are refreshed.
        /// </summary>
        public void OnLevelUp()
        {
            Singleton<ObjManager>.Instance.UpdateNpcMissionBoard();
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionShortcut, null);
        }

        public void OnYuanShenLevelUp()
        {
            Singleton<ObjManager>.Instance.UpdateNpcMissionBoard();
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionShortcut, null);
        }

        /// <summary>
        /// Item counts feed the ItemNeed check in CanAcceptMission, so only the NPC boards need a
        /// refresh.
        /// </summary>
        public void OnItemChange()
        {
            Singleton<ObjManager>.Instance.UpdateNpcMissionBoard();
        }

        public void OnMissionChanged()
        {
            Singleton<ObjManager>.Instance.UpdateNpcMissionBoard();
        }

        /// <summary>
        /// After a scene change the shortcut, the list and the section reward UI rebuild from
        /// current data.
        /// </summary>
        public void OnChangeScene()
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionShortcut, null);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionList, null);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionSectionReward, null);
        }

        /// <summary>
        /// Called by AddMission after the unit is stored. Mission 77 saves the camera distance and
        /// sets it to 14, and mission 78 restores it. These run even when the mission has no base
        /// row, while everything after the base-row check is skipped in that case.
        /// </summary>
        public void OnMissionAccepted(int nMissionId)
        {
            //特殊情况
            if (nMissionId == 77)
            {
                GameManager.gameManager.PlayerDataPool.SetCameraDisByMission = true;

                CameraLogic.Instance.MarkDistance();
                CameraLogic.Instance.SetCameraDistance(14);
            }

            if (nMissionId == 78)
            {
                CameraLogic.Instance.ResetBloodDistance();
                GameManager.gameManager.PlayerDataPool.SetCameraDisByMission = false;
            }

            // Without a base row, no callback runs and no events fire for this accept.
            if (!missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
            {
                return;
            }

            // Rebuilds the key that Mission_Accept stored. With SubId 5, mission 1234 gives 0 + 5
            // × 10,000,000 = 50,000,000. With SubId -1 it gives 1234 + 0 = 1234.
            int nMissionKey;
            int nPreId = nMissionId == -1 ? 0 : nMissionId;
            int nSubId = vMissionBase.SubId == -1 ? 0 : vMissionBase.SubId;
            if (nSubId > 0)
            {
                // Round missions drop their own id from the key, so a single round callback
                // matches whichever mission of that round the server hands out.
                nPreId = 0;
            }

            // The callback runs before it is removed from the dictionary.
            nMissionKey = nPreId + nSubId * 10000000;
            if (m_MissionAcceptDelegates != null && m_MissionAcceptDelegates.ContainsKey(nMissionKey))
            {
                m_MissionAcceptDelegates[nMissionKey](nMissionId);
                m_MissionAcceptDelegates.Remove(nMissionKey);
            }

            // Param -1 is passed to the other-mission-param event, then the shortcut and list UIs
            // refresh.
            CEventManager.Instance.FireEvent(EEventType.Event_SetOtherMissionParam, -1);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionShortcut, null);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionList, null);

            // Without a dictionary row, the rest of the accept handling is skipped: bottom window,
            // scene effect, map points, dialog, auto pathing and the guide notice.
            FB_MissionDictionary vMissionDictionaryData = FB_MissionDictionaryProvider.Instance.GetDataById(nMissionId);
            if (vMissionDictionaryData == null)
            {
                return;
            }

            //任务开启 底部副本目标小窗口
            if (vMissionDictionaryData.BottomDict != -1 && !Singleton<FittingManager>.Instance.IsFitting)
            {
                // The bottom target window is not shown while fitting is active.
                CEventManager.Instance.FireEvent(EEventType.Event_ShowBottomMissionDesc, nMissionId);
            }

            //开始时场景上出效果
            if (vMissionDictionaryData.SceneEffectIdApt != -1)
            {
                // The table's effect type picks the action. 0 removes the effect, and any other
                // value adds or replays it.
                MissionSceneEffectOpt(vMissionDictionaryData.SceneEffectIdApt, vMissionDictionaryData.EftTypeApt);
            }

            // Map points and area items need the live unit from the container, which AddMission
            // put there before calling this method.
            MissionUnit vMissionUnit = GetMissionUnit(nMissionId);
            if (vMissionUnit != null)
            {
                //处理地图标记点并特殊化
                GenGroupPoint(vMissionUnit, vMissionBase);
                //区域类型任务处理
                if (vMissionBase.LogicType == 4)
                    GameManager.gameManager.AreaItemManager.AddAreaItem(nMissionId);
            }

            //接取对话
            if (vMissionBase.MidMissionStoryID != -1)
            {
                // The accept dialog plays at the NPC that gives the mission, and
                // AutoPathFindToAccept runs as its continuation with the mission id. If the NPC
                // role row is missing, neither the dialog nor the auto path runs.
                FB_RoleBaseAttr vNpcAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(vMissionBase.AcceptDataID);
                if (vNpcAttr != null)
                {
                    Obj_NPC vNpc = Singleton<ObjManager>.GetInstance().FindObjCharacterInSceneByRoleBaseId(vNpcAttr.Id, true) as Obj_NPC;
                    Singleton<DialogCore>.Instance.SetStoryDialog(vNpc, vMissionBase.MidMissionStoryID, AutoPathFindToAccept, nMissionId);
                }
            }
            else
            {
                // No mid-mission story, so auto pathing starts at once.
                AutoPathFindToAccept(nMissionId);
            }

            // Runs whenever a dictionary row exists, including when the dialog branch produced
            // nothing.
            GameManager.gameManager.GuideManager.OnGuideLimitChange(GameDefine_Globe.EGuideActiveType.GuideActive_AcceptMission, nMissionId);
        }

        //从对话和自动寻路进入功能界面
        public void FunctionOpen(object vDataObj, int nSelectNum = 1)
        {
            // Parses the object's ToString, so a boxed int or a string both work. Mission 74 maps
            // to function 10 and mission 104 to function 17. Any other id looks up function id -1.
            int nMissionId = int.Parse(vDataObj.ToString());
            int nFuncBaseId = -1;
            if (nMissionId == 74) //通天塔功能开启
                nFuncBaseId = 10;
            if (nMissionId == 104) //战纹沉睡功能开启
                nFuncBaseId = 17;
            //初始化新功能
            FB_FunctionBase vFuncBase = FB_FunctionBaseProvider.Instance.GetDataById(nFuncBaseId);
            // The function row is read before the panel opens. The event carrying it fires only
            // when the panel's open callback runs.
            UIManager.ShowUI(UIInfo.FunctionOpenInitPanel, (bSync, vParams) => { CEventManager.Instance.FireEvent(EEventType.Event_OpenFuncInit, vFuncBase); });
        }

        /// <summary>
        /// Submit flow. It runs the pending submit callback, then special cases for missions 79,
        /// 104 and 74, otherwise it offers the next mission and shows a completion panel or chapter
        /// UI. Guides, skill unlock panels and the bottom window are then cleaned up. Everything
        /// after the callback needs a base row.
        /// </summary>
        public void OnMissionSumbit(int nMissionId, bool showDialogue)
        {
            if (m_MissionSubmitDelegates != null && m_MissionSubmitDelegates.ContainsKey(nMissionId))
            {
                m_MissionSubmitDelegates[nMissionId](nMissionId);
                m_MissionSubmitDelegates.Remove(nMissionId);
            }

            // Missions without a base row get only the callback.
            if (missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
            {
                if (nMissionId == 79)
                {
                    GameManager.gameManager.PlayerDataPool.FinishSpecMission = true; //添加完成标记位
                }

                if (nMissionId == 104) //109不用考虑在外面，因为对话通话后会有短暂时间停顿
                {
                    //沉睡功能开启
                    int nStoryMovId = vMissionBase.StoryMovId;
                    if (nStoryMovId != -1)
                    {
                        // Mission 104 plays its end movie, if one is set, with FunctionOpen as the
                        // continuation. Unlike 74, nothing opens when StoryMovId is -1.
                        Singleton<StoryManager>.Instance.Play(nStoryMovId, FunctionOpen, nMissionId);
                    }
                }
                else if (nMissionId == 74)
                {
                    //通天塔功能开启
                    FunctionOpen(nMissionId);
                }
                else
                {
                    //去接下一个任务
                    int nNextMissionID = -1;
                    int nNextBranchMissionID = -1;
                    // The branch id is read here but not used further in this method.
                    nNextMissionID = vMissionBase.NextMissionID;
                    nNextBranchMissionID = vMissionBase.NextBranchMissionID;
                    Obj_NPC vSelectNpc = null;
                    if (nNextMissionID != -1)
                    {
                        // Auto-accept missions chain into the next mission through its pre-story
                        // dialog, whose continuation sends the accept. If the next mission has no
                        // pre-story, this branch does nothing.
                        if (vMissionBase.IsAutoAptMission)
                        {
                            if (missionBaseData.TryGetValue(nNextMissionID, out var vNextMissionBase))
                            {
                                if (vNextMissionBase.PreMissionStoryID != -1)
                                {
                                    // showDialogue is passed through to the dialog system
                                    // unchanged.
                                    Singleton<DialogCore>.Instance.SetStoryDialog(null, vNextMissionBase.PreMissionStoryID, Mission_Accept_Auto, nNextMissionID, showDialogue);
                                }
                            }
                        }
                        else
                        {
                            // For manual chaining, the completing NPC's dialog opens with the next
                            // mission only if that NPC is in the scene and can hand it out. That
                            // NPC is then also passed to the completion and chapter UIs.
                            FB_RoleBaseAttr vNpcAttr = FB_RoleBaseAttrProvider.Instance.GetDataById(vMissionBase.CompleteDataID);
                            if (vNpcAttr != null)
                            {
                                Obj_NPC vNpc = Singleton<ObjManager>.GetInstance().FindObjCharacterInSceneByRoleBaseId(vNpcAttr.Id, true) as Obj_NPC;
                                if (vNpc != null && GameManager.gameManager.MissionManager.IsNpcMissionCanAccepted(vNpc, nNextMissionID))
                                {
                                    Singleton<DialogCore>.Instance.CurMissionUnit = new MissionUnit(nNextMissionID);
                                    Singleton<DialogCore>.Instance.ShowNpcDialog(vNpc);
                                    vSelectNpc = vNpc;
                                }
                            }
                        }
                    }

                    //弹通用完成面板
                    if (vMissionBase.IsMissionComplete)
                    {
                        // Set just before the completion panel opens, in this branch only.
                        GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
                        UIManager.ShowUI(UIInfo.MissionCompletePanel, (bSync, vPavam) =>
                        {
                            GameObject vUIObj = UIManager.GetUIByUIInfo(UIInfo.MissionCompletePanel);
                            MissionCompleteLogic vLogic = ComponentFactory.Inst.CheckAndCreateComponent<MissionCompleteLogic>(vUIObj);
                            vLogic.InitMissionComplete(vMissionBase, showDialogue, vSelectNpc);
                        });
                    }
                    else
                    {
                        // The chapter interlude shows only for missions with a chapter string that
                        // are not mission id 51. It first clears cached UI, pop-ups and tips.
                        if (vMissionBase.ChapterStringID != -1 && vMissionBase.Id != 51)
                        {
                            UIManager.ClearAllCacheUI();
                            UIManager.ClosePopUIRoot();
                            UIManager.CloseAllTipUI();

                            object[] vArgs = { vMissionBase.ChapterStringID, vSelectNpc, nMissionId, vMissionBase.ChapterNameStringID };
                            // The argument order here is chapter string, NPC, mission id, chapter
                            // name. OpenUIOnCall_MissionChap reads the elements back by index, so
                            // both places must change together.
                            UIManager.ShowUI(UIInfo.MissionChap, OpenUIOnCall_MissionChap, vArgs);
                        }
                    }
                }

                //清理任务对应的可完成任务特效
                GameManager.gameManager.GuideManager.DisposeMissionGuide(nMissionId);
                // Runs for every submitted mission that has a base row, after any dialog or UI
                // from the branches above has been queued.
                GameManager.gameManager.GuideManager.OnGuideLimitChange(GameDefine_Globe.EGuideActiveType.GuideActive_CompleteMission, nMissionId);

                //通天塔之前的仙技打开
                if (nMissionId == 102 && GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.AddSkillPoint) == 0)
                {
                    // For mission 102, the skill unlock panel opens only while the AddSkillPoint
                    // mission data is 0.
                    UIManager.CloseAllTipUI();
                    UIManager.ShowUI(UIInfo.ShilnUnlock, null);
                }

                //战纹沉睡的秦时仙技打开
                if (nMissionId == 155 && GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.AddSkillPoint) == 0)
                {
                    // Same check as for mission 102, using the second unlock panel and without
                    // closing tips first.
                    UIManager.ShowUI(UIInfo.ShilnUnlock2, null);
                }

                FB_MissionDictionary vMissionDictionaryData = FB_MissionDictionaryProvider.Instance.GetDataById(nMissionId);
                //任务结束 底部副本目标小窗口
                if (vMissionDictionaryData != null)
                {
                    // Hides the bottom target window that OnMissionAccepted showed, with the same
                    // fitting check.
                    if (vMissionDictionaryData.BottomDict != -1 && !Singleton<FittingManager>.Instance.IsFitting)
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_HideBottomMissionDesc, nMissionId);
                    }
                }
            }
        }

        /// <summary>
        /// Closes the award panel first. Then it unpacks the arguments by position (0 chapter, 1
        /// NPC, 2 mission id, 3 the chapter name id, which is read into nBindId) and passes them on
        /// to the end-story UI.
        /// </summary>
        private void OpenUIOnCall_MissionChap(bool bSucc, object[] param)
        {
            UIManager.CloseUI(UIInfo.MissionAwardPanel, true);

            int nChapterId = (int)param[0];
            int nBindId = (int)param[3];
            int nCompleteMissionId = (int)param[2];
            Obj_NPC vSelectNpc = param[1] as Obj_NPC;

            //初始化场景对话
            CEventManager.Instance.FireEvent(EEventType.Event_InitEndStoryUI, nChapterId, nBindId, nCompleteMissionId, vSelectNpc);
        }

        /// <summary>
        /// Runs the pending abandon callback, refreshes the lists, removes map points and area
        /// items, stops auto search unless this is a copy mission, and disposes the mission guide.
        /// </summary>
        public void OnMissionAbandon(int nMissionId)
        {
            if (m_MissionAbandonDelegates != null && m_MissionAbandonDelegates.ContainsKey(nMissionId))
            {
                m_MissionAbandonDelegates[nMissionId](nMissionId);
                m_MissionAbandonDelegates.Remove(nMissionId);
            }

            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionShortcut, null);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionList, null);


            if (missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
            {
                DelGroupPoint(vMissionBase);
                if (vMissionBase.LogicType == 4)
                    GameManager.gameManager.AreaItemManager.RemoveAreaItem(nMissionId);

                // Copy missions keep auto search running through an abandon, while other types
                // stop it.
                if (!IsCopyMission(nMissionId))
                {
                    GameManager.gameManager.AutoSearch.Stop();
                }
            }

            GameManager.gameManager.GuideManager.DisposeMissionGuide(nMissionId);
        }

        /// <summary>
        /// Runs when the state becomes Completable. It needs both table rows, switches the
        /// completion scene effect, removes map points and area items, then either plays the end
        /// movie or goes straight to auto submit.
        /// </summary>
        public void OnMissionCanCompleted(int nMissionId, int nSelectNum = 1)
        {
            if (!missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
            {
                return;
            }

            if (!missionDic.TryGetValue(nMissionId, out var vMissionDictionaryData))
            {
                return;
            }

            //开始时场景上出效果
            if (vMissionDictionaryData.SceneEffectIdCpt != -1)
            {
                // The comment above says start, but this uses the completion fields
                // SceneEffectIdCpt and EftTypeCpt, with 0 meaning remove.
                MissionSceneEffectOpt(vMissionDictionaryData.SceneEffectIdCpt, vMissionDictionaryData.EftTypeCpt);
            }

            // Collection points from the accept step are cleared as soon as the mission can be
            // completed, not only on submit.
            DelGroupPoint(vMissionBase);

            if (vMissionBase.LogicType == 4 && GameManager.gameManager.AreaItemManager != null)
                GameManager.gameManager.AreaItemManager.RemoveAreaItem(nMissionId);

            //结束对话
            if (vMissionBase.StoryMovId != -1 && nMissionId != 74 && nMissionId != 104) //通天塔开启不用播放对话
            {
                // Missions 74 and 104 skip the end movie here, because their movie or function
                // opens on submit. The movie's continuation calls AutoPathFindToSumbit with the
                // default select count of 1.
                Singleton<StoryManager>.Instance.Play(vMissionBase.StoryMovId, AutoPathFindToSumbit, nMissionId);
            }
            else
            {
                AutoPathFindToSumbit(nMissionId, nSelectNum);
            }

            //特殊处理
            if (nMissionId == 1208)
            {
                // For mission 1208, network message processing is paused until movie 1006 ends
                // (ResetMsgState turns it back on), and a transfer to scene 30 is requested. The
                // pause is set before both so that messages arriving during the movie wait.
                NetworkSystem.Instance.CanProcessMsg = false;
                Singleton<StoryManager>.Instance.Play(1006, ResetMsgState);
                CG_WorldTrans vTransMsg = new CG_WorldTrans();
                vTransMsg.SceneId = 30;
                Singleton<ObjManager>.Instance.MainPlayer.ChangeScene(vTransMsg);
            }
        }

        /// <summary>
        /// Its signature matches the movie-end callback, which passes an object and an int. Both
        /// are ignored.
        /// </summary>
        private void ResetMsgState(object obj, int nParam = 1)
        {
            NetworkSystem.Instance.CanProcessMsg = true;
        }

        #endregion

        #region 任务自动寻路相关

        //自动寻路接取任务
        private void AutoPathFindToAccept(object missionIdObj)
        {
            // Continuation after accepting. It parses the id from ToString, needs both table rows,
            // and may stop early for the level-limited main-line case. Otherwise it paths toward
            // the target or rides a fly bus. The flag reset at the end runs only if no early
            // return was taken.
            int nMissionId = int.Parse(missionIdObj.ToString());

            #region 任务静态数据

            if (!missionDic.TryGetValue(nMissionId, out var vMissionDictionaryData))
            {
                return;
            }

            if (!missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
            {
                return;
            }

            #endregion

            // While the main mission limits auto search, SubId 19 missions only mark the main
            // mission dirty and do not move the player.
            if (IsMainMissionLimitAutoSearch() && vMissionBase.SubId == 19)
            {
                SetMainMissionDirty();
                return;
            }

            // Only missions that allow auto pathing and need no transmit are moved.
            if (vMissionDictionaryData.IsAutoFindPath && !vMissionBase.IsNeedTransmit)
            {
                MissionUnit vUnit = GameManager.gameManager.MissionManager.GetMissionUnit(nMissionId);
                // The local unit is set to Accepted so that the click handlers below treat it as
                // accepted. The next server sync overwrites this.
                if (vUnit.State == EMission_State.Canceptable || vUnit.State == EMission_State.Failed)
                {
                    vUnit.State = EMission_State.Accepted;
                }

                //自动寻路——飞行公交
                int busIndex = GetFlyBusIndex(nMissionId);
                // With no bus route, or with an auto-complete mission, the normal accepted-click
                // path runs with bOnClick false. Otherwise the fly bus goes to the route end and
                // submits on arrival.
                if (busIndex == -1 || IsMissionAutoComplete(vUnit)) //无自动寻路公交
                {
                    GameManager.gameManager.MissionManager.OnMissionAcceptedClick(vUnit, false, false);
                }
                else //有自动寻路公交 
                {
                    // The destination is the last point of this mission's route in
                    // BusConst.BusPos. The index is the one GetFlyBusIndex found in
                    // BusConst.MissionIds.
                    Vector3 vPos = BusConst.BusPos[busIndex][BusConst.BusPos[busIndex].Length - 1];
                    float nPosX = vPos.x, nPosY = vPos.y, nPosZ = vPos.z;

                    AutoSearchPoint vDestPoint = new AutoSearchPoint(GameManager.gameManager.RunningScene, nPosX, nPosY, 0, vUnit.MissionId, nPosZ);
                    GameManager.gameManager.AutoSearch.BuildFlyBus(busIndex, vDestPoint, Mission_Submit_Bus, nMissionId);
                }
            }

            // Reached only when the table lookups and the limit check passed.
            IsStopAutoOnAccept = false;
        }

        //自动寻路到完成
        private void AutoPathFindToSumbit(object nMissionIdObj, int nSelectNum = 1)
        {
            // The direct cast requires a boxed int. Both the movie continuation and the direct
            // call pass one.
            int nMissionId = (int)nMissionIdObj;
            //特殊处理，安装正常流程需要发送给服务器一个位置信息
            if (nMissionId == 65)
            {
                // For mission 65 only, the fixed x/z coordinates are sent to the server. The
                // player is then placed at terrain height at that spot, faces server direction 0,
                // and the camera switches to auto-path mode.
                const float xCoord = 190.05f, zCoord = 158.77f;
                CG_RequestSetScenePos vMsg = new CG_RequestSetScenePos();
                vMsg.PosX = xCoord;
                vMsg.PosZ = zCoord;

                NetworkSystem.Instance.SendMessage(vMsg);

                Obj_MainPlayer vPlayer = Singleton<ObjManager>.Instance.MainPlayer;
                if (vPlayer != null)
                {
                    var newPos = Games.Scene.ActiveScene.GetTerrainPosition(new Vector3(vMsg.PosX, 0, vMsg.PosZ));
                    vPlayer.gameObject.transform.localPosition = newPos;
                    vPlayer.gameObject.transform.rotation = Utils.DirServerToClient(0);
                    CameraLogic.Instance.StartAutoPathingCamera();
                }
            }

            #region 任务表数据

            if (!missionDic.TryGetValue(nMissionId, out var vMissionDictionaryData))
            {
                return;
            }

            if (!missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
            {
                return;
            }

            #endregion


            // On the last round, no normal submit path is taken. Only the dirty mark and, for
            // script param 110, a path to the perfect-guaji map point are set up, with the round
            // reward UI shown on arrival. The method returns whether or not a path was built.
            if (IsLastRoundMission(nMissionId))
            {
                if (IsMainMissionLimitAutoSearch() && vMissionBase.SubId == 19)
                {
                    SetMainMissionDirty();
                }

                //代打限制（特殊处理，完美咕咕任务特殊流程）
                if (Missions.GetMissionParam(nMissionId, (int)EMissionDataId.ScriptId) == 110)
                {
                    // If the map data is missing, nothing moves and the method still returns.
                    FB_MiniMap vMiniMap = MiniMapData.GetPerfectGuaJiMiniMapData();
                    if (vMiniMap != null)
                    {
                        AutoSearchPoint vPoint = new AutoSearchPoint(vMiniMap.Scene, vMiniMap.PosX, vMiniMap.PosZ, -1);
                        GameManager.gameManager.AutoSearch.BuildPath(vPoint, true, true, 0, TargetItemData.AutoSelectMonsterOnEnd, vMiniMap.NpcID);
                        GameManager.gameManager.AutoSearch.SceneDelegateParam = nMissionId;
                        GameManager.gameManager.AutoSearch.OnArriveScene = ShowRoundRewardUI;
                    }
                }

                return;
            }

            // Auto-complete missions submit here, or play their before-story first, and skip
            // pathing.
            if (IsMissionAutoComplete(GetMissionUnit(nMissionId)))
            {
                AutoSubmitMission(vMissionBase, nSelectNum);
                return;
            }

            // The same main-line limit check as in AutoPathFindToAccept, placed after the
            // last-round and auto-complete cases.
            if (IsMainMissionLimitAutoSearch() && vMissionBase.SubId == 19)
            {
                SetMainMissionDirty();
                return;
            }

            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            // The path starts from a coroutine at least one frame later. It also waits for the
            // dimension to be 0 and for loot pickup to finish.
            if (vMissionDictionaryData.IsCAutoFindPath && mainPlayer != null)
            {
                //扔到下一帧去，避免玩家参与战斗等情况
                StartCoroutineManager.inst.StartCoroutine(AutoPathFindToSumbitIEnumerator(nMissionId));
            }
        }

        /// <summary>
        /// Linear search. The returned index also selects the route in BusConst.BusPos, so the two
        /// arrays must stay aligned. -1 means the mission has no bus.
        /// </summary>
        private int GetFlyBusIndex(int nMissionId)
        {
            for (int i = 0; i < BusConst.MissionIds.Length; i++)
            {
                if (BusConst.MissionIds[i] == nMissionId)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 日常环数据
        /// </summary>
        public bool IsLastRoundMission(int nMissionId)
        {
            // True only when param slot 0 equals 10. For example, param 0 = 10 gives true and 9
            // gives false. Slot 0 is the same slot OnMissionScriptCompeletedClick checks.
            return Missions.GetMissionParam(nMissionId, 0) == 10;
        }

        /// <summary>
        /// 主线任务是否限制自动寻路
        /// </summary>
        /// <returns></returns>
        public bool IsMainMissionLimitAutoSearch()
        {
            // False with no player or above level 110. Otherwise it looks only at the first Normal
            // mission in dictionary order and returns true when that mission is not level-limited
            // (not an accepted ConfirmMessage mission). Holding no Normal mission gives false.
            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.m_MainPlayer;
            if (mainPlayer == null) return false;
            if (mainPlayer.BaseAttr.Level > 110)
            {
                return false;
            }

            Dictionary<int, MissionUnit>.ValueCollection missionValues = Missions.MissionDict.Values;
            foreach (MissionUnit missionUnit in missionValues)
            {
                if (missionUnit != null && missionBaseData.TryGetValue(missionUnit.MissionId, out var vMissionBase))
                {
                    if (vMissionBase.MissionType == (int)EMission_Type.Normal)
                    {
                        return !IsLevelLimitMainMission(missionUnit);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first held unit whose base SubId equals the round config id, in dictionary
        /// order, or null.
        /// </summary>
        public MissionUnit GetRoundMission(int nMissionRoundConfigId)
        {
            foreach (var vMissionUnit in Missions.MissionDict.Values)
            {
                if (vMissionUnit != null && missionBaseData.TryGetValue(vMissionUnit.MissionId, out var vMissionBase))
                {
                    if (vMissionBase.SubId == nMissionRoundConfigId)
                    {
                        return vMissionUnit;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// With a before-submit story, the dialog plays from a coroutine and its continuation
        /// submits without passing nSelectNum. Otherwise the submit is sent at once with the select
        /// count.
        /// </summary>
        private void AutoSubmitMission(FB_MissionBase vMissionBase, int nSelectNum = 1)
        {
            if (vMissionBase.BeforeMissionStoryID != -1)
            {
                StartCoroutineManager.inst.StartCoroutine(PlayStoryDiaLog(vMissionBase));
            }
            else
            {
                Mission_Submit(vMissionBase.Id, null, -1, false, nSelectNum);
            }
        }

        /// <summary>
        /// Waits one frame, then waits while the dimension id is not 0. If DelayAffterCommit is
        /// set, it waits once for delay/1000 + 1 seconds (2000 gives 3 s) and then keeps waiting
        /// per frame until the dimension is 0. Finally it opens the story dialog, which submits on
        /// close.
        /// </summary>
        private IEnumerator PlayStoryDiaLog(FB_MissionBase vMissionBase)
        {
            yield return new WaitForEndOfFrame(); //暂时不加延迟，容易出现处于传送两次对话

            while (GameManager.gameManager.PlayerDataPool.DimensionId != 0)
            {
                //大世界需要延迟
                if (vMissionBase != null && vMissionBase.DelayAffterCommit != -1)
                {
                    yield return new WaitForSeconds(vMissionBase.DelayAffterCommit / 1000f + 1f); //多加1秒，避免时间不一样
                    break;
                }

                yield return new WaitForEndOfFrame();
            }

            // Runs after the timed wait too, so the dialog opens only once the dimension id is 0.
            while (GameManager.gameManager.PlayerDataPool.DimensionId != 0)
            {
                yield return new WaitForEndOfFrame();
            }

            Singleton<DialogCore>.Instance.SetStoryDialog(null, vMissionBase.BeforeMissionStoryID, Mission_Sumbit_Auto, vMissionBase.Id);
        }

        /// <summary>
        /// Same wait pattern as PlayStoryDiaLog, plus a wait until drop pickup ends. After that the
        /// completed-click handler runs, but only if the mission is still held.
        /// </summary>
        private IEnumerator AutoPathFindToSumbitIEnumerator(int nMissionId)
        {
            yield return new WaitForEndOfFrame();

            while (GameManager.gameManager.PlayerDataPool.DimensionId != 0)
            {
                //大世界需要延迟
                if (missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
                {
                    if (vMissionBase.DelayAffterCommit != -1)
                    {
                        //任务多见1秒，这里至少需要等待一帧，这里就不判断了
                        yield return new WaitForSeconds(vMissionBase.DelayAffterCommit / 1000f + 1f); //多加1秒，避免时间不一样
                        break;
                    }
                }

                yield return new WaitForEndOfFrame();
            }

            while (GameManager.gameManager.PlayerDataPool.DimensionId != 0 || Singleton<DropItemManager>.Instance.IsPicking)
            {
                yield return new WaitForEndOfFrame();
            }

            MissionUnit vUnit = GameManager.gameManager.MissionManager.GetMissionUnit(nMissionId);
            if (vUnit != null)
            {
                GameManager.gameManager.MissionManager.OnMissionCompletedClick(vUnit, false);
            }
        }

        /// <summary>
        /// Opcode 0 removes the effect. Any other value adds it, or replays it if it is cached.
        /// </summary>
        public void MissionSceneEffectOpt(int nEffectId, int nOpt)
        {
            if (nOpt == 0)
            {
                RemoveEffect(nEffectId);
            }
            else
            {
                AddEffect(nEffectId);
            }
        }

        #endregion

        /// <summary>
        /// Refreshes the lists. A Completable state fires the complete event and starts
        /// OnMissionCanCompleted with the select count. Then, for missions with a base row, it
        /// marks the main or daily mission dirty when the level limits apply.
        /// </summary>
        public void OnMissionStateChange(int nMissionId, int nMissionState, int nSelectNum = 1)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionShortcut, null);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionList, null);

            if (nMissionState == (int)EMission_State.Completable)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_MissionComplete, nMissionId);
                OnMissionCanCompleted(nMissionId, nSelectNum);
            }

            //特殊功能处理
            if (missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
            {
                //处理代打环任务
                if (IsMainMissionLimitAutoSearch() && vMissionBase.SubId == 19)
                {
                    SetMainMissionDirty();
                }

                //限制的主线任务
                if (IsLevelLimitMainMission(GetMissionUnit(nMissionId)))
                {
                    // The daily round mission gets the cannot-finish tip when this mission is an
                    // accepted main-line ConfirmMessage mission.
                    SetRichangDirty();
                }
            }
        }

        /// <summary>
        /// Reacts to param updates. Slot 0 equal to 1 on collect or perfect-guaji missions starts
        /// auto combat and hides the group points. Slot 1 at 1 or more may show a progress tip.
        /// Slots 1 to 3 decide whether the param UI event fires.
        /// </summary>
        public void OnMissionParamChange(int nMissionId)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionList, null);

            if (missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
            {
                MissionUnit vUnit = GetMissionUnit(nMissionId);
                if (vUnit != null)
                {
                    // The main player check below guards both auto combat and the group point
                    // deactivation.
                    if (vUnit.Param[0] == 1)
                    {
                        // && binds tighter than ||, so this reads: CollectItem, or (Script and
                        // script id PerfectGuaJi). The vUnit null test inside is always true here.
                        if (vMissionBase.LogicType == (int)EMission_Logic_Type.CollectItem
                            || vMissionBase.LogicType == (int)EMission_Logic_Type.Script && vUnit != null &&
                            vUnit.Param[(int)EMissionDataId.ScriptId] == (int)EScript_Logic_Type.Script_PerfectGuaJi)
                        {
                            if (Singleton<ObjManager>.GetInstance().MainPlayer != null)
                            {
                                Singleton<ObjManager>.GetInstance().MainPlayer.EnterAutoCombat();
                                GameManager.gameManager.GroupPointsManager.DeAvctiveMissionGroupPoint(nMissionId);
                            }
                        }
                    }

                    // The progress tip shows only for non-copy missions of the listed kinds whose
                    // follow text holds #F or #P tokens. The param event fires whenever slot 1 is
                    // 1 or more.
                    if (vUnit.Param[1] >= 1)
                    {
                        if (vMissionBase.MissionType != (int)EMission_Type.Copy)
                        {
                            // Because of operator precedence, the final PurgeBadGuys test stands
                            // on its own, so it applies to any logic type, not only Script.
                            if (vMissionBase.LogicType == (int)EMission_Logic_Type.KillMonster || vMissionBase.LogicType == (int)EMission_Logic_Type.LootItem
                                                                                               || vMissionBase.LogicType == (int)EMission_Logic_Type.Script && vUnit.Param[(int)EMissionDataId.ScriptId] == (int)EScript_Logic_Type.Script_WanderMonster
                                                                                               || vUnit.Param[(int)EMissionDataId.ScriptId] == (int)EScript_Logic_Type.Script_PurgeBadGuys)
                            {
                                if (missionDic.TryGetValue(nMissionId, out var vMissionDictionaryData))
                                {
                                    if (vMissionDictionaryData.FollowText.Contains("#F") || vMissionDictionaryData.FollowText.Contains("#P"))
                                    {
                                        CEventManager.Instance.FireEvent(EEventType.Event_ShowSpecialTipItem, ESpecialMessageTipType.Type_Mission, GetParamString(nMissionId));
                                    }
                                }
                            }
                        }

                        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionParam, nMissionId);
                    }
                    else if (vUnit.Param[1] == 0)
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionParam, nMissionId);
                    }

                    // Slots 2 or 3 above 0 fire the param event again, so one update can fire it
                    // twice.
                    if ((vUnit.Param[2] > 0 || vUnit.Param[3] > 0))
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionParam, nMissionId);
                    }
                }
            }
        }

        #region npc头顶任务显示

        /*
		 * 排序：
		 * A）完成任务
		 * B）接任务
		 * C）对于日常任务要排最后
		 */

        /// <summary>
        /// 当前Npc头顶任务显示
        /// </summary>
        public List<MissionUnit> GetNpcMissionList(Obj_NPC objNpc)
        {
            // Builds the list for the NPC's overhead mark. First come held missions that this NPC
            // completes and that are Accepted or Completable. Then come the NPC's own missions
            // that it gives and that can be accepted now. The result is a pooled list that the
            // caller must recycle.
            List<MissionUnit> vNeedAdd = MyListPool<MissionUnit>.Get();

            //策划要求需求与日常分别显示，排序采用不同的方式
            //A）处理完成任务
            using var vMissionDicEnumerator = Missions.MissionDict.GetEnumerator();
            while (vMissionDicEnumerator.MoveNext())
            {
                var pPair = vMissionDicEnumerator.Current;
                int nMissionId = pPair.Key;
                if (missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
                {
                    // Script missions resolve the completing NPC from a mission param, and other
                    // missions from the table. See GetMissionCompletedNpcId.
                    var vCompletedNpcId = GetMissionCompletedNpcId(pPair.Value, vMissionBase);
                    if (objNpc.BaseAttr.RoleBaseID == vCompletedNpcId)
                    {
                        EMission_State vMissionState = GetMissionState(nMissionId);
                        if (vMissionState == EMission_State.Accepted || vMissionState == EMission_State.Completable)
                        {
                            vNeedAdd.Add(Missions.MissionDict[nMissionId]);
                        }
                    }
                }
            }

            //B) 处理可接任务
            for (int i = 0; i < objNpc.m_listMissionID.Count; ++i)
            {
                int nMissionId = objNpc.m_listMissionID[i];
                if (missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
                {
                    if ((objNpc.BaseAttr.RoleBaseID == vMissionBase.AcceptDataID)
                        && CanAcceptMission(nMissionId))
                    {
                        // These are new units built from the id, not entries of the container.
                        vNeedAdd.Add(new MissionUnit(nMissionId));
                    }
                }
            }

            // The sort uses only the mission type's configured order, larger value first.
            // List.Sort is not stable, so missions of equal type may not keep the
            // completed-before-acceptable order of the two passes.
            vNeedAdd.Sort(CompleteMissionItemCompare);
            return vNeedAdd;
        }

        /// <summary>
        /// Npc完成任务更新对话
        /// </summary>
        /// <param name="vNpc"></param>
        /// <returns></returns>
        public MissionUnit GetMissionCompletedAndHasStoryDialog(Obj_NPC vNpc)
        {
            // Returns the first held Completable mission, in key order, that this NPC completes
            // and that has a before-submit story. Otherwise it returns null.
            IEnumerator vMissionDicEnumerator = Missions.MissionDict.Keys.GetEnumerator();
            while (vMissionDicEnumerator.MoveNext())
            {
                int nMissionId = Convert.ToInt32(vMissionDicEnumerator.Current);
                if (missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
                {
                    var vUnit = GetMissionUnit(nMissionId);
                    if (vUnit != null)
                    {
                        var vCompletedNpcId = GetMissionCompletedNpcId(vUnit, vMissionBase);
                        if (vNpc.BaseAttr.RoleBaseID == vCompletedNpcId
                            && vUnit.State == EMission_State.Completable
                            && vMissionBase.BeforeMissionStoryID != -1)
                        {
                            return vUnit;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Npc需求任务更新对话
        /// </summary>
        /// <param name="oNpc"></param>
        /// <returns></returns>
        public MissionUnit GetMissionCanAcceptAndHasStoryDialog(Obj_NPC oNpc)
        {
            // Returns a new unit for the first mission in the NPC's list that this NPC gives, that
            // can be accepted now, and that has a pre-accept story. Otherwise it returns null.
            for (int i = 0; i < oNpc.m_listMissionID.Count; ++i)
            {
                int nMissionId = Convert.ToInt32(oNpc.m_listMissionID[i]);
                if (missionBaseData.TryGetValue(nMissionId, out var vMissionBase)
                    && vMissionBase.AcceptDataID == oNpc.BaseAttr.RoleBaseID
                    && CanAcceptMission(nMissionId)
                    && vMissionBase.PreMissionStoryID != -1)
                {
                    return new MissionUnit(nMissionId);
                }
            }

            return null;
        }

        /// <summary>
        /// True if any held mission that this NPC completes is Completable. Last-round missions are
        /// excluded, so they do not show the completion mark.
        /// </summary>
        public bool IsHaveMissionCompleted(Obj_NPC oNpc)
        {
            //处理完成任务
            using var vMissionDicEnumerator = Missions.MissionDict.GetEnumerator();
            while (vMissionDicEnumerator.MoveNext())
            {
                int nMissionId = vMissionDicEnumerator.Current.Key;
                if (vMissionDicEnumerator.Current.Value != null &&
                    missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
                {
                    int nNpcId = GetMissionCompletedNpcId(vMissionDicEnumerator.Current.Value, vMissionBase);
                    // The last-round test is the param slot 0 = 10 check.
                    if (oNpc.BaseAttr.RoleBaseID == nNpcId && !IsLastRoundMission(nMissionId))
                    {
                        EMission_State vMissionState = GetMissionState(nMissionId);
                        if (vMissionState == EMission_State.Completable)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True if any held mission that this NPC completes is still Accepted, meaning in progress.
        /// </summary>
        public bool IsHaveMissionDosing(Obj_NPC oNpc)
        {
            //待领取任务
            using var vMissionDictIt = Missions.MissionDict.GetEnumerator();
            while (vMissionDictIt.MoveNext())
            {
                int nMissionId = vMissionDictIt.Current.Key;
                MissionUnit vMissionUnit = vMissionDictIt.Current.Value;
                if (missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
                {
                    EMission_State vMissionState = GetMissionState(nMissionId);
                    int nNpcId = GetMissionCompletedNpcId(vMissionUnit, vMissionBase);
                    if (oNpc.BaseAttr.RoleBaseID == nNpcId && vMissionState == EMission_State.Accepted)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Script missions store a scene-NPC position id in the CompleteNpcPosId param, which maps
        /// to that NPC's DataID. -1 is returned when that row is missing. Other logic types use the
        /// table's CompleteDataID directly.
        /// </summary>
        public int GetMissionCompletedNpcId(MissionUnit vUnit, FB_MissionBase vMissionBase)
        {
            if (vMissionBase.LogicType == (int)EMission_Logic_Type.Script)
            {
                // The row is read with the unit's param, so vUnit must not be null for script
                // missions.
                FB_SceneNpc vDataById = FB_SceneNpcProvider.Instance.GetDataById(vUnit.Param[(int)EMissionDataId.CompleteNpcPosId]);
                if (vDataById != null)
                {
                    return vDataById.DataID;
                }
            }
            else
            {
                return vMissionBase.CompleteDataID;
            }

            return -1;
        }

        /// <summary>
        /// Same lookup as GetMissionCompletedNpcId, but using the TargetPosId param or the table's
        /// TargetDataID.
        /// </summary>
        public int GetMissionTargetNpcId(MissionUnit vUnit, FB_MissionBase vMissionBase)
        {
            if (vMissionBase.LogicType == (int)EMission_Logic_Type.Script)
            {
                FB_SceneNpc vDataById = FB_SceneNpcProvider.Instance.GetDataById(vUnit.Param[(int)EMissionDataId.TargetPosId]);
                if (vDataById != null)
                {
                    return vDataById.DataID;
                }
            }
            else
            {
                return vMissionBase.TargetDataID;
            }

            return -1;
        }

        /// <summary>
        /// True if any mission in the NPC's list is given by this NPC and can be accepted now.
        /// </summary>
        public bool IsHaveMissionAccepted(Obj_NPC oNpc)
        {
            int nMissionId = -1;
            FB_MissionBase vMissionBase = null;
            for (int i = 0; i < oNpc.m_listMissionID.Count; ++i)
            {
                nMissionId = oNpc.m_listMissionID[i];
                if (missionBaseData.TryGetValue(nMissionId, out vMissionBase) &&
                    vMissionBase != null &&
                    vMissionBase.AcceptDataID == oNpc.m_BaseAttr.m_nRoleBaseID
                    && CanAcceptMission(nMissionId))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True only if nMissionId is in the NPC's list, this NPC gives it, and CanAcceptMission
        /// passes.
        /// </summary>
        public bool IsNpcMissionCanAccepted(Obj_NPC oNpc, int nMissionId)
        {
            for (int i = 0; i < oNpc.m_listMissionID.Count; ++i)
            {
                int nTemp = Convert.ToInt32(oNpc.m_listMissionID[i]);
                if (nTemp == nMissionId && missionBaseData.TryGetValue(nTemp, out var vMissionBase)
                                        && vMissionBase.AcceptDataID == oNpc.BaseAttr.RoleBaseID
                                        && CanAcceptMission(nTemp))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region 任务状态相关

        /// <summary>
        /// 是否有某个任务
        /// </summary>
        /// <param name="nMissionID"></param>
        /// <returns></returns>
        public bool IsHaveMission(int nMissionID)
        {
            // Negative ids, such as the -1 placeholder, never count as held.
            if (nMissionID < 0)
                return false;

            return Missions.MissionDict.ContainsKey(nMissionID);
        }

        /// <summary>
        /// 任务是否完成
        /// </summary>
        /// <param name="nMissionId"></param>
        /// <returns></returns>
        public bool IsMissionHaveDone(int nMissionId)
        {
            // Done means the container's commit flag is set. Holding the mission does not count.
            return Missions.IsMissionCommit(nMissionId);
        }

        /// <summary>
        /// 日常环任务已经接取或完成
        /// </summary>
        /// <returns></returns>
        public bool IsDailyBranchMissionHave()
        {
            // Checks the single mission id 1323: held or committed both count.
            int nRoundMissionId = 1323;
            if (IsHaveMission(nRoundMissionId))
            {
                return true;
            }

            if (Missions.IsMissionCommit(nRoundMissionId))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 是否可以接某个任务
        /// </summary>
        /// <param name="nMissionID"></param>
        /// <returns></returns>
        public bool CanAcceptMission(int nMissionID)
        {
            // Checks run in order. Unknown id → false. Held and not Failed → false (Failed can be
            // re-accepted). No limit row → true. Then level, loop, pre-mission, item and job-level
            // checks.
            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.m_MainPlayer;
            PlayerData vPlayerData = GameManager.gameManager.PlayerDataPool;

            if (!missionBaseData.TryGetValue(nMissionID, out var vMissionBase))
            {
                return false;
            }

            // A held mission in any state other than Failed blocks re-accepting.
            if (IsHaveMission(nMissionID) && GetMissionState(nMissionID) != EMission_State.Failed)
                return false;

            FB_MissionLimit vMissionLimit;
            // A mission with no limit row passes all remaining checks.
            if (!missionLimitData.TryGetValue(vMissionBase.LimitID, out vMissionLimit))
            {
                return true;
            }

            int nOwnerLevel = vPlayerData.m_MainPlayerBaseAttr.Level;
            // Level only gates non-Normal missions. With LowLevel 30 and the player at 25, a
            // Branch mission fails here while a Normal one passes.
            if (vMissionLimit.LowLevel > nOwnerLevel && vMissionBase.MissionType != (int)EMission_Type.Normal)
            {
                return false;
            }

            // Committed missions can be accepted again only when the limit marks them as loop.
            if (!vMissionLimit.IsLoop && IsMissionHaveDone(nMissionID))
            {
                return false;
            }

            //检查前置任务是否完成
            if (-1 != vMissionLimit.PreMission)
            {
                if (!IsMissionHaveDone(vMissionLimit.PreMission))
                {
                    return false;
                }
            }

            //检查是否已经有需要的物体
            if (-1 != vMissionLimit.ItemNeed &&
                vPlayerData.BackPack.GetItemCountByDataId(vMissionLimit.ItemNeed) < vMissionLimit.ItemCount)
            {
                return false;
            }

            //检查主线任务变身限制
            if (vMissionLimit.Id == 3058)
            {
                // Limit rows 3058 and 3062 also need ChangeJobLevel of at least 6 and 7.
                if (vPlayerData.m_MainPlayerBaseAttr.ChangeJobLevel < 6)
                {
                    return false;
                }
            }

            if (vMissionLimit.Id == 3062)
            {
                if (vPlayerData.m_MainPlayerBaseAttr.ChangeJobLevel < 7)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 通过任务ID找到任务
        /// </summary>
        /// <param name="nMissionId"></param>
        /// <returns></returns>
        public MissionUnit GetMissionUnit(int nMissionId)
        {
            // Returns null when the mission is not held.
            if (Missions.MissionDict.TryGetValue(nMissionId, out var vMissionUnit))
            {
                return vMissionUnit;
            }

            return null;
        }

        //得到在某地区的任务ID，如果没有则返回-1
        public int GetMissionByArea(int sceneId, int areaId)
        {
            // Scans held missions of EnterArea type, whatever their state, for one targeting this
            // scene and area. A missing enter-area row ends the scan with -1 at once. An id
            // missing from the base table is logged and skipped.
            using var vMissionIdEnumerator = Missions.MissionDict.Keys.GetEnumerator();
            while (vMissionIdEnumerator.MoveNext())
            {
                int nMissionId = vMissionIdEnumerator.Current;
                if (missionBaseData.ContainsKey(nMissionId))
                {
                    FB_MissionBase vMissionBase = missionBaseData[nMissionId];
                    if (vMissionBase.LogicType == (int)EMission_Logic_Type.EnterArea)
                    {
                        FB_MissionEnterArea vMissionEnterArea =
                            FB_MissionEnterAreaProvider.Instance.GetDataById(vMissionBase.LogicID);
                        if (vMissionEnterArea == null)
                        {
                            return -1;
                        }

                        if (areaId == vMissionEnterArea.TargetAreaId &&
                            vMissionEnterArea.TargetSceneID == sceneId)
                            return nMissionId;
                    }
                }
                else
                {
                    // The message is logged, and the scan continues with the next mission.
                    LogModule.ErrorLog(string.Format("任务id:{0},在MissionBase表中未配置.", nMissionId));
                }
            }

            return -1;
        }

        //获取到需要进入地区的任务
        public List<int> GetMissionsEnterArea()
        {
            // Collects Accepted EnterArea missions whose target scene is the running scene. The
            // list comes from a pool, and the caller recycles it.
            List<int> vMissions = MyListPool<int>.Get();
            using var vEnumerator = Missions.MissionDict.Values.GetEnumerator();
            while (vEnumerator.MoveNext())
            {
                MissionUnit vUnit = vEnumerator.Current;
                if (vUnit != null && vUnit.State == EMission_State.Accepted)
                {
                    if (missionBaseData.TryGetValue(vUnit.MissionId, out var vMissionBase))
                    {
                        if (vMissionBase.LogicType == (int)EMission_Logic_Type.EnterArea)
                        {
                            FB_MissionEnterArea vDataById =
                                FB_MissionEnterAreaProvider.Instance.GetDataById(vMissionBase.LogicID);
                            if (vDataById != null)
                            {
                                // Only the scene is matched. The area is not checked here.
                                if (vDataById.TargetSceneID == GameManager.gameManager.RunningScene)
                                {
                                    vMissions.Add(vUnit.MissionId);
                                }
                            }
                        }
                    }
                }
            }

            return vMissions;
        }

        /// <summary>
        /// 任务Id取得任务的类型
        /// </summary>
        /// <returns></returns>
        public int GetMissionType(int missionId)
        {
            // -1 means the id has no base row.
            if (missionBaseData.TryGetValue(missionId, out var vMissionBase))
            {
                return vMissionBase.MissionType;
            }

            return -1;
        }

        /// <summary>
        /// 根据任务类型过滤
        /// </summary>
        /// <returns></returns>
        public List<MissionUnit> GetMissionsByType(EMission_Type eMissionType)
        {
            // Pooled list of held units of the given type, in dictionary order. Callers must
            // recycle it, as OnMainMissionPathSearch and SetMainMissionDirty do.
            List<MissionUnit> vNeedAdd = MyListPool<MissionUnit>.Get();
            MissionUnit vMissionUnit;
            foreach (KeyValuePair<int, MissionUnit> pPair in Missions.MissionDict)
            {
                vMissionUnit = pPair.Value;
                if (vMissionUnit != null)
                {
                    if (missionBaseData.TryGetValue(vMissionUnit.MissionId, out var vMissionBase))
                    {
                        if (vMissionBase.MissionType == (int)eMissionType)
                        {
                            vNeedAdd.Add(vMissionUnit);
                        }
                    }
                }
            }

            return vNeedAdd;
        }

        /// <summary>
        /// 任务界面描述显示组合替换
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public string GetMissionFollowFormatTxt(MissionUnit unit)
        {
            // Builds the tracker line. Accepted gives the resolved text with colored counters.
            // Completable gives the done color plus either dictionary string 11430 (last round) or
            // the colored text. Any other state gives "".
            string curContent = "";
            if (!missionDic.TryGetValue(unit.MissionId, out var vMissionDictionaryData))
            {
                return string.Empty;
            }

            switch (unit.State)
            {
                case EMission_State.Accepted:
                    curContent = RegexParamColor(GetParamString(unit.MissionId));
                    break;
                case EMission_State.Completable:
                    string _paramStr;
                    // Last-round missions show a fixed dictionary text instead of their progress.
                    if (IsLastRoundMission(unit.MissionId))
                    {
                        _paramStr = StrDictionary.GetClientDictionaryString_WithNameSex(11430);
                    }
                    else
                    {
                        _paramStr = RegexParamColor(GetParamString(unit.MissionId));
                    }

                    curContent = m_DoneMissionColor + _paramStr;
                    break;
            }

            return curContent;
        }

        public string GetChatMissionFollowFormatTxt(int nMissionId)
        {
            // Same text as for Accepted missions, without the state color, for chat.
            if (!missionDic.ContainsKey(nMissionId))
            {
                return string.Empty;
            }

            return RegexParamColor(GetParamString(nMissionId));
        }

        public string GetParamString(int nMissionId)
        {
            // Resolves the #F, #P and #C tokens of the mission's follow text.
            return RegexMissionString(nMissionId);
        }

        public int GetCurrentMissionCount()
        {
            return Missions.MissionDict.Count;
        }

        public void OnMainMissionPathSearch(bool IsMainMission = false)
        {
            // If main-line missions are held, it paths the first one unless a daily branch mission
            // exists and this is not a forced main-line request. ConfirmMessage missions are not
            // pathed. If none are held and the tracked main mission is committed, it accepts that
            // mission's next mission when allowed.
            List<MissionUnit> list = GetMissionsByType(EMission_Type.Normal);
            if (list.Count > 0)
            {
                //在支线任务有效时，不处理
                if (!IsMainMission && IsDailyBranchMissionHave())
                {
                    // The early return recycles the list itself, so this must not fall through to
                    // the recycle at the end.
                    MyListPool<MissionUnit>.Recycle(list);
                    return;
                }

                // Only the first Normal mission in dictionary order is pathed.
                MissionUnit unit = list[0];
                if (missionBaseData.TryGetValue(unit.MissionId, out var vMissionBase))
                {
                    if (vMissionBase.LogicType != (int)EMission_Logic_Type.ConfirmMessage)
                    {
                        OnMissionPathSearch(unit);
                    }
                }
            }
            else //接取下一个任务，如果存在
            {
                // missionBaseData is indexed directly, so CurMainMissionId needs a base row
                // whenever IsMissionHaveDone returns true for it.
                if (IsMissionHaveDone(CurMainMissionId))
                {
                    int nextMissionId = missionBaseData[CurMainMissionId].NextMissionID;
                    if (CanAcceptMission(nextMissionId))
                    {
                        Mission_Accept(nextMissionId);
                    }
                }
            }

            MyListPool<MissionUnit>.Recycle(list);
        }

        public int OnMissionPathSearch(MissionUnit unit, bool bUseShoe = false, bool bClickByUI = false)
        {
            // Returns the UI id when the accepted click opened a UI, and -1 in all other cases,
            // including when the click is blocked by an in-progress dimension mission or the guild
            // check.
            if (!IsMissionCanClick(unit.MissionId, bClickByUI))
            {
                return -1;
            }

            //行会任务处理
            if (!CheckGuildMission(unit.MissionId))
            {
                return -1;
            }

            // Any other state does nothing and returns -1.
            switch (unit.State)
            {
                case EMission_State.Canceptable:
                    return OnMissionCanAcceptClick(unit, bUseShoe);
                case EMission_State.Accepted:
                    return OnMissionAcceptedClick(unit, bUseShoe);
                case EMission_State.Completable:
                    return OnMissionCompletedClick(unit, bUseShoe);
                case EMission_State.Failed:
                    return OnMissionFailedClick(unit, bUseShoe);
            }

            return -1;
        }

        private bool CheckGuildMission(int MissionId)
        {
            //行会任务
            if (missionBaseData.TryGetValue(MissionId, out var vMissionBase))
            {
                // SubId 11 missions need a guild. A negative GuildId shows tip 2003095 and blocks
                // the click.
                if (vMissionBase.SubId == 11)
                {
                    if (GameManager.gameManager.PlayerDataPool.GuildId < 0)
                    {
                        MessageTipManager.ShowTips(2003095);
                        return false;
                    }
                }
            }

            return true;
        }

        private int OnMissionCanAcceptClick(MissionUnit unit, bool bUseShoe)
        {
            // Both indexers throw KeyNotFoundException when the mission is missing from a table,
            // so callers must pass a configured mission. Pathing goes to the accepting NPC and
            // selects it on arrival.
            FB_MissionDictionary vDictionaryMissionData = missionDic[unit.MissionId];
            FB_MissionBase vMissionBase = missionBaseData[unit.MissionId];
            if (vDictionaryMissionData.IsCanFindPath)
            {
                float nPosX = vMissionBase.AccepteNpcPosX;
                float nPosY = vMissionBase.AccepteNpcPosY;
                float nPosZ = vMissionBase.AccepteNpcPosZ;
                int nPosSceneID = vMissionBase.AccepteNpcSceneID;
                int nPosRoleBaseAttrID = vMissionBase.AcceptDataID;
                FB_RoleBaseAttr vData = FB_RoleBaseAttrProvider.Instance.GetDataById(nPosRoleBaseAttrID);
                if (vData != null)
                {
                    AutoSearchPoint vOverPoint = new AutoSearchPoint(nPosSceneID, nPosX, nPosZ, 0, unit.MissionId, nPosY, bUseShoe);
                    GameManager.gameManager.AutoSearch.BuildPath(vOverPoint, vMissionBase.IsUseMount, vMissionBase.IsUseFlyPath, 2, OnAutoSearchFinish_SelectNpc, vData.Id, unit);
                }
            }

            return -1;
        }

        private int OnMissionFailedClick(MissionUnit vUnit, bool bUseShoe)
        {
            if (missionBaseData.TryGetValue(vUnit.MissionId, out var vMissionBase) &&
                missionDic.TryGetValue(vUnit.MissionId, out var vMissionDictionaryData))
            {
                //本环任务失败
                if (vMissionBase.SubId != -1)
                {
                    // A failed round mission is simply accepted again with its own SubId as the
                    // round id. No callback is registered.
                    Mission_Accept(vMissionBase.Id, null, vMissionBase.SubId);
                }
                //主线任务失败
                else if (vMissionDictionaryData.IsCanFindPath)
                {
                    float nPosX = vMissionBase.AccepteNpcPosX;
                    float nPosY = vMissionBase.AccepteNpcPosY;
                    float nPosZ = vMissionBase.AccepteNpcPosZ;
                    int nPosSceneID = vMissionBase.AccepteNpcSceneID;
                    int nPosRoleBaseAttrID = vMissionBase.AcceptDataID;
                    FB_RoleBaseAttr vData = FB_RoleBaseAttrProvider.Instance.GetDataById(nPosRoleBaseAttrID);
                    if (vData != null)
                    {
                        AutoSearchPoint vOverPoint = new AutoSearchPoint(nPosSceneID, nPosX, nPosZ, 0, vUnit.MissionId, nPosY, bUseShoe);
                        GameManager.gameManager.AutoSearch.BuildPath(vOverPoint, vMissionBase.IsUseMount, vMissionBase.IsUseFlyPath, 2, OnAutoSearchFinish_SelectNpc, vData.Id, vUnit);
                    }
                }
            }

            return -1;
        }

        public int OnMissionAcceptedClick(MissionUnit unit, bool bUseShoe = false, bool bOnClick = true)
        {
            // Accepted click. If OpenUIID is set, the UI opens and its id is returned. Otherwise,
            // if pathing is allowed, the logic type decides the target: NPC, monster, area, item,
            // guide or script. It returns -1 in every case except the UI branch.
            if (missionBaseData.TryGetValue(unit.MissionId, out var vMissionBase) &&
                missionDic.TryGetValue(unit.MissionId, out var vDictionaryMissionData))
            {
                //界面打开
                int nGoToOpenUI = vMissionBase.OpenUIID;
                // UI missions never path, even when IsCanFindPath is set.
                if (nGoToOpenUI != -1)
                {
                    switch (nGoToOpenUI)
                    {
                        //神兵界面特殊处理
                        case UIInfo.GodWeaponQGPanel:
                            GameManager.gameManager.PlayerDataPool.ArtifactData.ShowArtifactId = -1;
                            UIManager.ShowUI(UIInfo.GodWeaponQGPanel, ArtifactUILogic.OnOpenUI, vMissionBase.UIParam);
                            break;
                        //钻石抽奖 玉石合成 (可细分 玉石界面，神兵界面功能)
                        case UIInfo.DiamondCompoundPanel:
                            // Item id 102500054 opens tab 1 with that item selected. Any other
                            // UIParam becomes an equip jump code MenPai × 1000 + UIParam (MenPai 2
                            // with UIParam 15 gives 2015) and opens tab 3.
                            if (vMissionBase.UIParam == 102500054)
                            {
                                UIManager.ShowUI(UIInfo.DiamondCompoundPanel, (bool bSync, object[] vParam) =>
                                {
                                    GameManager.gameManager.PlayerDataPool.InlayData.CurrentItemId = vMissionBase.UIParam;
                                    CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab, 1);
                                });
                            }
                            else
                            {
                                // The jump code is set before the panel opens, so the panel can
                                // read it when it builds.
                                EquipCompoundPanel.EquipJumpParam =
                                    GameManager.gameManager.PlayerDataPool.AttrData.MenPai * 1000 + vMissionBase.UIParam;
                                UIManager.ShowUI(UIInfo.DiamondCompoundPanel, (bool bSync, object[] vParam) =>
                                {
                                    CEventManager.Instance.FireEvent(EEventType.Event_SetDiamondCompoundPanelActiveTab, 3);
                                });
                            }
                            break;
                        //战纹吞噬
                        case UIInfo.WarPatternPanel:
                            UIManager.ShowUI(UIInfo.WarPatternPanel,
                                (bSync, vParam) =>
                                {
                                    GameManager.gameManager.PlayerDataPool.JumpToActivityId = vMissionBase.UIParam;
                                    CEventManager.Instance.FireEvent(EEventType.Event_InitActivityItemList, 1);
                                });
                            break;
                        case UIInfo.ActivityPanel:
                            if (vMissionBase.UIParam == 4)
                            {
                                UIManager.ShowUI(UIInfo.ActivityPanel,
                                    (bSyn, bSuccess) => { UIManager.AddCacheUIInfo((int)EBackUIType.UITypeActivity); });
                            }

                            break;
                        //仙武排行榜
                        case UIInfo.ImmortalRankPanel:
                            UIManager.AddCacheUIInfoToUI(UIInfo.ImmortalRankPanel, vMissionBase.UIParam);
                            UIManager.ShowUI(UIInfo.ImmortalRankPanel, (bSyn, bSuccess) => { });
                            break;
                        //七雄争霸界面
                        case UIInfo.ActivityMain:
                            UIManager.ShowUI(UIInfo.ActivityMain);
                            break;
                        //世界BOSS副本
                        case UIInfo.WorldBoss:
                            UIManager.ShowUI(UIInfo.WorldBoss, WorldBossUILogic.OnItemBtnClick, vMissionBase.UIParam);
                            break;
                        case UIInfo.DiamondShow://宝石界面
                            UIManager.ShowUI(UIInfo.DiamondShow,
                                (bool bSync, object[] vParam) =>
                                {
                                    CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, vMissionBase.UIParam);
                                }
                            );
                            break;
                        case UIInfo.FateActivityPanel://天命强化
                            // UIParam packs two values. Divided by 1,000,000 it is the jump id,
                            // and the remainder goes to the panel's cache: 3,000,025 gives jump id
                            // 3 and cached value 25.
                            DestinyUI.jumpId = vMissionBase.UIParam / 1000000;
                            UIManager.ShowUI(UIInfo.FateActivityPanel, (bool bSync, object[] vParam) =>
                            {
                                UIManager.AddCacheUIInfoToUI(UIInfo.FateActivityPanel, vMissionBase.UIParam % 1000000);
                            });
                            break;
                        //传授技能
                        case UIInfo.HeritagePanel:
                            CEventManager.Instance.FireEvent(EEventType.Event_InheritBtnOnClick);
                            // Fires the inherit button event, then starts the story manager's
                            // 10-second wait coroutine.
                            StartCoroutineManager.inst.StartCoroutine( Singleton<StoryManager>.Instance.WaitForSeconds(10));
                            break;
                        case UIInfo.ExShopPanel://商城
                            ShopHelper.OpenShopBuyItemById(vMissionBase.UIParam);
                            break;
                        case UIInfo.DiamondShopWithBuy://商城-元宝购买
                            UIManager.ShowUI(UIInfo.DiamondShopWithBuy,
                                (bool bSync, object[] vParam) =>
                                {
                                    CEventManager.Instance.FireEvent(EEventType.Event_OnDiamondTabSelect, vMissionBase.UIParam);
                                });
                            break;
                        default:
                            // Any other UI id simply opens with no extra setup.
                            UIManager.ShowUI(nGoToOpenUI);
                            break;
                    }

                    // Returning the UI id lets OnMissionPathSearch callers tell that a UI opened
                    // instead of a path.
                    return nGoToOpenUI;
                }

                //2.寻路
                if (vDictionaryMissionData.IsCanFindPath)
                {
                    // The defaults come from the target NPC fields. The CollectItem and Guide
                    // branches may replace them.
                    float nPosX = vMissionBase.TargetNpcPosX;
                    float nPosZ = vMissionBase.TargetNpcPosZ;
                    float nPosY = vMissionBase.TargetNpcPosY;
                    int nPosSceneID = vMissionBase.TargetNpcSceneID;
                    int nPosRoleBaseAttrID = vMissionBase.TargetDataID;
                    AutoSearchPoint vTargetPoint = null;
                    FB_RoleBaseAttr vData = null;
                    // The role row is fetched only when TargetDataID is set. Branches that need it
                    // return -1 when it is null.
                    if (nPosRoleBaseAttrID != -1)
                    {
                        vData = FB_RoleBaseAttrProvider.Instance.GetDataById(nPosRoleBaseAttrID);
                    }

                    switch ((EMission_Logic_Type)vMissionBase.LogicType)
                    {
                        case EMission_Logic_Type.TalkWithNpc:
                            break;
                        case EMission_Logic_Type.Battle:
                            break;
                        case EMission_Logic_Type.ConfirmMessage:
                            // If level missions are listed, the select panel opens next to the
                            // last clicked mission item, converted into the first UI root's local
                            // space. Otherwise a tip shows.
                            if (GameManager.gameManager.UpAndRedPointManager.GetLevelMissionList().Count > 0)
                            {
                                GameManager.gameManager.PlayerDataPool.ChatUrlPosition =
                                    UIRoot.list[0].transform.InverseTransformPoint(LastMissionItemPos);
                                GameManager.gameManager.UpAndRedPointManager.SelectType =
                                    UpAndRedPointManager.ESelectType.LevelMission;
                                UIManager.ShowUI(UIInfo.SelectMissionPanel, null);
                            }
                            else
                            {
                                MessageTipManager.ShowTips(StrDictionaryKey.FB_MissionSendMes);
                            }

                            break;
                        case EMission_Logic_Type.CopyScene:
                            FB_MissionCopyScene vCopyScene = FB_MissionCopySceneProvider.Instance.GetDataById(vMissionBase.LogicID);
                            // Copy scenes flagged to enter on accept send the enter request
                            // directly, except while flying. Both cases return -1.
                            if (vCopyScene != null && vCopyScene.IsEnterCSOnAccept) //直接进经脉副本，不进等待界面
                            {
                                Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
                                if (mainPlayer == null) return -1;

                                if (mainPlayer.IsFlying)
                                {
                                    MessageTipManager.ShowTips(99001);
                                    return -1;
                                }

                                CG_RequestGoToCopyScene enterCopySceneMsg = new CG_RequestGoToCopyScene();
                                enterCopySceneMsg.Accept = true;
                                enterCopySceneMsg.CopySceneId = vCopyScene.CopySceneID;
                                NetworkSystem.Instance.SendMessage(enterCopySceneMsg);
                                return -1;
                            }

                            // Non-direct copy scenes path to the target NPC and select it.
                            if (vData == null) return -1;
                            vTargetPoint = new AutoSearchPoint(nPosSceneID, nPosX, nPosZ, 0, unit.MissionId, nPosY, bUseShoe);
                            GameManager.gameManager.AutoSearch.BuildPath(vTargetPoint, vMissionBase.IsUseMount, vMissionBase.IsUseFlyPath, 2, OnAutoSearchFinish_SelectNpc, vData.Id, unit);
                            break;
                        case EMission_Logic_Type.FlyByBus:
                            vData = FB_RoleBaseAttrProvider.Instance.GetDataById(nPosRoleBaseAttrID);
                            if (vData == null) return -1;
                            vTargetPoint = new AutoSearchPoint(nPosSceneID, nPosX, nPosZ, 0, unit.MissionId, nPosY, bUseShoe);
                            GameManager.gameManager.AutoSearch.BuildPath(vTargetPoint, vMissionBase.IsUseMount, vMissionBase.IsUseFlyPath, 2, OnAutoSearchFinish_SelectNpc, vData.Id, unit);
                            break;
                        case EMission_Logic_Type.EnterArea://区域任务
                            // Only a positive Y is raised by 0.5. With Y at 0 the point stays on
                            // the ground.
                            if (nPosY > 0)
                            {
                                //服务器策划数据配置为0，客户端为了显示小光点，进行Y值偏移
                                nPosY += 0.5f;
                            }

                            vTargetPoint = new AutoSearchPoint(nPosSceneID, nPosX, nPosZ, 0, unit.MissionId, nPosY, bUseShoe);
                            // Area missions use the short BuildPath form, which passes no arrival
                            // callback.
                            GameManager.gameManager.AutoSearch.BuildPath(vTargetPoint, vMissionBase.IsUseMount, vMissionBase.IsUseFlyPath);
                            break;
                        case EMission_Logic_Type.KillMonster:
                            if (vData == null) return -1;
                            // The monster ids come from the kill table and are handed to the
                            // search point, so that a monster is selected on arrival.
                            FB_MissionKillMonster vMissionKillMonster =
                                FB_MissionKillMonsterProvider.Instance.GetDataById(vMissionBase.LogicID);
                            if (vMissionKillMonster == null)
                            {
                                return -1;
                            }

                            vTargetPoint = new AutoSearchPoint(nPosSceneID, nPosX, nPosZ, 0, unit.MissionId, nPosY, bUseShoe);
                            vTargetPoint.InitMonsterSearch(FBTools.GetListInt(vMissionKillMonster.GetMonsterDataIDList,
                                vMissionKillMonster.MonsterDataIDListLength));
                            GameManager.gameManager.AutoSearch.BuildPath(vTargetPoint, vMissionBase.IsUseMount, vMissionBase.IsUseFlyPath, 2, OnAutoSearchFinish_SelectMonster, unit.MissionId);
                            break;
                        case EMission_Logic_Type.LootItem:
                            if (vData == null) return -1;
                            FB_MissionLootItem vMissionLootItem = FB_MissionLootItemProvider.Instance.GetDataById(vMissionBase.LogicID);
                            if (vMissionLootItem == null)
                            {
                                return -1;
                            }

                            // The loot source decides the action: hunt a monster, guide to the
                            // shop, or guide to the auction. Other values do nothing.
                            switch ((EMission_LootItem_Type)vMissionLootItem.TYPE)
                            {
                                case EMission_LootItem_Type.API_FROM_MONSTER:
                                    vTargetPoint = new AutoSearchPoint(nPosSceneID, nPosX, nPosZ, 0, unit.MissionId, nPosY, bUseShoe);
                                    vTargetPoint.InitMonsterSearch(vMissionLootItem.NpcDateID);
                                    GameManager.gameManager.AutoSearch.BuildPath(vTargetPoint, vMissionBase.IsUseMount, vMissionBase.IsUseFlyPath, 2, OnAutoSearchFinish_SelectMonster, unit.MissionId);
                                    break;
                                case EMission_LootItem_Type.API_FROM_STROE:
                                    // Both guides act only when the bag holds fewer than ItemCount
                                    // of the item.
                                    ShowMissionItemInShop(vMissionLootItem.ItemDataID, vMissionLootItem.ItemCount);
                                    break;
                                case EMission_LootItem_Type.API_FROM_PICK:
                                    ShowMissionItemInAuction(vMissionLootItem.ItemDataID, vMissionLootItem.ItemCount);
                                    break;
                            }

                            break;
                        case EMission_Logic_Type.CollectItem:
                            FB_MissionCollectItem vMissionCollectItem = FB_MissionCollectItemProvider.Instance.GetDataById(vMissionBase.LogicID);
                            if (vMissionCollectItem == null)
                            {
                                return -1;
                            }

                            //采集任务随机采集点数据
                            if (vMissionCollectItem.RandomPosID != -1)
                            {
                                // PosId packs scene × 1,000,000 + x × 1000 + z. For example
                                // 12,345,678 gives scene 12, x 345, z 678. Integer division yields
                                // whole-number coordinates, and Y is set to 0.
                                nPosSceneID = unit.Param[(int)EMissionDataId.PosId] / 1000000;
                                nPosX = unit.Param[(int)EMissionDataId.PosId] % 1000000 / 1000;
                                nPosZ = unit.Param[(int)EMissionDataId.PosId] % 1000;
                                nPosY = 0;
                            }

                            vTargetPoint = new AutoSearchPoint(nPosSceneID, nPosX, nPosZ, 0, unit.MissionId, nPosY, bUseShoe);
                            // Param slot 0 equal to 1 switches to hunting the collect monster.
                            // Otherwise the player goes to gather.
                            if (unit.Param[0] == 1)
                            {
                                vTargetPoint.InitMonsterSearch(vMissionCollectItem.MonsterID);
                                GameManager.gameManager.AutoSearch.BuildPath(vTargetPoint, vMissionBase.IsUseMount, vMissionBase.IsUseFlyPath, 2, OnAutoSearchFinish_SelectMonster, unit.MissionId, vMissionCollectItem.MonsterID);
                            }
                            else
                            {
                                // No new gather path while a skill progress bar is running.
                                if (Singleton<ObjManager>.Instance.MainPlayer.IsSkillProgressing)
                                {
                                    return -1;
                                }

                                // The remaining count is GroupPointCount minus the collected count
                                // param, so 5 points with 2 collected asks for 3. The extra
                                // arguments reach OnAutoSearchFinish_CollectItem in this order:
                                // fly, mount, group point, count, mission id.
                                GameManager.gameManager.AutoSearch.BuildPath(vTargetPoint, vMissionBase.IsUseMount, vMissionBase.IsUseFlyPath, 2, OnAutoSearchFinish_CollectItem,
                                    vMissionBase.IsUseFlyPath, vMissionBase.IsUseMount, vMissionCollectItem.GroupPointID, (vMissionCollectItem.GroupPointCount - Missions.GetMissionParam(unit.MissionId, (int)EMissionDataId.CurCollectItemCount)), unit.MissionId);
                            }

                            break;
                        case EMission_Logic_Type.UseItem:
                            FB_MissionUseItem vMissionUseItem = FB_MissionUseItemProvider.Instance.GetDataById(vMissionBase.LogicID);
                            if (vMissionUseItem == null)
                            {
                                return -1;
                            }

                            //无法使用或CD中
                            CItem vItem = GameManager.gameManager.PlayerDataPool.BackPack.GetItemByItemId(vMissionUseItem.ItemID);
                            // Uses the item at once. A missing item, or one with CD time left,
                            // returns -1.
                            if (vItem == null || vItem.GetItemCDTimeLeft() > 0)
                            {
                                return -1;
                            }

                            Singleton<ObjManager>.Instance.MainPlayer.UseItem(vItem, 1, false);
                            break;
                        case EMission_Logic_Type.Guide:
                            FB_MissionGuide vMissionGuide = FB_MissionGuideProvider.Instance.GetDataById(vMissionBase.LogicID);
                            if (vMissionGuide == null)
                            {
                                return -1;
                            }

                            // A guide type activates that guide. Otherwise the fields from the
                            // completion NPC are reused as the path target.
                            if (vMissionGuide.GuideTypeID != -1)
                            {
                                GameManager.gameManager.GuideManager.ActiveMissionGuide(
                                    vMissionGuide.GuideTypeID,
                                    unit.MissionId);
                            }
                            else //挪用提交任务的数据
                            {
                                nPosX = vMissionBase.CompleteNpcPosX;
                                nPosZ = vMissionBase.CompleteNpcPosZ;
                                nPosY = vMissionBase.CompleteNpcPosY;
                                nPosSceneID = vMissionBase.CompleteNpcSceneID;
                                nPosRoleBaseAttrID = vMissionBase.CompleteDataID;
                                vData = FB_RoleBaseAttrProvider.Instance.GetDataById(nPosRoleBaseAttrID);
                                if (vData == null) return -1;
                                vTargetPoint = new AutoSearchPoint(nPosSceneID, nPosX, nPosZ, 0, unit.MissionId, nPosY, bUseShoe);
                                GameManager.gameManager.AutoSearch.BuildPath(vTargetPoint, vMissionBase.IsUseMount, vMissionBase.IsUseFlyPath, 2, OnAutoSearchFinish_SelectNpc, vData.Id, unit);
                            }

                            break;
                        case EMission_Logic_Type.Script:
                            // Script missions dispatch on their script id param. See
                            // OnMissionScriptAcceptedClick.
                            OnMissionScriptAcceptedClick(unit, bUseShoe, bOnClick);
                            break;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Opens the auction only when the bag holds fewer than nItemCount. The item id is passed
        /// on so the callback can jump to it.
        /// </summary>
        private void ShowMissionItemInAuction(int nItemId, int nItemCount)
        {
            //数量不足则引导路径
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nItemId) < nItemCount)
            {
                UIManager.ShowUI(UIInfo.AuctionPanel, OpenUIOnCall_Auction, nItemId);
            }
        }

        /// <summary>
        /// Follows the item's get-path chain: common item → path info → the first path base entry.
        /// Param 3 of that entry picks the shop: 3 or 5 opens the guild shop (5 also needs enough
        /// guild level), and anything else opens the exchange shop.
        /// </summary>
        private void ShowMissionItemInShop(int nItemId, int nItemCount)
        {
            //数量不足则引导路径
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nItemId) < nItemCount)
            {
                //获取路径
                FB_CommonItem vCommonItem = FB_CommonItemProvider.Instance.GetDataById(nItemId);
                if (vCommonItem == null)
                {
                    LogModule.ErrorLog("Get commonItem error");
                    return;
                }

                FB_GetPathInfo vGetPathInfo = FB_GetPathInfoProvider.Instance.GetDataById(vCommonItem.GetPathID);
                if (vGetPathInfo == null)
                {
                    LogModule.ErrorLog("Get getPathInfo error");
                    return;
                }

                // Only the first path base id, index 0, is used.
                var vGetPathBase = FB_GetPathBaseProvider.Instance.GetDataById(vGetPathInfo.GetGetPathInfoIDList(0));
                if (vGetPathBase == null)
                {
                    LogModule.ErrorLog("Get getPathBase error");
                    return;
                }

                //打开商店
                if (vGetPathBase.GetParamList(3) != 3 && vGetPathBase.GetParamList(3) != 5)
                {
                    // Both shops receive the item id, and OpenUIOnCall_Shop selects it after the
                    // shop opens.
                    UIManager.ShowUI(UIInfo.ExShopPanel, OpenUIOnCall_Shop, nItemId);
                }
                else
                {
                    // For guild level failures the method just returns. Any message comes from
                    // HaveEnoughGuildLevel itself.
                    if (vGetPathBase.GetParamList(3) == 5 && !ShopHelper.HaveEnoughGuildLevel(vGetPathBase))
                    {
                        return;
                    }

                    UIManager.ShowUI(UIInfo.GuildShopWithBuy, OpenUIOnCall_Shop, nItemId);
                }
            }
        }

        /// <summary>
        /// Stores the item id for the auction manager to jump to.
        /// </summary>
        private void OpenUIOnCall_Auction(bool bSucc, object[] param)
        {
            int nId = Convert.ToInt32(param[0]);
            GameManager.gameManager.AuctionManager.GotoItemId = nId;
        }

        /// <summary>
        /// The tab key is the item id × 10, so item 1001 selects tab key 10010.
        /// </summary>
        private void OpenUIOnCall_Shop(bool bSucc, object[] param)
        {
            int nItemId = Convert.ToInt32(param[0]);
            CEventManager.Instance.FireEvent(EEventType.Event_ExShopBuyTab, nItemId * 10);
        }

        /// <summary>
        /// Completed click. Always returns -1. Mid-bus fly-bus missions are ignored, and
        /// auto-complete missions submit with the select count from param 16. Otherwise it paths to
        /// the completion NPC, or with no NPC opens the mission panel or submits.
        /// </summary>
        public int OnMissionCompletedClick(MissionUnit unit, bool bUseShoe)
        {
            if (!missionBaseData.TryGetValue(unit.MissionId, out var vMissionBase) ||
                !missionDic.TryGetValue(unit.MissionId, out var vMissionDictionaryData))
            {
                return -1;
            }

            // A fly-bus mission that is currently riding is not re-pathed. Its arrival callback
            // submits it.
            if (GameManager.gameManager.AutoSearch.IsInBus && GetFlyBusIndex(unit.MissionId) != -1)
            {
                return -1;
            }

            //特殊情况自动提交
            if (IsMissionAutoComplete(unit))
            {
                // Param slot 16 holds the select count for auto submit.
                AutoSubmitMission(vMissionBase, unit.Param[16]);
                return -1;
            }

            if (Singleton<ObjManager>.Instance.MainPlayer == null)
            {
                return -1;
            }

            // Without IsCanFindPath, nothing further happens beyond the auto-complete case.
            if (vMissionDictionaryData.IsCanFindPath)
            {
                if (vMissionBase.LogicType == (int)EMission_Logic_Type.Script)
                {
                    OnMissionScriptCompeletedClick(unit, vMissionBase, bUseShoe);
                }
                else
                {
                    float nPosX = vMissionBase.CompleteNpcPosX;
                    float nPosZ = vMissionBase.CompleteNpcPosZ;
                    float nPosY = vMissionBase.CompleteNpcPosY;
                    int nPosSceneID = vMissionBase.CompleteNpcSceneID;
                    int nPosRoleBaseAttrID = vMissionBase.CompleteDataID;
                    // A completion NPC of -1 means no NPC. Main-line and branch missions then open
                    // the mission panel with the mission selected, and other types submit.
                    if (nPosRoleBaseAttrID != -1)
                    {
                        FB_RoleBaseAttr roleBase = null;
                        roleBase = FB_RoleBaseAttrProvider.Instance.GetDataById(nPosRoleBaseAttrID);
                        if (roleBase != null)
                        {
                            AutoSearchPoint auto = new AutoSearchPoint(
                                nPosSceneID,
                                nPosX,
                                nPosZ,
                                0,
                                unit.MissionId,
                                nPosY,
                                bUseShoe);
                            GameManager.gameManager.AutoSearch.BuildPath(auto, vMissionBase.IsUseMount, vMissionBase.IsUseFlyPath, 2, OnAutoSearchFinish_SelectNpc, roleBase.Id, unit);
                            // Combat is broken after the path is built, so the path is not
                            // overridden by auto combat.
                            Singleton<ObjManager>.Instance.MainPlayer.BreakCombatToPathSearch();
                        }
                    }
                    else
                    {
                        //通用完成任务界面
                        if (vMissionBase.MissionType == (int)EMission_Type.Normal) //主线任务
                        {
                            // Main-line missions select the Main tab and branch missions the Other
                            // tab. The selection event fires once the panel opens.
                            UIManager.ShowUI(UIInfo.MissionPanel,
                                (bSuc, obj) =>
                                {
                                    CEventManager.Instance.FireEvent(EEventType.Event_SetMissionListSelect,
                                        MissionType.Main, unit.MissionId, true);
                                });
                        }
                        else if (vMissionBase.MissionType == (int)EMission_Type.Branch) //支线任务
                        {
                            UIManager.ShowUI(UIInfo.MissionPanel,
                                (bSuc, obj) =>
                                {
                                    CEventManager.Instance.FireEvent(EEventType.Event_SetMissionListSelect,
                                        MissionType.Other, unit.MissionId, true);
                                });
                        }
                        else
                        {
                            // Other mission types submit automatically, using the select count
                            // from param 16.
                            AutoSubmitMission(vMissionBase, unit.Param[16]);
                        }
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Arrival callback. objects[0] is the NPC role base id and the optional objects[1] is the
        /// mission unit. If the NPC is in scene, the unit becomes the dialog's current mission and
        /// the NPC is selected. Otherwise a retry coroutine starts, unless one is already running
        /// for this NPC.
        /// </summary>
        private void OnAutoSearchFinish_SelectNpc(params object[] objects)
        {
            int nRoleBaseId = int.Parse(objects[0].ToString());
            MissionUnit vUnit = null;
            if (objects.Length > 1)
            {
                vUnit = objects[1] as MissionUnit;
            }

            Obj_Character vCharacter =
                Singleton<ObjManager>.GetInstance().FindObjCharacterInSceneByRoleBaseId(nRoleBaseId, true);
            if (vCharacter != null)
            {
                Singleton<DialogCore>.Instance.CurMissionUnit = vUnit;
                Singleton<ObjManager>.GetInstance().MainPlayer.OnSelectTarget(vCharacter);
            }
            else
            {
                //使用自动寻路时 检验是否在寻路或者战斗，
                if (Singleton<ObjManager>.Instance.MainPlayer != null)
                {
                    // The guard stops a second retry loop for the same NPC from starting. A
                    // different NPC may still start its own.
                    if (m_nIsSelectingId != nRoleBaseId)
                    {
                        StartCoroutineManager.inst.StartCoroutine(ReSelectNpc(nRoleBaseId, vUnit));
                    }
                }
            }
        }

        /// <summary>
        /// Retries every 0.5 s, up to 6 times (nCount reaches 6 &gt; 5). It stops early once the
        /// NPC is found, or if the unit is null, the player moves or the player flies. The
        /// selecting id is cleared on exit.
        /// </summary>
        private IEnumerator ReSelectNpc(int nNPCId, MissionUnit vUnit)
        {
            int nCount = 0;
            bool bReSelect = true;
            m_nIsSelectingId = nNPCId;
            while (bReSelect)
            {
                // The wait comes first, so even the first check happens 0.5 s after arrival.
                yield return new WaitForSeconds(0.5f);
                nCount++;
                Obj_Character vCharacter =
                    Singleton<ObjManager>.GetInstance().FindObjCharacterInSceneByRoleBaseId(nNPCId, true);

                // A null unit ends the loop after the first wait without selecting anything.
                if (vUnit == null)
                {
                    bReSelect = false;
                }
                else if (vCharacter != null)
                {
                    Singleton<DialogCore>.Instance.CurMissionUnit = vUnit;
                    Singleton<ObjManager>.GetInstance().MainPlayer.OnSelectTarget(vCharacter);
                    bReSelect = false;
                }

                if (nCount > 5)
                {
                    bReSelect = false;
                }

                if (Singleton<ObjManager>.Instance.MainPlayer.IsMoving)
                {
                    bReSelect = false;
                }

                if (Singleton<ObjManager>.Instance.MainPlayer.IsFlying)
                {
                    bReSelect = false;
                }
            }

            // Cleared after every exit from the loop, so a later arrival can retry again.
            m_nIsSelectingId = -1;
        }

        //寻路到指定怪物
        private void OnAutoSearchFinish_SelectMonster(params object[] objects)
        {
            // Arrival at a monster target. objects[0] is the mission id and the optional
            // objects[1] a monster role id to select. Then it may leave a team ship and turns on
            // auto combat unless the mission id matches function 51's unlock param.
            Obj_MainPlayer vMainPlayer = Singleton<ObjManager>.GetInstance().MainPlayer;
            if (vMainPlayer == null)
            {
                return;
            }

            int nMonsterBaseId = -1;
            if (objects.Length > 1)
            {
                // Selects the monster only if one with that role id is in the scene.
                nMonsterBaseId = Convert.ToInt32(objects[1]);
                Obj_Character vCharacter =
                    Singleton<ObjManager>.GetInstance().FindMonsterInSceneByRoleBaseId(nMonsterBaseId, true);
                if (vCharacter != null)
                {
                    vMainPlayer.OnSelectTarget(vCharacter);
                }
            }

            // objects[1] is the monster id, and Convert.ToBoolean on an int is true for any
            // non-zero value. So any non-zero monster id makes a team-ship leader send a
            // leave-ship request.
            if (objects.Length > 1 && Convert.ToBoolean(objects[1]))
            {
                if (vMainPlayer.IsInTeamShip() && vMainPlayer.IsTeamLeader())
                {
                    CG_RequestTeamShip_Ask vMsg = new CG_RequestTeamShip_Ask();
                    vMsg.IsBoard = false;
                    NetworkSystem.Instance.SendMessage(vMsg);
                }
            }

            int nMissionId = Convert.ToInt32(objects[0]);
            // Without function row 51, auto combat is not turned on at all.
            FB_FunctionBase vFuncBase = FB_FunctionBaseProvider.Instance.GetDataById(51); //杀怪掉落打开自动战斗
            if (vFuncBase != null)
            {
                //非君临修仙纪则打开自动战斗
                if (nMissionId != vFuncBase.UnlockParam)
                {
                    // Skipped only when the mission id equals function 51's unlock param.
                    vMainPlayer.EnterAutoCombat();
                }
            }
        }

        //寻路到指定采集物
        private void OnAutoSearchFinish_CollectItem(params object[] objects)
        {
            // In a destiny copy scene, gathering stops if the temp bag holds items, or if fewer
            // than 5 free bag slots remain. The full-bag tip shows only once while
            // IsBagfullTipsShow stays true.
            if (GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene))
            {
                if (GameManager.gameManager.PlayerDataPool.TmpBackPack.ItemList.Count > 0)
                {
                    MessageTipManager.ShowTips(StrDictionaryKey.FB_FullPackCannotLoot);
                    return;
                }

                // Fewer than 5 free slots counts as full for gathering here.
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 5)
                {
                    if (!IsBagfullTipsShow)
                    {
                        MessageTipManager.ShowTips(StrDictionaryKey.FB_FullPackCancelAutoSearch);
                        IsBagfullTipsShow = true;
                    }

                    return;
                }
            }

            // The arguments are read in the order the BuildPath callers pass them. Each is parsed
            // from ToString, so a boxed bool or int both work.
            bool vIsUseFlyPath = bool.Parse(objects[0].ToString());
            bool vIsUseMount = bool.Parse(objects[1].ToString());
            int nGroupPointId = int.Parse(objects[2].ToString());
            int nGroupPointCount = int.Parse(objects[3].ToString());
            int nMissionId = int.Parse(objects[4].ToString());
            //取消灵铜桥和鹊桥的BOSS替身
            if (nMissionId == 65 && Singleton<ObjManager>.Instance.MainPlayer.BloodAwakenId > 0)
            {
                // Mission 65 during a blood awaken shows tip 3440 and asks the server to end the
                // awaken.
                MessageTipManager.ShowTips(3440);
                CG_EndBloodAwaken_Ask endAwaken = new CG_EndBloodAwaken_Ask();
                NetworkSystem.Instance.SendMessage(endAwaken);
            }

            //修仙界任务
            if (nMissionId >= 1650 && nMissionId <= 1679)
            {
                // Mission ids 1650 to 1679 inclusive send an artifact impact request before
                // gathering.
                CG_ArtifactMissionAddImpact vMsg = new CG_ArtifactMissionAddImpact();
                vMsg.missionId = nMissionId;
                NetworkSystem.Instance.SendMessage(vMsg);
            }

            // The group point manager takes over from here, searching the group point for
            // nGroupPointCount collections.
            GameManager.gameManager.GroupPointsManager.AutoSearchByCollectItemId(vIsUseFlyPath, vIsUseMount, nGroupPointId,
                nGroupPointCount);
        }

        #endregion

        /// <summary>
        /// Blocks a click while another accepted mission that changes dimension on accept is in
        /// progress. The scan returns true as soon as it reaches the clicked mission itself, so a
        /// blocking mission stops the click only if enumeration meets it first.
        /// </summary>
        public bool IsMissionCanClick(int nMissionId, bool bClickByUI)
        {
            //自己
            Dictionary<int, MissionUnit>.ValueCollection vValueCollect = Missions.MissionDict.Values;
            using Dictionary<int, MissionUnit>.ValueCollection.Enumerator vIt = vValueCollect.GetEnumerator();
            while (vIt.MoveNext())
            {
                MissionUnit vUnit = vIt.Current;
                if (vUnit != null)
                {
                    // A mission that is not held never hits this, so any accepted dimension
                    // mission blocks it.
                    if (vUnit.MissionId == nMissionId)
                    {
                        return true;
                    }

                    if (vUnit.State == EMission_State.Accepted)
                    {
                        if (missionBaseData.TryGetValue(vUnit.MissionId, out var vMissionBase))
                        {
                            // Only clicks from the UI show the please-finish tip. Automatic
                            // callers are blocked silently.
                            if (vMissionBase.DimChangeOnAccept != -1 && vUnit.MissionId != nMissionId)
                            {
                                if (bClickByUI)
                                {
                                    MessageTipManager.ShowTips(StrDictionaryKey.FB_PleaseFinishMissionFirst);
                                }

                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// True if any accepted mission changes dimension on accept.
        /// </summary>
        public bool IsInDimesionMission()
        {
            Dictionary<int, MissionUnit>.ValueCollection vValueCollect = Missions.MissionDict.Values;
            using Dictionary<int, MissionUnit>.ValueCollection.Enumerator vIt = vValueCollect.GetEnumerator();
            while (vIt.MoveNext())
            {
                MissionUnit vUnit = vIt.Current;
                if (vUnit != null)
                {
                    if (vUnit.State == EMission_State.Accepted)
                    {
                        if (missionBaseData.TryGetValue(vUnit.MissionId, out var vMissionBase))
                        {
                            if (vMissionBase.DimChangeOnAccept != -1)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Puzzle round missions are always filtered. Outside copy scenes nothing else is filtered,
        /// and inside them every non-copy mission is filtered. Without a main player it returns
        /// false before any check.
        /// </summary>
        public static bool IsMissionNeedFilter(int nMissionId)
        {
            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.m_MainPlayer;
            if (mainPlayer == null) return false;
            // The puzzle check runs before the scene check, so puzzle missions are hidden in every
            // scene.
            if (IsPuzzeRoundMission(nMissionId))
            {
                return true;
            }

            // Non-copy scenes show all remaining missions.
            if (mainPlayer.GetCurrentSceneType() != GameDefine_Globe.SCENE_TYPE.SCENETYPE_COPYSCENE)
            {
                return false;
            }

            if (!IsCopyMission(nMissionId))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same rules with the scene type given by the caller, and no main player check.
        /// </summary>
        public static bool IsMissionNeedFilter(int nMissionId, GameDefine_Globe.SCENE_TYPE sceneType)
        {
            if (IsPuzzeRoundMission(nMissionId))
            {
                return true;
            }

            if (sceneType != GameDefine_Globe.SCENE_TYPE.SCENETYPE_COPYSCENE)
            {
                return false;
            }

            if (!IsCopyMission(nMissionId))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only for round missions (SubId other than -1) whose round config row Id equals one
        /// of the two puzzle constants.
        /// </summary>
        private static bool IsPuzzeRoundMission(int nMissionId)
        {
            if (!missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
            {
                return false;
            }

            if (vMissionBase.SubId == -1)
            {
                return false;
            }

            if (!roundConfigs.TryGetValue(vMissionBase.SubId, out var vRoundConfig))
            {
                return false;
            }

            // Row Id is compared, which for a row found by SubId is the SubId itself.
            return vRoundConfig.Id == MissionRoundManager.UsePuzzle || vRoundConfig.Id == MissionRoundManager.UsePuzzle2;
        }

        /// <summary>
        /// True only when the mission has a base row with MissionType Copy.
        /// </summary>
        private static bool IsCopyMission(int nMissionId)
        {
            if (!missionBaseData.TryGetValue(nMissionId, out var vMissionBase))
            {
                return false;
            }

            if (vMissionBase.MissionType == (int)EMission_Type.Copy)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts a path search for the first held copy mission in dictionary order. Returns true
        /// even if that search was blocked or returned -1.
        /// </summary>
        public bool FindCopyMissionAndAutoSearch()
        {
            Dictionary<int, MissionUnit>.ValueCollection vValueCollect = Missions.MissionDict.Values;
            using Dictionary<int, MissionUnit>.ValueCollection.Enumerator vIt = vValueCollect.GetEnumerator();
            while (vIt.MoveNext())
            {
                MissionUnit vUnit = vIt.Current;
                if (vUnit != null)
                {
                    if (IsCopyMission(vUnit.MissionId))
                    {
                        GameManager.gameManager.MissionManager.OnMissionPathSearch(vUnit);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 获取节日活动环数
        /// </summary>
        /// <param name="nMissionId"></param>
        /// <returns></returns>
        public int GetMissionSectionProcess(int nMissionId)
        {
            // Looks up the bonus row using the mission id as the key. A row with SectionProcess
            // set wins, otherwise the player's current section progress is returned.
            FB_MissionBonus vMissionBonus = FB_MissionBonusProvider.Instance.GetDataById(nMissionId);
            if (vMissionBonus != null && vMissionBonus.SectionProcess != -1)
            {
                return vMissionBonus.SectionProcess;
            }

            return GameManager.gameManager.PlayerDataPool.MissionSectionData.MissionSectionProc;
        }

        /// <summary>
        /// Daily money is ceiling(level × 12 × 2.5 × 10 × (0.056 + 0.008 × round)), worked out in
        /// float. For example, level 50 at round 0 gives 15,000 × 0.056 ≈ 840 before the ceiling.
        /// </summary>
        public long GetRiChangMoney(int nLevel, int nRound)
        {
            return Convert.ToInt64(Math.Ceiling(nLevel * 12 * 2.5f * 10f * (0.056f + 0.008f * nRound)));
        }

        /// <summary>
        /// Daily exp is ceiling((level × 120 + 240) × 25 × (0.056 + 0.008 × round)). For example,
        /// level 10 at round 0 gives 36,000 × 0.056 ≈ 2016 before the ceiling.
        /// </summary>
        public long GetRiChangExp(int nLevel, int nRound)
        {
            return Convert.ToInt64(Math.Ceiling((nLevel * 120 + 240) * 2.5f * 10f * (0.056f + 0.008f * nRound)));
        }

        /// <summary>
        /// Builds the reward list. SubId -1 reads the mission's bonus row. The UseShili round gets
        /// a fixed item and money. Other rounds scale the level row by per-round rates. Currency
        /// entries are inserted in front, extra items appended at the end, and the pooled list must
        /// be recycled by the caller.
        /// </summary>
        public List<IdAndCount> GetMissionBonus(FB_MissionBase vMissionbase)
        {
            List<IdAndCount> vItemList = MyListPool<IdAndCount>.Get();

            long nExp = -1;
            long nBindMoney = -1;
            long nYuanshenExp = -1;
            //不同环
            int nMonsterItemCount = 0;
            int nShiliCount = 0;
            int nItemCount = 0;
            int nItemId = 0;
            //无差别配置
            if (vMissionbase.SubId == -1)
            {
                //经验奖励 || 绑钻奖励 || 物品奖励 
                FB_MissionBonus vMissionBonus = FB_MissionBonusProvider.Instance.GetDataById(vMissionbase.BonusID);
                // The bonus row is found by BonusID. Without it, the list stays empty.
                if (vMissionBonus != null)
                {
                    nExp = vMissionBonus.Exp;
                    nBindMoney = vMissionBonus.BindMoney;
                    nYuanshenExp = vMissionBonus.YuanShenExp;

                    FillItemList(vMissionBonus, vItemList);
                }
            }
            //仙盟班长任务特殊处理
            else if (vMissionbase.SubId == MissionRoundManager.UseShili)
            {
                // Fixed reward: item 102111001 × 2 plus 1,000,000 bound money.
                vItemList.Add(new IdAndCount(102111001, 2));
                nBindMoney = 1000000;
            }
            else
            {
                // Without a main player, round missions get an empty list.
                Obj_MainPlayer vMainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
                if (vMainPlayer != null)
                {
                    int nLevel = vMainPlayer.BaseAttr.Level;
                    //环数从1开启
                    int nRound = MissionRoundManager.Instance.GetRoundInSection(vMissionbase.SubId) + 1;
                    // The round passed to the bonus table starts at 1, one more than the manager's
                    // zero-based round in section.
                    long nPlusCDExpRate = MissionRoundManager.Instance.GetRoundInCDTime(vMissionbase.SubId);

                    FB_MissionRoundLevel vRoundLevel = FB_MissionRoundLevelProvider.Instance.GetDataById(nLevel);
                    // A missing level or round row returns the list as it is, which is still empty
                    // at this point.
                    if (vRoundLevel == null)
                        return vItemList;

                    FB_MissionRoundBonus vMissionRoundBonus = FB_MissionRoundBonusProvider.Instance.GetDataById(nRound);
                    if (vMissionRoundBonus == null)
                        return vItemList;

                    //读取配置
                    int nIndex = GetBounsIndex(vMissionbase.SubId);
                    // GetBounsIndex returns -1 for rounds other than daily and group, so no round
                    // rewards are computed for them.
                    if (nIndex != -1)
                    {
                        long nBindMoneyRate = vMissionRoundBonus.GetBindMoneyRateList(nIndex);
                        long nExpRate = vMissionRoundBonus.GetExpRateList(nIndex);
                        long nYuanShenExpRate = vMissionRoundBonus.YuanShenExpRate;
                        int nBossItemCountRate = vMissionRoundBonus.GetBossItemCountList(nIndex);
                        int nItemCountRate = vMissionRoundBonus.GetItemCountList(nIndex);

                        nShiliCount = vRoundLevel.ShiliShopCount;
                        // Rates are in millionths: a rate of 1,500,000 on a base of 2,000 gives
                        // ceiling(2,000 × 1.5) = 3,000.
                        nBindMoney = (long)Math.Ceiling(vRoundLevel.BindMoney * (nBindMoneyRate / 1000000f));
                        nExp = (long)Math.Ceiling(vRoundLevel.Exp * (nExpRate / 1000000f));
                        nMonsterItemCount = (int)Math.Ceiling(vRoundLevel.BossItemCount * (nBossItemCountRate / 1000000f));
                        nItemCount = (int)Math.Ceiling(vRoundLevel.ItemCount * (nItemCountRate / 1000000f));
                        nItemId = vRoundLevel.ItemId;

                        // Yuanshen exp reuses the level table with an id from YuanShenData.
                        // vRoundLevel is reassigned, so the values read above must be taken before
                        // this line.
                        int nYuanShenShowExpId = GameManager.gameManager.PlayerDataPool.YuanShenData.GetYuanShenShowExpId();
                        vRoundLevel = FB_MissionRoundLevelProvider.Instance.GetDataById(nYuanShenShowExpId);

                        if (vRoundLevel == null)
                            nYuanshenExp = 0;
                        else
                            nYuanshenExp = (long)Math.Ceiling(vRoundLevel.YuanShenExp * (nYuanShenExpRate / 1000000f));
                        //宗门任务公会灵气加成
                        if (vMissionbase.SubId == MissionRoundManager.UseRichang && GameManager.gameManager.PlayerDataPool.ArtifactData.IsArtifactActivated(212))
                        {
                            // Daily round money gets × 1.3, rounded up, while artifact 212 is
                            // active.
                            nBindMoney = (long)Math.Ceiling(nBindMoney * 1.3);
                        }
                    }
                }
            }

            //绑元奖励
            if (nYuanshenExp > 0 && vMissionbase.SubId != MissionRoundManager.UseGroup)
            {
                // Each Insert(0) pushes earlier entries back. Because exp is inserted last, the
                // final front order is exp, bound money, then guild points or yuanshen exp,
                // followed by the table items.
                IdAndCount vYuanshenItem = new IdAndCount(150000034, nYuanshenExp);
                vItemList.Insert(0, vYuanshenItem);
            }

            //仙盟积分
            if (nShiliCount > 0 && vMissionbase.SubId == MissionRoundManager.UseGroup)
            {
                // Guild points apply only to the group round, and yuanshen exp only to the other
                // rounds.
                IdAndCount vShiliPoint = new IdAndCount(150000101, nShiliCount);
                vItemList.Insert(0, vShiliPoint);
            }

            //绑钻奖励
            if (nBindMoney > 0)
            {
                IdAndCount vBindMoney = new IdAndCount(150000010, nBindMoney);
                vItemList.Insert(0, vBindMoney);
            }

            //经验奖励
            if (nExp > 0)
            {
                IdAndCount vExp = new IdAndCount(150000003, nExp);
                vItemList.Insert(0, vExp);
            }

            //鬼王令
            if (nMonsterItemCount > 0)
            {
                // The monster item and the round item are appended after the table items.
                vItemList.Add(new IdAndCount(105600001, nMonsterItemCount));
            }

            if (nItemCount > 0)
            {
                vItemList.Add(new IdAndCount(nItemId, nItemCount));
            }


            // Empty when nothing applied. The list is always the pooled one from the top.
            return vItemList;
        }

        /// <summary>
        /// Maps round config ids to columns of the round bonus lists: daily → 0, group → 1,
        /// anything else → -1. New entries must take new columns so existing table columns keep
        /// their meaning.
        /// </summary>
        private int GetBounsIndex(int nConfigId)
        {
            //遵循数制规律：逆序放置后面填充新功能,否则会影响表中索引
            if (nConfigId == MissionRoundManager.UseRichang)
            {
                return 0;
            }

            if (nConfigId == MissionRoundManager.UseGroup)
            {
                return 1;
            }

            return -1;
        }

        /// <summary>
        /// Adds the sect item first, then every table item with a real id (not -1) and a positive
        /// count.
        /// </summary>
        private void FillItemList(FB_MissionBonus vMissionBonus, List<IdAndCount> vList)
        {
            //地图显示对应门派奖励物品
            int nPreIndex = Singleton<ObjManager>.GetInstance().MainPlayer.MenPai / 10 - 1;
            // The sect index is MenPai/10 − 1, so MenPai 20 reads column 1. Values below 10 give a
            // negative index and are skipped.
            if (nPreIndex >= 0 && nPreIndex < vMissionBonus.MenPaiItemIDListLength)
            {
                int nItemId = vMissionBonus.GetMenPaiItemIDList(nPreIndex);
                int nItemNum = vMissionBonus.GetMenPaiNumList(nPreIndex);

                if (nItemId != -1 && nItemNum > 0)
                {
                    vList.Add(new IdAndCount(nItemId, nItemNum));
                }
            }

            // Entries with id -1 or a count of 0 are skipped.
            for (int i = 0; i < vMissionBonus.ItemIDListLength; ++i)
            {
                if (vMissionBonus.GetItemIDList(i) != -1 && vMissionBonus.GetItemNumList(i) > 0)
                {
                    vList.Add(new IdAndCount(vMissionBonus.GetItemIDList(i), vMissionBonus.GetItemNumList(i)));
                }
            }
        }

        /// <summary>
        /// Comparison for sorting: higher limit LowLevel first, and on equal level the larger id
        /// first. For example, levels 30 vs 20 put the 30 first. Missing rows compare as equal.
        /// </summary>
        public static int GetMissionBranchSort(int idLeft, int idRight)
        {
            if (!missionBaseData.TryGetValue(idLeft, out var vMissionBaseLeft) ||
                !missionBaseData.TryGetValue(idRight, out var vMissionBaseRight))
            {
                return 0;
            }

            FB_MissionLimit vMissionLimitL = FB_MissionLimitProvider.Instance.GetDataById(vMissionBaseLeft.LimitID);
            FB_MissionLimit vMissionLimitR = FB_MissionLimitProvider.Instance.GetDataById(vMissionBaseRight.LimitID);
            if (vMissionLimitL == null || vMissionLimitR == null)
            {
                return 0;
            }

            // On a level tie the result is idRight − idLeft, so 105 sorts before 102.
            if (vMissionLimitR.LowLevel == vMissionLimitL.LowLevel)
            {
                return idRight - idLeft;
            }

            return vMissionLimitR.LowLevel - vMissionLimitL.LowLevel;
        }

        /// <summary>
        /// Reads client config 1000 + type. A missing row gives Int32.MaxValue.
        /// </summary>
        public static int GetMissionTypeSort(int nType)
        {
            FB_ClientConfig vCC = FB_ClientConfigProvider.Instance.GetDataById(1000 + nType);
            if (vCC != null)
            {
                return vCC.Param;
            }

            return Int32.MaxValue;
        }

        /// <summary>
        /// Orders units by their type's configured value, largest first. Missions without a base
        /// row compare as equal.
        /// </summary>
        private int CompleteMissionItemCompare(MissionUnit x, MissionUnit y)
        {
            if (!missionBaseData.TryGetValue(x.MissionId, out var vMissionBase1) ||
                !missionBaseData.TryGetValue(y.MissionId, out var vMissionBase2))
            {
                return 0;
            }

            int sortLeft = GetMissionTypeSort(vMissionBase1.MissionType);
            int sortRight = GetMissionTypeSort(vMissionBase2.MissionType);

            return sortRight - sortLeft;
        }

        /// <summary>
        /// Resolves the follow text in three passes: #F function tokens, #P param tokens, then
        /// #C…#CEND combat-power blocks. A missing row gives "". string.Replace swaps every copy of
        /// a token's text, so repeated identical tokens are resolved together.
        /// </summary>
        public static string RegexMissionString(int nMissionId)
        {
            FB_MissionDictionary vFB = FB_MissionDictionaryProvider.Instance.GetDataById(nMissionId);
            if (vFB == null) return string.Empty;

            string vFollowText = vFB.FollowText;
            // Name and sex placeholders are resolved before the token passes.
            vFollowText = StrDictionary.GetClientString_WithNameSex(vFollowText);
            // Each #F token is replaced with the result of GetStrWithFunc for its name and param
            // slot.
            if (Regex.IsMatch(vFollowText, constStr1))
            {
                var vEnumerator = Regex.Matches(vFollowText, constStr1).GetEnumerator();
                while (vEnumerator.MoveNext())
                {
                    Match token = vEnumerator.Current as Match;
                    if (token != null && token.Groups.Count > 2)
                    {
                        string funcName = token.Groups[1].ToString();
                        int nParamIndex = -1;
                        int.TryParse(token.Groups[2].ToString(), out nParamIndex);
                        string str = GetStrWithFunc(nMissionId, funcName, nParamIndex);
                        // An unparsable index leaves nParamIndex at 0, so slot 0 is read.
                        vFollowText = vFollowText.Replace(token.Groups[0].ToString(), str);
                    }
                }
            }

            // #P tokens become raw param values, so "#P01/#P02" with params 1 and 2 at 3 and 10
            // becomes "3/10", which RegexParamColor can then color.
            if (Regex.IsMatch(vFollowText, constStr2))
            {
                IEnumerator vEnumerator = Regex.Matches(vFollowText, constStr2).GetEnumerator();
                int nParamCount = 0;
                while (vEnumerator.MoveNext())
                {
                    ++nParamCount;
                    Match token = vEnumerator.Current as Match;
                    if (token != null && token.Groups.Count > 1)
                    {
                        int nParamIndex = -1;
                        int.TryParse(token.Groups[1].ToString(), out nParamIndex);
                        // The param read goes through the manager's current container, not a
                        // static copy.
                        int nParam = GameManager.gameManager.MissionManager.Missions.GetMissionParam(nMissionId, nParamIndex);
                        //修复BUG24034 登陆的时候进度不对的问题
                        if (nParam == 0 &&
                            GameManager.gameManager.MissionManager.Missions.GetMissionState(nMissionId) ==
                            EMission_State.Completable)
                        {
                            // A Completable mission whose param still reads 0 shows 1.
                            nParam = 1;
                        }

                        var strParam = nParam.ToString();
                        vFollowText = vFollowText.Replace(token.Groups[0].ToString(), strParam);
                    }
                }
            }

            //处理战力显示C:15000#CEND
            if (Regex.IsMatch(vFollowText, constStr5))
            {
                // Only the digits of the whole block are kept. If they do not parse, the text is
                // returned at that point, with #F and #P already resolved.
                var vEnumerator = Regex.Matches(vFollowText, constStr5).GetEnumerator();
                while (vEnumerator.MoveNext())
                {
                    Match token = vEnumerator.Current as Match;
                    if (token != null && token.Groups.Count > 0)
                    {
                        string strAllParam = token.Groups[0].ToString();
                        int nCombatPower = -1;
                        if (!int.TryParse(Regex.Replace(strAllParam, @"[^0-9]+", ""), out nCombatPower))
                        {
                            return vFollowText;
                        }

                        // The digits are read in units of 10,000. For example, "#C15#CEND"
                        // requires 150,000 combat power.
                        nCombatPower *= 10000;
                        string allParam = null;
                        // Below the requirement, the red tag is used. At or above it, the done
                        // color is used.
                        if (GameManager.gameManager.PlayerDataPool.AttrData.CombatValue < nCombatPower)
                        {
                            allParam = "[FF5D6B]";
                        }
                        else
                        {
                            allParam = m_DoneMissionColor;
                        }

                        // The shown number is the raw digit string, fed into dictionary string
                        // 88999 and closed with "[-]".
                        string resultParam = allParam +
                                             StrDictionary.GetClientDictionaryString(88999,
                                                 Regex.Replace(strAllParam, @"[^0-9]+",
                                                     "")) +
                                             "[-]";
                        vFollowText = vFollowText.Replace(token.Groups[0].ToString(), resultParam);
                    }
                }
            }

            return vFollowText;
        }

        /// <summary>
        /// Wraps each counter such as "3/10" in the param color and "[-]", giving m_ParamColor +
        /// "3/10" + "[-]".
        /// </summary>
        public static string RegexParamColor(string str)
        {
            if (Regex.IsMatch(str, constStr3))
            {
                IEnumerator vEnumerator = Regex.Matches(str, constStr3).GetEnumerator();
                while (vEnumerator.MoveNext())
                {
                    Match token = vEnumerator.Current as Match;
                    if (token != null && token.Groups.Count > 0)
                    {
                        string allParam = m_ParamColor + token.Groups[0].ToString() +
                                          "[-]";
                        // string.Replace changes every copy of this exact counter text, not only
                        // this match.
                        str = str.Replace(token.Groups[0].ToString(), allParam);
                    }
                }
            }

            return str;
        }

        /// <summary>
        /// Removes every counter such as "3/10" from the text, leaving the words around it.
        /// </summary>
        public static string RegexStringClearParam(string str)
        {
            if (Regex.IsMatch(str, constStr3))
            {
                IEnumerator vEnumerator = Regex.Matches(str, constStr3).GetEnumerator();
                while (vEnumerator.MoveNext())
                {
                    Match token = vEnumerator.Current as Match;
                    if (token != null && token.Groups.Count > 0)
                    {
                        string allParam = string.Empty;
                        str = str.Replace(token.Groups[0].ToString(), allParam);
                    }
                }
            }

            return str;
        }

        /// <summary>
        /// Removes six-character bracket tags like color codes. "[-]" does not match and stays in
        /// place.
        /// </summary>
        public static string RegexStringWithoutColor(string str)
        {
            if (Regex.IsMatch(str, constStr4))
            {
                IEnumerator vEnumerator = Regex.Matches(str, constStr4).GetEnumerator();
                while (vEnumerator.MoveNext())
                {
                    Match token = vEnumerator.Current as Match;
                    if (token != null && token.Groups.Count > 0)
                    {
                        string allParam = string.Empty;
                        str = str.Replace(token.Groups[0].ToString(), allParam);
                    }
                }
            }

            return str;
        }

        /// <summary>
        /// Reads the param slot, then maps it by function name: ROLE → NPC name from a scene-NPC
        /// id, ITEM → item name, DICT → dictionary text. Names containing "KM" instead take a
        /// 3-digit group from the param. Unknown names give "".
        /// </summary>
        private static string GetStrWithFunc(int nMissionId, string funcName, int nParamIndex)
        {
            string str = string.Empty;
            int nParam = GameManager.gameManager.MissionManager.Missions.GetMissionParam(nMissionId, nParamIndex);
            switch (funcName)
            {
                case "ROLE":
                    str = GetRoleBaseName(nParam);
                    break;
                case "ITEM":
                    str = GetCommonItemName(nParam);
                    break;
                case "DICT":
                    str = StrDictionary.GetClientDictionaryString_WithNameSex(nParam);
                    break;
            }

            // The last two characters of the name pick the group. For example, KM01 on 12,345,678
            // gives 12,345,678 % 1,000,000 / 1,000 = 345, and KM00 gives 678.
            if (funcName.Contains("KM"))
            {
                int nCalc = 0;
                int.TryParse(funcName.Substring(funcName.Length - 2), out nCalc);
                // The KM result replaces any result from the switch above.
                str = Convert.ToString(nParam % (int)Math.Pow(1000, nCalc + 1) / (int)Math.Pow(1000, nCalc));
            }

            return str;
        }

        /// <summary>
        /// Scene-NPC id → role row → name. A missing row at either step gives "".
        /// </summary>
        private static string GetRoleBaseName(int nParam)
        {
            var vDataById = FB_SceneNpcProvider.Instance.GetDataById(nParam);
            if (vDataById != null)
            {
                FB_RoleBaseAttr vData = FB_RoleBaseAttrProvider.Instance.GetDataById(vDataById.DataID);
                if (vData != null)
                {
                    return vData.Name;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Item name from the common item table, or "" when there is no row.
        /// </summary>
        private static string GetCommonItemName(int nParam)
        {
            FB_CommonItem vData = FB_CommonItemProvider.Instance.GetDataById(nParam);
            if (vData != null)
            {
                return vData.Name;
            }

            return string.Empty;
        }

        #region 科幻

        /// <summary>
        /// A world position that is read in two places: the ConfirmMessage click and ShowInShop
        /// convert it into the first UI root's local space to place the select panel. ShowInShop
        /// acts only when it is non-zero and resets it to zero afterwards.
        /// </summary>
        public Vector3 LastMissionItemPos { set; get; }

        /// <summary>
        /// Set by ShowInShop to the mission whose item panel it opened.
        /// </summary>
        public int LastItemMissionId { set; get; }

        #endregion

        #region 脏点

        /// <summary>
        /// 脏点--主线任务受等级限制.
        /// </summary>
        public void SetMainMissionDirty()
        {
            // Takes the first held main-line mission. If it is not level-limited, it gets the
            // cannot-finish tip, is marked dirty and the shortcut refreshes. The pooled list is
            // recycled in every case.
            var vIns = GetMissionsByType(EMission_Type.Normal);
            if (vIns.Count > 0)
            {
                var vData = vIns[0];
                // Level-limited main missions are left alone.
                if (vData != null && !IsLevelLimitMainMission(vData))
                {
                    vData.CommonTipStrId = StrDictionaryKey.FB_MainCantFinish;
                    vData.SetDirty();
                    CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionShortcut);
                }
            }

            MyListPool<MissionUnit>.Recycle(vIns);
        }

        /// <summary>
        /// 脏点日常任务
        /// </summary>
        public void SetRichangDirty()
        {
            // Marks the current daily round mission, if one is held, with the cannot-finish tip
            // and refreshes the shortcut.
            MissionUnit vUnit = GetRoundMission(MissionRoundManager.UseRichang);
            if (vUnit != null)
            {
                vUnit.CommonTipStrId = StrDictionaryKey.FB_RiChangCantFinish;
                vUnit.SetDirty();
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionShortcut);
            }
        }


        #endregion

        #region 特殊任务限制.

        ///<summary>
        ///等级限制的主线任务
        ///</summary>
        public bool IsLevelLimitMainMission(MissionUnit vMissionUnit)
        {
            // Main-line mission that IsLevelLimitMission reports as limited.
            if (!missionBaseData.TryGetValue(vMissionUnit.MissionId, out var vMissionBase))
            {
                return false;
            }

            if (vMissionBase.MissionType == (int)EMission_Type.Normal &&
                IsLevelLimitMission(vMissionUnit))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same test for branch missions.
        /// </summary>
        public bool IsLevelLimitBranchMission(MissionUnit vMissionUnit)
        {
            if (!missionBaseData.TryGetValue(vMissionUnit.MissionId, out var vMissionBase))
            {
                return false;
            }

            if (vMissionBase.MissionType == (int)EMission_Type.Branch &&
                IsLevelLimitMission(vMissionUnit))
            {
                return true;
            }

            return false;
        }

        //判断是否是等级受限的任务
        public bool IsLevelLimitMission(MissionUnit vMissionUnit)
        {
            // Limited means an Accepted mission whose logic type is ConfirmMessage. Other logic
            // types or states are never limited.
            if (!missionBaseData.TryGetValue(vMissionUnit.MissionId, out var vMissionBase))
            {
                return false;
            }

            if (vMissionBase.LogicType == (int)EMission_Logic_Type.ConfirmMessage && vMissionUnit.State == EMission_State.Accepted)
            {
                return true;
            }

            return false;
        }

        //主线显示可自动挂机
        public bool IsCanAutoMissionGJ()
        {
            // Auto hang-up is offered only while daily branch mission 1323 is neither held nor
            // committed.
            if (IsDailyBranchMissionHave())
            {
                return false;
            }

            return true;
        }

        #endregion

        #region 脚本寻路

        public void OnMissionScriptAcceptedClick(MissionUnit vUnit, bool bUseShoe, bool bOnClick)
        {
            // Script mission accepted click, dispatched on the script id param. Item-submit types
            // do nothing. Hunt types path to a scene NPC position. Collect types path to a group
            // point. Item types open the shop selector. Perfect guaji uses packed coordinates.
            // Wing skill point paths to an NPC or enters a copy scene.
            FB_MissionBase vBaseData = FB_MissionBaseProvider.Instance.GetDataById(vUnit.MissionId);
            if (vBaseData != null)
            {
                int nSceneId;
                float nCoordX, nCoordZ;
                float nCoordY = 0;
                // Script types not listed here do nothing.
                switch ((EScript_Logic_Type)vUnit.Param[((int)EMissionDataId.ScriptId)])
                {
                    // These submit types do nothing on an accepted click.
                    case EScript_Logic_Type.Script_ItemSubmit:
                    case EScript_Logic_Type.Script_Mag4ItemSubmit:
                    case EScript_Logic_Type.Script_CommonItemSubmit:
                        break;
                    case EScript_Logic_Type.Script_WanderMonster:
                    case EScript_Logic_Type.Script_PurgeBadGuys:
                        // A TargetPosId of -1 means no position, so no path is built.
                        int nPosId = vUnit.Param[(int)EMissionDataId.TargetPosId];
                        if (nPosId == -1)
                        {
                            break;
                        }

                        var posCfg = FB_SceneNpcProvider.Instance.GetDataById(nPosId);
                        if (posCfg == null)
                            break;

                        nSceneId = posCfg.SceneID;
                        nCoordX = posCfg.PosX;
                        nCoordZ = posCfg.PosZ;
                        nCoordY = posCfg.PosY;
                        int nRoleBaseId = posCfg.DataID;

                        FB_RoleBaseAttr vData = FB_RoleBaseAttrProvider.Instance.GetDataById(nRoleBaseId);
                        if (vData == null)
                            break;

                        AutoSearchPoint vTargetPos = new AutoSearchPoint(nSceneId, nCoordX, nCoordZ, 0, vUnit.MissionId, nCoordY, bUseShoe);
                        // The monster callback receives the mission id and the role row id, so the
                        // role's character is selected on arrival.
                        GameManager.gameManager.AutoSearch.BuildPath(vTargetPos, vBaseData.IsUseMount, vBaseData.IsUseFlyPath, 2, OnAutoSearchFinish_SelectMonster, vUnit.MissionId, vData.Id);
                        break;

                    case EScript_Logic_Type.Script_CollectItem:
                        // Collect scripts use a group point row. The remaining count is
                        // GroupPointCount minus the collected count param.
                        int nPosId2 = vUnit.Param[(int)EMissionDataId.TargetPosId];
                        int nGroupPointCount2 = vUnit.Param[(int)EMissionDataId.GroupPointCount];
                        if (nPosId2 == -1)
                            break;

                        var posCfg2 = FB_SceneGroupPointProvider.Instance.GetDataById(nPosId2);
                        if (posCfg2 == null)
                            break;

                        nSceneId = posCfg2.SceneID;
                        nCoordX = posCfg2.PosX;
                        nCoordZ = posCfg2.PosZ;
                        nCoordY = 0;
                        AutoSearchPoint vTargetPoint = new AutoSearchPoint(nSceneId, nCoordX, nCoordZ, 0, vUnit.MissionId, nCoordY, bUseShoe);

                        int nGroupPointId2 = posCfg2.GroupPointID;
                        // The search point is built first, but no path starts while a skill
                        // progress bar runs.
                        if (Singleton<ObjManager>.Instance.MainPlayer.IsSkillProgressing)
                        {
                            break;
                        }

                        GameManager.gameManager.AutoSearch.BuildPath(vTargetPoint, vBaseData.IsUseMount, vBaseData.IsUseFlyPath, 2, OnAutoSearchFinish_CollectItem,
                            vBaseData.IsUseFlyPath, vBaseData.IsUseMount, nGroupPointId2, (nGroupPointCount2 - Missions.GetMissionParam(vUnit.MissionId, (int)EMissionDataId.CurCollectItemCount)), vUnit.MissionId);
                        break;

                    case EScript_Logic_Type.Script_WingItemSubmit:
                        int nCurSkillLevel = vUnit.Param[12];
                        int nNeedSkillLevel = vUnit.Param[13];
                        int nNeedWingItemId = vUnit.Param[15];
                        // All three item types open the item selector through ShowInShop, which
                        // only acts when LastMissionItemPos is set.
                        ShowInShop(vUnit.MissionId);
                        break;

                    case EScript_Logic_Type.Script_XMItemSubmit:
                        ShowInShop(vUnit.MissionId);
                        break;

                    case EScript_Logic_Type.Script_GodItemSumbit:
                        int nNeedGodItemId = vUnit.Param[15];
                        int nCurCount = vUnit.Param[0];
                        ShowInShop(vUnit.MissionId);
                        break;

                    case EScript_Logic_Type.Script_PerfectGuaJi:
                        // Same packing as CollectItem: scene × 1,000,000 + x × 1000 + z.
                        nSceneId = vUnit.Param[(int)EMissionDataId.PosId] / 1000000;
                        nCoordX = vUnit.Param[(int)EMissionDataId.PosId] % 1000000 / 1000;
                        nCoordZ = vUnit.Param[(int)EMissionDataId.PosId] % 1000;
                        nCoordY = 0;

                        AutoSearchPoint vSearchPoint = new AutoSearchPoint(nSceneId, nCoordX, nCoordZ, 0, vUnit.MissionId, nCoordY, bUseShoe);
                        // Param slot 0 equal to 1 hunts the monster stored in param 13. Otherwise
                        // the player gathers at the TargetPosId group point.
                        if (vUnit.Param[0] == 1)
                        {
                            int nMonsterId = vUnit.Param[13];
                            vSearchPoint.InitMonsterSearch(nMonsterId);
                            GameManager.gameManager.AutoSearch.BuildPath(vSearchPoint, vBaseData.IsUseMount, vBaseData.IsUseFlyPath, 2, OnAutoSearchFinish_SelectMonster, vUnit.MissionId, nMonsterId);
                        }
                        else
                        {
                            if (Singleton<ObjManager>.Instance.MainPlayer.IsSkillProgressing)
                            {
                                break;
                            }

                            int nGroupPointId = vUnit.Param[(int)EMissionDataId.TargetPosId];
                            // A single collection is needed, so the count is 1 minus the collected
                            // param (0 or 1 remaining).
                            GameManager.gameManager.AutoSearch.BuildPath(vSearchPoint, vBaseData.IsUseMount, vBaseData.IsUseFlyPath, 2, OnAutoSearchFinish_CollectItem, vBaseData.IsUseFlyPath,
                                vBaseData.IsUseMount, nGroupPointId, (1 - Missions.GetMissionParam(vUnit.MissionId, (int)EMissionDataId.CurCollectItemCount)), vUnit.MissionId);
                        }

                        break;
                    case EScript_Logic_Type.Script_WingSkillPointSubmit:
                        // While a skip is pending, this type does not auto path.
                        if (GameManager.Instance.MissionManager.IsStopAutoOnAccept)
                            return;
                        nPosId = vUnit.Param[(int)EMissionDataId.TargetPosId];
                        int nCopyScene = vUnit.Param[13];
                        // With a position set, the path goes to that NPC. Otherwise the copy scene
                        // from param 13 is entered, unless it is already the running scene.
                        if (nPosId != -1)
                        {
                            var posCfg3 = FB_SceneNpcProvider.Instance.GetDataById(nPosId);
                            if (posCfg3 == null)
                                break;

                            nSceneId = posCfg3.SceneID;
                            nCoordX = posCfg3.PosX;
                            nCoordZ = posCfg3.PosZ;
                            nCoordY = posCfg3.PosY;
                            nRoleBaseId = posCfg3.DataID;

                            FB_RoleBaseAttr vData3 = FB_RoleBaseAttrProvider.Instance.GetDataById(nRoleBaseId);
                            if (vData3 == null)
                                break;

                            AutoSearchPoint vTargetPos3 = new AutoSearchPoint(nSceneId, nCoordX, nCoordZ, 0, vUnit.MissionId, nCoordY, bUseShoe);
                            GameManager.gameManager.AutoSearch.BuildPath(vTargetPos3, vBaseData.IsUseMount, vBaseData.IsUseFlyPath, 2, OnAutoSearchFinish_SelectNpc, vData3.Id);
                        }
                        else
                        {
                            // IsStoryRes is set before the enter request is sent.
                            if (FB_CopySceneLimitProvider.Instance.GetDataById(nCopyScene).SceneId !=
                                GameManager.gameManager.RunningScene)
                            {
                                //天赋副本--类型转换
                                Singleton<StoryManager>.Instance.IsStoryRes = true;
                                CG_RequestGoToCopyScene vMsg = new CG_RequestGoToCopyScene();
                                vMsg.Accept = true;
                                vMsg.CopySceneId = nCopyScene;
                                NetworkSystem.Instance.SendMessage(vMsg);
                            }
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Acts only when a mission item position was recorded. It places the select panel in item
        /// mode at that position, consumes the position and shows a tip.
        /// </summary>
        private void ShowInShop(int nMissionId)
        {
            // Comparing with Vector3.zero uses Unity's approximate equality.
            if (LastMissionItemPos != Vector3.zero)
            {
                LastItemMissionId = nMissionId;
                GameManager.gameManager.PlayerDataPool.ChatUrlPosition =
                    UIRoot.list[0].transform.InverseTransformPoint(LastMissionItemPos);
                GameManager.gameManager.UpAndRedPointManager.SelectType =
                    UpAndRedPointManager.ESelectType.ItemMission;
                UIManager.ShowUI(UIInfo.SelectMissionPanel, null);
                // The position is reset after use, so a second call without a new click does
                // nothing.
                LastMissionItemPos = Vector3.zero;
                MessageTipManager.ShowTips(StrDictionaryKey.FB_ItemNotWash);
            }
        }

        /// <summary>
        /// Script completion click. Last round → round reward UI. XM and God item types → item
        /// submit dialog. A completion NPC position → path there. Otherwise the UseShili round
        /// opens the mission panel and anything else auto-submits.
        /// </summary>
        public void OnMissionScriptCompeletedClick(MissionUnit vUnit, FB_MissionBase vMissionBase, bool bUseShoe)
        {
            //日常环终结限制
            if (vUnit.Param[0] == 10)
            {
                ShowRoundRewardUI(vUnit.MissionId);
                return;
            }

            //玉石收集特殊处理
            EScript_Logic_Type eType = (EScript_Logic_Type)vUnit.Param[(int)EMissionDataId.ScriptId];
            // These two types open the submit dialog directly and skip pathing.
            if (eType == EScript_Logic_Type.Script_XMItemSubmit || eType == EScript_Logic_Type.Script_GodItemSumbit)
            {
                Singleton<DialogCore>.Instance.ShowItemSumbitDialog(vUnit);
            }
            else
            {
                int nNpcPosId = vUnit.Param[(int)EMissionDataId.CompleteNpcPosId];
                // Position ids of 0 or below count as no NPC.
                if (nNpcPosId > 0)
                {
                    FB_SceneNpc posCfg = FB_SceneNpcProvider.Instance.GetDataById(nNpcPosId);
                    if (posCfg != null)
                    {
                        int nPosSceneID = posCfg.SceneID;
                        int nPosRoleBaseAttrID = posCfg.DataID;
                        float nPosCoordX = posCfg.PosX;
                        float nPosCoordZ = posCfg.PosZ;
                        float nPosCoordY = posCfg.PosY;

                        FB_RoleBaseAttr vData = FB_RoleBaseAttrProvider.Instance.GetDataById(nPosRoleBaseAttrID);
                        if (vData != null)
                        {
                            AutoSearchPoint auto = new AutoSearchPoint(
                                nPosSceneID,
                                nPosCoordX,
                                nPosCoordZ,
                                0,
                                vUnit.MissionId,
                                nPosCoordY,
                                bUseShoe);
                            GameManager.gameManager.AutoSearch.BuildPath(auto, vMissionBase.IsUseMount, vMissionBase.IsUseFlyPath, 2, OnAutoSearchFinish_SelectNpc, vData.Id, vUnit);
                        }
                    }
                }
                else
                {
                    //行会任务完成后打开界面
                    if (vMissionBase.SubId == MissionRoundManager.UseShili)
                    {
                        // The UseShili round opens the Other tab with this mission selected
                        // instead of submitting.
                        UIManager.ShowUI(UIInfo.MissionPanel, (bSuc, obj) =>
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_SetMissionListSelect, MissionType.Other,
                                vUnit.MissionId, true);
                        });
                    }
                    else
                    {
                        // Param slot 16 holds the select count used for the submit.
                        AutoSubmitMission(vMissionBase, vUnit.Param[16]);
                    }
                }
            }
        }

        /// <summary>
        /// Null units and missions without a base row are not auto-complete.
        /// </summary>
        public bool IsMissionAutoComplete(MissionUnit vMissionUnit)
        {
            if (vMissionUnit == null)
                return false;

            var vMissionBase = FB_MissionBaseProvider.Instance.GetDataById(vMissionUnit.MissionId);
            if (vMissionBase == null)
                return false;

            // Script missions, except last rounds, auto-complete when they have no completion NPC
            // (CompleteNpcPosId -1).
            if (vMissionBase.LogicType == (int)EMission_Logic_Type.Script &&
                !IsLastRoundMission(vMissionUnit.MissionId))
            {
                return vMissionUnit.Param[(int)EMissionDataId.CompleteNpcPosId] == -1;
            }

            // All other missions, including last-round scripts, follow the table's IsAutoComplete
            // flag.
            return vMissionBase.IsAutoComplete;
        }

        // 副本内按钮是搜索副本任务点，其余的按钮是搜索当前任务
        public int GetGroupPointId(int nMissionId)
        {
            // Returns the group point for the search button: collect missions and perfect guaji
            // scripts while param slot 0 is 0, or a collect script's position row. Otherwise -1.
            FB_MissionBase vMissionBase = FB_MissionBaseProvider.Instance.GetDataById(nMissionId);
            if (vMissionBase != null)
            {
                MissionUnit vMissionUnit = GetMissionUnit(nMissionId);
                if (vMissionUnit != null)
                {
                    // 挖宝
                    if (vMissionBase.LogicType == (int)EMission_Logic_Type.CollectItem)
                    {
                        FB_MissionCollectItem vMissionCollectItem =
                            FB_MissionCollectItemProvider.Instance.GetDataById(vMissionBase.LogicID);
                        if (vMissionCollectItem != null)
                        {
                            // Once param slot 0 leaves 0, collect missions have no group point to
                            // search.
                            if (vMissionUnit.Param[0] == 0)
                            {
                                return vMissionCollectItem.GroupPointID;
                            }
                        }
                    }
                    else if (vMissionBase.LogicType == (int)EMission_Logic_Type.Script)
                    {
                        // 天赋图，Boss替身的集自行点
                        // 九蛊图
                        if (vMissionUnit.Param[11] == (int)EScript_Logic_Type.Script_PerfectGuaJi)
                        {
                            // Param slot 11 is compared as the script type here.
                            if (vMissionUnit.Param[0] == 0)
                            {
                                return vMissionUnit.Param[(int)EMissionDataId.TargetPosId];
                            }
                        }
                        else if (vMissionUnit.Param[11] == (int)EScript_Logic_Type.Script_CollectItem)
                        {
                            // Returns the group point of the scene group point row that
                            // TargetPosId names.
                            int nPosId = vMissionUnit.Param[(int)EMissionDataId.TargetPosId];
                            FB_SceneGroupPoint posCfg2 = FB_SceneGroupPointProvider.Instance.GetDataById(nPosId);
                            if (posCfg2 != null)
                            {
                                return posCfg2.GroupPointID;
                            }
                        }
                    }
                }
            }

            return -1;
        }

        // 任务自行随机点，目前任务采集点、九蛊阵图、幻魔阵图脚本
        public void GenGroupPoint(MissionUnit vUnit, FB_MissionBase vMissionBase)
        {
            // Called on accept. Collect missions with a random position add a random group point,
            // others activate their fixed group point. Perfect guaji scripts add a random point
            // too.
            if (vMissionBase.LogicType == (int)EMission_Logic_Type.CollectItem)
            {
                FB_MissionCollectItem vMissionCollectItem =
                    FB_MissionCollectItemProvider.Instance.GetDataById(vMissionBase.LogicID);
                if (vMissionCollectItem != null)
                {
                    if (vMissionCollectItem.RandomPosID != -1)
                    {
                        GameManager.gameManager.GroupPointsManager.AddRandomGroupPoint(vUnit);
                    }
                    else
                    {
                        GameManager.gameManager.GroupPointsManager.ActiveMissionGroupPoint(vMissionBase.Id);
                    }
                }
            }
            else if (vMissionBase.LogicType == (int)EMission_Logic_Type.Script)
            {
                // Other script types add no point.
                if (vUnit.Param[(int)EMissionDataId.ScriptId] == (int)EScript_Logic_Type.Script_PerfectGuaJi)
                {
                    GameManager.gameManager.GroupPointsManager.AddRandomGroupPoint(vUnit);
                }
            }
        }

        // 任务自行随机点销毁
        public void DelGroupPoint(FB_MissionBase vMissionBase)
        {
            // Mirror of GenGroupPoint: random points are destroyed and fixed ones deactivated.
            if (vMissionBase.LogicType == (int)EMission_Logic_Type.CollectItem)
            {
                FB_MissionCollectItem vMissionCollectItem =
                    FB_MissionCollectItemProvider.Instance.GetDataById(vMissionBase.LogicID);
                if (vMissionCollectItem != null)
                {
                    if (vMissionCollectItem.RandomPosID != -1)
                    {
                        GameManager.gameManager.GroupPointsManager.DestoryRandomGroupPoint(vMissionBase.Id);
                    }
                    else
                    {
                        GameManager.gameManager.GroupPointsManager.DeAvctiveMissionGroupPoint(vMissionBase.Id);
                    }
                }
            }
            else if (vMissionBase.LogicType == (int)EMission_Logic_Type.Script)
            {
                // Every script mission destroys random points by mission id, not only perfect
                // guaji ones.
                GameManager.gameManager.GroupPointsManager.DestoryRandomGroupPoint(vMissionBase.Id);
            }
        }

        /// <summary>
        /// Opens the mission panel on the Group tab. In a copy scene it shows a tip and does
        /// nothing else.
        /// </summary>
        public void ShowGuildRoundReward()
        {
            Obj_MainPlayer vMainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            if (vMainPlayer == null)
            {
                return;
            }

            if (vMainPlayer.GetCurrentSceneType() == GameDefine_Globe.SCENE_TYPE.SCENETYPE_COPYSCENE)
            {
                MessageTipManager.ShowTips(StrDictionaryKey.FB_InCopyCantShowRichang);
                return;
            }

            UIManager.ShowUI(UIInfo.MissionPanel, (bSuc, obj) =>
            {
                CEventManager.Instance.FireEvent(EEventType.Event_SetMissionListSelect, MissionType.Group, -1, true);
            });
        }

        /// <summary>
        /// The mission id is not used. It always opens the Group tab.
        /// </summary>
        private void ShowGuildRoundUIAfterMissionAccept(int nMissionId)
        {
            UIManager.ShowUI(UIInfo.MissionPanel, (bSuc, obj) => { CEventManager.Instance.FireEvent(EEventType.Event_SetMissionListSelect, MissionType.Group, -1, true); });
        }

        private void ShowRoundRewardUI(int nMissionId)
        {
            // Used directly and as the arrival callback from the perfect-guaji path. Daily rounds
            // select the Daily tab and group rounds the Group tab, reusing an open panel or
            // opening one first. Other SubIds do nothing.
            FB_MissionBase vMissionBase = FB_MissionBaseProvider.Instance.GetDataById(nMissionId);
            if (vMissionBase != null)
            {
                //0-日常  1-行会
                if (vMissionBase.SubId == MissionRoundManager.UseRichang)
                {
                    // If the panel is already open, only the selection event fires.
                    if (UIManager.GetUIByUIInfo(UIInfo.MissionPanel) != null)
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_SetMissionListSelect, MissionType.Daily, -1, true);
                    }
                    else
                    {
                        UIManager.ShowUI(UIInfo.MissionPanel, (bSuc, obj) =>
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_SetMissionListSelect, MissionType.Daily,
                                -1, true);
                        });
                    }
                }
                else if (vMissionBase.SubId == MissionRoundManager.UseGroup)
                {
                    if (UIManager.GetUIByUIInfo(UIInfo.MissionPanel) != null)
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_SetMissionListSelect, MissionType.Group, -1, true);
                    }
                    else
                    {
                        UIManager.ShowUI(UIInfo.MissionPanel, (bSuc, obj) =>
                        {
                            CEventManager.Instance.FireEvent(EEventType.Event_SetMissionListSelect, MissionType.Group,
                                -1, true);
                        });
                    }
                }
            }
        }

        #endregion

        #region 功能方法

        /// <summary>
        /// Paid skip. The cost is the first PassMissionCost entry, and a cost of 0 or below does
        /// nothing. Daily and group rounds ask for confirmation until their skip option is set.
        /// Other missions skip at once. Every skip is sent with index 0.
        /// </summary>
        public void MissionSkip(int nMissionId)
        {
            FB_MissionBase vMissionBase = FB_MissionBaseProvider.Instance.GetDataById(nMissionId);
            if (vMissionBase != null)
            {
                // Only entry 0 of the cost list is used.
                int nPayMoney = vMissionBase.GetPassMissionCostList(0);
                if (nPayMoney <= 0)
                {
                    return;
                }

                //判断货币是否足够
                if (nPayMoney > GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao()
                    && nPayMoney > GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao())
                {
                    // The tip shows only when the cost exceeds both the bound and the unbound
                    // balance. Each balance is checked on its own, so neither has to cover the
                    // cost alone and they are not summed.
                    MessageTipManager.ShowTips(StrDictionaryKey.FB_YuanbaoNotEnough);
                    return;
                }

                if (Singleton<ObjManager>.Instance.MainPlayer != null)
                {
                    // Nothing is sent without a main player.
                    if (vMissionBase.SubId == MissionRoundManager.UseRichang)
                    {
                        // The box callback sets the option when its argument converts to true, so
                        // later daily skips go out without asking.
                        if (!DailyMissionSkipOption)
                        {
                            string vConfirmStr =
                                StrDictionary.GetClientDictionaryString_WithNameSex(StrDictionaryKey.FB_CanCelSkip);
                            MessageBoxLogic.OpenOptionOkCancelBox(
                                StrDictionary.GetClientDictionaryString_WithNameSex(StrDictionaryKey.FB_SureSkipRoundMission,
                                    nPayMoney), null, obj =>
                                {
                                    // The skip request is sent whether or not the option was set.
                                    if (Convert.ToBoolean(obj))
                                    {
                                        DailyMissionSkipOption = true;
                                    }

                                    GameManager.gameManager.MissionManager.Mission_Skip(nMissionId, 0);
                                }, null, vConfirmStr);
                        }
                        else
                        {
                            GameManager.gameManager.MissionManager.Mission_Skip(nMissionId, 0);
                        }
                    }
                    else if (vMissionBase.SubId == MissionRoundManager.UseGroup)
                    {
                        if (!GuildMissionSkipOption)
                        {
                            string vConfirmStr =
                                StrDictionary.GetClientDictionaryString_WithNameSex(StrDictionaryKey.FB_CanCelSkip);
                            MessageBoxLogic.OpenOptionOkCancelBox(
                                StrDictionary.GetClientDictionaryString_WithNameSex(StrDictionaryKey.FB_SureSkipRoundMission,
                                    nPayMoney), null, obj =>
                                {
                                    if (Convert.ToBoolean(obj))
                                    {
                                        GuildMissionSkipOption = true;
                                    }

                                    GameManager.gameManager.MissionManager.Mission_Skip(nMissionId, 0);
                                }, null, vConfirmStr);
                        }
                        else
                        {
                            GameManager.gameManager.MissionManager.Mission_Skip(nMissionId, 0);
                        }
                    }
                    else
                        GameManager.gameManager.MissionManager.Mission_Skip(nMissionId, 0);
                }
            }
        }

        #endregion
    }
}
