 /*
  * Queues a GC_BossGongChengEnd message on the copy scene end data; anything that is not that
  * message is ignored.
  */
 using UnityEngine;
 using Games;
 
 using Shark;
 
 public class GC_BossGongChengEndHander
 {
     public static void Execute(object msg)
     {
         GC_BossGongChengEnd value = msg as GC_BossGongChengEnd;
         if(value == null)
         {
             return;
         }
         GameManager.gameManager.PlayerDataPool.CopySceneEndData.PushCopySceneEndMsg(value);
     }
 
 }
