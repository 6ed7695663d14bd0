/*
 * Shows a firework effect on a target. The effect id is UseParamSec from the firework's common
 * item entry, and placement goes through SetPos.
 */
using UnityEngine;
using Games.GlobeDefine;
using Shark;
using Games.LogicObj;
using Games.Scene;

/// <summary>
/// 使用烟花 Handler
/// </summary>
public class GC_Firework_Ret_Handler
{
    public static void Execute(object msg)
    {
        Shark.GC_FireWork_Ret mc = msg as Shark.GC_FireWork_Ret;
        if (mc == null)
            return;

        Shark.FB_CommonItem data = FB_CommonItemProvider.Instance.GetDataById(mc.FireworkId);

        Obj obj = ObjManager.Instance.FindObjInScene(mc.targetId);

        //没有Obj,有Init_Data
        if (obj == null)
        {
            // When the target is not spawned but has init data as a showing NPC, the effect id is
            // queued there and nothing plays now.
            Obj_Init_Data initData = ObjManager.Instance.GetInitDataFromShowingNpc(mc.targetId);
            if (initData != null)
            {
                //添加特效
                initData.EffectList.Add(data.UseParamSec);
            }

            return;
        }

        // A positive effect id plays on the object, and the reply's x and z, with y set to 0, go
        // to SetPos.
        if (data.UseParamSec > 0)
        {
            obj.PlayEffect(data.UseParamSec, SetPos, new Vector3(mc.m_posx,0,mc.m_posz));
        }
    }

    /// <summary>
    /// PlayEffect callback. It ignores a null object or a non-Vector3 argument, and otherwise moves
    /// the object onto the terrain at that point.
    /// </summary>
    public static void SetPos(GameObject go, object pos)
    {
        if (go == null)
            return;

        if (!(pos is Vector3))
            return;

        Vector3 vec = (Vector3)pos;

        go.transform.position = ActiveScene.GetTerrainPosition(vec);
    }
}
