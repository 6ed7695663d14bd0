/*
 * Casts the message to GC_HuanTianShenDianEnd and pushes it to CopySceneEndData; a failed cast
 * returns silently.
 */
using Shark;
using UnityEngine;
using Games.GlobeDefine;
using Games.Network;

public class GC_HuanTianShenDianEndHandler
{
    public static void Execute(object msg)
    {
        GC_HuanTianShenDianEnd data = msg as GC_HuanTianShenDianEnd;
        if (null == data) { return; }
        GameManager.gameManager.PlayerDataPool.CopySceneEndData.PushCopySceneEndMsg(data);
    }
}
