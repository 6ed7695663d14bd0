/*
 * Switches another player's fly mode at the server's request, first snapping its position and
 * facing unless it is of the main-player type.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class GCFlyState
{
    public static void Execute(object msg)
    {
        GC_FLYSTATE gC_FLYSTATE = msg as GC_FLYSTATE;
        if (gC_FLYSTATE == null)
        {
            return;
        }
        Obj_OtherPlayer otherPlayer = ObjManager.GetInstance().FindObjCharacterInScene(gC_FLYSTATE.serverid) as Obj_OtherPlayer;
        if (otherPlayer == null)
        {
            return;
        }
        if (otherPlayer.IsDie())
        {
            return;
        }
        if (otherPlayer.BindParent > 0 && Singleton<ObjManager>.Instance.FindObjCharacterInScene(otherPlayer.BindParent) != null)
        {
            return;
        }
        // The main-player type keeps its own position and facing but still gets
        // ChangeFlyModeResponse below.
        if (otherPlayer.ObjType != GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
        {
            otherPlayer.SyncPos = new Vector3(gC_FLYSTATE.posX, gC_FLYSTATE.posY, gC_FLYSTATE.posZ);
            otherPlayer.ObjTransform.position = new Vector3(gC_FLYSTATE.posX, gC_FLYSTATE.posY, gC_FLYSTATE.posZ);
            Vector3 vector = new Vector3(gC_FLYSTATE.faceX, gC_FLYSTATE.faceY, gC_FLYSTATE.faceZ);
            // A zero facing vector gives no direction, so the current forward is kept; for
            // example, face (0,0,0) leaves the rotation alone, while (0,0,1) turns the object
            // toward +Z.
            if (!Vector3.zero.Equals(vector))
            {
                otherPlayer.ObjTransform.forward = new Vector3(gC_FLYSTATE.faceX, gC_FLYSTATE.faceY, gC_FLYSTATE.faceZ);
            }
        }
        otherPlayer.ChangeFlyModeResponse(gC_FLYSTATE.isFly);
    }
}
