 /*
  * Passes the TuTengDataList of a GC_RefTuTengOccupyState message to the world boss data; any
  * other message is ignored.
  */
 using UnityEngine;
 using Shark;
 
 public class GC_RefTuTengOccupyStateHandler
 {
     public static void Execute(object msg)
     {
         GC_RefTuTengOccupyState value = msg as GC_RefTuTengOccupyState;
         if(value == null)
         {
             return;
         }
         GameManager.gameManager.PlayerDataPool.WorldBossData.SetTuTengList(value.TuTengDataList);
     }
 }
