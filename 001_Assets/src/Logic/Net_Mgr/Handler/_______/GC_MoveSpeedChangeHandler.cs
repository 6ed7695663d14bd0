/*
 * Applies a server move speed change to a character in the scene, but skips the main player, whose
 * speed this message never sets.
 */
using Shark;

public class GC_MoveSpeedChangeHandler
{
    public static void Execute(object msg)
    {
        GC_MoveSpeedChange ret = msg as GC_MoveSpeedChange;
        if (ret == null)
        {
            return;
        }
        Games.LogicObj.Obj_Character obj = ObjManager.Instance.FindObjCharacterInScene(ret.ObjId);
        if (obj == null)
        {
            return;
        }
        if (obj.ObjType != Games.GlobeDefine.GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
        {
            obj.OnMoveSpeedChange(ret.MoveSpeed);
        }
    }
}
