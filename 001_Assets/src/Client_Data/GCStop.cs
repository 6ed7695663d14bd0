/*
 * Applies a server stop order, with the stop position snapped to terrain height. An object not yet
 * created gets its pending init data frozen at that position. A character in the scene that is
 * currently moving is placed at the stop point and stopped. Bound children with a live parent,
 * dead characters, flying other players and the main player are left alone.
 */
using Google.ProtocolBuffers;
using Shark;
using UnityEngine;
using Games.Scene;
using Games.AI;
using Games.LogicObj;
using Games.GlobeDefine;

public class GCStop
{
    public static void Execute(object msg)
    {
        GC_STOP vMsg = msg as GC_STOP;
        if (null == vMsg)
            return;
        Vector3 posServer = new Vector3(vMsg.posx, 0f, vMsg.posz);
        posServer = ActiveScene.GetTerrainPosition(posServer);

        Obj_Character character = ObjManager.GetInstance().FindObjCharacterInScene(vMsg.serverid);
        if (null == character)
        {
            Obj_Init_Data vTempData = ObjManager.GetInstance().GetInitDataFromShowingNpc(vMsg.serverid);
            // The pending object is marked not moving and placed at the stop point, so it is
            // created there.
            if (null != vTempData)
            {
                vTempData.m_bIsMoving = false;
                vTempData.m_fX = posServer.x;
                vTempData.m_fY = posServer.y;
                vTempData.m_fZ = posServer.z;
            }
            return;
        }
        // A bound child whose parent is present is positioned by the parent and ignores the stop.
        if (character.BindParent > 0 && ObjManager.Instance.FindObjCharacterInScene(character.BindParent) != null)
            return;

        GameDefine_Globe.OBJ_TYPE type = character.ObjType;
        if (character.IsDie() == true)
            return;
        var otherPlayer = character as Obj_OtherPlayer;
        if (null != otherPlayer && otherPlayer.IsFlying)
            return;

        float fDst2D = MyUtility.GetDistance2D(posServer, character.ObjTransform.position);
        // Only characters that are moving, and not the main player, are corrected. X/Z are snapped
        // to the server point while the current Y is kept, and then the move is stopped.
        if (character.IsMoving && !(character is Obj_MainPlayer))
        {
            character.Position = new Vector3(posServer.x, character.Position.y, posServer.z);
            character.StopMove();
        }

    }
}
