 /*
  * Forwards the Type and RoleBaseId of a GC_RefreshShenShiBoss message to SetShenShiBossTime; any
  * other message is ignored.
  */
 using System;
 using UnityEngine;
 using Games;
 using Shark;
 
 public class GC_RefreshShenShiBossHandler
 {
     public static void Execute(object msg)
     {
        GC_RefreshShenShiBoss value = msg as GC_RefreshShenShiBoss;
 		if(value == null)
 		{
 			return ;
 		}
        GameManager.gameManager.PlayerDataPool.WorldBossData.SetShenShiBossTime(value.Type,value.RoleBaseId);
     }   
 }
