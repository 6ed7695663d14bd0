/*
 * Applies a server-sent fancy animation id to another player in the scene. The message is dropped
 * if it is of another type, if its server id does not resolve to an Obj_OtherPlayer, or if that
 * object is of the main-player type or is dead.
 */
using Games.GlobeDefine;
using Games.LogicObj;
using Shark;

public class GCFlyAnimState
{
    public static void Execute(object msg)
    {
        GC_FLYANIMSTATE gC_FLYANIMSTATE = msg as GC_FLYANIMSTATE;
        if (gC_FLYANIMSTATE == null)
        {
            return;
        }
        Obj_OtherPlayer otherPlayer = ObjManager.GetInstance().FindObjCharacterInScene(gC_FLYANIMSTATE.serverid) as Obj_OtherPlayer;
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
        otherPlayer.SetFancyAnimState(gC_FLYANIMSTATE.animId);
    }
}
