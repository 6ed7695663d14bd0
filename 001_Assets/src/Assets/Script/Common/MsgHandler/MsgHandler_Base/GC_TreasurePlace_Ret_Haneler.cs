/*
 * Raises a treasure-place update event chosen by OptType: 0 for gift, 1 for next layer, 2 for
 * mission, and none for other values. For every reply it then recomputes the treasure-place red
 * point, passes it to the activity menu, and raises the XianYu red point event.
 */
namespace Shark
{
	public class GC_TreasurePlace_Ret_Haneler
	{
		public static void Execute(object msg)
		{
			GC_TreasurePlace_Ret tGC_TreasurePlace_Ret = msg as GC_TreasurePlace_Ret;
			if (tGC_TreasurePlace_Ret == null)
			{
				return;
			}
			switch (tGC_TreasurePlace_Ret.OptType)
			{
			case 0:
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasurePlaceGift);
				break;
			case 1:
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasurePlaceNextLayer);
				break;
			case 2:
				CEventManager.Instance.FireEvent(EEventType.Event_UpdateTreasurePlaceMission);
				break;
			}
			bool showRedPoint = GameManager.gameManager.UpAndRedPointManager.CheckTreasurePlace();
			CEventManager.Instance.FireEvent(EEventType.Event_CloseActivityMenuRedPoint, (int)ActivityPanelType.TreasurePlace, showRedPoint);
			CEventManager.Instance.FireEvent(EEventType.Event_XianYuRedPoint);
		}
	}
}
