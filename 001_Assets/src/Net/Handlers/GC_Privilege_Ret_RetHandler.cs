/*
 * Replaces the stored privilege list in place: it clears it, then adds the reply's entries. Anyone
 * holding the same list object sees the new contents.
 */
using System.Collections.Generic;
using Shark;

// 特权: 特权列表 (每日礼包随之下发)
public class GC_Privilege_Ret_RetHandler
{
	public static void Execute(object msg)
	{
		GC_Privilege_Ret vMsg = msg as GC_Privilege_Ret;
		if (vMsg == null)
		{
			return;
		}
		List<SMDPrivilegeUnit> list = GameManager.gameManager.PlayerDataPool.PrivilegeUnitList;
		list.Clear();
		list.AddRange(vMsg.PrivilegeList);
		CEventManager.Instance.FireEvent(EEventType.Event_RecvPrivilegeData);
	}
}
