/*
 * Builds a group point from the message and its FB_GroupPoint row. A GroupPointId with no row
 * drops the message and creates nothing. The position, server id and the row's model go to
 * CreateGroupPointObj.
 */
using System.Collections.Generic;
using Games.LogicObj;
using Shark;

// 场景: 服务器的采集点（图腾等）：按 FB_GroupPoint 的模型建成服务器对象（ServerID 为 ObjId，进对象池，GC_GroupPointOwnerChange
// 按 ObjId 找到它改拥有者），OwnerId 为其拥有者
public class GCCreateGroupPointHandler
{
	public static void Execute(object msg)
	{
		GC_Create_GroupPoint vMsg = msg as GC_Create_GroupPoint;
		if (vMsg == null)
		{
			return;
		}
		FB_GroupPoint vGroupPoint = FB_GroupPointProvider.Instance.GetDataById(vMsg.GroupPointId);
		if (vGroupPoint == null)
		{
			return;
		}
		Obj_Group_InitData vData = new Obj_Group_InitData();
		vData.m_nServerId = vMsg.ObjId;
		vData.m_nGroupPointId = vMsg.GroupPointId;
		vData.m_fPosX = vMsg.PosX;
		vData.m_fPosZ = vMsg.PosZ;
		vData.m_nModelId = vGroupPoint.CharModelID;
		UnityEngine.GameObject vObj = ObjManager.Instance.CreateGroupPointObj(vData);
		Obj_GroupPoint vPoint = vObj != null ? vObj.GetComponent<Obj_GroupPoint>() : null;
		// An owner is added only when the object and its Obj_GroupPoint exist and OwnerId is
		// positive.
		if (vPoint != null && vMsg.OwnerId > 0)
		{
			vPoint.Owner.Add(vMsg.OwnerId);
		}
	}
}
