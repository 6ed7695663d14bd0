/*
 * Applies a server enter-scene message. It records the scene ids, entry position and flags in
 * PlayerDataPool, resets per-scene state, and stops network message processing. It then either
 * plays the main player's fly effect or starts a scene load. After that it updates HP and closes
 * scene-specific UI through events. For scenes whose type is positive that belong to a world boss
 * or a copy-scene limit entry, it sends one "EventStageStart" SDK dot.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Games.LogicObj;
using Games.GlobeDefine;

namespace Shark
{
    public class GCEnterSceneHandler
    {
        public static void Execute(object msg)
        {
            GC_ENTER_SCENE c = msg as GC_ENTER_SCENE;
            if (c == null)
                return;

            GameManager.Instance.PlayerDataPool.SetSceneId(c.sceneclass, c.sceneinst);

            float x = c.posX;
            float z = c.posZ;
            float y = c.posY;

            // The message fields are read as x, z, y but assembled in Vector3(x, y, z) order.
            GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterScenePos = new Vector3(x, y, z);
            GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterSceneServerID = c.mainplayerserverid;
            GameManager.gameManager.PlayerDataPool.EnterSceneCache.EnterSceneSceneID = c.sceneclass;

            // The PK mode is stored before the event fires, so listeners read the new value.
            GameManager.gameManager.PlayerDataPool.EnterSceneCache.PkModelId = c.defaultpkmode;
            CEventManager.Instance.FireEvent(EEventType.Event_InitPkModelName);

            // set copyscene id
            GameManager.gameManager.PlayerDataPool.CopySceneId = -1;

            GameManager.gameManager.PlayerDataPool.EnterSceneCache.IsFlying = c.isFlying;

            GameManager.gameManager.PlayerDataPool.ArtifactData.IsFirstEnter = true;

            GameManager.gameManager.MissionManager.IsBagfullTipsShow = false;
            GameManager.Instance.PlayerDataPool.IsFirstEnterDestinyCopyScene = true;
            // CopySceneId stays at -1 unless the message specifies one, in which case the rank UI
            // is opened for it.
            if (c.CopySceneIdSpecified)
            {
                //开启排名信息
                GameManager.gameManager.PlayerDataPool.CopySceneId = c.CopySceneId;
                CEventManager.Instance.FireEvent(EEventType.Event_OpenCSRankUI, c.CopySceneId);
            }
            // User params are replaced only when the message carries at least one. A null or empty
            // list keeps the previous values.
            if (null != c.CopySceneParam && 0 < c.CopySceneParam.Count)
            {
                GameManager.gameManager.PlayerDataPool.CopySceneUserParam.Clear();
                GameManager.gameManager.PlayerDataPool.CopySceneUserParam.AddRange(c.CopySceneParam);
            }


            GameManager.gameManager.PlayerDataPool.ShenWangYouLeChangList.Clear();

            GameManager.gameManager.GuildManager.GuildDefenceBattle.OnEnd();

            // set wait local enter scene
            NetworkSystem.Instance.CanProcessMsg = false;

            Obj_MainPlayer player = ObjManager.Instance.MainPlayer;
            if (null != player)
            {
                // A non-empty auto-search scene cache is passed to CancelAllMoveOpt.
                bool isAutoSet = (!GameManager.gameManager.AutoSearch.SceneCached.IsEmpty());
                player.ClearTempManualTime();
                player.CancelAllMoveOpt(isAutoSet);

                player.UpdatePlayerTeamInfo(false);

                player.IsInShareBossArea = false;
            }

            var fbData = FB_SceneClassProvider.Instance.GetDataById(c.sceneclass);
            if (null != fbData)
            {
                // The fly effect plays only when the scene config enables it, the effect type is 1
                // and a main player exists. Otherwise the UI is notified and the scene loads
                // through LoadingWindow. If there is no scene config, neither happens.
                if (fbData.ChangeSceneFlyEffect && 1 == c.sceneeffecttype && null != player)
                {
                    player.ChangeSceneEffect();
                }
                else
                {
                    UIManager.Instance().OnChangeScene();
                    LoadingWindow.LoadScene((GameDefine_Globe.SCENE_DEFINE)c.sceneclass);
                }
            }

            if (c.HpSpecified)
            {
                GameManager.gameManager.PlayerDataPool.AttrData.CurHp = c.Hp;
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainPlayerHp);
            }

            if (c.sceneclass != 16)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_PlaySnowEffectInBingPoYuan, false);
            }

            if (c.sceneclass != 999 && GameManager.gameManager.RunningScene != 114)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_CloseMineCountInfo);
            }

            if (!Utils.IsInPiaoMiao(c.sceneclass))
            {
                CEventManager.Instance.FireEvent(EEventType.Event_CloseChestCountInfo);
            }

            CEventManager.Instance.FireEvent(EEventType.Event_Change2DMode, true);

            // This is the same lookup as fbData, repeated.
            var sceneData = FB_SceneClassProvider.Instance.GetDataById(c.sceneclass);

            if (sceneData != null && sceneData.Type > 0)
            {
                var wbs = FB_WorldBossProvider.Instance.GetData();
                // The first world boss on this scene sends the dot and returns, so the
                // copy-scene-limit check runs only when no world boss matches. At most one dot is
                // sent per message.
                foreach (var it in wbs.Keys)
                {
                    if (wbs[it].SceneID == c.sceneclass)
                    {
                        var jsonData = ChanConnector.GetJsonData();
                        jsonData["event_type"] = "EventStageStart";
                        jsonData["StageID"] = c.sceneclass + "";
                        SdkEvent.Dot(jsonData);
                        return;
                    }
                }

                var config = FB_CopySceneLimitProvider.Instance.GetData();
                foreach (var it in config.Keys)
                {
                    if (config[it].SceneId == c.sceneclass)
                    {
                        var jsonData = ChanConnector.GetJsonData();
                        jsonData["event_type"] = "EventStageStart";
                        jsonData["StageID"] = c.sceneclass + "";
                        SdkEvent.Dot(jsonData);
                        return;
                    }
                }
            }
        }
    }
}
