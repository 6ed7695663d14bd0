/*
 * Finds the scene character with the message's ObjId and, only if it is an Obj_NPC, passes
 * KingData to UpdateKingData; a missing character or a non-NPC is ignored.
 */
using Shark;
using UnityEngine;
using Games.GlobeDefine;
using Games.Network;

public class GC_UpdateKingNpcHandler
{
    public static void Execute(object msg)
    {
        GC_UpdateKingNpc data = msg as GC_UpdateKingNpc;
        if (null == data) { return; }

        Games.LogicObj.Obj_Character objCharacter = Singleton<ObjManager>.GetInstance().FindObjCharacterInScene(data.ObjId);
        if (objCharacter == null)
            return;

        if (objCharacter is Games.LogicObj.Obj_NPC)
        {
            (objCharacter as Games.LogicObj.Obj_NPC).UpdateKingData(data.KingData);
        }
    }
}
