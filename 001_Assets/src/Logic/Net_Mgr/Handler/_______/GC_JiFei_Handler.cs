/*
 * Starts a JiFei impact: the character is placed at its current position on the terrain, then sent
 * toward the target position at the given speed.
 */
using Shark;
using UnityEngine;

public class GC_JiFei_Handler
{
    public static void Execute(object msg)
    {
        GC_JiFei ret = msg as GC_JiFei;
        if (ret == null)
        {
            return;
        }
        Games.LogicObj.Obj_Character character = ObjManager.Instance.FindObjCharacterInScene(ret.ObjId);
        if (character == null)
        {
            return;
        }
        Vector3 tarPos = new Vector3(ret.TarPosX, 0f, ret.TarPosZ);
        Vector3 curPos = new Vector3(ret.CurPosX, 0f, ret.CurPosZ);
        character.ObjTransform.position = Games.Scene.ActiveScene.GetTerrainPosition(curPos);
        // Time and Delay arrive in milliseconds and are passed on in seconds, so 1500 becomes 1.5.
        // The start and target positions passed along keep a height of 0.
        float time = (float)ret.Time / 1000f;
        float delay = (float)ret.Delay / 1000f;
        character.PlayJiFeiImpact(curPos, tarPos, ret.Speed, time, delay);
    }
}
