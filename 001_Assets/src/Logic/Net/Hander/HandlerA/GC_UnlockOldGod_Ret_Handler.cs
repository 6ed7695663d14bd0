/*
 * Adds the unlocked GodUnit to GuShenData and rechecks the red points. It then fires the unlock
 * update with the unit's Id, so listeners can find the new god, followed by the tab red-point
 * event.
 */
namespace Shark
{
	internal class GC_UnlockOldGod_Ret_Handler
	{
		public static void Execute(object msg)
		{
			GC_UnlockOldGod_Ret gc_UnlockOldGod_Ret = msg as GC_UnlockOldGod_Ret;
			if (gc_UnlockOldGod_Ret == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.GuShenData.AddSMDGuShenUnit(gc_UnlockOldGod_Ret.GodUnit);
			GameManager.gameManager.UpAndRedPointManager.CheckGuShenRedPoint();
			CEventManager.Instance.FireEvent<int>(EEventType.Event_GuShenUnLockUpdate, gc_UnlockOldGod_Ret.GodUnit.Id, null);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuShenTabRedPoint, null);
		}
	}
}
