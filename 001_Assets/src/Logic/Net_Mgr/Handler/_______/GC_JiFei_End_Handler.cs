/*
 * Snaps a character to the server's final position on the terrain and ends its JiFei state if it
 * is still in it.
 */
using Shark;
using UnityEngine;

public class GC_JiFei_End_Handler
{
    public static void Execute(object msg)
    {
        GC_JiFei_End ret = msg as GC_JiFei_End;
        if (ret == null)
        {
            return;
        }
        Games.LogicObj.Obj_Character character = ObjManager.Instance.FindObjCharacterInScene(ret.ObjId);
        if (character == null)
        {
            return;
        }
        Vector3 curPos = new Vector3(ret.CurPosX, 0f, ret.CurPosZ);
        // The message carries only x and z, so the terrain lookup supplies the height.
        curPos = Games.Scene.ActiveScene.GetTerrainPosition(curPos);
        character.ObjTransform.position = curPos;
        if (character.IsJiFei)
        {
            character.EndJiFei();
        }
    }
}
