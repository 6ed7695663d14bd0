/*
 * Removes a server-deleted object from the client, handling some object types specially. A drop
 * item that can be picked deletes itself and returns early. Another player first unbinds its
 * children, and the focus display is hidden if it was the focused player. A group point may be
 * hidden and removed two seconds later through a coroutine. An id not found in the scene is
 * removed from ObjManager's showing list instead.
 */
using System.Collections.Generic;
using Google.ProtocolBuffers;
using Shark;
using UnityEngine;
using Games.LogicObj;
using Games.GlobeDefine;
using System.Collections;

public class GCDeleteObj
{
    /// <summary>
    /// This coroutine waits two seconds of scaled time before removing the object. It is started
    /// through StartCoroutineManager because this plain class cannot run coroutines itself.
    /// </summary>
    private static IEnumerator DelayDelete(int id)
    {
        yield return new WaitForSeconds(2f);
        ObjManager.GetInstance().RemoveObj(id);
    }

    public static void Execute(object msg)
    {
        GC_DELETE_OBJ vMsg = msg as GC_DELETE_OBJ;
        if (null == vMsg)
            return;

        if (ObjManager.GetInstance().IsObjExist(vMsg.serverId))
        {
            Obj obj = ObjManager.GetInstance().FindObjInScene(vMsg.serverId);
            if (obj.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_DROP_ITEM)
            {
                Obj_DropItem dropItem = obj as Obj_DropItem;
                // A drop item that cannot be picked falls through to the normal RemoveObj call
                // below.
                if (null != dropItem && dropItem.IsCanPick == true)
                {
                    dropItem.CanDelete = true;
                    dropItem.Delete();
                    return;
                }
            }
            else if (obj.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_OTHER_PLAYER)
            {
                Obj_OtherPlayer otherPlayer = obj as Obj_OtherPlayer;
                if(null != otherPlayer)
                {
                    otherPlayer.UnBindChildren();
                    // The focus panel is hidden only when the removed player is the currently
                    // focused one.
                    if (GameManager.gameManager.PlayerDataPool.FocusOtherPlayer != null &&
                        otherPlayer == GameManager.gameManager.PlayerDataPool.FocusOtherPlayer)
                    {
                        CEventManager.Instance.FireEvent(EEventType.Event_ShowFocusOtherPlayer, false);
                    }
                }
            }
            if (obj.ObjType == GameDefine_Globe.OBJ_TYPE.OBJ_GROUPPOINT)
            {
                var vGroup = obj as Obj_GroupPoint;
                // When the group-point manager asks for a delayed delete, the model is hidden now
                // and the object itself is removed after the delay.
                if (GameManager.gameManager.GroupPointsManager.CheckIfNeedDelayDelete())
                {
                    vGroup.HideModel();
                    StartCoroutineManager.inst.StartCoroutine(DelayDelete(vMsg.serverId));
                }
                else
                {
                    ObjManager.GetInstance().RemoveObj(vMsg.serverId);
                }
            }
            else
            {
                ObjManager.GetInstance().RemoveObj(vMsg.serverId);
            }
            // After removal, the main player is passed the removed id for its selected-target
            // board.
            ObjManager.Instance.MainPlayer.HideSelectedTargetBoardWhenTargetDead(vMsg.serverId);
        }
        else
        {
            ObjManager.GetInstance().RemoveObjInShowingList(vMsg.serverId);
        }
    }
}
