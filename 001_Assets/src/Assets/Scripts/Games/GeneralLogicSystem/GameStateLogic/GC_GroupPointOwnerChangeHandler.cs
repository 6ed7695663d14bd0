 /*
  * Updates the world boss data for the message's object and then, if that object is a group point
  * in the scene, replaces its owners and calls CheckPlayerZhanLingIcon.
  */
 using System.Collections.Generic;
 using UnityEngine;
 using Shark;
 using Games;
 
 public class GC_GroupPointOwnerChangeHandler
 {
     public static void Execute(object msg)
     {
         GC_GroupPointOwnerChange value = msg as GC_GroupPointOwnerChange;
         if(value == null)
         {
             return;
         }
         GameManager.gameManager.PlayerDataPool.WorldBossData.ChangeTuTengList(value.ObjId);
         Games.LogicObj.Obj_GroupPoint point = Singleton<ObjManager>.Instance.FindObjInScene(value.ObjId) as Games.LogicObj.Obj_GroupPoint;
         if (point != null)
         {
             // The owner list is replaced rather than merged, so the icon check sees only the new
             // owners.
             point.Owner.Clear();
             point.Owner.AddRange(value.OwnerList);
             Singleton<ObjManager>.Instance.CheckPlayerZhanLingIcon();
         }
     }
 }
