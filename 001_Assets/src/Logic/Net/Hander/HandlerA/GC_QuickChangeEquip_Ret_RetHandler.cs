/*
 * Makes the server's Index the current equip set and passes it to SetFinalEquipSuitEquipData, then
 * fires Event_UpdateQuickChangeEquip. The index is stored before that call.
 */
using System;

namespace Shark
{
	public class GC_QuickChangeEquip_Ret_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_QuickChangeEquip_Ret gc_QuickChangeEquip_Ret = msg as GC_QuickChangeEquip_Ret;
			if (gc_QuickChangeEquip_Ret == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.SuitEquipData.CurrentEquipIndex = gc_QuickChangeEquip_Ret.Index;
			GameManager.gameManager.PlayerDataPool.SuitEquipData.SetFinalEquipSuitEquipData(gc_QuickChangeEquip_Ret.Index);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateQuickChangeEquip, null);
		}
	}
}
