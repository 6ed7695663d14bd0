/*
 * Teleports a character to a server-given X/Z point snapped to terrain height. An object not yet
 * created has its pending init data moved instead, or an error is logged if no such data exists.
 * For a player object, a flying one is lifted ten units and its companions are reset. The position
 * is written with the navigation agent disabled, and every companion object is then re-placed. For
 * the main player, the handler may also stop auto search, schedule a mini-map move continuation
 * and reset the camera.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Shark;
using UnityEngine;
using Games.Scene;
using Games.LogicObj;
using Games.AI;
using Games.GlobeDefine;

public class GCTeleMove
{
    public static void Execute(object msg)
    {
        GC_TELEMOVE vMsg = msg as GC_TELEMOVE;
        if (null == vMsg)
            return;

        Vector3 tarPos = new Vector3(vMsg.targetPosX, 0f, vMsg.targetPosZ);
        tarPos = ActiveScene.GetTerrainPosition(tarPos);
        Obj_Character character = ObjManager.GetInstance().FindObjCharacterInScene(vMsg.objId);
        if (null == character)
        {
            Obj_Init_Data vTempData = ObjManager.GetInstance().GetInitDataFromShowingNpc(vMsg.objId);
            if (null != vTempData)
            {
                vTempData.m_fX = tarPos.x;
                vTempData.m_fY = tarPos.y;
                vTempData.m_fZ = tarPos.z;
                // The angle is copied only when specified, so an unset angle keeps the pending
                // direction.
                if (vMsg.angleSpecified)
                {
                    vTempData.m_fDir = vMsg.angle;
                }
            }
            else
            {
                LogModule.ErrorLog("TeleMove Field!");
            }
            return;
        }

        if (character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER || character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
        {
            // The cast yields null for a type not derived from Obj_OtherPlayer, which skips the
            // whole block.
            var objPlayer = character as Obj_OtherPlayer;
            if (null!=objPlayer)
            {
                if (objPlayer.IsFlying)
                {
                    // A flying player is placed 10 units above the terrain point rather than on
                    // it.
                    tarPos.y += 10f;
                }
                if (null != objPlayer.ShouHuLogic)
                {
                    objPlayer.ShouHuLogic.ResetPosition();
                }
                if(null != objPlayer.XingHunObj)
                {
                    objPlayer.XingHunObj.ResetXingHunPos();
                }
            }
        }
        if (character.IsLightState)
        {
            character.BeginTeleMoveInLight(tarPos);
        }
        // A needChangeFaceto of 1 turns the character toward the target; any other value sets
        // IsMoveToNoFaceTo instead.
        if (vMsg.needChangeFaceto == 1)
        {
            character.FaceTo(tarPos);
        }
        else
        {
            character.IsMoveToNoFaceTo = true;
        }
        if(vMsg.angleSpecified)
        {
            // This runs after FaceTo, so a specified angle overrides that facing.
            character.gameObject.transform.rotation = Utils.DirServerToClient(vMsg.angle);
        }

        // The agent is disabled around the transform write so the position can be set directly,
        // and it is re-enabled at the new spot.
        character.NavAgent.enabled = false;
        character.ObjTransform.position = tarPos;
        character.NavAgent.enabled = true;
        // Companions are reset only after the character's position has changed, so they re-place
        // relative to the new point.
        if (null != character.StarSoulObj)
        {
            character.StarSoulObj.ResetStarSoulPos();
        }
        if (null != character.WarPetObj)
        {
            character.WarPetObj.ResetWarPetPos();
        }
        if (null != character.NpcMissionObj)
        {
            character.NpcMissionObj.ResetPosition();
        }
        if(null != character.MaiDianStarSoulObj)
        {
            character.MaiDianStarSoulObj.ResetMaiDianStarSoulPos();
        }
        if(null != character.MaiDianStarSoulObj2)
        {
            character.MaiDianStarSoulObj2.ResetMaiDianStarSoulPos();
        }
        character.StopMove();

        if (character.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
        {
            if (GameManager.gameManager.AutoSearch.IsAutoSearching)
            {
                // Auto search is stopped on teleport except in scene class 982 or when the current
                // scene passes the IsShenMoPanel check.
                if (GameManager.gameManager.PlayerDataPool.CurSceneClassId != 982
                	&& !Utils.IsShenMoPanel(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
                {
                    GameManager.gameManager.AutoSearch.Stop();
                }
            }

            var vSceneData = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
            // For a scene whose type is 4, the mini-map continuation is deferred by a coroutine
            // instead of being run here.
            if(null != vSceneData && vSceneData.Type == 4)
            {
                StartCoroutineManager.inst.StartCoroutine(DelayToContinue());
            }

            if (vMsg.resetCameraSpecified && vMsg.resetCamera)
            {
                // In running scene 55 the camera yaw is offset by -25 degrees; for example a
                // character yaw of 90 passes 65.
                if (GameManager.gameManager.RunningScene == 55)
                {
                    CameraLogic.Instance.FastRecoverCamera(character.gameObject.transform.rotation.eulerAngles.y - 25f);
                }
                else
                {
                    CameraLogic.Instance.FastRecoverCamera(character.gameObject.transform.rotation.eulerAngles.y);
                }
            }
        }        
    }

    /// <summary>
    /// Waits 0.1 seconds of scaled time, then continues the mini-map move.
    /// </summary>
    static IEnumerator DelayToContinue()
    {
        yield return new WaitForSeconds(0.1f);
        GameManager.gameManager.PlayerDataPool.MiniMapData.ContinueShiLiPregmentMove();

    }
}
