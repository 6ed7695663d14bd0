/*
 * After a reconnect, brings the main player's local state in line with the server snapshot: death,
 * mount, position or flight, blood-awaken, missions and current HP, in that order. Each block acts
 * only when the local state differs or a flag says so, and nothing runs if there is no main player
 * object.
 */
using Shark;
using UnityEngine;
using Games.LogicObj;
using Games.Scene;
using Games;
using MessageSvrDefine_Imp_Client;

public class GC_ReconnectSyncDataHandler
{
    public static void Execute(object msg)
    {
        GC_ReconnectSyncData message = msg as GC_ReconnectSyncData;

        if (message == null)
            return;

        Games.LogicObj.Obj_MainPlayer player = Singleton<ObjManager>.Instance.MainPlayer;
        if (player == null)
            return;
        // Revive
        if (message.IsDie != player.IsDie())
        {
            // Only reached when the death state differs, so OnCorpse or OnRelife runs once per
            // transition.
            if (message.IsDie)
            {
                player.OnCorpse();
            }
            else
            {
                player.OnRelife();
            }
        }
        // Mount
        if (message.MountId != player.MountID)
        {
            // A team leader inside a team ship keeps its current mount even if the server reports
            // another.
            if (!(player.IsTeamLeader() && player.IsInTeamShip()))
                player.RideOrUnMount(message.MountId);
        }
        // State Sync
        if (message.IsFlying)
        {
            // Flying in the snapshot takes precedence; a locally flying player whose snapshot says
            // grounded is landed at the server position instead.
            player.GoToFlyIdle(new Vector3(message.PosX, message.PosY, message.PosZ), Vector3.zero, Vector3.zero, 0, -1, false);
        }
        else if (player.IsFlying)
        {           
            player.GoToLand(new Vector3(message.PosX, message.PosY, message.PosZ));
        }
        else if (message.isMovingSpecified == false || message.isMoving == false)
        {
            // A grounded player is snapped only when the snapshot says it is not moving, or
            // carries no moving flag; Y is dropped and replaced by the terrain height.
            Vector3 pos = new Vector3(message.PosX, 0, message.PosZ);
            pos = Games.Scene.ActiveScene.GetTerrainPosition(pos);
            player.ObjTransform.position = pos;
            player.ObjTransform.rotation = Utils.DirServerToClient(message.FaceDir);
        }
        // BloodAwaken
        if(player.BloodAwakenId > 0&&message.isBloodAwakeSpecified==false)
        {
            // An active local blood-awaken is cancelled when the snapshot carries no blood-awaken
            // field.
            player.OnBloodAwaken(-1);
        }
        // Mission
        GameManager.gameManager.MissionManager.SyncMissionDict(message.MissionData);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMissionShortcut);
        // Attr
        GameManager.gameManager.PlayerDataPool.AttrData.CurHp = message.Hp;
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainPlayerHp);
    }
}
