 /*
  * Passes the index and time of a CG_RefreshShenShiTuTengTime message to the world boss data; any
  * other message is ignored.
  */
 using System;
 using UnityEngine;
 using Shark;
 using Games;
 
 public class CG_RefreshShenShiTuTengTimeHandler
 {
     public static void Execute(object msg)
     {
         CG_RefreshShenShiTuTengTime value = msg as CG_RefreshShenShiTuTengTime;
 
 		if(value == null)
 		{
 			return ;
 		}
         GameManager.gameManager.PlayerDataPool.WorldBossData.SetShenShiTuTengTimeById(value.Index,value.Time);
     }
 }
