/*
 * Moves the main player toward a world boss or a ShenYu flag, either at once when the player is
 * already in the right scene or by storing a pending target that is picked up after the next scene
 * entry. RequestGotoBoss and RequestShenYuFlag make that choice: they path immediately, or they
 * save GoToBossId or GotoShenYuFlagIndex in the player data pool and cancel current movement. The
 * OnEnterScene methods read those saved values and start coroutines. Each coroutine waits, frame
 * by frame, for the camera to unlock, for network messages to be processable and for loading to
 * finish, then re-issues the request. A value of -1 in either saved field means nothing is
 * pending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.Item;
using Games.Pet;
using Games.Role;
using Games.Team;
using GameMain;
using Games.MainPlayerProxyMedol;
using Shark;
using UnityEngine;
using Games.Task;
using Games.AutoSearch;

namespace Games.LogicObj
{

    public partial class Obj_MainPlayer : Obj_OtherPlayer
    {
        /// <summary>
        /// Paths to an explicit point in a scene instance, then clears the stored world boss
        /// position so the same coordinates are not used again on a later scene entry.
        /// </summary>
        public void RequestGoToPosition(int nSceneId, int nSceneInstId, float fPosX, float fPosZ)
        {
            AutoSearchPoint Point = new AutoSearchPoint(nSceneId, fPosX, fPosZ, nSceneInstId);
            GameManager.gameManager.AutoSearch.BuildPath(Point, true, true, 2f, null);
            GameManager.gameManager.PlayerDataPool.WorldBossData.ClearPosition();
        }

        /// <summary>
        /// Resets GoToBossId first, so a missing boss or an immediate path leaves no pending target
        /// behind. Only the cross-scene branch sets it again.
        /// </summary>
        public void RequestGotoBoss(int nBossId, int nSceneInstId = 0, float fPosX = 0, float fPosZ = 0)
        {
            PlayerData PlayerData = GameManager.gameManager.PlayerDataPool;
            PlayerData.WorldBossData.GoToBossId = -1;
            //判断是否该去野外打
            FB_WorldBoss Boss = FB_WorldBossProvider.Instance.GetDataById(nBossId);
            if (Boss == null)
                return;
            bool IsSameBossScene = false;
            // Integer division gives the hundreds digit of the class, e.g. Class 305 gives type 3,
            // which is compared with BOSS_TYPE.TUTENG below.
            int nBossType = Boss.Class / 100;
            // A matching scene class id is enough for field scenes. Other scene types also need
            // CurSceneInstId to be 0. If the scene class row is missing, the boss is treated as
            // being in another scene.
            if (PlayerData.CurSceneClassId == Boss.SceneID)
            {
                FB_SceneClass SceneClass = FB_SceneClassProvider.Instance.GetDataById(Boss.SceneID);
                //对于野外场景只要场景id一样就认为是当前场景
                if (SceneClass != null)
                {
                    if (SceneClass.Type == (int)GameDefine_Globe.SCENE_TYPE.FIELD)
                    {
                        IsSameBossScene = true;
                    }
                    else if (PlayerData.CurSceneInstId == 0)
                    {
                        IsSameBossScene = true;
                    }
                }

            }
            if (IsSameBossScene)
            {
                // A totem boss in the current scene needs no pathing; auto combat starts on the
                // spot.
                if (nBossType == (int)GameDefine_Globe.BOSS_TYPE.TUTENG)
                {
                    EnterAutoCombat();
                    return;
                }
                // Any running search is cleared before the new path to the boss is built.
                if (GameManager.gameManager.AutoSearch.IsAutoSearching)
                    GameManager.gameManager.AutoSearch.ClearData();
                // Instance id -1 is used for the target point. AutoPathCallBack is passed to
                // BuildPath, and the select-effect event carries the boss id.
                AutoSearchPoint Point = new AutoSearchPoint(Boss.SceneID, Boss.PosX, Boss.PosZ, -1);
                Point.InitMonsterSearch(Boss.Param);
                GameManager.gameManager.AutoSearch.BuildPath(Point, true, true, 4.5f, AutoPathCallBack);
                CEventManager.Instance.FireEvent(EEventType.Event_ShowWorldBossSelectEffect, true, Boss.Id);
            }
            else
            {
                // Old coordinates are cleared before the new target is stored. Coordinates are
                // kept only if either one is non-zero, so (0, 0) means "use the boss's configured
                // position".
                PlayerData.WorldBossData.ClearPosition();
                PlayerData.WorldBossData.GoToBossId = nBossId;
                if (fPosX != 0 || fPosZ != 0)
                {
                    PlayerData.WorldBossData.SceneInstId = nSceneInstId;
                    PlayerData.WorldBossData.PosX = fPosX;
                    PlayerData.WorldBossData.PosZ = fPosZ;
                }
                // Whether the auto-search scene cache has entries is passed on to
                // CancelAllMoveOpt.
                bool HasCache = !GameManager.gameManager.AutoSearch.SceneCached.IsEmpty();
                CancelAllMoveOpt(HasCache, true);
            }
        }

        /// <summary>
        /// Stored non-zero coordinates take priority and lead to GoToPosition. Otherwise the boss
        /// id is checked against the table, and an unknown id is reset to -1. With no pending boss,
        /// mine and PiaoMiao scenes show their count panels here. GoToBoss fires the same events
        /// after routing.
        /// </summary>
        public void GoToBossOnEnterScene()
        {
            if (m_playDataTool.WorldBossData.GoToBossId >= 0)
            {
                if (m_playDataTool.WorldBossData.PosX != 0 || m_playDataTool.WorldBossData.PosZ != 0)
                {
                    StartCoroutineManager.inst.StartCoroutine(GoToPosition());
                }
                else
                {
                    if (FB_WorldBossProvider.Instance.GetDataById(m_playDataTool.WorldBossData.GoToBossId) == null)
                    {
                        m_playDataTool.WorldBossData.GoToBossId = -1;
                        return;
                    }
                    StartCoroutineManager.inst.StartCoroutine(GoToBoss());
                }
            }
            else
            {
                //进入场景，无目标的情况下
                if (GameManager.gameManager.RunningScene == (int)GameDefine_Globe.OUTER_COPY_ID.MINE_OUTER_COPY_ID)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowMineCountInfo);
                    return;
                }
                else if (Utils.IsInPiaoMiao(GameManager.gameManager.RunningScene))
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowChestCountInfo);
                    return;
                }
            }
        }

        /// <summary>
        /// Waits for the same three conditions as GoToBoss, in the same order. It then looks up the
        /// boss only to get its SceneID. An unknown id clears both the id and the position.
        /// </summary>
        public IEnumerator GoToPosition()
        {
            while (CameraLogic.Instance != null && CameraLogic.Instance.m_bIsLock == true)//等待镜头
            {
                yield return new WaitForEndOfFrame();
            }
            while (!NetworkSystem.Instance.CanProcessMsg)
            {
                yield return new WaitForEndOfFrame();
            }
            while (LoadingWindow.IsLoading)
            {
                yield return new WaitForEndOfFrame();
            }
            FB_WorldBoss FB_Boss = FB_WorldBossProvider.Instance.GetDataById(m_playDataTool.WorldBossData.GoToBossId);
            if (FB_Boss == null)
            {
                m_playDataTool.WorldBossData.GoToBossId = -1;
                m_playDataTool.WorldBossData.ClearPosition();
                yield break;
            }
            RequestGoToPosition(FB_Boss.SceneID, m_playDataTool.WorldBossData.SceneInstId, m_playDataTool.WorldBossData.PosX, m_playDataTool.WorldBossData.PosZ);
        }

        //等待所有界面服务器状态刷新完成，再寻路请求野外Boss
        public IEnumerator GoToBoss()
        {
            while (CameraLogic.Instance != null && CameraLogic.Instance.m_bIsLock == true)//等待镜头
            {
                yield return new WaitForEndOfFrame();
            }
            while (!NetworkSystem.Instance.CanProcessMsg)
            {
                yield return new WaitForEndOfFrame();
            }
            while (LoadingWindow.IsLoading)
            {
                yield return new WaitForEndOfFrame();
            }
            // Called with default coordinates, so RequestGotoBoss paths to the boss's configured
            // location. If the scene still does not match, RequestGotoBoss stores the id again and
            // cancels movement.
            RequestGotoBoss(m_playDataTool.WorldBossData.GoToBossId);
            //触发活动
            if (GameManager.gameManager.RunningScene == (int)GameDefine_Globe.OUTER_COPY_ID.MINE_OUTER_COPY_ID)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowMineCountInfo);
            }
            else if (Utils.IsInPiaoMiao(GameManager.gameManager.RunningScene))
            {
                CEventManager.Instance.FireEvent(EEventType.Event_ShowChestCountInfo);
            }
        }

        /// <summary>
        /// Clears the current selection, then enters auto combat.
        /// </summary>
        void AutoPathCallBack(params object[] param)
        {
            SelectTarget = null;
            EnterAutoCombat();
        }

        // delegate void OnFindNoEnemy(); (declared public in Code_Design_Games/module_Games.LogicObj/Mainplayer/Obj_MainPlayer.cs)

        public override void SetHeadZhanLingIcon(bool bShow)
        {
            // The totem state in WorldBossData is updated before the change event fires, so
            // listeners read the new value.
            base.SetHeadZhanLingIcon(bShow);
            GameManager.gameManager.PlayerDataPool.WorldBossData.SetTuTengActive(bShow);
            CEventManager.Instance.FireEvent(EEventType.Event_TuTengChange);
        }

        /// <summary>
        /// Resets the pending flag index first, the same way RequestGotoBoss resets GoToBossId. The
        /// immediate branch leaves it at -1.
        /// </summary>
        public void RequestShenYuFlag(int nIndex)
        {
            PlayerData PlayerData = GameManager.gameManager.PlayerDataPool;
            PlayerData.ShenYuData.GotoShenYuFlagIndex = -1;

            // In scene class 982, any running search is cleared and the flag is pathed to
            // directly.
            if (PlayerData.CurSceneClassId == 982)
            {
                if (GameManager.gameManager.AutoSearch.IsAutoSearching)
                    GameManager.gameManager.AutoSearch.ClearData();
                ShenYuData.GotoShenYuFlagByIndex(nIndex);
            }
            else
            {
                // In any other scene, the index is stored for GoToShenYuFlagOnEnterScene, movement
                // is cancelled, and a CG_GoToWanMoDao packet of type MAP_IN with BossId 1301 is
                // sent.
                PlayerData.ShenYuData.GotoShenYuFlagIndex = nIndex;
                bool HasCache = !GameManager.gameManager.AutoSearch.SceneCached.IsEmpty();
                CancelAllMoveOpt(HasCache, true);

                CG_GoToWanMoDao PacketGotToShen = new CG_GoToWanMoDao();
                PacketGotToShen.Type = (int)GameDefine_Globe.MAP_ENCHASE_ACT_TYPE.MAP_IN;
                PacketGotToShen.BossId = 1301;
                NetworkSystem.Instance.SendMessage(PacketGotToShen);
            }
        }

        /// <summary>
        /// A negative index means no flag is pending, so no coroutine is started.
        /// </summary>
        public void GoToShenYuFlagOnEnterScene()
        {
            if (m_playDataTool.ShenYuData.GotoShenYuFlagIndex < 0)
                return;

            StartCoroutineManager.inst.StartCoroutine(GoToShenYuFlag());
        }

        /// <summary>
        /// After the waits, RequestShenYuFlag is called again with the stored index. It resets the
        /// index, then either paths to the flag or stores the index again and sends another MAP_IN
        /// packet.
        /// </summary>
        public IEnumerator GoToShenYuFlag()
        {
            while (CameraLogic.Instance != null && CameraLogic.Instance.m_bIsLock == true)//等待镜头
            {
                yield return new WaitForEndOfFrame();
            }
            while (!NetworkSystem.Instance.CanProcessMsg)
            {
                yield return new WaitForEndOfFrame();
            }
            while (LoadingWindow.IsLoading)
            {
                yield return new WaitForEndOfFrame();
            }
            RequestShenYuFlag(m_playDataTool.ShenYuData.GotoShenYuFlagIndex);
        }

    }
}
