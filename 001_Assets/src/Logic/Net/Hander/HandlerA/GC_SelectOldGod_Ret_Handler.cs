/*
 * Stores the selected GodId as the ZhuZhan GuShen in GuShenData, then fires
 * Event_GuShenZhuZhanUpdate so listeners can read it.
 */
namespace Shark
{
	internal class GC_SelectOldGod_Ret_Handler
	{
		public static void Execute(object msg)
		{
			GC_SelectOldGod_Ret gc_SelectOldGod_Ret = msg as GC_SelectOldGod_Ret;
			if (gc_SelectOldGod_Ret == null)
			{
				return;
			}
			GameManager.gameManager.PlayerDataPool.GuShenData.SetZhuZhanGuShenId(gc_SelectOldGod_Ret.GodId);
			CEventManager.Instance.FireEvent(EEventType.Event_GuShenZhuZhanUpdate, null);
		}
	}
}
