/*
 * Shows a miss damage board on the target character. The board is chosen by whether the target is
 * the main player and whether the miss is a limit miss.
 */
using Shark;

public class GC_Impact_Miss_Handler
{
    public static void Execute(object msg)
    {
        GC_Impact_Miss ret = msg as GC_Impact_Miss;
        if (ret == null)
        {
            return;
        }
        Games.LogicObj.Obj_Character character = ObjManager.Instance.FindObjCharacterInScene(ret.TargetId);
        if (character == null)
        {
            return;
        }
        // IsMissLimit counts only when the message marks it as set; otherwise the ordinary miss
        // board is used. The main player gets the TARGET variants and every other character gets
        // the SENDER variants.
        bool isMissLimit = ret.IsMissLimitSpecified && ret.IsMissLimit;
        if (character.ObjType == Games.GlobeDefine.GameDefine_Globe.OBJ_TYPE.OBJ_MAIN_PLAYER)
        {
            character.ShowDamageBoard(isMissLimit ? Games.GlobeDefine.GameDefine_Globe.DAMAGEBOARD_TYPE.DAMAGEBOARD_TYPE_MISSLIMIT_TARGET : Games.GlobeDefine.GameDefine_Globe.DAMAGEBOARD_TYPE.DAMAGEBOARD_TYPE_MISS_TARGET, 0L, null, 0, -1, -1);
        }
        else
        {
            character.ShowDamageBoard(isMissLimit ? Games.GlobeDefine.GameDefine_Globe.DAMAGEBOARD_TYPE.DAMAGEBOARD_TYPE_MISSLIMIT_SENDER : Games.GlobeDefine.GameDefine_Globe.DAMAGEBOARD_TYPE.DAMAGEBOARD_TYPE_MISS_SENDER, 0L, null, 0, -1, -1);
        }
    }
}
