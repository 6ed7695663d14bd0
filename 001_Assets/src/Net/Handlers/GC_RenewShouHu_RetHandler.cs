/*
 * Always fires the renew event with RetType. Only on success with an equip item does it also send
 * a new CItem built from that item to the guard panel.
 */
using System.Collections.Generic;
using Games.Item;
using Shark;

// 守护: 续期结果 (RetType 0 成功), 更新守护装备
public class GC_RenewShouHu_RetHandler
{
	public static void Execute(object msg)
	{
		GC_RenewShouHu_Ret vMsg = msg as GC_RenewShouHu_Ret;
		if (vMsg == null)
		{
			return;
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateRenewShouHu, vMsg.RetType);
		if (vMsg.RetType == 0 && vMsg.EquipItem != null)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateShouHuPanel, new CItem(vMsg.EquipItem));
		}
	}
}
