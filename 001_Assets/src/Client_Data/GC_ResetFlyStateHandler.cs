/*
 * Sets another player's fly state from the server: a flying player goes to fly idle at the given
 * position, otherwise it lands there. The rotation is then set from the server facing. Ids that do
 * not resolve to an Obj_OtherPlayer are ignored.
 */
using UnityEngine;
using Games.LogicObj;
using Games.GlobeDefine;
using Shark;

class GC_ResetFlyStateHandler
{
    public static void Execute(object msg)
    {
        GC_ResetFlyState vMsg = msg as GC_ResetFlyState;
        if (null == vMsg)
            return;

        var objPlayer = ObjManager.Instance.FindObjCharacterInScene(vMsg.ObjId) as Games.LogicObj.Obj_OtherPlayer;
        if (null == objPlayer)
            return;

        if (vMsg.IsFlying)
        {
            objPlayer.GoToFlyIdle(new Vector3(vMsg.PosX, vMsg.PosY, vMsg.PosZ), Vector3.zero, Vector3.zero, 0f, -1, false);
        }
        else
        {
            objPlayer.GoToLand(new Vector3(vMsg.PosX, vMsg.PosY, vMsg.PosZ));
        }

        objPlayer.ObjTransform.rotation = Utils.DirServerToClient(vMsg.FaceDir);
    }
}
