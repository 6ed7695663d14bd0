/*
 * Ignored when there is no main player. Otherwise movement is stopped first, then the position and
 * the facing are set from the message.
 */
using System.Collections.Generic;
using Games.LogicObj;
using UnityEngine;
using Shark;

// 场景内传送: 主角移到新位置与朝向
public class GCTransmitHandler
{
	public static void Execute(object msg)
	{
		GC_TRANSMIT vMsg = msg as GC_TRANSMIT;
		if (vMsg == null)
		{
			return;
		}
		Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (mainPlayer == null)
		{
			return;
		}
		mainPlayer.StopMove();
		Vector3 pos = new Vector3(vMsg.posX, vMsg.posY, vMsg.posZ);
		mainPlayer.Position = pos;
		mainPlayer.BaseAttr.Direction = vMsg.faceDir;
	}
}
