using System.Collections.Generic;
using Shark;

// 场景: 创建目标点 (采集点等), 交给 GroupPointsManager
public class GCCreateGroupPointHandler
{
	public static void Execute(object msg)
	{
		GC_Create_GroupPoint vMsg = msg as GC_Create_GroupPoint;
		if (vMsg == null)
		{
			return;
		}
		GameManager.gameManager.GroupPointsManager.InitGroupPoint(vMsg.GroupPointId, vMsg.ObjId, vMsg.PosX, vMsg.PosZ, vMsg.OwnerId);
	}
}
