/*
 * Applies an item level-up reply to GuShenData and rechecks the red points. It then fires the tab
 * red-point event, the level-up success event (with the whole reply as its payload) and the
 * item-point event.
 */
namespace Shark
{
	internal class GC_OldGodItemLevelUp_Ret_Handler
	{
		public static void Execute(object msg)
		{
			GC_OldGodItemLevelUp_Ret gc_OldGodItemLevelUp_Ret = msg as GC_OldGodItemLevelUp_Ret;
			if (gc_OldGodItemLevelUp_Ret == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.GuShenData.OnGuShenItemLevelUp(gc_OldGodItemLevelUp_Ret);
			GameManager.gameManager.UpAndRedPointManager.CheckGuShenRedPoint();
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateGuShenTabRedPoint, null);
			CEventManager.Instance.FireEvent<GC_OldGodItemLevelUp_Ret>(EEventType.Event_GuShenLevelUpSuccess, gc_OldGodItemLevelUp_Ret, null);
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateOldGoldItemPoint, null);
		}
	}
}
