/*
 * Casts the message to GC_TianDaoShengYuanEnd and pushes it to CopySceneEndData; any other message
 * type returns without effect.
 */
using Shark;
using UnityEngine;
using Games.GlobeDefine;
using Games.Network;

public class GC_TianDaoShengYuanEndHandler
{
    public static void Execute(object msg)
    {
        GC_TianDaoShengYuanEnd data = msg as GC_TianDaoShengYuanEnd;
        if (null == data) { return; }
        GameManager.gameManager.PlayerDataPool.CopySceneEndData.PushCopySceneEndMsg(data);
    }
}
