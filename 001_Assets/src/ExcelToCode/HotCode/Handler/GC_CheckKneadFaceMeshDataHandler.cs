/*
 * Applies the face-sculpt mesh result sent back by the server. It closes the sculpt root, stores
 * the final mesh data, and refreshes the main player's team face info when the player exists.
 */
using System;
using System.Linq;
using Games.LogicObj;
using Shark;

/// <summary>
/// 操作捏脸反馈
/// </summary>
public class GC_CheckKneadFaceMeshDataHandler
{
    public static void Execute(object msg)
    {
        // The close event fires first, before the message is cast or read.
        CEventManager.Instance.FireEvent(EEventType.Event_CloseKneadFaceRoot);
        GC_CheckKneadFaceMeshData data = msg as GC_CheckKneadFaceMeshData;
        GameManager.gameManager.PlayerDataPool.KneadFaceData.ChangeMeshData(data.KneadFaceFinalData);
        Obj_MainPlayer objMainPlayer = ObjManager.Instance.MainPlayer;
        if (null != objMainPlayer)
        {
            objMainPlayer.UpdatePlayerTeamFaceInfo();
        }

        // Development and editor builds log the received bone-weight, normal and vertex counts so
        // the payload size can be checked.
        if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
        {
            LogModule.DebugLog(
                "服務器發送給客戶端的捏臉信息 MeshBoneWeights ：" + data.KneadFaceFinalData.MeshBoneWeights.Count
                + "\n MeshNormals: " + data.KneadFaceFinalData.MeshNormals.Count
                + "\n MeshVertices : " + data.KneadFaceFinalData.MeshVertices.Count);
        }

    }
}
