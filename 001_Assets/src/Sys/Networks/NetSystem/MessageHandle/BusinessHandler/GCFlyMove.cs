/*
 * Applies a fly-move update to another player in the scene, skipping the main-player type, dead
 * players and players bound to a parent still in the scene.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class GCFlyMove
{
    public static void Execute(object msg)
    {
        GC_FLYMOVE gC_FLYMOVE = msg as GC_FLYMOVE;
        if (gC_FLYMOVE == null)
        {
            return;
        }
        Obj_OtherPlayer otherPlayer = ObjManager.GetInstance().FindObjCharacterInScene(gC_FLYMOVE.serverid) as Obj_OtherPlayer;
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
        if (otherPlayer.BindParent > 0 && Singleton<ObjManager>.Instance.FindObjCharacterInScene(otherPlayer.BindParent) != null)
        {
            return;
        }
        // The horizontal direction is replaced only when isFaceTo is set; otherwise the previous
        // OptHorDir stays.
        if (gC_FLYMOVE.isFaceTo)
        {
            otherPlayer.OptHorDir = new Vector3(gC_FLYMOVE.horDirX, gC_FLYMOVE.horDirY, gC_FLYMOVE.horDirZ);
        }
        otherPlayer.OptVertDir = new Vector3(gC_FLYMOVE.vertDirX, gC_FLYMOVE.vertDirY, gC_FLYMOVE.vertDirZ);
        otherPlayer.SyncPos = new Vector3(gC_FLYMOVE.posx, gC_FLYMOVE.posy, gC_FLYMOVE.posz);
        otherPlayer.OptSpeed = gC_FLYMOVE.speed;
        // Direction, position, speed and a zeroed DelayTime are all set before FlyMove runs, which
        // receives the animation id and isFaceTo.
        otherPlayer.DelayTime = 0f;
        otherPlayer.FlyMove(gC_FLYMOVE.animId, gC_FLYMOVE.isFaceTo);
    }
}
