/*
 * Ends the flight of another player at the position and facing the server reports, after type,
 * lookup, main-player, death and binding checks.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class GCFlyStopMove
{
    public static void Execute(object msg)
    {
        GC_FLYSTOPMOVE gC_FLYSTOPMOVE = msg as GC_FLYSTOPMOVE;
        if (gC_FLYSTOPMOVE == null)
        {
            return;
        }
        Obj_OtherPlayer otherPlayer = ObjManager.GetInstance().FindObjCharacterInScene(gC_FLYSTOPMOVE.serverid) as Obj_OtherPlayer;
        if (otherPlayer == null)
        {
            return;
        }
        if (otherPlayer.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
        {
            return;
        }
        if (otherPlayer.IsDie())
        {
            return;
        }
        // The message is skipped while the player is bound to a parent still present in the scene;
        // a BindParent of zero or less counts as unbound.
        if (otherPlayer.BindParent > 0 && Singleton<ObjManager>.Instance.FindObjCharacterInScene(otherPlayer.BindParent) != null)
        {
            return;
        }
        // The position is snapped directly and the facing goes to SynFace, so both are set before
        // StopFly runs.
        otherPlayer.ObjTransform.position = new Vector3(gC_FLYSTOPMOVE.posX, gC_FLYSTOPMOVE.posY, gC_FLYSTOPMOVE.posZ);
        otherPlayer.SynFace = new Vector3(gC_FLYSTOPMOVE.faceX, gC_FLYSTOPMOVE.faceY, gC_FLYSTOPMOVE.faceZ);
        otherPlayer.StopFly();
    }
}
