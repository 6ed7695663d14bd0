/*
 * Puts the main player into team follow of the leader object id, using the message's X/Y/Z
 * position and flying flag; nothing happens without a main player.
 */
using UnityEngine;
using Games;

internal class GC_TeamFollow_RetHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_TeamFollow_Ret gC_TeamFollow_Ret = msg as Shark.GC_TeamFollow_Ret;
		if (gC_TeamFollow_Ret == null)
		{
			return;
		}
		Games.LogicObj.Obj_MainPlayer mainPlayer = ObjManager.Instance.MainPlayer;
		if (mainPlayer == null)
		{
			return;
		}
		mainPlayer.EnterTeamFollow(gC_TeamFollow_Ret.LeaderObjId, new Vector3(gC_TeamFollow_Ret.PosX, gC_TeamFollow_Ret.PosY, gC_TeamFollow_Ret.PosZ), gC_TeamFollow_Ret.IsFlying, true);
	}
}
