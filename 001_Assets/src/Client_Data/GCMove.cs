/*
 * Applies a server move order. The target is snapped to terrain height and then handled in one of
 * two ways: stored on the pending init data of a not-yet-created object, or passed to the
 * character's MoveTo. Bound children with a live parent, dead characters, flying other players and
 * the main player are not moved by it.
 */
using Google.ProtocolBuffers;
using Shark;
using UnityEngine;
using Games.Scene;
using Games.AI;
using Games.LogicObj;

public class GCMove
{
    public static void Execute(object msg)
    {
        GC_MOVE vMsg = msg as GC_MOVE;
        if (null == vMsg)
            return;

        Vector3 posServerTarget = new Vector3(vMsg.posx, 0f, vMsg.posz);
        posServerTarget = ActiveScene.GetTerrainPosition(posServerTarget);

        Obj_Character character = ObjManager.GetInstance().FindObjCharacterInScene(vMsg.serverid);
        if (null == character)
        {
            // With no character in the scene, the pending init data is marked as moving toward the
            // target, so the object starts that move when it is created.
            Obj_Init_Data vTempData = ObjManager.GetInstance().GetInitDataFromShowingNpc(vMsg.serverid);
            if (null != vTempData)
            {
                vTempData.m_bIsMoving = true;
                vTempData.m_TargetMovePos = posServerTarget;
            }
            return;
        }

        // A bound child whose parent is present follows the parent, so its own move order is
        // skipped.
        if (character.BindParent > 0 && ObjManager.Instance.FindObjCharacterInScene(character.BindParent)!=null)
            return;
        if (character.IsDie() == true)
            return;
        var otherPlayer = character as Obj_OtherPlayer;
        if (null != otherPlayer && otherPlayer.IsFlying)
            return;

		Vector3 posClientCrrent = ActiveScene.GetTerrainPosition(new Vector3(vMsg.curx, 0f, vMsg.curz));

        if (character.IsLightState)
        {
            character.BeginTeleMoveInLight(posServerTarget);
        }

        character.IsMoveToNoFaceTo = false;


        // The main player is excluded because its movement is not driven by this message.
        if(!(character is Obj_MainPlayer))
            character.MoveTo(posServerTarget, null, vMsg.stoprange);
    }
}
