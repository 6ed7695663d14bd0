/*
 * On an unlock reply, makes Index current and adds its suit data with the IsActive flag. It then
 * finalises that same index and fires Event_UpdateUnlockQuickChangeEquip. The add always runs
 * before the finalise call.
 */
using System;

namespace Shark
{
	public class GC_UnLockEquipPos_Ret_RetHandler
	{
		public static void Execute(object msg)
		{
			GC_UnLockEquipPos_Ret gc_UnLockEquipPos_Ret = msg as GC_UnLockEquipPos_Ret;
			if (gc_UnLockEquipPos_Ret == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.SuitEquipData.CurrentEquipIndex = gc_UnLockEquipPos_Ret.Index;
			GameManager.gameManager.PlayerDataPool.SuitEquipData.AddEquipSuitEquipData(gc_UnLockEquipPos_Ret.Index, gc_UnLockEquipPos_Ret.IsActive);
			GameManager.gameManager.PlayerDataPool.SuitEquipData.SetFinalEquipSuitEquipData(gc_UnLockEquipPos_Ret.Index);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateUnlockQuickChangeEquip, null);
		}
	}
}
